/*
 * Event handlers for the main window: they mark edited device settings in the properties panel,
 * format chart axis labels, set the time span of the live graph, and handle menu, network and
 * update-check actions. The change markers compare each control's value with the matching field of
 * `_selectedDevice`, so they are only meaningful once a device is selected and its values are
 * loaded into the controls. Network buttons build `Command` objects addressed to the selected
 * device's ID and send them through `_connectionHandler` via that device's `Root`. Several
 * handlers defer their UI updates with `BeginInvoke`, so those updates run after the current event
 * has finished.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace DustToolTest
{
    public partial class MainWindowForm : Form
    {
        #region UI events
        /// <summary>
        /// Shared handler for the RS485 port 2 mode radio buttons; the mode is taken from the last
        /// `_`-separated part of the button name, so "radioButton_RS485_2_SNTSlave" gives
        /// "SNTSlave". The label turns yellow when the checked mode differs from the mode stored on
        /// the device.
        /// </summary>
        private void radioButton_RS485_2_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radio = (RadioButton)sender;
            bool changed = false;

            // Encodes the device's stored port 2 mode by the first set flag: Text gives 0, Modbus
            // gives 1, Master gives 2, and none of them gives 3. A null flag counts as false, so a
            // device with all three flags null is type 3.
            int oldUsart2Type = (_selectedDevice.Usart2.Text != null ? (bool)_selectedDevice.Usart2.Text : false) ? 0 : (_selectedDevice.Usart2.Modbus != null ? (bool)_selectedDevice.Usart2.Modbus : false) ? 1 : (_selectedDevice.Usart2.Master != null ? (bool)_selectedDevice.Usart2.Master : false) ? 2 : 3;

            if (radio.Checked)
            {
                var name = radio.Name.Split ('_').Last ();
                // The mode switch and the colour update run later on the UI thread, so `changed`
                // is set inside this delegate and not when the handler returns.
                BeginInvoke (new Action (() =>
                {
                    switch (name) {
                        case "SNTSlave":
                            // Slave mode matches stored type 3, so with a device of type 0 (Text)
                            // checking this button gives `changed` true and a yellow label.
                            changed = oldUsart2Type != 3 ? radio.Checked : false;
                            if (radio.Checked) {
                                // Both SNT modes lock the serial settings to 38400 baud, no parity
                                // and one stop bit and hide the Modbus slave ID, because these
                                // combo boxes are disabled for that mode.
                                comboBox_RS485_2_BaudRate.Enabled = false;
                                comboBox_RS485_2_BaudRate.SelectedIndex = (int)Baud.b38400;
                                comboBox_RS485_2_Parity.Enabled = false;
                                comboBox_RS485_2_Parity.SelectedIndex = (int)Parity.none;
                                comboBox_RS485_2_StopBits.Enabled = false;
                                comboBox_RS485_2_StopBits.SelectedIndex = (int)StopBits.one;
                                label_ModbusSlaveId2.Visible = false;
                                numericUpDown_ModbusSlaveId2.Visible = false;
                            }
                            break;
                        case "SNTMaster":
                            changed = oldUsart2Type != 2 ? radio.Checked : false;
                            if (radio.Checked) {
                                comboBox_RS485_2_BaudRate.Enabled = false;
                                comboBox_RS485_2_BaudRate.SelectedIndex = (int)Baud.b38400;
                                comboBox_RS485_2_Parity.Enabled = false;
                                comboBox_RS485_2_Parity.SelectedIndex = (int)Parity.none;
                                comboBox_RS485_2_StopBits.Enabled = false;
                                comboBox_RS485_2_StopBits.SelectedIndex = (int)StopBits.one;
                                label_ModbusSlaveId2.Visible = false;
                                numericUpDown_ModbusSlaveId2.Visible = false;
                            }
                            break;
                        case "ModbusSlave":
                            changed = oldUsart2Type != 1 ? radio.Checked : false;
                            if (radio.Checked) {
                                // Only Modbus slave restores the device's own stored baud rate,
                                // parity and stop bits and shows its slave ID; the combo box
                                // indexes are assumed to line up with the enum values.
                                comboBox_RS485_2_BaudRate.Enabled = true;
                                comboBox_RS485_2_BaudRate.SelectedIndex = (int)_selectedDevice.Usart2.BaudRate;
                                comboBox_RS485_2_Parity.Enabled = true;
                                comboBox_RS485_2_Parity.SelectedIndex = (int)_selectedDevice.Usart2.Parity;
                                comboBox_RS485_2_StopBits.Enabled = true;
                                comboBox_RS485_2_StopBits.SelectedIndex = (int)_selectedDevice.Usart2.StopBits;
                                numericUpDown_ModbusSlaveId2.Value = _selectedDevice.ModbusSlaveID;
                                label_ModbusSlaveId2.Visible = true;
                                numericUpDown_ModbusSlaveId2.Visible = true;
                            }
                            break;
                        case "TextProtocol":
                            changed = oldUsart2Type != 0 ? radio.Checked : false;
                            if (radio.Checked) {
                                // Text protocol enables editing but starts from 38400/none/one
                                // instead of the stored values.
                                comboBox_RS485_2_BaudRate.Enabled = true;
                                comboBox_RS485_2_BaudRate.SelectedIndex = (int)Baud.b38400;
                                comboBox_RS485_2_Parity.Enabled = true;
                                comboBox_RS485_2_Parity.SelectedIndex = (int)Parity.none;
                                comboBox_RS485_2_StopBits.Enabled = true;
                                comboBox_RS485_2_StopBits.SelectedIndex = (int)StopBits.one;
                                label_ModbusSlaveId2.Visible = false;
                                numericUpDown_ModbusSlaveId2.Visible = false;
                            }
                            break;
                        default:
                            break;
                    }

                    Console.WriteLine (name + " changed " + changed + "\n" + "type: " + oldUsart2Type);
                    radio.ForeColor = changed ? Color.Yellow : Color.White;
                }));
            }
            else
            {
                // An unchecked button drops its marker at once, so only the checked button of the
                // group can stay yellow.
                radio.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Shared handler for the feature check boxes; the box turns yellow while its state differs
        /// from the device's stored flag. A name not listed in the switch leaves `changed` false,
        /// so that box stays white.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox check = (CheckBox) sender;
            bool newValue = check.Checked;
            bool changed = false;

            var name = check.Name;

            // Prints a ready-made `case` label for the sender's name to the console.
            Console.WriteLine ("case \"" + name + "\":" + "\n" + "break;");

            switch (name)
            {
                case "checkBox_FlowEnabled":
                    changed = newValue != _selectedDevice.FlowEnabled;
                    break;

                case "checkBox_USB_Enabled":
                    // A null USB `Enabled` value counts as false, so checking the box marks it
                    // changed and clearing it does not.
                    changed = newValue != (_selectedDevice.USB.Enabled != null ? (bool)_selectedDevice.USB.Enabled : false);
                    break;

                case "checkBox_Features_AutoSetup":
                    changed = newValue != _selectedDevice.AutoSetupEnabled;
                    break;

                case "checkBox_Features_mAControl":
                    changed = newValue != _selectedDevice.mAEnabled;
                    break;

                case "checkBox_Features_ModbusInterface":
                    changed = newValue != _selectedDevice.ModbusInterfaceEnabled;
                    break;
            }

            check.ForeColor = changed ? Color.Yellow : Color.White;
        }

        private void treeView_Devices_Enter(object sender, EventArgs e)
        {

            Console.WriteLine ("Enter");
        }

        /// <summary>
        /// Formats axis labels of the main chart that are not dates. An axis whose label format is
        /// set to the marker "mAAxis" shows plain numbers up to 20 and blank labels above 20; other
        /// axes shorten large values, so 1500 becomes "1.5k" and 2500000 becomes "2.5M".
        /// </summary>
        private void chart1_FormatNumber(object sender, FormatNumberEventArgs e)
        {
            if (e.ElementType == ChartElementType.AxisLabels && e.ValueType != ChartValueType.DateTime)
            {
                if (e.Format == "mAAxis")
                {
                    if (e.Value > 20)
                    {
                        e.LocalizedValue = "";
                        return;
                    }

                    // Decimal commas from the current culture are turned into dots, so 12.5 shows
                    // as "12.5" in every locale.
                    e.LocalizedValue = e.Value.ToString("##0.###").Replace(',', '.').TrimStart(' ');
                    return;
                }

                if (e.Value < 1000)
                {
                    e.LocalizedValue = e.Value.ToString("##0.###").Replace(',', '.');
                    return;
                }

                if (e.Value < 1000000)
                {
                    e.LocalizedValue = (e.Value / 1000).ToString("##0.##").Replace(',', '.') + "k";
                    return;
                }

                e.LocalizedValue = (e.Value / 1000000).ToString("### ### ### ### ##0.##").Replace(',', '.') + "M";
                return;
            }
        }

        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The version's third and fourth parts are read as days since the fixed base date in
            // the code and as seconds since midnight divided by two. For example, build 100 and
            // revision 3600 give the base date plus 100 days at 02:00:00.
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            var numbers = version.Split('.');
            int days = int.Parse(numbers[2]);
            int sec = int.Parse(numbers[3]);
            DateTime compiled = (new DateTime(2000,1,1)) + new TimeSpan(days, 0, 0, 0) + TimeSpan.FromSeconds(sec * 2);
            // Any dot in the time text is turned into a colon, for cultures that use a dot as the
            // time separator.
            MessageBox.Show("Version: " + version + "\n" + "\n" + "Built on: " + compiled.ToString("dd.MM.yyyy") + " " + compiled.ToString("HH:mm:ss").Replace('.', ':'), "DustTool Info");
        }

        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The manual is looked for next to the executable, whatever the executable is named.
            string manualPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "User Manual.pdf");
            try
            {
                Process.Start(new ProcessStartInfo(manualPath));
            }
            catch (Exception)
            {
                // Any failure to start the manual ends here and shows the full expected path, so
                // the user can open the file by hand.
                MessageBox.Show("Couldn't open user manual. \n \nManual can be found in DustTool installation folder." + "\n" + "\n" + manualPath);
            }
        }

        /// <summary>
        /// Sets the live graph's time span in minutes from the span combo box and then moves the X
        /// axis window. No selection (-1) counts as index 0.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedIndex = ((ComboBox) sender).SelectedIndex;
            selectedIndex = selectedIndex != -1 ? selectedIndex : 0;

            // Indexes 0 to 10 give 5 to 55 minutes in steps of 5, indexes 11 to 22 give 60 to 720
            // minutes in steps of 60, and index 23 gives 1440. For example, index 3 gives 20
            // minutes and index 12 gives 120.
            _graphScale = selectedIndex != 23 ? (selectedIndex < 11 ? 5 * (selectedIndex + 1) : 60 * (selectedIndex - 10)) : (selectedIndex + 1) * 60;

            Console.WriteLine("GraphScale: " + _graphScale);
            // The point spacing grows with the span: under 20 minutes gives 0, under 40 gives 1,
            // under 60 gives 2, under 180 gives 5, under 360 gives 10, under 600 gives 20, up to
            // 720 gives 30, and above that 60.
            if (_graphScale < 20)
            {
                _graphPointSpacing = 0;
            }
            else if (_graphScale < 40)
            {
                _graphPointSpacing = 1;
            }
            else if (_graphScale < 60)
            {
                _graphPointSpacing = 2;
            }
            else if (_graphScale < 180)
            {
                _graphPointSpacing = 5;
            }
            else if (_graphScale < 360)
            {
                _graphPointSpacing = 10;
            }
            else if (_graphScale < 600)
            {
                _graphPointSpacing = 20;
            }
            else if (_graphScale <= 720)
            {
                _graphPointSpacing = 30;
            }
            else
            {
                _graphPointSpacing = 60;
            }


            // Grid interval on the X axis grows with the span: 20 minutes gives 5, 120 gives 15,
            // 720 gives 60 and 1440 gives 120.
            var interval = _graphScale < 10 ? 1 : _graphScale <= 30 ? 5 : _graphScale <= 60 ? 10 : _graphScale <= 120 ? 15 : _graphScale <= 300 ? 30 : _graphScale <= 720 ? 60 : 120;
            
            BeginInvoke(new Action(() =>
            {
                chart1.ChartAreas[0].AxisX.Interval = interval;
                // The window keeps the current axis maximum and moves the minimum back by the span
                // plus one second, working in OLE Automation dates as the chart axis does. The
                // graph values are then reloaded for the new window.
                var minDate = DateTime.FromOADate(chart1.ChartAreas[0].AxisX.Maximum);
                minDate = minDate.AddMinutes(-_graphScale);
                minDate = minDate.AddSeconds(-1);
                var xAxis = chart1.ChartAreas[0].AxisX;
                xAxis.Minimum = minDate.ToOADate();
                GetGraphValues();
            }));
        }

        private void MainWindowForm_Load(object sender, EventArgs e)
        {
            // Setting the index here fires `comboBox1_SelectedIndexChanged`, so the graph starts
            // with a 5-minute span.
            comboBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// Shared handler for the serial setting combo boxes of both RS485 ports. The box
        /// background turns yellow while its index differs from the enum value stored on the
        /// device, and a combo box not listed here is never marked.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_selectedDevice == null) return;

            ComboBox comboBox = (ComboBox) sender;
            bool changed;
            switch (comboBox.Name)
            {
                case "comboBox_RS485_1_BaudRate":
                    changed = comboBox.SelectedIndex != (int) _selectedDevice.Usart1.BaudRate;
                    break;
                case "comboBox_RS485_1_Parity":
                    changed = comboBox.SelectedIndex != (int) _selectedDevice.Usart1.Parity;
                    break;
                case "comboBox_RS485_1_StopBits":
                    changed = comboBox.SelectedIndex != (int) _selectedDevice.Usart1.StopBits;
                    break;
                case "comboBox_RS485_2_BaudRate":
                    changed = comboBox.SelectedIndex != (int) _selectedDevice.Usart2.BaudRate;
                    break;
                case "comboBox_RS485_2_Parity":
                    changed = comboBox.SelectedIndex != (int) _selectedDevice.Usart2.Parity;
                    break;
                case "comboBox_RS485_2_StopBits":
                    changed = comboBox.SelectedIndex != (int) _selectedDevice.Usart2.StopBits;
                    break;
                default:
                    changed = false;
                    break;
            }

            comboBox.BackColor = changed ? Color.Yellow : SystemColors.Window;
            // Moves keyboard focus from the combo box to the properties panel after each change.
            panel_Properties.Focus();
        }

        private void numericUpDown_Features_PollPeriod_ValueChanged(object sender, EventArgs e)
        {
            if (_selectedDevice == null) return;

            NumericUpDown numeric = (NumericUpDown) sender;
            // The decimal value is cast to int before it is compared with the stored poll period.
            numeric.BackColor = (int) numeric.Value != _selectedDevice.PollPeriod ? Color.Yellow : SystemColors.Window;
        }

        private void numericUpDown_Features_NumberOfPolls_ValueChanged(object sender, EventArgs e)
        {
            if (_selectedDevice == null) return;

            NumericUpDown numeric = (NumericUpDown) sender;
            numeric.BackColor = (int) numeric.Value != _selectedDevice.PollNumber ? Color.Yellow : SystemColors.Window;
        }

        /// <summary>
        /// Label formatting for the mA calibration chart. The sign is removed before the magnitude
        /// thresholds are checked and is added back afterwards, so -1500 shows as "-1.5k" just as
        /// 1500 shows as "1.5k"; any leading spaces are trimmed.
        /// </summary>
        private void chart_mACalibration_FormatNumber(object sender, FormatNumberEventArgs e)
        {
            if (e.ElementType == ChartElementType.AxisLabels && e.ValueType != ChartValueType.DateTime)
            {
                var negative = e.Value < 0;
                var val = negative ? e.Value *-1 : e.Value;

                if (val < 1000)
                {
                    e.LocalizedValue = (negative ? "-" : "") + val.ToString("##0.###").TrimStart(' ');
                    return;
                }

                if (val < 1000000)
                {
                    e.LocalizedValue = (negative ? "-" : "") + (val / 1000).ToString("##0.##").TrimStart(' ') + "k";
                    return;
                }

                e.LocalizedValue = (negative ? "-" : "") + (val / 1000000).ToString("### ### ### ### ##0.##").TrimStart(' ') + "M";
            }
        }

        /// <summary>
        /// Same formatting as the mA calibration chart, applied to the mg calibration chart.
        /// </summary>
        private void chart_mgCalibration_FormatNumber(object sender, FormatNumberEventArgs e)
        {
            if (e.ElementType == ChartElementType.AxisLabels && e.ValueType != ChartValueType.DateTime)
            {
                var negative = e.Value < 0;
                var val = negative ? e.Value * -1 : e.Value;

                if (val < 1000)
                {
                    e.LocalizedValue = (negative ? "-" : "") + val.ToString("##0.###").TrimStart(' ');
                    return;
                }

                if (val < 1000000)
                {
                    e.LocalizedValue = (negative ? "-" : "") + (val / 1000).ToString("##0.##").TrimStart(' ') + "k";
                    return;
                }

                e.LocalizedValue = (negative ? "-" : "") + (val / 1000000).ToString("### ### ### ### ##0.##").TrimStart(' ') + "M";
            }
        }

        #endregion

        private void label_SecureLink_Click(object sender, EventArgs e)
        {
            // Opens a web page with the selected device's serial and app ID as query parameters,
            // only when a device is selected and the link label has text.
            if (_selectedDevice != null && !string.IsNullOrEmpty(label_SecureLink.Text))
            {
                Process.Start("https://secure.zenvetro.example/index.php?p=" + _selectedDevice.Serial + "&id=" + _selectedDevice.AppId);
            }
        }

        /// <summary>
        /// Sends three commands in this order through the selected device's root: a disconnect for
        /// `_networkSelectedDeviceID`, an echo with 5 and that same ID, and a write of routing
        /// table row 0 with the value false.
        /// </summary>
        private void button_Network_Disconnect_Click(object sender, EventArgs e)
        {
            int routingEntryNumber = 0;
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString (), CommandType.Disconnect,  new object[] {_networkSelectedDeviceID}));
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString (), CommandType.Echo, new object[] { 5, _networkSelectedDeviceID}));
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString (), CommandType.WriteRoutingTableRow, new object[] {routingEntryNumber, false}));
        }

        private void button_Network_ScanNetwork_Click(object sender, EventArgs e)
        {
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString (), CommandType.StartNetworkSearch));
        }

        private void button_Network_ClearRoutingTable_Click (object sender, EventArgs e)
        {
            _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString (), CommandType.ClearRoutingTable));
        }

#region Theme

        /// <summary>
        /// Menu headers use white text on the menu bar and turn black while their drop-down is
        /// open, then switch back when it closes.
        /// </summary>
        private void deviceToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            deviceToolStripMenuItem.ForeColor = Color.Black;
        }

        private void deviceToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            deviceToolStripMenuItem.ForeColor = Color.White;
        }

        private void mainToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            mainToolStripMenuItem.ForeColor = Color.Black;
        }

        private void mainToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            mainToolStripMenuItem.ForeColor = Color.White;
        }

        private void toolStripMenuItem1_DropDownOpened(object sender, EventArgs e)
        {
            toolStripMenuItem1.ForeColor = Color.Black;
        }

        private void toolStripMenuItem1_DropDownClosed(object sender, EventArgs e)
        {
            toolStripMenuItem1.ForeColor = Color.White;
        }

        #endregion

        /// <summary>
        /// Inverts the visibility of all nine warning labels, each one on its own, so a second
        /// click restores the previous state.
        /// </summary>
        private void debugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BeginInvoke(new Action(() =>
            {
                label_Warning_E1.Visible = !label_Warning_E1.Visible;
                label_Warning_E2.Visible = !label_Warning_E2.Visible;
                label_Warning_E3.Visible = !label_Warning_E3.Visible;
                label_Warning_E4.Visible = !label_Warning_E4.Visible;
                label_Warning_E5.Visible = !label_Warning_E5.Visible;
                label_Warning_E6.Visible = !label_Warning_E6.Visible;
                label_Warning_NoConnection.Visible = !label_Warning_NoConnection.Visible;
                label_Warning_ZeroSpan.Visible = !label_Warning_ZeroSpan.Visible;
                label_Warning_AutoSetup.Visible = !label_Warning_AutoSetup.Visible;
            }));
        }

        private void button_AverageToClipBoard_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(label_AverageValue.Text);
        }

        /// <summary>
        /// Checks a server list for a newer build. Each line starting with "DT2" gives the text
        /// between its first '-' and its first '.', with underscores turned into dots; for example,
        /// "DT2-1_4_7000_100.zip" gives version 1.4.7000.100. That version is compared part by part
        /// with this assembly's version.
        /// </summary>
        private void CheckForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WebRequest request = WebRequest.Create (ZENVETRO_SERVER + "/index.php?listupdates=listupdates");
            request.ContentType = "application/x-www-form-urlencoded";
            try
            {
                using WebResponse response = request.GetResponse();

                using StreamReader reader = new StreamReader(response.GetResponseStream());

                var webText = reader.ReadToEnd();
                Console.WriteLine(webText);
                foreach (var line in webText.Split('\n'))
                {
                    if (line.StartsWith("DT2"))
                    {
                        var webVersionString = line.Substring(line.IndexOf('-') + 1, line.IndexOf('.') - line.IndexOf('-') - 1);
                        Console.WriteLine("WebVersion: " + webVersionString);
                        var webVersion = new Version(webVersionString.Replace('_', '.'));
                        var currentVersionString = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                        Console.WriteLine("CurrentVersion: " + currentVersionString);
                        var currentVersion = new Version(currentVersionString);
                        var testValue = webVersion.CompareTo(currentVersion);
                        Console.WriteLine("Version test: " + testValue);
                        // The first newer entry ends the check whatever the user answers; "Yes"
                        // opens the download page.
                        if (testValue > 0)
                        {
                            var result = MessageBox.Show("New version available\n\nDo you want to download it?", "New version available.", MessageBoxButtons.YesNo);
                            if (result == DialogResult.Yes)
                            {
                                Process.Start("https://secure.zenvetro.example/?getupdates=DT*");
                            }
                            return;
                        }
                    }
                }
                // Reached only when no "DT2" line holds a newer version, including when the list
                // is empty.
                MessageBox.Show("Most recent version installed already.");
            }
            catch (Exception exc)
            {
                // Network and parse errors are only written to the console, so the user sees no
                // dialog.
                Console.WriteLine("Exception: " + exc.Message);
            }
        }

        /// <summary>
        /// Disposes the form's component container when disposing is true and always calls the base
        /// `Dispose`.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
