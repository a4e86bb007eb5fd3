using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Data.SqlTypes;
using System.Threading;
using System.Numerics;

using System.Windows.Forms.DataVisualization.Charting;
using System.Data;

namespace DustToolTest
{
    public partial class MainWindowForm : Form
    {
        private void SetDeviceList()
        {
            // Add devices to the list and updates appropriate graphs

            Console.WriteLine("SetDeviceList");

            bool selectFirstDevice = false;

            bool selectionNotFound = true;

            // deviceToSelect starts as the current selection and ends as the device passed to SelectDevice
            // after the list is rebuilt.
            Device deviceToSelect = (_selectedDevice != null) ? _selectedDevice : null;

            Device firstDeviceInList = null;

            // An empty table means this is the first build, so the first device added becomes the
            // selection.
            if(tableLayoutPanel_Devices.Controls.Count == 0)
            {
                Console.WriteLine("Should be first device");

                selectFirstDevice = true;
            }

            // Layout is suspended while every row and control is rebuilt, so the panel lays out
            // once at ResumeLayout.
            tableLayoutPanel_Devices.SuspendLayout();

            tableLayoutPanel_Devices.Controls.Clear(); //Removes all devices in the list.
            tableLayoutPanel_Devices.RowStyles.Clear(); //Removes all row styles.

            tableLayoutPanel_Devices.RowCount = 2; //Make room for devices by increasing row count and assign default values to the first two rows.
            tableLayoutPanel_Devices.RowStyles.Add(new RowStyle(SizeType.Absolute, 36)); //First row is used as a "main" panel with the info box over all networks.
            tableLayoutPanel_Devices.RowStyles.Add(new RowStyle(SizeType.Percent, 100)); //Second row is used to display added devices.

            Console.WriteLine(tableLayoutPanel_Devices.RowStyles.Count.ToString() + " Rows\nControls count: " + tableLayoutPanel_Devices.Controls.Count.ToString());

            int rows = 1;

            Console.WriteLine("Rootdictionary count: " + _rootDictionary.Count.ToString());

            // The dictionary is locked while iterating because it can be changed off the UI
            // thread. That would invalidate the foreach enumerators.
            lock ( _rootDictionary)
            { 
                foreach (var root in _rootDictionary)
                {
                    foreach(var item in root.Value)
                    {
                        Device d = item.Value;

                        if(firstDeviceInList == null)
                        {
                            firstDeviceInList = d;
                        }

                        if(_selectedDevice != null)
                        {
                            // IDs are compared by their string form. A match means the previously
                            // selected device is still present, and it stays the selection.
                            if (_selectedDevice.ID.ToString().Equals(d.ID.ToString()))
                            {
                                selectionNotFound = false;
                                deviceToSelect = d;
                            }
                        }


                        Panel p = new Panel(); //Panel used to represent a device in the list

                        //Picturebox used to display device status
                        PictureBox pb = new PictureBox();
                        pb.Size = new Size(30, 30); // Picturebox should have a size of 30x30

                        Bitmap bmp;

                        //Switch based on the communication channel of the device
                        switch (d.ComChannel)
                        {
                            case Channel.RF:
                                // Root devices (no parent) always show the connected icon, while
                                // child devices show it only when Connected is true. Unknown
                                // channels get an empty image, and every other channel falls back
                                // to the RS485 icons.
                                bmp = new Bitmap((d.ParentDevice == null || d.Connected == true) ? Properties.Resources.rf_connected : Properties.Resources.rf);
                                break;
                            case Channel.Unknown:
                                bmp = new Bitmap(Properties.Resources.empty);
                                break;
                            case Channel.USB:
                                bmp = new Bitmap((d.ParentDevice == null || d.Connected == true) ? Properties.Resources.usb_connected : Properties.Resources.usb);
                                break;
                            default:
                                bmp = new Bitmap((d.ParentDevice == null || d.Connected == true) ? Properties.Resources.rs485_connected : Properties.Resources.rs485);
                                break;
                        }

                        Console.WriteLine("Comchannel: " + d.ComChannel);


                        pb.Image = bmp; //Set picturebox image
                        pb.SizeMode = PictureBoxSizeMode.StretchImage; //Ensure the picture is stretched to fit the picturebox
                        p.Controls.Add(pb); //Add picturebox to device panel
                        p.AutoSize = true; //Panel is set to have a dynamic size
                        pb.Dock = DockStyle.Left; //Picturebox is dockedd to the left of the device panel.

                        Label l = new Label(); //Label used to display the "description" of the device

                        p.BackColor = Color.LightGray; //Panel representing the device will have a background of a light grey.
                        p.ForeColor = Color.Black; //Text colour is black
                        
                        //Text of label used to display device root, address, name and serial number
                        l.Text = (d.ParentDevice == null ? d.Root : d.Address.ToString()) + ": " + d.Name + " (" + d.Serial +")";
                        l.TextAlign = ContentAlignment.MiddleLeft; //Text should be aligned in the middle left side
                        l.AutoSize = false; //No promotion in size. Values are assigned manually.
                        l.Width = 200; //Label width is set to 200
                        l.Height = 30; //Label height is set to 30
                        p.Controls.Add(l); //Add label to panel
                        l.Dock = DockStyle.Fill; //Label is docked to fill the entire device panel

                        // Sending the picture box to the back makes it dock first, so it keeps its
                        // left strip and the label fills the rest.
                        pb.SendToBack();

                        //Name the device panel and its controls.
                        p.Name = "panel_" + d.Root + ":" + d.Address + (d.ParentDevice == null ? "-root" : "");
                        l.Name = "label_" + d.Root + ":" + d.Address;
                        pb.Name = "pictureBox_" + d.Root + ":" + d.Address;

                        p.Click += new EventHandler(P_Click);
                        l.Click += new EventHandler(P_Click);
                        pb.Click += new EventHandler(P_Click);

                        //Add panel to main panel and position it based on whether or not it is a root device
                        tableLayoutPanel_Devices.RowCount++;
                        // Each device gets a fixed 36-pixel row inserted before the final 100%
                        // row, so that row keeps absorbing the spare space below the list.
                        tableLayoutPanel_Devices.RowStyles.Insert(rows, new RowStyle(SizeType.Absolute, 36));
                        Console.WriteLine("Row: " + rows.ToString() + " / " + tableLayoutPanel_Devices.RowCount.ToString() + "\n" + (d.ParentDevice == null).ToString());
                        // Root devices start in column 0 and span both columns, while child
                        // devices sit in column 1, which indents them under their root.
                        tableLayoutPanel_Devices.Controls.Add(p, d.ParentDevice == null ? 0 : 1, rows - 1);
                        tableLayoutPanel_Devices.SetColumnSpan(p, d.ParentDevice == null ? 2 : 1);
                        p.Dock = DockStyle.Fill;

                        rows++;

                        // On the first build, the first device is taken as the selection. On later
                        // builds, deviceToSelect falls back to the first device in the list while
                        // selectionNotFound stays true, that is, until the old selection has been
                        // seen; from then on it stays on the old selection.
                        if(selectFirstDevice)
                        {
                            _selectedPanel = p;
                            deviceToSelect = d;
                            selectFirstDevice = false;
                        }
                        else if(selectionNotFound)
                        {
                            Console.WriteLine("SelectedRemoved");
                            deviceToSelect = firstDeviceInList;
                        }
                    }
                }
            }

            if (deviceToSelect != null)
            {
                Console.WriteLine("This breaks it");
                Console.WriteLine("Selecting: " + deviceToSelect.Root + ":" + deviceToSelect.Address);
                SelectDevice(deviceToSelect);

                Console.WriteLine("Proof");
            }

            Console.WriteLine(tableLayoutPanel_Devices.Controls.Count);

            tableLayoutPanel_Devices.ResumeLayout();
        }

