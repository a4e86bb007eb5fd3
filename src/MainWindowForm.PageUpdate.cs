/*
 * Copies a Device object's state onto the main window's controls. Every control change is queued
 * onto the form's UI thread with BeginInvoke. The caller names the device value that changed, and
 * the matching case refreshes only the controls tied to that value. A null or unrecognised name
 * instead reloads everything on the tab named by _selectedTab. Shared form state steers the work:
 * _selectedTab picks the tab to rebuild, one-shot _check flags gate parts of the Properties
 * refresh, autoSetupMaxTime is derived from the averaging time, and _chartReady is held false
 * while the measurement chart reloads.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Resources;
using System.Windows.Forms;
using System.Linq;
using DustToolTest.Properties;
using System.Linq.Expressions;
using System.Dynamic;
using System.Security.Policy;
using System.CodeDom;
using System.Windows.Forms.DataVisualization.Charting;

namespace DustToolTest
{
    using win = Microsoft.Win32;
    using Env = System.Environment;
    public partial class MainWindowForm : Form
    {
        
        #region Private_Methods

        /// <summary>
        /// A null parameter matches none of the named cases, so this overload always falls into the
        /// default branch and refreshes the whole selected tab.
        /// </summary>
        private void UpdatePage(Device dev) => UpdatePage(dev, null);

        /// <summary>
        /// May be called from any thread. The method itself only logs and queues work; every
        /// control change runs later on the UI thread inside a BeginInvoke delegate. The parameter
        /// is compared by exact, case-sensitive string match against the case labels below, and an
        /// unknown name behaves like null.
        /// </summary>
        private void UpdatePage(Device dev, string parameter)
        {
            // The null-conditional keeps this log line from throwing when dev is null. String
            // concatenation turns a null name or parameter into empty text.
            Console.WriteLine("UpdatePage(" + dev?.Name + ", " + parameter + ")");
            // This try covers only what runs on the calling thread, such as BeginInvoke throwing
            // because the form's window handle does not exist yet. The delegate bodies run
            // afterwards on the UI thread, outside this block.
            try
            {
                // With no device there is nothing to show. Only the secure-link label is blanked;
                // every other control keeps its last content.
                if (dev == null)
                {
                    // BeginInvoke takes a general Delegate, so the anonymous method is cast to
                    // Action to give it a concrete delegate type. The call returns at once without
                    // waiting for the label change.
                    BeginInvoke((Action)delegate ()
                    {
                        label_SecureLink.Text = "";
                    });
                    return;
                }
                // Everything below is one queued UI-thread delegate. The cases therefore read and
                // write controls from a single thread and can compare against text that earlier
                // updates left in those controls.
                BeginInvoke((Action)delegate ()
                {
                    // The serial is written on every update, whatever the parameter, so this label
                    // always follows the device passed in last.
                    label_SecureLink.Text = dev.Serial;
                    // Each named case refreshes the controls for one device value and resets their
                    // BackColor or ForeColor to the normal window or white colour. Any other name,
                    // null included, reaches default, which rebuilds the selected tab.
                    switch (parameter)
                    {
                        #region General
                        case ("Device Name"):
                            textBox_DeviceName.Text = dev.Name;
                            // The text box colour returns to the system window colour each time
                            // the value is reloaded from the device.
                            textBox_DeviceName.BackColor = System.Drawing.SystemColors.Window;
                            break;
                        case ("Averaging Time"):
                            // double.MinValue is the no-value marker and shows as N/A. Other
                            // values get one decimal with group separators from N1; for example,
                            // 12.34 shows as 12.3.
                            textBox_AveragingTime.Text = dev.AveragingTime == double.MinValue ? "N/A" : dev.AveragingTime.ToString("N1");
                            textBox_AveragingTime.BackColor = System.Drawing.Color.White;

                            // autoSetupMaxTime follows from the averaging time. Exactly 50 gives
                            // 500, not the 600 the general rule would give. A value of 10 or more
                            // gives its whole-number part times 12, so 20 gives 240. Anything
                            // below 10, including the N/A marker double.MinValue, gives 120.
                            if (dev.AveragingTime == 50)
                            {
                                autoSetupMaxTime = 500;
                            }

                            else if (dev.AveragingTime >= 10)
                            {
                                // The int cast truncates toward zero before the multiply, so 12.7
                                // gives 12 * 12 = 144 and 10.9 gives 120.
                                autoSetupMaxTime = ((int)dev.AveragingTime) * 12;
                            }

                            else
                            {
                                // This branch also takes negative values and the double.MinValue
                                // marker, so the maximum time is never below 120.
                                autoSetupMaxTime = 120;
                            }
                            break;

                        // Only the fixed mA output value is refreshed here, shown with two
                        // decimals and group separators.
                        case "IO Status":
                            textBox_mAFixedValue.Text = dev.mAValue.ToString("N2");
                            textBox_mAFixedValue.BackColor = System.Drawing.SystemColors.Window;
                            break;

                        // Only the Auto radio of each relay is written here. Setting it false does
                        // not check that relay's On or Off radio; those are settled by the Relays
                        // case.
                        case ("Signal Control Source"):
                            radioButton_Relay1Auto.Checked = dev.Relay1Auto;
                            radioButton_Relay1Auto.ForeColor = System.Drawing.Color.White;
                            radioButton_Relay2Auto.Checked = dev.Relay2Auto;
                            radioButton_Relay2Auto.ForeColor = System.Drawing.Color.White;
                            break;
                        // This second change name gets exactly the same handling as the one above.
                        case ("Signal Control Source for TB_CURVE & TB_MONITOR"):
                            radioButton_Relay1Auto.Checked = dev.Relay1Auto;
                            radioButton_Relay1Auto.ForeColor = System.Drawing.Color.White;
                            radioButton_Relay2Auto.Checked = dev.Relay2Auto;
                            radioButton_Relay2Auto.ForeColor = System.Drawing.Color.White;
                            break;
                        // Relay status codes map to radios: 0 checks Off, 1 checks On and 2 checks
                        // Auto. Any other code unchecks all three, so no mode appears selected.
                        case ("Relays"):
                            switch (dev.Relay1Status)
                            {
                                case 0:
                                    radioButton_Relay1Off.Checked = true;
                                    radioButton_Relay1Off.ForeColor = System.Drawing.Color.White;
                                    break;
                                case 1:
                                    radioButton_Relay1On.Checked = true;
                                    radioButton_Relay1On.ForeColor = System.Drawing.Color.White;
                                    break;
                                case 2:
                                    radioButton_Relay1Auto.Checked = true;
                                    radioButton_Relay1Auto.ForeColor = System.Drawing.Color.White;
                                    break;
                                // An unknown code clears every radio of the relay instead of
                                // leaving a stale mode showing.
                                default:
                                    radioButton_Relay1Auto.Checked = false;
                                    radioButton_Relay1Auto.ForeColor = System.Drawing.Color.White;
                                    radioButton_Relay1Off.Checked = false;
                                    radioButton_Relay1Off.ForeColor = System.Drawing.Color.White;
                                    radioButton_Relay1On.Checked = false;
                                    radioButton_Relay1On.ForeColor = System.Drawing.Color.White;
                                    break;
                            }
                            // Relay 2 uses the same 0, 1, 2 mapping as relay 1.
                            switch (dev.Relay2Status)
                            {
                                case 0:
                                    radioButton_Relay2Off.Checked = true;
                                    radioButton_Relay2Off.ForeColor = System.Drawing.Color.White;
                                    break;
                                case 1:
                                    radioButton_Relay2On.Checked = true;
                                    radioButton_Relay2On.ForeColor = System.Drawing.Color.White;
                                    break;
                                case 2:
                                    radioButton_Relay2Auto.Checked = true;
                                    radioButton_Relay2Auto.ForeColor = System.Drawing.Color.White;
                                    break;
                                default:
                                    radioButton_Relay2Auto.Checked = false;
                                    radioButton_Relay2Auto.ForeColor = System.Drawing.Color.White;
                                    radioButton_Relay2On.Checked = false;
                                    radioButton_Relay2On.ForeColor = System.Drawing.Color.White;
                                    radioButton_Relay2Off.Checked = false;
                                    radioButton_Relay2Off.ForeColor = System.Drawing.Color.White;
                                    break;
                            }

                            // The mA output mode is refreshed together with the relays, since both
                            // arrive under the Relays name.
                            radioButton_mAAuto.Checked = dev.mAMeasurement;
                            radioButton_mAAuto.ForeColor = System.Drawing.Color.White;
                            radioButton_mAFixed.Checked = dev.mAFixed;
                            radioButton_mAFixed.ForeColor = System.Drawing.Color.White;
                            break;

                        // The whole progress refresh is left to UpdateAutoSetupProgress, which
                        // receives no arguments from here.
                        case ("Remaining Autosetup Time"):
                            UpdateAutoSetupProgress();
                            break;
                        // Matching this name does nothing. Because it matches, this change stays
                        // out of the default branch and causes no tab rebuild.
                        case ("Routing Table Rows In Use"):
                            break;

                        case ("Alarm Delay"):
                            // The delay is shown with plain ToString; unlike the alarm levels it
                            // has no N/A marker.
                            textBox_AlarmDelay.Text = dev.AlarmDelay.ToString();
                            textBox_AlarmDelay.BackColor = System.Drawing.SystemColors.Window;
                            break;
                        case ("Alarms"):
                            // int.MinValue marks an unknown level and shows as N/A. Both alarm
                            // fields are refreshed together.
                            textBox_AlarmA.Text = dev.AlarmALevel == int.MinValue ? "N/A" : dev.AlarmALevel.ToString();
                            textBox_AlarmA.BackColor = System.Drawing.SystemColors.Window;
                            textBox_AlarmB.Text = dev.AlarmBLevel == int.MinValue ? "N/A" : dev.AlarmBLevel.ToString();
                            textBox_AlarmB.BackColor = System.Drawing.SystemColors.Window;

                            // When Measurement is the tab currently showing, it goes through
                            // SelectTab again after the alarm levels change.
                            if (_selectedTab == @"Measurement")
                            {
                                SelectTab(@"Measurement");
                            }

                            break;

                        // Decides which settings groups to show from the device family and the two
                        // access levels. The Properties tab refresh below repeats the same rules,
                        // so a change here must be made in both places.
                        case ("Access"):
                            // A null FamilyName makes Equals throw inside this UI delegate, after
                            // the method's own catch has already been left.
                            var s100 = dev.FamilyName.Equals("S100 family");
                            // Port 0 applies only to the four listed board types and never to the
                            // compared family. For example, a TB_MONITOR outside that family gets
                            // usart0 true.
                            var usart0 = ((dev.Type == DevType.TB_MONITOR || dev.Type == DevType.TB_PLATFORM || dev.Type == DevType.TB_REPEATER || dev.Type == DevType.TB_SIGNALGEN) && !s100);
                            // Ports 1 and 2 are mutually exclusive: the compared family shows only
                            // port 2, and every other device shows only port 1.
                            var usart1 = !s100;
                            var usart2 = s100;
                            // AccessLevel1 reveals the device password controls. AccessLevel2
                            // reveals the feature, USB, device and port 0 groups and the second
                            // set of password controls.
                            var unlocked = dev.AccessLevel1;
                            var snt_unlocked = dev.AccessLevel2;
                            label_DevicePWChange.Visible = unlocked;
                            textBox_PropertiesLockPasswordUpdate.Visible = unlocked;
                            button_PropertiesLockChange.Visible = unlocked;
                            // The button offers the opposite of the current state: LOCK while
                            // unlocked, UNLOCK while locked.
                            button_PropertiesLock.Text = unlocked ? "LOCK" : "UNLOCK";
                            groupBox_Features.Visible = snt_unlocked;
                            groupBox_USB.Visible = snt_unlocked;
                            // Port 0 needs both the second access level and a qualifying board.
                            // Ports 1 and 2 depend on the family alone, whatever the access level.
                            groupBox_RS485_0.Visible = snt_unlocked & usart0;
                            groupBox_RS485_1.Visible = usart1;
                            groupBox_RS485_2.Visible = usart2;
                            groupBox_Device.Visible = snt_unlocked;
                            // The text-protocol radio on port 1 stays visible but can only be
                            // chosen with the second access level.
                            radioButton_RS485_1_TextProtocol.Enabled = snt_unlocked;
                            label_SNTPWChange.Visible = snt_unlocked;
                            textBox_PropertiesZenvetroPasswordUpdate.Visible = snt_unlocked;
                            button_PropertiesZenvetroChange.Visible = snt_unlocked;
                            // The second lock button follows AccessLevel2 in the same way the
                            // first follows AccessLevel1.
                            button_PropertiesZenvetroLock.Text = snt_unlocked ? "LOCK" : "UNLOCK";
                            break;
                        // Each _check flag is a one-shot request: its group is loaded from the
                        // device and the flag is cleared. Later Properties updates then leave that
                        // group, including what the user has set in it, untouched until the flag
                        // is true again.
                        case ("Properties"):
                            if (_checkFlow)
                            {
                                _checkFlow = false;

                                checkBox_FlowEnabled.Checked = dev.FlowEnabled;
                                checkBox_FlowEnabled.ForeColor = System.Drawing.Color.White;
                            }

                            if (_checkUSB)
                            {
                                // The port and USB settings are nullable booleans. An unreported
                                // value counts as false and unchecks the control.
                                checkBox_USB_Enabled.Checked = (dev.USB.Enabled != null ? (bool)dev.USB.Enabled : false);
                                checkBox_USB_Enabled.ForeColor = System.Drawing.Color.White;
                                radioButton_USB_SNTNetwork.Checked = (dev.USB.SNT != null ? (bool)dev.USB.SNT : false);
                                radioButton_USB_SNTNetwork.ForeColor = System.Drawing.Color.White;
                                radioButton_USB_TextProtocol.Checked = (dev.USB.Text != null ? (bool)dev.USB.Text : false);
                                radioButton_USB_TextProtocol.ForeColor = System.Drawing.Color.White;
                                _checkUSB = false;
                            }

                            // Port 0 has only SNT and text protocol radios, each unchecked when
                            // the device reports no value.
                            if (_checkUSART0)
                            {
                                _checkUSART0 = false;
                                radioButton_RS485_0_SNTProtocol.Checked = (dev.Usart0.SNT != null ? (bool)dev.Usart0.SNT : false);
                                radioButton_RS485_0_SNTProtocol.ForeColor = System.Drawing.Color.White;
                                radioButton_RS485_0_TextProtocol.Checked = (dev.Usart0.Text != null ? (bool)dev.Usart0.Text : false);
                                radioButton_RS485_0_TextProtocol.ForeColor = System.Drawing.Color.White;
                            }

                            // The master/slave pair is written only when SNT, Master and Slave are
                            // all reported and SNT is true. Otherwise both radios keep their
                            // previous check state, although their colours are still reset.
                            if (_checkUSART1)
                            {
                                _checkUSART1 = false;
                                if (dev.Usart1.SNT != null && dev.Usart1.Master != null && dev.Usart1.Slave != null && (bool)dev.Usart1.SNT)
                                {
                                    radioButton_RS485_1_SNTMaster.Checked = (bool)dev.Usart1.Master;
                                    // Slave is shown as the inverse of Master. The Slave value
                                    // itself is only checked for presence, never read.
                                    radioButton_RS485_1_SNTSlave.Checked = !((bool)dev.Usart1.Master);
                                }
                                radioButton_RS485_1_SNTMaster.ForeColor = System.Drawing.Color.White;
                                radioButton_RS485_1_SNTSlave.ForeColor = System.Drawing.Color.White;
                                // The Modbus and text radios are set independently of the SNT
                                // pair, each false when unreported.
                                radioButton_RS485_1_ModbusSlave.Checked = (dev.Usart1.Modbus != null ? (bool)dev.Usart1.Modbus : false);
                                radioButton_RS485_1_ModbusSlave.ForeColor = System.Drawing.Color.White;
                                radioButton_RS485_1_TextProtocol.Checked = (dev.Usart1.Text != null ? (bool)dev.Usart1.Text : false);
                                radioButton_RS485_1_TextProtocol.ForeColor = System.Drawing.Color.White;

                            }

                            // Port 2 follows the same rules as port 1. Its raw values are logged
                            // first, and null values print as empty text.
                            if (_checkUSART2)
                            {
                                _checkUSART2 = false;
                                Console.WriteLine("USART2\n\nMaster: " + dev.Usart2.Master?.ToString() + "\nSNT: " + dev.Usart2.SNT?.ToString() + "\nModbus: " + dev.Usart2.Modbus?.ToString() + "\nText: " + dev.Usart2.Text?.ToString());
                                // Same guard as port 1: all three values must be reported and SNT
                                // must be true before the pair changes.
                                if (dev.Usart2.SNT != null && dev.Usart2.Master != null && dev.Usart2.Slave != null && (bool)dev.Usart2.SNT)
                                {
                                    radioButton_RS485_2_SNTMaster.Checked = (bool)dev.Usart2.Master;
                                    radioButton_RS485_2_SNTSlave.Checked = !((bool)dev.Usart2.Master);
                                }
                                radioButton_RS485_2_SNTMaster.ForeColor = System.Drawing.Color.White;
                                radioButton_RS485_2_SNTSlave.ForeColor = System.Drawing.Color.White;
                                radioButton_RS485_2_ModbusSlave.Checked = (dev.Usart2.Modbus != null ? (bool)dev.Usart2.Modbus : false);
                                radioButton_RS485_2_ModbusSlave.ForeColor = System.Drawing.Color.White;
                                radioButton_RS485_2_TextProtocol.Checked = (dev.Usart2.Text != null ? (bool)dev.Usart2.Text : false);
                                radioButton_RS485_2_TextProtocol.ForeColor = System.Drawing.Color.White;
                            }
                            // The feature checkboxes read plain booleans, so they need no null
                            // handling.
                            if (_checkFeatures)
                            {
                                _checkFeatures = false;

                                checkBox_Features_mAControl.Checked = dev.mAEnabled;
                                checkBox_Features_mAControl.ForeColor = System.Drawing.Color.White;
                                checkBox_Features_ModbusInterface.Checked = dev.ModbusInterfaceEnabled;
                                checkBox_Features_ModbusInterface.ForeColor = System.Drawing.Color.White;
                                checkBox_Features_AutoSetup.Checked = dev.AutoSetupEnabled;
                                checkBox_Features_AutoSetup.ForeColor = System.Drawing.Color.White;

                            }
                            break;
                        case ("Flow At 4mA"):
                            // Speeds of 1000000 or more count as not available, so 999999 is shown
                            // and 1000000 reads N/A. The Parameters tab refresh tests only for
                            // double.MaxValue instead.
                            textBox_FlowSpeed4mA.Text = dev.FlowSpeedAt4mA < 1000000 ? dev.FlowSpeedAt4mA.ToString() : "N/A";
                            textBox_FlowSpeed4mA.BackColor = System.Drawing.SystemColors.Window;
                            break;
                        case ("Flow At 20mA"):
                            textBox_FlowSpeed20.Text = dev.FlowSpeedAt20mA < 1000000 ? dev.FlowSpeedAt20mA.ToString() : "N/A";
                            textBox_FlowSpeed20.BackColor = System.Drawing.SystemColors.Window;
                            break;

                        case ("ZeroSpan Time"):
                            // The zero/span time is shown with plain ToString, unformatted.
                            textBox_Commands_ZeroSpanTime.Text = dev.ZeroSpanTime.ToString();
                            textBox_Commands_ZeroSpanTime.BackColor = System.Drawing.SystemColors.Window;
                            break;
                        case ("ZeroSpan Reference"):
                            // ZeroSpanResults is read by index: 0 is the zero reference, 1 the
                            // zero result, 2 the span reference and 3 the span result.
                            // UInt32.MaxValue marks a missing value and shows as N/A.
                            textBox_Commands_ZeroReference.Text = (dev.ZeroSpanResults[0] == UInt32.MaxValue) ? "N/A" : dev.ZeroSpanResults[0].ToString();
                            textBox_Commands_SpanReference.Text = (dev.ZeroSpanResults[2] == UInt32.MaxValue) ? "N/A" : dev.ZeroSpanResults[2].ToString();
                            // Both differences are blanked here and are only filled again by a
                            // later ZeroSpan Result update or Commands tab refresh.
                            textBox_Commands_ZeroDifference.Text = "";
                            textBox_Commands_SpanDifference.Text = "";
                            break;
                        case ("ZeroSpan Result"):
                            textBox_Commands_ZeroResult.Text = (dev.ZeroSpanResults[1] == UInt32.MaxValue) ? "N/A" : dev.ZeroSpanResults[1].ToString();
                            textBox_Commands_SpanResult.Text = (dev.ZeroSpanResults[3] == UInt32.MaxValue) ? "N/A" : dev.ZeroSpanResults[3].ToString();
                            // The test reads the reference boxes' current text, so it depends on
                            // what the last ZeroSpan Reference update or Commands tab refresh
                            // wrote there. Any N/A among the four boxes makes both differences N/A
                            // and skips the arithmetic.
                            if (textBox_Commands_ZeroReference.Text == "N/A" || textBox_Commands_ZeroResult.Text == "N/A" || textBox_Commands_SpanReference.Text == "N/A" || textBox_Commands_SpanResult.Text == "N/A")
                            {
                                textBox_Commands_ZeroDifference.Text = "N/A";
                                textBox_Commands_SpanDifference.Text = "N/A";
                                // Leaves the case early, before the difference computation below.
                                break;
                            }
                            // The difference is result minus reference, with a sign. Subtracting
                            // the smaller from the larger keeps the subtraction non-negative, and
                            // a leading minus marks a result below its reference. For example,
                            // reference 100 and result 130 shows 30, while reference 100 and
                            // result 90 shows -10.
                            textBox_Commands_ZeroDifference.Text = (dev.ZeroSpanResults[0] < dev.ZeroSpanResults[1]) ? (dev.ZeroSpanResults[1] - dev.ZeroSpanResults[0]).ToString() : ("-" + (dev.ZeroSpanResults[0] - dev.ZeroSpanResults[1]).ToString());
                            // The span difference uses indices 2 and 3 with the same rule as the
                            // zero difference.
                            textBox_Commands_SpanDifference.Text = (dev.ZeroSpanResults[2] < dev.ZeroSpanResults[3]) ? (dev.ZeroSpanResults[3] - dev.ZeroSpanResults[2]).ToString() : ("-" + (dev.ZeroSpanResults[2] - dev.ZeroSpanResults[3]).ToString());
                            break;

                        case ("Firmware"):
                            // The firmware string is copied as reported.
                            textBox_PropertiesFirmware.Text = dev.Firmware;
                            textBox_PropertiesFirmware.BackColor = System.Drawing.SystemColors.Window;
                            break;
                        case ("Target Board"):
                            // The regression group is shown only for TB_MONITOR boards; the
                            // Calibration tab refresh applies the same rule.
                            if (dev.Type == DevType.TB_MONITOR)
                            {
                                groupBox_Regression.Visible = true;
                            }
                            else
                            {
                                groupBox_Regression.Visible = false;
                            }
                            break;
                        #endregion

                        #region COMMUNICATIONS

                        case ("AppId"):
                            // AppId, sensitivity and serial are each copied as plain text under
                            // their own change name.
                            textBox_PropertiesID.Text = dev.AppId.ToString();
                            textBox_PropertiesID.BackColor = System.Drawing.SystemColors.Window;
                            break;
                        case ("Sensitivity"):
                            textBox_PropertiesSensitivityFactor.Text = dev.SensitivityFactor.ToString();
                            textBox_PropertiesSensitivityFactor.BackColor = System.Drawing.SystemColors.Window;
                            break;
                        case ("Serial"):
                            textBox_PropertiesSerialNumber.Text = dev.Serial;
                            textBox_PropertiesSerialNumber.BackColor = System.Drawing.SystemColors.Window;
                            break;
                        case ("USART Options"):

                            // Each combo box index is the numeric value of the device's enum
                            // setting, so the combo items must be listed in enum order. An index
                            // outside the item range makes the SelectedIndex setter throw inside
                            // this delegate.
                            comboBox_RS485_1_BaudRate.SelectedIndex = ((int)dev.Usart1.BaudRate);
                            comboBox_RS485_1_BaudRate.BackColor = System.Drawing.SystemColors.Window;
                            comboBox_RS485_1_Parity.SelectedIndex = ((int)dev.Usart1.Parity);
                            comboBox_RS485_1_Parity.BackColor = System.Drawing.SystemColors.Window;
                            comboBox_RS485_1_StopBits.SelectedIndex = ((int)dev.Usart1.StopBits);
                            comboBox_RS485_1_StopBits.BackColor = System.Drawing.SystemColors.Window;
                            // Port 2's settings and the Modbus slave ID are logged before port 2's
                            // combo boxes are set.
                            Console.WriteLine("USART2: \n\nBaud: " + dev.Usart2.BaudRate.ToString() + "\nParity: " + dev.Usart2.Parity.ToString() + "\nStop: " + dev.Usart2.StopBits.ToString() + "\nSlaveID: " + dev.ModbusSlaveID.ToString());
                            comboBox_RS485_2_BaudRate.SelectedIndex = ((int)dev.Usart2.BaudRate);
                            comboBox_RS485_2_BaudRate.BackColor = System.Drawing.SystemColors.Window;
                            comboBox_RS485_2_Parity.SelectedIndex = ((int)dev.Usart2.Parity);
                            comboBox_RS485_2_Parity.BackColor = System.Drawing.SystemColors.Window;
                            comboBox_RS485_2_StopBits.SelectedIndex = ((int)dev.Usart2.StopBits);
                            comboBox_RS485_2_StopBits.BackColor = System.Drawing.SystemColors.Window;
                            break;
                        case ("Modbus Address"):

                            // Both slave ID spinners show the same device value.
                            // NumericUpDown.Value throws if the value lies outside the control's
                            // Minimum and Maximum.
                            numericUpDown_ModbusSlaveId1.Value = dev.ModbusSlaveID;
                            numericUpDown_ModbusSlaveId1.BackColor = System.Drawing.SystemColors.Window;
                            numericUpDown_ModbusSlaveId2.Value = dev.ModbusSlaveID;
                            numericUpDown_ModbusSlaveId2.BackColor = System.Drawing.SystemColors.Window;
                            break;

                        #endregion

                        #region CALIBRATION

                        case ("AutoSetup Factor AB"):
                            // The AutoSetup factors are shown with two decimals and group
                            // separators via N2.
                            textBox_Commands_FactorLimitA.Text = dev.AutoSetupFactorA.ToString("N2");
                            textBox_Commands_FactorLimitA.BackColor = System.Drawing.SystemColors.Window;
                            textBox_Commands_FactorLimitB.Text = dev.AutoSetupFactorB.ToString("N2");
                            textBox_Commands_FactorLimitB.BackColor = System.Drawing.SystemColors.Window;
                            break;
                        case ("AutoSetup Factor mA"):
                            // The mA factor uses the same N2 format as the A and B factors.
                            textBox_Commands_FactormA.Text = dev.AutoSetupFactor_mAH.ToString("N2");
                            textBox_Commands_FactormA.BackColor = System.Drawing.SystemColors.Window;
                            break;
                        case ("Regression A"):
                            // The custom format puts literal spaces between groups of three digits
                            // and keeps two decimals. Unused # positions still leave their spaces,
                            // which TrimStart removes, so 1234.5 shows as 1 234.50.
                            textBox_Calibration_RegressionA.Text = dev.RegressionA.ToString("# ### ### ### ### ##0.00").TrimStart(' ');
                            break;
                        case ("Regression B"):
                            // Regression B uses the same format and trimming as regression A.
                            textBox_Calibration_RegressionB.Text = dev.RegressionB.ToString("# ### ### ### ### ##0.00").TrimStart(' ');
                            break;


                        case ("Poll Period"):
                            // The poll spinner and its label are visible only for
                            // TB_WIRELESS_HOST, TB_PLATFORM and TB_PLATFORM_MINI. The value is
                            // still loaded for every device type.
                            numericUpDown_Features_PollPeriod.Visible = dev.Type == DevType.TB_WIRELESS_HOST || dev.Type == DevType.TB_PLATFORM || dev.Type == DevType.TB_PLATFORM_MINI;
                            numericUpDown_Features_PollPeriod.BackColor = System.Drawing.SystemColors.Window;
                            label_PollPeriod.Visible = dev.Type == DevType.TB_WIRELESS_HOST || dev.Type == DevType.TB_PLATFORM || dev.Type == DevType.TB_PLATFORM_MINI;
                            // NumericUpDown.Value throws if PollPeriod is outside the spinner's
                            // range.
                            numericUpDown_Features_PollPeriod.Value = dev.PollPeriod;
                            break;
                        case ("Poll Count"):
                            // The poll count follows the same visibility rule and range
                            // requirement as the poll period.
                            numericUpDown_Features_NumberOfPolls.Visible = dev.Type == DevType.TB_WIRELESS_HOST || dev.Type == DevType.TB_PLATFORM || dev.Type == DevType.TB_PLATFORM_MINI;
                            numericUpDown_Features_NumberOfPolls.BackColor = System.Drawing.SystemColors.Window;
                            numericUpDown_Features_NumberOfPolls.Value = dev.PollNumber;
                            label_NumberOfPolls.Visible = dev.Type == DevType.TB_WIRELESS_HOST || dev.Type == DevType.TB_PLATFORM || dev.Type == DevType.TB_PLATFORM_MINI;
                            break;
                        // Matching this name does nothing and keeps it out of the default tab
                        // rebuild. The slave ID reaches the screen through the Modbus Address
                        // case.
                        case ("Modbus Slave Id"):
                            break;
                        case ("Multipoint Count"):
                            label_Calibration_mgPointCount.Text = "";
                            // The label becomes a numbered list with one line per point: a count
                            // of 3 gives 1:, 2: and 3: on separate lines. A count of 0 or less
                            // leaves it empty.
                            for (int i = 0; i < dev.MultipointCount; i++)
                            {
                                label_Calibration_mgPointCount.Text += (i + 1).ToString() + ":\n";
                            }
                            break;

                        case ("Multipoint X-Values"):
                            // The X list and the chart are cleared here, while the Y case below
                            // adds the chart points. The chart is therefore complete only when X
                            // values arrive before Y values.
                            listBox_CalibrationIEU.Items.Clear();
                            chart_mgCalibration.Series[0].Points.Clear();
                            for (int j = 0; j < dev.MultipointCount; j++)
                            {
                                double value = dev.MultipointXValues[j];
                                // X values use a whole-number format with space-separated groups
                                // of three, so 1234567 shows as 1 234 567.
                                string valString = value.ToString("# ### ### ### ### ### ### ##0").TrimStart(' ');
                                // For a negative value the formatted text can start with the minus
                                // sign followed by the unused-position spaces, which TrimStart
                                // cannot reach. So the sign is removed, the spaces trimmed and a
                                // single sign put back in front; -1234 shows as -1 234.
                                if (value < 0) { valString = "-" + valString.Replace("-", "").TrimStart(' '); }
                                listBox_CalibrationIEU.Items.Add(valString);
                            }
                            break;

                        case ("Multipoint Y-Values"):
                            listBox_CalibrationMG.Items.Clear();
                            // Each Y value is paired with the X value at the same index, so both
                            // arrays must hold at least MultipointCount entries.
                            for (int j = 0; j < dev.MultipointCount; j++)
                            {
                                double value = dev.MultipointYValues[j];
                                // Y values keep two decimals with the same grouping and
                                // negative-sign handling as the X values.
                                string valString = value.ToString("# ### ### ### ### ##0.00").TrimStart(' ');
                                if (value < 0) { valString = "-" + valString.Replace("-", "").TrimStart(' '); }
                                listBox_CalibrationMG.Items.Add(valString);
                                label_Calibration_mgPointCount.Text += (j + 1).ToString() + ":\n";
                                // Each chart point takes the X and Y value at the same index.
                                chart_mgCalibration.Series[0].Points.AddXY(dev.MultipointXValues[j], dev.MultipointYValues[j]);
                            }
                            // The helpers receive true for the multipoint set here and false for
                            // the mA set in the mA cases.
                            UpdateCalibrationLabel(true, dev.MultipointCount);
                            UpdateCalibrationGraph(true);
                            break;

                        case ("Calibration Enabled"):
                            // The checkbox and the unit titles follow MultiCalibration: mg when it
                            // is set, IEU otherwise.
                            cb_Calibration_Multipoint.Checked = dev.MultiCalibration;
                            label_Calibration_mAFirstTitle.Text = dev.MultiCalibration ? mg + ":" : "IEU";
                            label_mACalibration_IEUmg.Text = dev.MultiCalibration ? mg + ":" : "IEU:";
                            // The mA chart's X axis title switches unit in step with the labels
                            // above.
                            chart_mACalibration.ChartAreas[0].AxisX.Title = dev.MultiCalibration ? mg : "IEU";
                            break;

                        // +++++++++++++ 4-20mA +++++++++++++

                        case ("mA Count"):
                            // The same numbered-label scheme as the multipoint count, applied to
                            // the mA point set.
                            label_Calibration_mAPointCount.Text = "";
                            for (int i = 0; i < dev.mACount; i++)
                            {
                                label_Calibration_mAPointCount.Text += (i + 1).ToString() + ":\n";
                            }
                            break;

                        case ("mA X-Values"):
                            // Clears the measurement list and the mA chart. Points come back only
                            // in the mA Y-Values case, so X values must arrive first.
                            listBox_mACalibrationMeasurement.Items.Clear();
                            chart_mACalibration.Series[0].Points.Clear();

                            for (int j = 0; j < dev.mACount; j++)
                            {
                                double value = dev.MultiCalibration ? dev.mAXValues[j] : dev.mAXValues[j];
                                // The ##0.## pattern keeps up to two decimals and drops trailing
                                // zeros, so 4.5 shows as 4.5 and 4.0 as 4.
                                string valString = value.ToString("# ### ### ### ### ##0.##").TrimStart(' ');
                                if (value < 0) { valString = "-" + valString.Replace("-", "").TrimStart(' '); }
                                listBox_mACalibrationMeasurement.Items.Add(valString);
                            }
                            break;

                        case ("mA Y-Values"):
                            listBox_mACalibrationMA.Items.Clear();

                            // Each pass formats one Y value and adds the matching X and Y pair to
                            // the chart, so mAXValues must also hold mACount entries.
                            for (int j = 0; j < dev.mACount; j++)
                            {
                                double value = dev.mAYValues[j];
                                string valString = value.ToString("# ### ### ### ### ##0.00").TrimStart(' ');
                                if (value < 0) { valString = "-" + valString.Replace("-", "").TrimStart(' '); }
                                listBox_mACalibrationMA.Items.Add(valString);

                                chart_mACalibration.Series[0].Points.AddXY(dev.mAXValues[j], dev.mAYValues[j]);
                            }
                            // The helpers receive false here to select the mA set.
                            UpdateCalibrationLabel(false, dev.mACount);
                            UpdateCalibrationGraph(false);

                            // When Measurement is the tab showing, it goes through SelectTab again
                            // after the mA calibration changes.
                            if (_selectedTab == "Measurement")
                            {
                                SelectTab("Measurement");
                            }
                            break;
                        #endregion


                        #region GRAPHS

                        // No named case matched, including a null parameter. The tab named by
                        // _selectedTab is reloaded from the device as a whole.
                        default:
                            #region TABS

                            // Only the five tab names below get a refresh; any other name does
                            // nothing.
                            switch (_selectedTab)
                            {
                                case "Parameters":
                                    // The Parameters refresh compares each box's text with the
                                    // device value and rewrites it only when they differ, so an
                                    // unchanged value leaves the box and its colour alone.
                                    if (!textBox_DeviceName.Text.Equals(dev.Name))
                                    {
                                        textBox_DeviceName.Text = dev.Name;
                                    }

                                    // The same relay code mapping as the Relays case: 0 Off, 1 On,
                                    // 2 Auto, anything else clears all three.
                                    switch (dev.Relay1Status)
                                    {
                                        case 0:
                                            radioButton_Relay1Off.Checked = true;
                                            radioButton_Relay1Off.ForeColor = System.Drawing.Color.White;
                                            break;
                                        case 1:
                                            radioButton_Relay1On.Checked = true;
                                            radioButton_Relay1On.ForeColor = System.Drawing.Color.White;
                                            break;
                                        case 2:
                                            radioButton_Relay1Auto.Checked = true;
                                            radioButton_Relay1Auto.ForeColor = System.Drawing.Color.White;
                                            break;
                                        default:
                                            radioButton_Relay1Auto.Checked = false;
                                            radioButton_Relay1Auto.ForeColor = System.Drawing.Color.White;
                                            radioButton_Relay1Off.Checked = false;
                                            radioButton_Relay1Off.ForeColor = System.Drawing.Color.White;
                                            radioButton_Relay1On.Checked = false;
                                            radioButton_Relay1On.ForeColor = System.Drawing.Color.White;
                                            break;
                                    }
                                    switch (dev.Relay2Status)
                                    {
                                        case 0:
                                            radioButton_Relay2Off.Checked = true;
                                            radioButton_Relay2Off.ForeColor = System.Drawing.Color.White;
                                            break;
                                        case 1:
                                            radioButton_Relay2On.Checked = true;
                                            radioButton_Relay2On.ForeColor = System.Drawing.Color.White;
                                            break;
                                        case 2:
                                            radioButton_Relay2Auto.Checked = true;
                                            radioButton_Relay2Auto.ForeColor = System.Drawing.Color.White;
                                            break;
                                        default:
                                            radioButton_Relay2Auto.Checked = false;
                                            radioButton_Relay2Auto.ForeColor = System.Drawing.Color.White;
                                            radioButton_Relay2On.Checked = false;
                                            radioButton_Relay2On.ForeColor = System.Drawing.Color.White;
                                            radioButton_Relay2Off.Checked = false;
                                            radioButton_Relay2Off.ForeColor = System.Drawing.Color.White;
                                            break;
                                    }


                                    // The mA mode radios and the fixed value are rewritten on
                                    // every refresh, without a comparison.
                                    radioButton_mAAuto.Checked = dev.mAMeasurement;
                                    radioButton_mAFixed.Checked = dev.mAFixed;
                                    textBox_mAFixedValue.Text = dev.mAValue.ToString("N2");
                                    // The comparison uses the N1 text. An unavailable averaging
                                    // time shows as N/A, never equals that text, and so is
                                    // rewritten on every refresh.
                                    if (!textBox_AveragingTime.Text.Equals(dev.AveragingTime.ToString("N1")))
                                    {
                                        textBox_AveragingTime.Text = dev.AveragingTime == double.MinValue ? "N/A" : dev.AveragingTime.ToString("N1");
                                        textBox_AveragingTime.BackColor = System.Drawing.SystemColors.Window;
                                    }


                                    if (!textBox_AlarmDelay.Text.Equals(dev.AlarmDelay.ToString()))
                                    {
                                        textBox_AlarmDelay.Text = dev.AlarmDelay.ToString();
                                        textBox_AlarmDelay.BackColor = System.Drawing.SystemColors.Window;
                                    }
                                    // The alarm captions carry the current unit, mg or IEU, chosen
                                    // by MultiCalibration.
                                    tb_AlarmALabel.Text = "(Param 4.) Warning [" + (dev.MultiCalibration ? mg : "IEU") + "]:";

                                    if (!textBox_AlarmA.Text.Equals(dev.AlarmALevel.ToString()))
                                    {
                                        // As in the Alarms case, int.MinValue shows as N/A.
                                        textBox_AlarmA.Text = dev.AlarmALevel == int.MinValue ? "N/A" : dev.AlarmALevel.ToString();
                                        textBox_AlarmA.BackColor = System.Drawing.SystemColors.Window;
                                    }
                                    tb_AlarmBLabel.Text = "(Param 5.) Alarm [" + (dev.MultiCalibration ? mg : "IEU") + "]:";
                                    if (!textBox_AlarmB.Text.Equals(dev.AlarmBLevel.ToString()))
                                    {
                                        textBox_AlarmB.Text = dev.AlarmBLevel == int.MinValue ? "N/A" : dev.AlarmBLevel.ToString();
                                        textBox_AlarmB.BackColor = System.Drawing.SystemColors.Window;
                                    }


                                    // Flow settings are loaded only for TB_MONITOR boards. Here
                                    // only double.MaxValue counts as unavailable.
                                    if (dev.Type == DevType.TB_MONITOR)
                                    {
                                        checkBox_FlowEnabled.Checked = dev.FlowEnabled;
                                        checkBox_FlowEnabled.ForeColor = System.Drawing.Color.White;
                                        textBox_FlowSpeed4mA.Text = (dev.FlowSpeedAt4mA != double.MaxValue ? dev.FlowSpeedAt4mA.ToString() : "N/A");
                                        textBox_FlowSpeed4mA.BackColor = System.Drawing.SystemColors.Window;
                                        textBox_FlowSpeed20.Text = (dev.FlowSpeedAt20mA != double.MaxValue ? dev.FlowSpeedAt20mA.ToString() : "N/A");
                                        textBox_FlowSpeed20.BackColor = System.Drawing.SystemColors.Window;
                                    }
                                    break;

                                // Rebuilds the network view. The device list is grouped by parent,
                                // ordered into a tree below the selected device, and drawn as one
                                // row per device, indented according to its route.
                                case "Network":
                                    // Removes every row except the first and the last by deleting
                                    // the style at index 1 again and again; 5 rows shrink to 2
                                    // after three passes.
                                    while (tableLayoutPanel_Network.RowCount > 2)
                                    {
                                        tableLayoutPanel_Network.RowStyles.RemoveAt(1);
                                        tableLayoutPanel_Network.RowCount--;
                                    }
                                    // The list comes from _selectedDevice's root, not from dev.
                                    // Sorting by Address keeps siblings in address order in the
                                    // lists built below.
                                    List<Device> devs = _connectionHandler.GetNetworkList(_selectedDevice.Root);
                                    devs = devs.OrderBy(x => x.Address).ToList();

                                    // Maps each parent ID string to its children's ID strings, in
                                    // address order.
                                    Dictionary<string, List<string>> connections = new Dictionary<string, List<string>>();
                                    foreach (Device d in devs)
                                    {
                                        Console.WriteLine("\"" + d.ID.ToString() + "\" \"" + d.ParentDevice + "\"");
                                        Console.WriteLine("Route: " + d.Route + " Device address: " + d.Address);
                                        // A device with a null or empty ParentDevice is filed
                                        // under the key root.
                                        string parent = (d.ParentDevice == null || d.ParentDevice.Equals("")) ? "root" : d.ParentDevice;
                                        if (connections.ContainsKey(parent))
                                        {
                                            connections[parent].Add(d.ID.ToString());
                                        }
                                        else
                                        {
                                            connections.Add(parent, new List<string>() { d.ID.ToString() });
                                        }
                                    }
                                    // Logs how many distinct parent keys were found, root
                                    // included.
                                    Console.WriteLine("Parent count: " + connections.Keys.Count);

                                    // All row controls are disposed and discarded before the
                                    // panels are rebuilt. One 40-pixel row is inserted after the
                                    // first row for each device.
                                    foreach (Control c in tableLayoutPanel_Network.Controls.Cast<Control>().ToList())
                                    {
                                        c.Dispose();
                                    }
                                    tableLayoutPanel_Network.Controls.Clear();
                                    // Inserting at 1 + i keeps the last row last and gives each
                                    // device its own 40-pixel row.
                                    for (int i = 0; i < devs.Count; i++)
                                    {
                                        RowStyle style = new RowStyle(SizeType.Absolute, 40);
                                        tableLayoutPanel_Network.RowCount++;
                                        tableLayoutPanel_Network.RowStyles.Insert(1 + i, style);
                                    }

                                    // The tree list starts with the selected device and receives
                                    // each group of children directly after its parent.
                                    List<Device> tree = new List<Device>();
                                    tree.Add(_selectedDevice);

                                    // The top-level group is dropped here, so its devices are
                                    // placed only if they also appear as children of another
                                    // entry.
                                    connections.Remove("root");

                                    foreach (KeyValuePair<string, List<string>> parent in connections)
                                    {
                                        // FindIndex returns -1 when the parent is not yet in the
                                        // tree, which makes index 0 and puts those children at the
                                        // front. Parents are taken in the dictionary's enumeration
                                        // order, so a child lands under its parent only if the
                                        // parent was placed before.
                                        int index = tree.FindIndex((Device d) => { return d.ID.ToString().Equals(parent.Key); }) + 1;
                                        for (int i = 0; i < parent.Value.Count; i++)
                                        {
                                            // Every child ID was taken from devs, so First always
                                            // finds the device.
                                            Device ch = devs.Where((Device d) => { return d.ID.ToString().Equals(parent.Value[i]); }).First();
                                            // Inserting keeps the children grouped directly under
                                            // their parent. When the insert position is beyond
                                            // the last entry, the child is appended instead.
                                            if (tree.Count > index)
                                            {
                                                tree.Insert(index, ch);
                                            }
                                            else
                                            {
                                                tree.Add(ch);
                                            }
                                            // Advancing the index keeps siblings in their address
                                            // order beneath the parent.
                                            index++;
                                        }
                                    }

                                    // Each tree entry becomes one row, starting at row 1 below the
                                    // first row.
                                    for (int i = 0; i < tree.Count; i++)
                                    {

                                        Device d = tree[i];
                                        Console.WriteLine(d.ID.ToString() + " (" + d.Address + ") " + d.Route);
                                        // A device counts as connected when it has a serial. That
                                        // choice picks the connected icon and the indentation
                                        // rule.
                                        bool connected = !string.IsNullOrEmpty(d.Serial);
                                        // The column sets the indentation. The selected device
                                        // sits in column 1, a connected device uses the number of
                                        // dash-separated route parts (route 1-4-7 gives column 3),
                                        // and an unconnected device goes to column 2.
                                        int cols = (i == 0) ? 1 : (connected ? d.Route.Split('-').Length : 2);
                                        Panel p = new Panel();
                                        p.Name = d.ID.ToString() + "_panel";
                                        // The panel, icon and label each carry the column in Tag
                                        // and share the Panel_Click handler, so a click on any
                                        // part of a row reaches the same handler.
                                        p.Tag = cols;
                                        p.BackColor = System.Drawing.SystemColors.Window;
                                        // Docked left and auto-sized, the panel is only as wide as
                                        // its icon and label.
                                        p.Dock = DockStyle.Left;
                                        p.AutoSize = true;
                                        p.Height = 40;
                                        p.Click += Panel_Click;


                                        PictureBox pb = new PictureBox();
                                        pb.Name = d.ID.ToString() + "_box";
                                        pb.Tag = cols;
                                        pb.Size = new System.Drawing.Size(40, 40);
                                        // The icon follows the communication channel: USB, RF, or
                                        // anything else as RS485, each in a connected or plain
                                        // variant.
                                        switch (d.ComChannel)
                                        {
                                            case Channel.USB:
                                                pb.Image = connected ? Resources.usb_connected : Resources.usb;
                                                break;
                                            case Channel.RF:
                                                pb.Image = connected ? Resources.rf_connected : Resources.rf;
                                                break;
                                            default:
                                                pb.Image = connected ? Resources.rs485_connected : Resources.rs485;
                                                break;
                                        }
                                        // Zoom scales the image to fit the 40 by 40 box while
                                        // keeping its proportions.
                                        pb.SizeMode = PictureBoxSizeMode.Zoom;
                                        pb.Click += Panel_Click;

                                        Label lb = new Label();
                                        lb.Name = d.ID.ToString() + "_label";
                                        lb.Tag = cols;
                                        lb.AutoSize = true;
                                        lb.ForeColor = System.Drawing.Color.Black;
                                        lb.TextAlign = ContentAlignment.MiddleLeft;
                                        // The minimum height of 38 keeps the label roughly as tall
                                        // as the 40-pixel row, so MiddleLeft centres the text
                                        // vertically.
                                        lb.MinimumSize = new System.Drawing.Size(0, 38);
                                        // The label reads address, name and serial, for example 3:
                                        // Sensor (A123). An unconnected device shows empty
                                        // parentheses.
                                        lb.Text = d.Address + ": " + d.Name + " (" + d.Serial + ")";
                                        lb.Click += Panel_Click;

                                        // Both children dock left. The picture box, added after
                                        // the label, is laid out first, so the icon sits at the
                                        // left edge with the label to its right.
                                        p.Controls.Add(lb);
                                        lb.Dock = DockStyle.Left;
                                        p.Controls.Add(pb);
                                        pb.Dock = DockStyle.Left;
                                        tableLayoutPanel_Network.Controls.Add(p, cols, i + 1);
                                        // Each row spans from its own column to the last, so more
                                        // deeply indented rows are narrower.
                                        tableLayoutPanel_Network.SetColumnSpan(p, tableLayoutPanel_Network.ColumnCount - cols);
                                    }
                                    break;

                                // Reloads both calibration sets from scratch: first the multipoint
                                // set, then the mA set. Each set is cleared, refilled point by
                                // point and passed to the label and graph helpers.
                                case "Calibration":
                                    if (dev.Type == DevType.TB_MONITOR)
                                    {
                                        groupBox_Regression.Visible = true;
                                    }
                                    else
                                    {
                                        groupBox_Regression.Visible = false;
                                    }

                                    #region RESET

                                    // Clearing first means a device with fewer points than before
                                    // leaves no old entries behind.
                                    listBox_CalibrationIEU.Items.Clear();
                                    listBox_CalibrationMG.Items.Clear();
                                    label_Calibration_mgPointCount.Text = "";
                                    chart_mgCalibration.Series[0].Points.Clear();

                                    #endregion
                                    #region LOADING
                                    // Each pass adds one X entry, one Y entry, one numbered label
                                    // line and one chart point, so the lists, label and chart stay
                                    // the same length.
                                    for (int i = 0; i < dev.MultipointCount; i++)
                                    {
                                        double value = dev.MultipointXValues[i];
                                        string valString = value.ToString("# ### ### ### ### ### ### ##0").TrimStart(' ');
                                        if (value < 0) { valString = "-" + valString.Replace("-", "").TrimStart(' '); }
                                        listBox_CalibrationIEU.Items.Add(valString);

                                        // The same variable is reused for the Y value, formatted
                                        // with two decimals instead of none.
                                        value = dev.MultipointYValues[i];
                                        valString = value.ToString("# ### ### ### ### ##0.00").TrimStart(' ');
                                        if (value < 0) { valString = "-" + valString.Replace("-", "").TrimStart(' '); }
                                        listBox_CalibrationMG.Items.Add(valString);

                                        label_Calibration_mgPointCount.Text += (i + 1).ToString() + ":\n";
                                        chart_mgCalibration.Series[0].Points.AddXY(dev.MultipointXValues[i], dev.MultipointYValues[i]);
                                    }
                                    UpdateCalibrationLabel(true, dev.MultipointCount);
                                    UpdateCalibrationGraph(true);
                                    #endregion

                                    #region UPDATE

                                    // Applies the same unit switch as the Calibration Enabled
                                    // case, then both regression values in the trimmed grouped
                                    // format.
                                    cb_Calibration_Multipoint.Checked = dev.MultiCalibration;
                                    label_Calibration_mAFirstTitle.Text = dev.MultiCalibration ? mg + ":" : "IEU";
                                    label_mACalibration_IEUmg.Text = dev.MultiCalibration ? mg + ":" : "IEU:";

                                    textBox_Calibration_RegressionA.Text = dev.RegressionA.ToString("# ### ### ### ### ##0.00").TrimStart(' ');

                                    textBox_Calibration_RegressionB.Text = dev.RegressionB.ToString("# ### ### ### ### ##0.00").TrimStart(' ');

                                    #endregion


                                    #region RESET

                                    // The mA set is cleared and reloaded the same way as the
                                    // multipoint set above.
                                    listBox_mACalibrationMeasurement.Items.Clear();
                                    listBox_mACalibrationMA.Items.Clear();
                                    label_Calibration_mAPointCount.Text = "";
                                    chart_mACalibration.Series[0].Points.Clear();

                                    #endregion
                                    #region LOADING

                                    for (int i = 0; i < dev.mACount; i++)
                                    {
                                        // Both branches of this conditional read mAXValues, so
                                        // MultiCalibration does not change the value.
                                        double value = dev.MultiCalibration ? dev.mAXValues[i] : dev.mAXValues[i];
                                        string valString = value.ToString("# ### ### ### ### ##0.##").TrimStart(' ');
                                        if (value < 0) { valString = "-" + valString.Replace("-", "").TrimStart(' '); }
                                        listBox_mACalibrationMeasurement.Items.Add(valString);

                                        value = dev.mAYValues[i];
                                        valString = value.ToString("# ### ### ### ### ##0.00").TrimStart(' ');
                                        if (value < 0) { valString = "-" + valString.Replace("-", "").TrimStart(' '); }
                                        listBox_mACalibrationMA.Items.Add(valString);

                                        label_Calibration_mAPointCount.Text += (i + 1).ToString() + ":\n";
                                        chart_mACalibration.Series[0].Points.AddXY(dev.mAXValues[i], dev.mAYValues[i]);
                                    }
                                    // The X axis title uses the same mg or IEU choice as the
                                    // labels.
                                    chart_mACalibration.ChartAreas[0].AxisX.Title = dev.MultiCalibration ? mg : "IEU";
                                    UpdateCalibrationLabel(false, dev.mACount);
                                    UpdateCalibrationGraph(false);
                                    #endregion


                                    break;

                                // Recomputes the Access case's visibility rules by assigning the
                                // locals that case declared. The Access case's locals are in scope
                                // here, which is why they are assigned rather than declared again.
                                case "Properties":
                                    s100 = dev.FamilyName.Equals("S100 family");
                                    usart0 = ((dev.Type == DevType.TB_MONITOR || dev.Type == DevType.TB_PLATFORM || dev.Type == DevType.TB_REPEATER || dev.Type == DevType.TB_SIGNALGEN) && !s100);
                                    usart1 = !s100;
                                    usart2 = s100;
                                    unlocked = dev.AccessLevel1;
                                    snt_unlocked = dev.AccessLevel2;
                                    // This runs inside the UI delegate and queues a second
                                    // delegate, which runs after the current one has finished. The
                                    // Properties controls are therefore filled slightly after the
                                    // rest of this update. The lambda captures the locals assigned
                                    // just above.
                                    BeginInvoke((Action)delegate ()
                                    {
                                        label_DevicePWChange.Visible = unlocked;
                                        textBox_PropertiesLockPasswordUpdate.Visible = unlocked;
                                        button_PropertiesLockChange.Visible = unlocked;
                                        button_PropertiesLock.Text = unlocked ? "LOCK" : "UNLOCK";
                                        groupBox_Features.Visible = snt_unlocked;
                                        groupBox_USB.Visible = snt_unlocked;
                                        groupBox_RS485_0.Visible = snt_unlocked & usart0;
                                        groupBox_RS485_1.Visible = usart1;
                                        groupBox_RS485_2.Visible = usart2;
                                        groupBox_Device.Visible = snt_unlocked;
                                        radioButton_RS485_1_TextProtocol.Enabled = snt_unlocked;
                                        label_SNTPWChange.Visible = snt_unlocked;
                                        textBox_PropertiesZenvetroPasswordUpdate.Visible = snt_unlocked;
                                        button_PropertiesZenvetroChange.Visible = snt_unlocked;
                                        button_PropertiesZenvetroLock.Text = snt_unlocked ? "LOCK" : "UNLOCK";

                                        // Unlike the named cases, this full refresh ignores the
                                        // _check flags and reloads every port, USB and feature
                                        // control.
                                        textBox_PropertiesID.Text = dev.AppId.ToString();
                                        textBox_PropertiesID.BackColor = System.Drawing.SystemColors.Window;
                                        textBox_PropertiesDeviceAddress.Text = dev.Address.ToString();
                                        textBox_PropertiesDeviceAddress.BackColor = System.Drawing.SystemColors.Window;
                                        // A null serial shows as empty text.
                                        textBox_PropertiesSerialNumber.Text = dev.Serial == null ? "" : dev.Serial;
                                        textBox_PropertiesSerialNumber.BackColor = System.Drawing.SystemColors.Window;
                                        textBox_PropertiesSensitivityFactor.Text = dev.SensitivityFactor.ToString();
                                        textBox_PropertiesSensitivityFactor.BackColor = System.Drawing.SystemColors.Window;
                                        // Only the first slave ID spinner is filled here; the
                                        // Modbus Address case fills both.
                                        numericUpDown_ModbusSlaveId1.Value = dev.ModbusSlaveID;
                                        numericUpDown_ModbusSlaveId1.BackColor = System.Drawing.SystemColors.Window;
                                        textBox_PropertiesFirmware.Text = dev.Firmware;
                                        textBox_PropertiesFirmware.BackColor = System.Drawing.SystemColors.Window;

                                        // Port 1 uses the same all-reported, SNT-true guard as in
                                        // the Properties case before touching the master/slave
                                        // pair.
                                        if (dev.Usart1.SNT != null && dev.Usart1.Master != null && dev.Usart1.Slave != null && (bool)dev.Usart1.SNT)
                                        {
                                            radioButton_RS485_1_SNTMaster.Checked = (bool)dev.Usart1.Master;
                                            radioButton_RS485_1_SNTSlave.Checked = !((bool)dev.Usart1.Master);
                                        }
                                        radioButton_RS485_1_SNTSlave.ForeColor = System.Drawing.Color.White;
                                        radioButton_RS485_1_SNTMaster.ForeColor = System.Drawing.Color.White;
                                        radioButton_RS485_1_ModbusSlave.Checked = (dev.Usart1.Modbus != null ? (bool)dev.Usart1.Modbus : false);
                                        radioButton_RS485_1_ModbusSlave.ForeColor = System.Drawing.Color.White;
                                        radioButton_RS485_1_TextProtocol.Checked = (dev.Usart1.Text != null ? (bool)dev.Usart1.Text : false);
                                        radioButton_RS485_1_TextProtocol.ForeColor = System.Drawing.Color.White;

                                        // As in the USART Options case, the combo items must
                                        // follow enum order or the index setter throws.
                                        comboBox_RS485_1_BaudRate.SelectedIndex = ((int)dev.Usart1.BaudRate);
                                        comboBox_RS485_1_BaudRate.BackColor = System.Drawing.SystemColors.Window;
                                        comboBox_RS485_1_Parity.SelectedIndex = ((int)dev.Usart1.Parity);
                                        comboBox_RS485_1_Parity.BackColor = System.Drawing.SystemColors.Window;
                                        comboBox_RS485_1_StopBits.SelectedIndex = ((int)dev.Usart1.StopBits);
                                        comboBox_RS485_1_StopBits.BackColor = System.Drawing.SystemColors.Window;


                                        // Port 2 gets the same guard and the same mapping as port
                                        // 1.
                                        if (dev.Usart2.SNT != null && dev.Usart2.Master != null && dev.Usart2.Slave != null && (bool)dev.Usart2.SNT)
                                        {
                                            radioButton_RS485_2_SNTMaster.Checked = (bool)dev.Usart2.Master;
                                            radioButton_RS485_2_SNTSlave.Checked = !((bool)dev.Usart2.Master);
                                        }
                                        Console.WriteLine("Row2562 reached!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                                        radioButton_RS485_2_SNTMaster.ForeColor = System.Drawing.Color.White;
                                        radioButton_RS485_2_SNTSlave.ForeColor = System.Drawing.Color.White;
                                        radioButton_RS485_2_ModbusSlave.Checked = (dev.Usart2.Modbus != null ? (bool)dev.Usart2.Modbus : false);
                                        radioButton_RS485_2_ModbusSlave.ForeColor = System.Drawing.Color.White;
                                        radioButton_RS485_2_TextProtocol.Checked = (dev.Usart2.Text != null ? (bool)dev.Usart2.Text : false);
                                        radioButton_RS485_2_TextProtocol.ForeColor = System.Drawing.Color.White;
                                        comboBox_RS485_2_BaudRate.SelectedIndex = ((int)dev.Usart2.BaudRate);
                                        comboBox_RS485_2_BaudRate.BackColor = System.Drawing.SystemColors.Window;
                                        comboBox_RS485_2_Parity.SelectedIndex = ((int)dev.Usart2.Parity);
                                        comboBox_RS485_2_Parity.BackColor = System.Drawing.SystemColors.Window;
                                        comboBox_RS485_2_StopBits.SelectedIndex = ((int)dev.Usart2.StopBits);
                                        comboBox_RS485_2_StopBits.BackColor = System.Drawing.SystemColors.Window;
                                        // USB and port 0 use the usual rule that an unreported
                                        // value counts as false.
                                        checkBox_USB_Enabled.Checked = (dev.USB.Enabled != null ? (bool)dev.USB.Enabled : false);
                                        checkBox_USB_Enabled.ForeColor = System.Drawing.Color.White;
                                        radioButton_USB_SNTNetwork.Checked = (dev.USB.SNT != null ? (bool)dev.USB.SNT : false);
                                        radioButton_USB_SNTNetwork.ForeColor = System.Drawing.Color.White;
                                        radioButton_USB_TextProtocol.Checked = (dev.USB.Text != null ? (bool)dev.USB.Text : false);
                                        radioButton_USB_TextProtocol.ForeColor = System.Drawing.Color.White;
                                        radioButton_RS485_0_SNTProtocol.Checked = (dev.Usart0.SNT != null ? (bool)dev.Usart0.SNT : false);
                                        radioButton_RS485_0_SNTProtocol.ForeColor = System.Drawing.Color.White;
                                        radioButton_RS485_0_TextProtocol.Checked = (dev.Usart0.Text != null ? (bool)dev.Usart0.Text : false);
                                        radioButton_RS485_0_TextProtocol.ForeColor = System.Drawing.Color.White;
                                        // The three feature checkboxes take plain booleans from
                                        // the device.
                                        checkBox_Features_AutoSetup.Checked = dev.AutoSetupEnabled;
                                        checkBox_Features_AutoSetup.ForeColor = System.Drawing.Color.White;
                                        checkBox_Features_mAControl.Checked = dev.mAEnabled;
                                        checkBox_Features_mAControl.ForeColor = System.Drawing.Color.White;
                                        checkBox_Features_ModbusInterface.Checked = dev.ModbusInterfaceEnabled;
                                        checkBox_Features_ModbusInterface.ForeColor = System.Drawing.Color.White;

                                        // The poll controls use the same three-type visibility
                                        // rule as the Poll Period and Poll Count cases. The values
                                        // are assigned whether or not the controls are visible.
                                        numericUpDown_Features_NumberOfPolls.Visible = dev.Type == DevType.TB_WIRELESS_HOST || dev.Type == DevType.TB_PLATFORM || dev.Type == DevType.TB_PLATFORM_MINI;
                                        numericUpDown_Features_NumberOfPolls.BackColor = System.Drawing.SystemColors.Window;
                                        numericUpDown_Features_NumberOfPolls.Value = dev.PollNumber;
                                        label_NumberOfPolls.Visible = dev.Type == DevType.TB_WIRELESS_HOST || dev.Type == DevType.TB_PLATFORM || dev.Type == DevType.TB_PLATFORM_MINI;
                                        numericUpDown_Features_PollPeriod.Value = dev.PollPeriod;
                                        numericUpDown_Features_PollPeriod.Visible = dev.Type == DevType.TB_WIRELESS_HOST || dev.Type == DevType.TB_PLATFORM || dev.Type == DevType.TB_PLATFORM_MINI;
                                        numericUpDown_Features_PollPeriod.BackColor = System.Drawing.SystemColors.Window;
                                        label_PollPeriod.Visible = dev.Type == DevType.TB_WIRELESS_HOST || dev.Type == DevType.TB_PLATFORM || dev.Type == DevType.TB_PLATFORM_MINI;

                                    }
                                    );
                                    break;
                                case "Commands":
                                    // The zero/span group appears only for AppId values from 4200
                                    // to 4299 or from 6200 to 6499.
                                    groupBox_ZeroSpan.Visible = (dev.AppId >= 4200 && dev.AppId < 4300) || (dev.AppId >= 6200 && dev.AppId < 6500);
                                    // The AutoSetup factors and zero/span time are refreshed on
                                    // every Commands refresh, with the same formats as their named
                                    // cases.
                                    textBox_Commands_FactorLimitA.Text = dev.AutoSetupFactorA.ToString("N2");
                                    textBox_Commands_FactorLimitA.BackColor = System.Drawing.SystemColors.Window;
                                    textBox_Commands_FactorLimitB.Text = dev.AutoSetupFactorB.ToString("N2");
                                    textBox_Commands_FactorLimitB.BackColor = System.Drawing.SystemColors.Window;
                                    textBox_Commands_FactormA.Text = dev.AutoSetupFactor_mAH.ToString("N2");
                                    textBox_Commands_FactormA.BackColor = System.Drawing.SystemColors.Window;
                                    textBox_Commands_ZeroSpanTime.Text = dev.ZeroSpanTime.ToString();
                                    textBox_Commands_ZeroSpanTime.BackColor = System.Drawing.SystemColors.Window;
                                    // The zero/span fields are refreshed only when the span result
                                    // at index 3 is above zero; a zero leaves the previous values
                                    // on screen. The UInt32.MaxValue marker passes this test and
                                    // shows as N/A.
                                    if (dev.ZeroSpanResults[3] > 0)
                                    {
                                        Console.WriteLine("ZeroSpanUpdate");
                                        textBox_Commands_ZeroReference.Text = (dev.ZeroSpanResults[0] == UInt32.MaxValue) ? "N/A" : dev.ZeroSpanResults[0].ToString();
                                        textBox_Commands_SpanReference.Text = (dev.ZeroSpanResults[2] == UInt32.MaxValue) ? "N/A" : dev.ZeroSpanResults[2].ToString();
                                        textBox_Commands_ZeroDifference.Text = "";
                                        textBox_Commands_SpanDifference.Text = "";
                                        textBox_Commands_ZeroResult.Text = (dev.ZeroSpanResults[1] == UInt32.MaxValue) ? "N/A" : dev.ZeroSpanResults[1].ToString();
                                        textBox_Commands_SpanResult.Text = (dev.ZeroSpanResults[3] == UInt32.MaxValue) ? "N/A" : dev.ZeroSpanResults[3].ToString();
                                        // The same N/A rule and signed-difference rule as the
                                        // ZeroSpan Result case. Here the reference boxes were
                                        // written just above, so the test sees current values.
                                        if (textBox_Commands_ZeroReference.Text == "N/A" || textBox_Commands_ZeroResult.Text == "N/A" || textBox_Commands_SpanReference.Text == "N/A" || textBox_Commands_SpanResult.Text == "N/A")
                                        {
                                            textBox_Commands_ZeroDifference.Text = "N/A";
                                            textBox_Commands_SpanDifference.Text = "N/A";
                                        }
                                        else
                                        {
                                            textBox_Commands_ZeroDifference.Text = (dev.ZeroSpanResults[0] < dev.ZeroSpanResults[1]) ? (dev.ZeroSpanResults[1] - dev.ZeroSpanResults[0]).ToString() : ("-" + (dev.ZeroSpanResults[0] - dev.ZeroSpanResults[1]).ToString());
                                            textBox_Commands_SpanDifference.Text = (dev.ZeroSpanResults[2] < dev.ZeroSpanResults[3]) ? (dev.ZeroSpanResults[3] - dev.ZeroSpanResults[2]).ToString() : ("-" + (dev.ZeroSpanResults[2] - dev.ZeroSpanResults[3]).ToString());
                                        }
                                    }
                                    break;
                                case "Measurement":
                                    // _chartReady is held false while the series is cleared and
                                    // refilled. It is restored only if it was true beforehand, so
                                    // a chart that was not ready stays not ready.
                                    bool graphInReadyState = _chartReady;
                                    if (graphInReadyState)
                                    {
                                        _chartReady = false;
                                    }
                                    // Only the second series is cleared before GetGraphValues
                                    // refills the chart on this UI thread.
                                    chart1.Series[1].Points.Clear();
                                    GetGraphValues();

                                    Axis graphY_Axis = chart1.ChartAreas[0].AxisY;
                                    // The axis title follows _selectedDevice rather than dev and
                                    // is assigned only when it differs from the current one.
                                    if (graphY_Axis.Title != (_selectedDevice.MultiCalibration ? mg : "IEU"))
                                    {
                                        graphY_Axis.Title = _selectedDevice.MultiCalibration ? mg : "IEU";
                                    }
                                    // The Y axis maximum is raised to at least 0.05, so 0.01
                                    // becomes 0.05 while 3 stays 3.
                                    graphY_Axis.Maximum = graphY_Axis.Maximum < 0.05f ? 0.05f : graphY_Axis.Maximum;

                                    if (graphInReadyState)
                                    {
                                        _chartReady = true;
                                    }
                                    break;

                                // Any other tab name gets no refresh.
                                default:
                                    break;
                            }
                            break;
                            #endregion
                    }
                        #endregion
                });
            } catch (Exception e) { Console.WriteLine("UpdatePage exception: " + e.Message); }
        }
        #endregion
    }
}
