/*
 * Holds the main form's event handlers for the command, properties and calibration tabs. Nearly
 * every handler builds a Command for the ID of _selectedDevice and hands it to
 * _connectionHandler.SendCommand together with that device's Root, so a device must be selected
 * before these buttons act. Save buttons often queue a matching read right after the save, and the
 * properties handlers raise the _check flags before their requests go out. A shared TextChanged
 * filter strips unwanted characters from numeric fields, and paired calibration list boxes keep
 * their selected rows in step while copying the chosen value into a text box. Regression commands
 * also reset the graph scale flags and can reveal the Y-to-mA button.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Win32;

namespace DustToolTest
{
    public partial class MainWindowForm : Form
    {
        //Only accepts numbers and/or - and/or . 
        private void textBox_Changed_AllowNumber(object sender, EventArgs e)
        {
            // The handler is shared by many text boxes, so the sender's Name picks the character
            // rules below. A box whose name is not listed falls to the default case, which keeps
            // only digits.
            TextBox box = (TextBox)sender;

            // The two flags start as false. Each case sets both of them, so a rule from one box
            // never carries over to the next.
            bool allowDecimalDot = false, allowMinus = false;

            switch (box.Name)
            {
                case "textBox_AveragingTime":
                    allowDecimalDot = true;
                    allowMinus = false;
                    break;
                case "textBox_Calibration_MultipointValue":
                    allowDecimalDot = false;
                    allowMinus = true;
                    break;
                case "textBox_Calibration_MultipointMg":
                    allowDecimalDot = true;
                    allowMinus = true;
                    break;
                case "textBox_Calibration_mAMeasurement":
                    // Whether this box takes a decimal point depends on the selected device being
                    // in multi-calibration mode, so the same box can switch between integer and
                    // decimal filtering.
                    allowDecimalDot = _selectedDevice.MultiCalibration ? true : false;
                    allowMinus = true;
                    break;
                case "textBox_Calibration_mAValue":
                    allowDecimalDot = true;
                    allowMinus = true;
                    break;
                case "textBox_Calibration_RegressionA":
                    allowDecimalDot = true;
                    allowMinus = true;
                    break;
                case "textBox_Calibration_RegressionB":
                    allowDecimalDot = true;
                    allowMinus = false;
                    break;
                case "textBox_AlarmA":
                    // The null check means the alarm boxes filter as integers when no device is
                    // selected.
                    allowDecimalDot = _selectedDevice != null && _selectedDevice.MultiCalibration;
                    allowMinus = false;
                    break;
                case "textBox_AlarmB":
                    allowDecimalDot = _selectedDevice != null && _selectedDevice.MultiCalibration;
                    allowMinus = false;
                    break;
                case "textBox_FlowSpeed4mA":
                    allowDecimalDot = true;
                    allowMinus = false;
                    break;
                case "textBox_FlowSpeed20":
                    allowDecimalDot = true;
                    allowMinus = false;
                    break;
                case "textBox_Commands_ZeroSpanTime":
                    allowDecimalDot = false;
                    allowMinus = false;
                    break;
                default:
                    allowDecimalDot = false;
                    allowMinus = false;
                    break;
            }

            string str;
            int selectionStart;
            // Integer mode keeps digits and, when allowed, a '-' in the first position only. For
            // example, "-12a3" with minus allowed becomes "-123", and "5-2" becomes "52" because a
            // '-' anywhere but index 0 fails the digit test.
            if (!allowDecimalDot)
            {
                str = box.Text;
                selectionStart = box.SelectionStart;
                // The loop walks from the end so that removing a character never shifts the
                // indexes still to be checked.
                for (int i = str.Length - 1; i >= 0; i--)
                {
                    bool remove = false;
                    if (i == 0 && (str[i] == '-'))
                    {
                        remove = !allowMinus;
                    }
                    else
                    {
                        // Each character is tested alone by parsing it as an int, so only the
                        // single digits 0 to 9 pass.
                        remove = !int.TryParse(str[i].ToString(), out _);
                    }

                    if (remove)
                    {
                        str = str.Remove(i, 1);
                        // The caret moves back once for each character removed, wherever it stood.
                        // The result is clamped at zero before it is applied.
                        selectionStart--;
                    }
                }
            }
            else
            {
                // In decimal mode a comma (the decimal separator the form writes in some cultures) is
                // taken as a '.', and the text is split at every '.'. The part before the first dot
                // gets the same sign and digit rules as integer mode.
                bool remove = false;
                str = box.Text.Replace(',', '.');
                selectionStart = box.SelectionStart;
                // Splitting at every '.' lets only the first dot survive. For example, "1,2.3"
                // becomes "1.2.3", splits into "1", "2" and "3", and is rebuilt as "1.23".
                string[] parts = str.Split('.');
                str = parts[0];
                for (int i = str.Length - 1; i >= 0; i--)
                {
                    if (i == 0 && (str[i] == '-'))
                    {
                        remove = !allowMinus;
                    }
                    else
                    {
                        remove = !int.TryParse(str[i].ToString(), out _);
                    }

                    // The remove flag is declared outside this loop but is set again on every
                    // pass, so no earlier value leaks into the next character.
                    if (remove) 
                    {
                        str = str.Remove(i, 1);
                        selectionStart--;
                    }
                }

                // The dot is written back only if the text held at least one separator. With "12."
                // the parts are "12" and "", so the result stays "12.".
                if (parts.Length > 1)
                {
                    str += ".";
                    for (int i = 1; i < parts.Length; i++)
                    {
                        string part = parts[i];
                        // The fraction parts accept digits only, so a '-' after the dot is
                        // dropped. Removals here do not move the caret.
                        for (int j = part.Length - 1; j >= 0; j--)
                        {
                            if (!int.TryParse(part[j].ToString(), out _))
                            {
                                part = part.Remove(j, 1);
                            }
                        }

                        str += part;
                    }
                }
            }

            // A box showing "N/A" is left untouched. Writing box.Text raises TextChanged and
            // reruns this handler; on that second pass the text is already filtered, so it equals
            // str, and the write is skipped, which ends the loop.
            if (!box.Text.Equals("N/A") && !box.Text.Equals(str))
            {
                box.Text = str;
                // The clamp keeps the caret at a valid position when more characters were removed
                // than stood in front of it.
                box.SelectionStart = selectionStart < 0 ? 0 : selectionStart;
            }
        }

        private void MainWindowForm_Shown(object sender, EventArgs e)
        {
            // BeginInvoke queues the start of the connection handler on the UI thread to run after
            // this Shown handler returns, rather than inside it.
            this.BeginInvoke(new Action(() =>
            {
                _connectionHandler.Start();
            }));
        }

        
        /// <summary>
        /// Handles the first list of each calibration pair. The name check picks which partner list
        /// and which text box belong to the sender; any list box not named listBox_CalibrationIEU
        /// is treated as the mA pair.
        /// </summary>
        private void listBox_Calibration_First_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox senderBox = (ListBox)sender, otherBox;
            TextBox changeBox;
            if (senderBox.Name == "listBox_CalibrationIEU")
            {
                changeBox = textBox_Calibration_MultipointValue;
                otherBox = listBox_CalibrationMG;
            }
            else
            {
                changeBox = textBox_Calibration_mAMeasurement;
                otherBox = listBox_mACalibrationMA;
            }

            // Setting SelectedIndex on the partner raises that partner's SelectedIndexChanged
            // event. The inequality check avoids the write, and so the extra event, when both
            // lists already agree.
            if (otherBox.SelectedIndex != senderBox.SelectedIndex)
            {
                otherBox.SelectedIndex = senderBox.SelectedIndex;
            }

            // An index of -1 means no row is selected, and then the text box is cleared. Otherwise
            // the item's text is copied in with its surrounding spaces trimmed.
            if (senderBox.SelectedIndex > -1)
            {
                changeBox.Text = senderBox.SelectedItem.ToString().Trim(' ');
            }
            else
            {
                changeBox.Text = "";
            }
        }

        /// <summary>
        /// This is the mirror of the first-list handler for the second list of each pair. Its work
        /// is queued with BeginInvoke, so the selection is read when the queued call runs, after
        /// this event has finished.
        /// </summary>
        private void listBox_Calibration_Second_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.BeginInvoke(new Action(() =>
            {
                ListBox senderBox = (ListBox)sender, otherBox;
                TextBox changeBox;
                // Any sender not named listBox_CalibrationMG is treated as the mA pair.
                if (senderBox.Name == "listBox_CalibrationMG")
                {
                    changeBox = textBox_Calibration_MultipointMg;
                    otherBox = listBox_CalibrationIEU;
                }
                else
                {
                    changeBox = textBox_Calibration_mAValue;
                    otherBox = listBox_mACalibrationMeasurement;
                }

                if (otherBox.SelectedIndex != senderBox.SelectedIndex)
                {
                    otherBox.SelectedIndex = senderBox.SelectedIndex;
                }

                if (senderBox.SelectedIndex > -1)
                {
                    changeBox.Text = senderBox.SelectedItem.ToString().Trim(' ');
                }
                else
                {
                    changeBox.Text = "";
                }
            }));
        }

        private void listBox_Calibration_Multipoint_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void tabC_Device_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing tabs queues a refresh of the page for the current device. The null second
            // argument is passed as it stands.
            this.BeginInvoke(new Action(() =>
            {
                UpdatePage(_selectedDevice, null);
            }));
        }

        private void button_Commands_AutoSetupRun_Click(object sender, EventArgs e)
        {
            // The field is set before the start command and the progress update, in the order
            // written.
            autoSetupMaxTime = 500;
            // Starting auto setup is followed right away by a read of the averaging time for the
            // same device.
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.StartAutoSetup, null));
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadAveragingTime, null));
            UpdateAutoSetupProgress();
        }

        private void button_Commands_AutoSetupStop_Click(object sender, EventArgs e)
        {
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.StopAutoSetup, null));
        }

        private void button_Commands_AutoSetupSave_Click(object sender, EventArgs e)
        {
            // An empty field, or one that holds no number (such as "."), falls back to the factor the
            // device already has. The fields hold a decimal point whatever the culture.
            float a = textBox_Commands_FactorLimitA.Text.Length > 0 && float.TryParse(textBox_Commands_FactorLimitA.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out a) ? a : _selectedDevice.AutoSetupFactorA;
            float b = textBox_Commands_FactorLimitB.Text.Length > 0 && float.TryParse(textBox_Commands_FactorLimitB.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out b) ? b : _selectedDevice.AutoSetupFactorB;
            float mA = textBox_Commands_FactormA.Text.Length > 0 && float.TryParse(textBox_Commands_FactormA.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out mA) ? mA : _selectedDevice.AutoSetupFactor_mAH;
            object[] data = { a, b, mA };
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.SaveAutoSetup, data, true));
        }

        private void button_Commands_AutoSetupRead_Click(object sender, EventArgs e)
        {
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadAutoSetup, null));
        }

        private void button_Commands_Identify_Click(object sender, EventArgs e)
        {
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.Identify, null));
        }

        private void button_Commands_Reset_Click(object sender, EventArgs e)
        {
            // Only a Yes answer resets the device. After the reset, reads are sent for
            // calibration, mA calibration, properties, parameters, zero/span settings and results,
            // and auto setup, so the device's values after the reset are requested at once.
            if (MessageBox.Show("Resetting device to factory defaults\n\nAre you sure?","Reset Device?", MessageBoxButtons.YesNo)== System.Windows.Forms.DialogResult.Yes)
            {
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.Reset, null));
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadCalibration, null));
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadmACalibration, null));
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadProperties, null));
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadParameters, null));
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadZeroSpan, null));
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadZeroSpanResults, null));
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadAutoSetup, null));
                UpdateAutoSetupProgress();
            }
        }

        private void button_Commands_Disconnect_Click(object sender, EventArgs e)
        {
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.Disconnect, null, false));
        }

        private void button_Commands_ZeroSpanSave_Click(object sender, EventArgs e)
        {
            // An empty field or a value above 65535 saves nothing.
            ushort zeroSpanTime;
            // ushort.TryParse also rejects text holding a sign or any character that is not a
            // digit, so such input saves nothing as well.
            if (ushort.TryParse(textBox_Commands_ZeroSpanTime.Text, out zeroSpanTime) && zeroSpanTime >= 0)
            {
                object[] data = { zeroSpanTime };
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.SaveZeroSpan, data, true));
            }
        }
        private void button_Commands_ZeroSpanRead_Click(object sender, EventArgs e)
        {
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(),CommandType.ReadZeroSpan,null));
        }

        private void button_Commands_ZeroSpanStart_Click(object sender, EventArgs e)
        {
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.StartZeroSpan, null));
        }
        
        private void MainWindowForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any answer other than Yes, including closing the message box, sets Cancel, and the
            // form stays open.
            if (MessageBox.Show("Are you sure you want to close DustTool?", "Closing program!", MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
        }

        // USART 2

        private void button_Properties_RS485_2_Read_Click(object sender, EventArgs e)
        {
            // The check flag is raised before the request is sent.
            _checkUSART2 = true;
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadUsart1, null));
        }

        private void button_Properties_RS485_2_Save_Click(object sender, EventArgs e)
        {
            _checkUSART2 = true;

            // The payload holds four protocol flags from the radio buttons, then the selected
            // indexes of baud rate, parity and stop bits, and then the Modbus slave ID. The ID is
            // cast from the control's decimal value to an int, which drops any fraction.
            object[] data = { radioButton_RS485_2_SNTSlave.Checked,
                              radioButton_RS485_2_SNTMaster.Checked,
                              radioButton_RS485_2_ModbusSlave.Checked,
                              radioButton_RS485_2_TextProtocol.Checked,
                              comboBox_RS485_2_BaudRate.SelectedIndex,
                              comboBox_RS485_2_Parity.SelectedIndex,
                              comboBox_RS485_2_StopBits.SelectedIndex,
                              (int)(numericUpDown_ModbusSlaveId2.Value)
                            };

            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString() ,CommandType.SaveUsart2, data, true));
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadUsart1, null));
        }
        // USART 1
        private void button_Properties_RS485_1_Read_Click(object sender, EventArgs e)
        {
            // The check flag for this port is raised before its settings are requested.
            _checkUSART1 = true;
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadUsart1, null));
        }

        private void button_Properties_RS485_1_Save_Click(object sender, EventArgs e)
        {
            _checkUSART1 = true;

            // The fields follow the same order as the other RS485 port: four protocol flags, three
            // combo box indexes, and the slave ID as an int.
            object[] data = { radioButton_RS485_1_SNTSlave.Checked,
                              radioButton_RS485_1_SNTMaster.Checked,
                              radioButton_RS485_1_ModbusSlave.Checked,
                              radioButton_RS485_1_TextProtocol.Checked,
                              comboBox_RS485_1_BaudRate.SelectedIndex,
                              comboBox_RS485_1_Parity.SelectedIndex,
                              comboBox_RS485_1_StopBits.SelectedIndex,
                              (int)(numericUpDown_ModbusSlaveId1.Value)
                            };

            // The save is followed by a read of the same port, so its stored settings are
            // requested again right away.
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.SaveUsart1, data, true));
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadUsart1, null));
        }
        // USB
        private void button_Properties_USBRead_Click(object sender, EventArgs e)
        {
            _checkUSB = true;
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadUSB,null));
        }

        private void button_Properties_USBSave_Click(object sender, EventArgs e)
        {
            _checkUSB = true;
            // USB carries only two protocol flags, taken from the radio buttons in this order.
            object[] data = { radioButton_USB_SNTNetwork.Checked,
                              radioButton_USB_TextProtocol.Checked
                            };
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.SaveUSB, data));
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadUSB, null));
        }

        private void button_Properties_RS4850Read_Click(object sender, EventArgs e)
        {
            // The check flag for port 0 is raised before its settings are read.
            _checkUSART0 = true;
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadUsart0, null));
        }

        private void button_Properties_RS4850Save_Click(object sender, EventArgs e)
        {
            _checkUSART0 = true;
            // Port 0 sends two protocol flags, and the save is followed by a read of the same
            // port.
            object[] data = { radioButton_RS485_0_SNTProtocol.Checked,
                              radioButton_RS485_0_TextProtocol.Checked
                            };
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.SaveUsart0, data));
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadUsart0, null));
        }

        // Other
        private void button_PropertiesLock_Click(object sender, EventArgs e)
        {
            // Nothing is sent when the password box is empty. Otherwise the device's first access
            // level goes out with the typed password, and both password boxes are cleared
            // afterwards.
            if (textBox_PropertiesLockPassword.Text.Length > 0)
            {
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.DeviceLock, new object[] { _selectedDevice.AccessLevel1, textBox_PropertiesLockPassword.Text }));
                textBox_PropertiesLockPassword.Text = "";
                textBox_PropertiesLockPasswordUpdate.Text = "";
            }
        }

        private void button_PropertiesLockChange_Click(object sender, EventArgs e)
        {
            // The new password must be typed identically in both boxes. Two empty boxes also
            // match, and that case asks for a confirmation to reset the password; any answer but
            // Yes returns with nothing sent.
            if (textBox_PropertiesLockPassword.Text.Equals(textBox_PropertiesLockPasswordUpdate.Text))
            {
                if (string.IsNullOrEmpty(textBox_PropertiesLockPassword.Text) )
                {
                    if (MessageBox.Show("Reset Lock password?", "Reset password?", MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                        return;
                }
                // Both boxes are cleared only after a change is sent; when the passwords do not
                // match, their contents stay in place.
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.DevicePWUpdate, new object[] { textBox_PropertiesLockPassword.Text }));
                textBox_PropertiesLockPassword.Text = "";
                textBox_PropertiesLockPasswordUpdate.Text = "";
                
            }
            else
            {
                MessageBox.Show("Passwords don't match.", "Warning");
            }
        }

        private void button_PropertiesZenvetroLock_Click(object sender, EventArgs e)
        {
            // This works like the first lock, but sends the device's second access level and a
            // different lock command together with its own password box.
            if (textBox_PropertiesZenvetroPassword.Text.Length > 0)
            {
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.SntLock, new object[] { _selectedDevice.AccessLevel2, textBox_PropertiesZenvetroPassword.Text }));
                textBox_PropertiesZenvetroPassword.Text = "";
                textBox_PropertiesZenvetroPasswordUpdate.Text = "";
            }
        }

        private void button_PropertiesZenvetroChange_Click(object sender, EventArgs e)
        {
            // As with the first password, an empty pair of boxes needs a Yes before the reset is
            // sent, and a mismatch shows a warning and keeps the typed text.
            if (textBox_PropertiesZenvetroPassword.Text.Equals(textBox_PropertiesZenvetroPasswordUpdate.Text))
            {
                if (string.IsNullOrEmpty(textBox_PropertiesZenvetroPassword.Text))
                {
                    if (MessageBox.Show("Reset Zenvetro password?", "Reset password?", MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                        return;
                }
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.SntPWUpdate, new object[] { textBox_PropertiesZenvetroPassword.Text }));
                textBox_PropertiesZenvetroPassword.Text = "";
                textBox_PropertiesZenvetroPasswordUpdate.Text = "";
            }
            else
            {
                MessageBox.Show("Passwords don't match.", "Warning");
            }
        }

        private void button_PropertiesIDRead_Click(object sender, EventArgs e)
        {
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.IDRead, null));
        }

        private void button_PropertiesIDSave_Click(object sender, EventArgs e)
        {
            ushort id=0;
            // An empty field falls back to the device's AppId. Any other text is parsed as a
            // ushort.
            if (textBox_PropertiesID.Text.Length == 0)
            {                                
                id = Convert.ToUInt16(_selectedDevice.AppId);
            }
            else{
                id = ushort.Parse(textBox_PropertiesID.Text);                              
            }
            Console.WriteLine("ID: " + id.ToString());
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.IDSave, new object[] { id }));
            // The ID that was sent is written back into the field through a queued call, so an
            // empty field shows the AppId that was used.
            this.BeginInvoke(new Action(() =>
            {
                textBox_PropertiesID.Text = id.ToString() ?? "";
            }));
        }

        private void button_PropertiesAddressRead_Click(object sender, EventArgs e)
        {
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.AddressRead, null));
        }

        private void button_PropertiesAddressSave_Click(object sender, EventArgs e)
        {
            // The address text is sent exactly as typed, with no parsing.
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.AddressSave, new object[] { textBox_PropertiesDeviceAddress.Text }));
        }

        private void button_PropertiesSerialRead_Click(object sender, EventArgs e)
        {
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.SerialRead, null));
        }

        private void button_PropertiesSerialSave_Click(object sender, EventArgs e)
        {
            // The serial number is sent as raw text, as the address is.
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.SerialSave, new object[] { textBox_PropertiesSerialNumber.Text }));
        }

        private void button_PropertiesSensitivityRead_Click(object sender, EventArgs e)
        {
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.SensitivityRead, null));
        }

        private void button_PropertiesSensitivitySave_Click(object sender, EventArgs e)
        {
            int sensitivity = 0;
            // An empty field is treated as 0 and shown as "0". Text that is no int, such as a
            // number too large for one, sends nothing.
            if (textBox_PropertiesSensitivityFactor.Text.Length == 0)
            {
                textBox_PropertiesSensitivityFactor.Text = 0.ToString() ?? "";                
            }
            else if (!Int32.TryParse(textBox_PropertiesSensitivityFactor.Text, out sensitivity)) {
                return;
            }
            // Values are clamped to the range 0 to 255. For example, -5 becomes 0 and the field is
            // reset to "0", while 300 is sent as 255.
            if (sensitivity < 0) {                
                sensitivity = 0;
                textBox_PropertiesSensitivityFactor.Text = 0.ToString() ?? "";
            }
            if (sensitivity > 255) { 
                sensitivity = 255; 
            }
            
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.SensitivitySave, new object[] { sensitivity }));
        }

        private void button_PropertiesDisconnectDevice_Click(object sender, EventArgs e)
        {
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.Disconnect, null, false));
        }

        private void button_PropertiesProgramDevice_Click(object sender, EventArgs e)
        {
            // The reprogram command is sent only when the user answers Yes.
            if (MessageBox.Show("Device will be set up for reprogramming.\n\nYou will not be able to use device before reprogramming is done. \n\nDo you want to continue?", "Warning",MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ProgramDevice, null));
            }
        }

        private void button_PropertiesFeaturesRead_Click(object sender, EventArgs e)
        {
            _checkFeatures = true;
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.FeaturesRead, null));
        }

        private void button_PropertiesFeaturesSave_Click(object sender, EventArgs e)
        {
            _checkFeatures = true;
            // The payload holds three feature flags, then the poll period and the number of polls.
            // These two are left as the NumericUpDown decimal values, not cast to int as the slave
            // IDs are.
            object[] data = { checkBox_Features_mAControl.Checked,
                              checkBox_Features_AutoSetup.Checked,
                              checkBox_Features_ModbusInterface.Checked,
                              numericUpDown_Features_PollPeriod.Value,
                              numericUpDown_Features_NumberOfPolls.Value
                            };
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.FeaturesSave, data));
        }

        private void button_PropertiesReadAll_Click(object sender, EventArgs e)
        {
            // All five check flags are raised before a single properties read is sent.
            _checkUSART0 = true;
            _checkUSART1 = true;
            _checkUSART2 = true;
            _checkUSB = true;
            _checkFeatures = true;
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadProperties,null));
        }
        private void button_PropertiesSaveAll_Click(object sender, EventArgs e)
        {
            // As with the read-all button, every flag is raised before one save request. No field
            // values are attached to that request.
            _checkUSART0 = true;
            _checkUSART1 = true;
            _checkUSART2 = true;
            _checkUSB = true;
            _checkFeatures = true;
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.SaveProperties, null));
        }






        //Calibration
      
        private void button_ReadZSResults_Click(object sender, EventArgs e)
        {
            // All six result boxes show "Reading" before the zero/span results are requested.
            textBox_Commands_ZeroReference.Text = "Reading";
            textBox_Commands_ZeroResult.Text = "Reading";
            textBox_Commands_ZeroDifference.Text = "Reading";
            textBox_Commands_SpanReference.Text = "Reading";
            textBox_Commands_SpanResult.Text = "Reading";
            textBox_Commands_SpanDifference.Text = "Reading";
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadZeroSpanResults, null));
        }


        private void button_ResetRegressionParameters_Click(object sender, EventArgs e)
        {
            // Resetting sends the same command as the regression button, with both coefficients
            // set to 0.
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.CalculateMultiPoints, new object[] { 0f, 0f }, true));
            // After a regression command the graph goes back to auto scale and leaves mA scale.
            _graphAtAutoScale = true;
            _graphAtmAScale = false;
            // The Y-to-mA button is shown only when the device has at least two mA points. Setting
            // it is queued with BeginInvoke.
            if (_selectedDevice.mACount >= 2)
            {
                this.BeginInvoke(new Action(() =>
                {
                    button_Measurement_Y_to_mA.Visible = true;
                }));
            }
        }

        private void button_CalculateByRegression_Click(object sender, EventArgs e)
        {
            // A coefficient stays at 0 when its field is empty. float.TryParse also sets its out
            // value to 0 when parsing fails, so "-" or "." sends 0 as well.
            float a = 0f, b = 0f;
            if (textBox_Calibration_RegressionA.Text.Length > 0)
            {
                // The parse uses the invariant culture, which reads '.' as the decimal point. The
                // text filter turns any ',' typed in these boxes into '.', so "1,5" arrives here
                // as "1.5" and parses to 1.5.
                float.TryParse(textBox_Calibration_RegressionA.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out a);
            }
            Console.WriteLine("RegA: " + a.ToString());
            if (textBox_Calibration_RegressionB.Text.Length > 0)
            {
                float.TryParse(textBox_Calibration_RegressionB.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out b);
            }
            Console.WriteLine("RegB: " + b.ToString());
            // The coefficients are sent in the order a then b. The graph flags and the Y-to-mA
            // button are then handled the same way as in the reset handler.
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.CalculateMultiPoints, new object[] { a, b }, true));
            _graphAtAutoScale = true;
            _graphAtmAScale = false;
            if (_selectedDevice.mACount >= 2)
            {
                this.BeginInvoke(new Action(() =>
                {
                    button_Measurement_Y_to_mA.Visible = true;
                }));
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }
    }
}