        private void P_Click(object sender, EventArgs e)
        {
            // Device panel click event
            
            Panel p;

            //Find the parent panel 
            if(sender.GetType() == typeof(Label))
            {
                p = (Panel) ((Label)sender).Parent;
            }
            else if(sender.GetType() == typeof(PictureBox))
            {
                p = (Panel) ((PictureBox)sender).Parent;
            }
            else
            {
                p = (Panel)sender;
            }

            Console.WriteLine( p.Name + " clicked");

            // The panel name has the form "panel_<root>:<address>", with "-root" added for root
            // devices. After splitting on ':', index 0 is the root key and index 1 is the address,
            // possibly followed by "-root". A root name containing ':' would shift these parts.
            string[] nameParts = p.Name.Replace("panel_", "").Split(':');

            Console.WriteLine("0: " + nameParts[0] + " 1: " + nameParts[1]);

            Device d = null;

            // Root panels are looked up through FirstDevice, and all others by parsing the address
            // as the index into DeviceArray. Only non-root names can be parsed as an int, because
            // root names carry the "-root" suffix.
            if(nameParts[1].Contains("-root") )
            {
                d = NetworkDictionary[nameParts[0]].FirstDevice;
            }
            else
            {
                d = NetworkDictionary[nameParts[0]].DeviceArray[int.Parse(nameParts[1])];
            }


            // Only connected devices can be selected, and the highlight changes only in that case.
            if(d.Connected)
            {
                //Check if the panel is null
                if (_selectedPanel != null)
                {
                    //Reset the last device
                    _selectedPanel.BackColor = Color.LightGray;
                    _selectedPanel.ForeColor = Color.Black;
                }

                //Select current device 
                p.ForeColor = Color.White;
                p.BackColor = _zenvetroBlue;

                //Assign new panel value
                _selectedPanel = p;

                //Select device.
                SelectDevice(d);
            }
            else
            {
                //Device not connected popup
                MessageBox.Show("No connection to the device.");
            }

        }

        private void SelectDevice(Device dev)
        {
            //Method for selecting a device and refreshing the visuals.

            if (dev == null)
                _selectedDevice = null;
            else
            {
                //Warning labels used for device states and messages are hidden.
                this.BeginInvoke(new Action(() =>
                {
                    label_Warning_E1.Visible = false;
                    label_Warning_E2.Visible = false;
                    label_Warning_E3.Visible = false;
                    label_Warning_E4.Visible = false;
                    label_Warning_E5.Visible = false;
                    label_Warning_E6.Visible = false;
                    label_Warning_NoConnection.Visible = false;
                    label_Warning_ZeroSpan.Visible = false;
                    label_Warning_AutoSetup.Visible = false;
                    return;
                }));


                // The connection handler returns the device instance actually selected, which may
                // be null. A null result makes the method return before any tab or graph changes.
                _selectedDevice = _connectionHandler.SelectDevice(dev.Root, dev.ID.ToString()); //Selected the chosen device by root and Device ID
            }

            if(_selectedDevice != null)
            {
                // This rebuilds the same panel name used in SetDeviceList. Here a device counts as
                // root when its address equals that of its network's FirstDevice. SetDeviceList
                // instead uses the rule ParentDevice == null, so both rules must agree for the
                // find to succeed.
                Control[] ctr = (tableLayoutPanel_Devices.Controls.Find("panel_" + dev.Root + ":" + dev.Address + ((NetworkDictionary[dev.Root].FirstDevice.Address == dev.Address) ? "-root" : ""), true));

                // Only the panel found by name is highlighted, and the previous one is reset
                // first. This assumes _selectedPanel is already set whenever a match is found.
                if(ctr.Count() > 0)
                {
                    _selectedPanel.BackColor = Color.LightGray;
                    _selectedPanel.ForeColor = Color.Black;

                    _selectedPanel = (Panel)ctr[0];

                    _selectedPanel.BackColor = _zenvetroBlue;
                    _selectedPanel.ForeColor = Color.White;
                }
            }
            else
            {
                return;
            }

            Console.WriteLine("Device type: " + _selectedDevice.Type);

            // The device type picks which tab buttons are visible. Platform and wireless host
            // share the same layout, and any unlisted type is treated as a measurement device.
            switch(_selectedDevice.Type)
            {
                case DevType.TB_PLATFORM:
                    Platform();
                    break;
                case DevType.TB_WIRELESS_HOST:
                    Platform();
                    break;
                case DevType.TB_REPEATER:
                    Repeater();
                    break;
                case DevType.TB_MONITOR:
                    Wireless();
                    break;
                default:
                    Measurement();
                    break;
            }


            //Automatically selects appropriate tab if current device does not support current tab
            bool defaultSelect = false;

            // A remembered tab is kept only if its button is still visible for the new device.
            // Parameters is always kept, and an unknown name forces the default.
            if (string.IsNullOrEmpty(_selectedTab) || _selectedTab.Length == 0)
            {
                defaultSelect = true;
            }
            else
            {
                switch (_selectedTab)
                {
                    case "Parameters":
                        break;
                    case "Calibration":
                        defaultSelect = ((button_Calibration.Visible) ? false : true);
                        break;
                    case "Properties":
                        defaultSelect = ((button_Properties.Visible) ? false : true);
                        break;
                    case "Commands":
                        defaultSelect = ((button_Commands.Visible) ? false : true);
                        break;
                    case "Network":
                        defaultSelect = ((button_Network.Visible) ? false : true);
                        break;
                    case "Measurement":
                        defaultSelect = ((button_Measurement.Visible) ? false : true);
                        break;
                    default:
                        defaultSelect = true;
                        break;
                }
            }

            if (defaultSelect)
            {
                //Select appropriate tab for the device - Atm switch on if it is a router device
                if (_selectedDevice.FamilyName == "Router")
                {
                    Console.WriteLine("Parameters Selected");
                    SelectTab("Parameters");
                }
                else
                {
                    Console.WriteLine("Monitor selected");
                    SelectTab("Measurement");
                }
            }
            else
            {
                SelectTab(_selectedTab);
            }

            if(_selectedDevice.FamilyName != "Router")
            {
                // The mA scale is reapplied for non-router devices when it was active. Otherwise
                // auto scale is set as the graph mode.
                if (_graphAtmAScale)
                {
                    ScaleChartTomA();
                }
                else
                {
                    _graphAtAutoScale = true;
                    _graphAtmAScale = false;
                }
            }


            Console.WriteLine( "Averaging time: " + _selectedDevice.AveragingTime +
                "\nAlarm Delay: " + _selectedDevice.AlarmDelay +
                "\nAlarmA: " + _selectedDevice.AlarmALevel +
                "\nAlarmB: " + _selectedDevice.AlarmBLevel);

            // These changes also run later on the UI thread and read _selectedDevice at that time,
            // not at the time of queuing.
            this.BeginInvoke(new Action(() =>
            {
                //Update conversion button + y-axis title on graph
                if (_selectedDevice.mACount >= 2)
                {
                    button_Measurement_Y_to_mA.Visible = !_graphAtmAScale;
                }
                chart1.ChartAreas[0].AxisY.Title = (_selectedDevice.MultiCalibration) ? mg : "IEU";
                panel_InfoBox.Visible = true;

                UpdateImage(_selectedDevice.AppId);
                UpdatePage(_selectedDevice, null);

                return;
            }));

        }

        private void btn_ShowConsole_Click(object sender, EventArgs e)
        {
            //Toggle the console shown flag by clicking this button.
            _consoleShown = !_consoleShown;
        }

        private void MainWindowForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            //Help button shows info about the current DustTool version.

            string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // This expects a four-part version string, because parts 2 and 3 are read as the build
            // and revision.
            string[] versionParts = version.Split('.');

            int days = int.Parse(versionParts[2]);
            int offset = int.Parse(versionParts[3]);

            // The build number counts days since 1 January 2000 and the revision counts seconds
            // since midnight divided by two, so it is doubled back. For example, build 7000 and
            // revision 21600 give 2019-03-01 plus 43200 seconds, which is 12:00:00 that day.
            DateTime compileTime = new DateTime(2000, 1, 1) + new TimeSpan(days, 0, 0, 0) + TimeSpan.FromSeconds(offset * 2);

            MessageBox.Show("Version: " + version + " (Beta)\n\nBuilt " + compileTime.ToString("dd.MM.yyyy HH:mm:ss") + "\n\nFor internal use only", "DustTool Info");
            // Cancelling the event stops the default context-help cursor, so the click only shows
            // this box.
            e.Cancel = true;
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The connection is shut only once the close is confirmed; answered No, the window keeps it.
            Close();
            if (!IsDisposed)
                return;

            _connectionHandler.Exit();

            // Each handler is detached before the handler reference is dropped, so no event
            // reaches this form after exit.
            _connectionHandler.ZenvetroDeviceDisconnected -= _connectionHandler_ZenvetroDeviceDisconnected;
            _connectionHandler.ZenvetroDeviceConnected -= _connectionHandler_ZenvetroDeviceConnected;
            _connectionHandler.DeviceNameUpdated -= _connectionHandler_DeviceNameUpdated;
            _connectionHandler.RouteUpdated -= _connectionHandler_RouteUpdated;
            _connectionHandler.AddDataToConsole -= _connectionHandler_AddDataToConsole;
            _connectionHandler.Measurement -= _connectionHandler_Measurement;
            _connectionHandler.StateUpdated -= _connectionHandler_StateUpdated;
            _connectionHandler.DeviceConnectionChanged -= _connectionHandler_DeviceConnectionChanged;
            _connectionHandler.MessageFromDevice -= _connectionHandler_MessageFromDevice;
            _connectionHandler.ComChannelUpdate -= _connectionHandler_ComChannelUpdate;
            
            _connectionHandler = null;
        }

        private void saveDeviceParametersToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Save the selected device's parameters to a file
            if (_selectedDevice != null)
            {
                _selectedDevice.SaveDeviceParametersToFile();
            }
            else
            {
                //Error message
                MessageBox.Show("No device selected");
            }
        }

        private void importDeviceParametersFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Import a file containing parameters to the selected device

            if (_selectedDevice != null)
            {
                //Get file data
                object[] fileValues = _selectedDevice.ReadDeviceParametersFromFile();

                _checkUSART0 = true;
                _checkUSART1 = true;
                _checkUSART2 = true;
                _checkUSB = true;
                _checkFeatures = true;
                _checkFlow = true;


                // The file parameters are sent first, then the parameters, calibration, properties
                // and auto-setup values are read back, so the page reflects what the device holds.
                // The flags set above mark the related sections to be checked again.
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.FromFile, fileValues, true));

                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadParameters, null, false));

                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadCalibration, null, false));
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadProperties, null, false));
                _connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadAutoSetup, null, false));

                UpdatePage(_selectedDevice, null);
            }
            else
            {
                //Error message
                MessageBox.Show("No device selected");
            }
        }

        private void AddDevice(Device dev)
        {
            //Add device to device list (not used atm).
        }

        private void RemoveDevice(Device dev)
        {
            //Remove device from device list (not used atm).
        }

        private void UpdateImage(int appId)
        {
            Bitmap img = null;
            string familyText = "";

            // The AppId picks the picture and the family label. Zero or negative gives no image
            // and an empty label, as does the 5000 to 5999 range and the 8000 to 8999 range.
            if (appId <= 0)
            {
                familyText = "";
            }
            else if (appId < 4000) //Device is wireless
            {
                if (appId >= 3500) //AKA Snifter
                {
                    img = Properties.Resources.s1001;

                    if (appId < 3600)
                        familyText = "S101";
                    else
                        familyText = "S103";
                }
                else
                    familyText = "Snifter";
            }
            else if (appId < 5000) //Device is a Dumo
            {
                if (appId >= 4200)
                {
                    img = Properties.Resources.DumoPro1;
                    familyText = "DumoPro";
                }
                else
                {
                    img = Properties.Resources.dumo1;
                    familyText = "Dumo";
                }
            }
            else if (appId >= 6000)
            {
                if (appId < 7000) //Device is a S3xx
                {
                    img = Properties.Resources.s3001;
                    if (appId < 6300)
                        familyText = "S303";
                    else if (appId < 6400)
                        familyText = "S304";
                    else
                        familyText = "S305QAL";
                }
                else if (appId < 8000) //Device is a S2xx
                {
                    img = Properties.Resources.s2001;

                    if (appId < 7700)
                        familyText = "S203";
                    else
                        familyText = "S201";
                }
                else if (appId >= 9000) //Device is a DustNetCore based device/router
                {
                    img = Properties.Resources.router1;
                    familyText = "Router";
                }
            }


            pictureBox_DeviceImage.Image = img;
            // The label text set here is independent of the FamilyName value that SelectDevice
            // uses for router checks.
            label_FamilyName.Text = familyText;
        }

        private void Test()
        {
            
        }

        private void Platform()
        {
            //Automatically select Parameters tab as current tab if none is selected or the current tab is not supported for the platform
            if (_selectedTab == "" || _selectedTab == "Measurement" || _selectedTab == "Calibration" || _selectedTab == "Commands") //Parameters
                SelectTab("Parameters");

            //Platform should have access to the Parameters, Network and Properties tabs.
            button_Parameters.Visible = true;
            // BringToFront is applied to each visible button so it draws above the hidden ones
            // that share its place.
            button_Parameters.BringToFront();
            button_Network.Visible = true;
            button_Network.BringToFront();
            button_Calibration.Visible = false;
            button_Properties.Visible = true;
            button_Properties.BringToFront();
            button_Commands.Visible = false;
            button_Measurement.Visible = false;
        }

        private void Repeater()
        {
            //Automatically select Parameters tab as current tab if none is selected or the current tab is not supported for the repeater
            if (_selectedTab == "" || _selectedTab == "Measurement" || _selectedTab == "Calibration" || _selectedTab == "Commands") //Parameters
                SelectTab("Parameters");

            //Repeater should only have access to the Parameters and Properties tabs.
            button_Parameters.Visible = true;
            button_Parameters.BringToFront();
            button_Network.Visible = false;
            button_Calibration.Visible = false;
            button_Properties.Visible = true;
            button_Properties.BringToFront();
            button_Commands.Visible = false;
            button_Measurement.Visible = false;
        }

        private void Wireless()
        {
            //Check if device is a snifter
            bool isSnifter = (_selectedDevice.AppId >= 3500 && _selectedDevice.AppId < 3600);

            //Automatically select Measurement tab as current tab if none is selected or the current tab is not supported
            if (_selectedTab == "" || _selectedTab == "Network")
                SelectTab("Measurement");

            //Wireless modules should have access to the Parameters, Calibration, Properties, Commands and Measurements tabs. Calibration is disabled for snifter devices
            button_Parameters.Visible = true;
            button_Parameters.BringToFront();
            button_Calibration.Visible = !isSnifter;

            if (!isSnifter)
                button_Calibration.BringToFront();

            button_Network.Visible = false;
            button_Properties.Visible = true;
            button_Properties.BringToFront();
            button_Commands.Visible = true;
            button_Commands.BringToFront();
            button_Measurement.Visible = true;
            button_Measurement.BringToFront();
        }

        private void Measurement()
        {
            Console.WriteLine("Device appid: " + _selectedDevice.AppId);
            //Check if device is a snifter
            bool isSnifter = (_selectedDevice.AppId >= 3500 && _selectedDevice.AppId < 3600);

            //Automatically select Measurement tab as current tab if none is selected or the current tab is not supported
            if (_selectedTab == "" || _selectedTab == "Network")
                SelectTab("Measurement");

            //Measurement devices should have access to the Parameters, Calibration, Properties, Commands and Measurements tabs. Calibration is disabled for snifter devices
            button_Parameters.Visible = true;
            // Unlike the other layouts, this one changes visibility only and leaves the z-order as
            // it is.
            button_Network.Visible = false;
            button_Calibration.Visible = !isSnifter;
            button_Properties.Visible = true;
            button_Commands.Visible = true;
            button_Measurement.Visible = true;
        }
    }
}
