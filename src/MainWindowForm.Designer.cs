namespace DustToolTest
{
    partial class MainWindowForm
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Obavezna metoda za podršku projektanta - ne menjajte
        /// sadržaj ove metode u uređivaču koda.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindowForm));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend4 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea5 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_Devices = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label_Warning_E6 = new System.Windows.Forms.Label();
            this.label_Warning_E5 = new System.Windows.Forms.Label();
            this.label_Warning_E4 = new System.Windows.Forms.Label();
            this.label_Warning_E3 = new System.Windows.Forms.Label();
            this.label_Warning_E2 = new System.Windows.Forms.Label();
            this.label_Warning_E1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel_TabControl = new System.Windows.Forms.Panel();
            this.panel_Calibration = new System.Windows.Forms.Panel();
            this.panel_Multipoint = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.chart_mgCalibration = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label41 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label_Calibration_mgPointCount = new System.Windows.Forms.Label();
            this.listBox_CalibrationMG = new System.Windows.Forms.ListBox();
            this.button_ReadCalibration = new System.Windows.Forms.Button();
            this.groupBox_Regression = new System.Windows.Forms.GroupBox();
            this.button_ResetRegressionParameters = new System.Windows.Forms.Button();
            this.button_CalculateByRegression = new System.Windows.Forms.Button();
            this.label40 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox_Calibration_RegressionB = new System.Windows.Forms.TextBox();
            this.textBox_Calibration_RegressionA = new System.Windows.Forms.TextBox();
            this.cb_Calibration_Multipoint = new System.Windows.Forms.CheckBox();
            this.button_SaveCalibration = new System.Windows.Forms.Button();
            this.button_Multipoint_Remove = new System.Windows.Forms.Button();
            this.button_MultipointAdd = new System.Windows.Forms.Button();
            this.textBox_Calibration_MultipointMg = new System.Windows.Forms.TextBox();
            this.textBox_Calibration_MultipointValue = new System.Windows.Forms.TextBox();
            this.listBox_CalibrationIEU = new System.Windows.Forms.ListBox();
            this.label_Calibrationmg = new System.Windows.Forms.Label();
            this.label_CalibrationIEU = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chart_mACalibration = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label44 = new System.Windows.Forms.Label();
            this.label_Calibration_mAFirstTitle = new System.Windows.Forms.Label();
            this.label_Calibration_mAPointCount = new System.Windows.Forms.Label();
            this.listBox_mACalibrationMA = new System.Windows.Forms.ListBox();
            this.button_mAOutputRemove = new System.Windows.Forms.Button();
            this.button_mAOutputAdd = new System.Windows.Forms.Button();
            this.listBox_mACalibrationMeasurement = new System.Windows.Forms.ListBox();
            this.button_ReadmAOutput = new System.Windows.Forms.Button();
            this.button_SavemAOutput = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label_mACalibration_IEUmg = new System.Windows.Forms.Label();
            this.textBox_Calibration_mAMeasurement = new System.Windows.Forms.TextBox();
            this.textBox_Calibration_mAValue = new System.Windows.Forms.TextBox();
            this.panel_Network = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel_Network_Device = new System.Windows.Forms.Panel();
            this.button_Network_Disconnect = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.panel_Network_Router = new System.Windows.Forms.Panel();
            this.button_Network_ClearRoutingTable = new System.Windows.Forms.Button();
            this.button_Network_ScanNetwork = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel_Network = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Commands = new System.Windows.Forms.Panel();
            this.groupBox_ZeroSpan = new System.Windows.Forms.GroupBox();
            this.label_ZeroSpanIntervalInfo = new System.Windows.Forms.Label();
            this.label_Commands_ZeroSpanRunning = new System.Windows.Forms.Label();
            this.button_Commands_ZeroSpanStart = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.button_ReadZSResults = new System.Windows.Forms.Button();
            this.textBox_Commands_SpanDifference = new System.Windows.Forms.TextBox();
            this.textBox_Commands_ZeroDifference = new System.Windows.Forms.TextBox();
            this.textBox_Commands_SpanResult = new System.Windows.Forms.TextBox();
            this.textBox_Commands_ZeroResult = new System.Windows.Forms.TextBox();
            this.textBox_Commands_SpanReference = new System.Windows.Forms.TextBox();
            this.textBox_Commands_ZeroReference = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label_Commands_SpanAlarm = new System.Windows.Forms.Label();
            this.label_Commands_ZeroAlarm = new System.Windows.Forms.Label();
            this.button_Commands_ZeroSpanRead = new System.Windows.Forms.Button();
            this.button_Commands_ZeroSpanSave = new System.Windows.Forms.Button();
            this.label_Commands_ZeroSpanTime = new System.Windows.Forms.Label();
            this.textBox_Commands_ZeroSpanTime = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label_Commands_AutoSetupRunning = new System.Windows.Forms.Label();
            this.label_AutoSetupTime = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button_Commands_AutoSetupStop = new System.Windows.Forms.Button();
            this.button_Commands_AutoSetupRun = new System.Windows.Forms.Button();
            this.button_Commands_AutoSetupRead = new System.Windows.Forms.Button();
            this.button_Commands_AutoSetupSave = new System.Windows.Forms.Button();
            this.textBox_Commands_FactormA = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBox_Commands_FactorLimitB = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBox_Commands_FactorLimitA = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label_Commands_AutoSetupPercentage = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.button_Commands_Disconnect = new System.Windows.Forms.Button();
            this.button_Commands_Reset = new System.Windows.Forms.Button();
            this.button_Commands_Identify = new System.Windows.Forms.Button();
            this.panel_Parameters = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_Parameters = new System.Windows.Forms.TableLayoutPanel();
            this.textBox_OutputsLabel = new System.Windows.Forms.TextBox();
            this.textBox_DeviceName = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox_AveragingTime = new System.Windows.Forms.TextBox();
            this.textBox_AveragingTimeLabel = new System.Windows.Forms.TextBox();
            this.groupBox_Relay1 = new System.Windows.Forms.GroupBox();
            this.radioButton_Relay1Off = new System.Windows.Forms.RadioButton();
            this.radioButton_Relay1On = new System.Windows.Forms.RadioButton();
            this.radioButton_Relay1Auto = new System.Windows.Forms.RadioButton();
            this.groupBox_Relay2 = new System.Windows.Forms.GroupBox();
            this.radioButton_Relay2Off = new System.Windows.Forms.RadioButton();
            this.radioButton_Relay2On = new System.Windows.Forms.RadioButton();
            this.radioButton_Relay2Auto = new System.Windows.Forms.RadioButton();
            this.groupBox_mA = new System.Windows.Forms.GroupBox();
            this.textBox_mAFixedValue = new System.Windows.Forms.TextBox();
            this.radioButton_mAFixed = new System.Windows.Forms.RadioButton();
            this.radioButton_mAAuto = new System.Windows.Forms.RadioButton();
            this.textBox_AlarmB = new System.Windows.Forms.TextBox();
            this.textBox_AlarmA = new System.Windows.Forms.TextBox();
            this.textBox_AlarmDelay = new System.Windows.Forms.TextBox();
            this.textBox_AlarmDelayLabel = new System.Windows.Forms.TextBox();
            this.checkBox_FlowEnabled = new System.Windows.Forms.CheckBox();
            this.textBox_Flow4Label = new System.Windows.Forms.TextBox();
            this.textBox_Flow20Label = new System.Windows.Forms.TextBox();
            this.textBox_FlowSpeed4mA = new System.Windows.Forms.TextBox();
            this.textBox_FlowSpeed20 = new System.Windows.Forms.TextBox();
            this.tb_AlarmALabel = new System.Windows.Forms.TextBox();
            this.tb_AlarmBLabel = new System.Windows.Forms.TextBox();
            this.button_AveragingTimeRead = new System.Windows.Forms.Button();
            this.button_AveragingTimeSave = new System.Windows.Forms.Button();
            this.button_NameRead = new System.Windows.Forms.Button();
            this.button_NameSave = new System.Windows.Forms.Button();
            this.button_RelaysSave = new System.Windows.Forms.Button();
            this.button_RelaysRead = new System.Windows.Forms.Button();
            this.button_AlarmDelaySave = new System.Windows.Forms.Button();
            this.button_AlarmDelayRead = new System.Windows.Forms.Button();
            this.button_AlarmsSave = new System.Windows.Forms.Button();
            this.button_AlarmsRead = new System.Windows.Forms.Button();
            this.button_FlowSave = new System.Windows.Forms.Button();
            this.button_FlowRead = new System.Windows.Forms.Button();
            this.button_ParametersSaveAll = new System.Windows.Forms.Button();
            this.button_ParametersReadAll = new System.Windows.Forms.Button();
            this.panel_Properties = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button_PropertiesReadAll = new System.Windows.Forms.Button();
            this.button_PropertiesSaveAll = new System.Windows.Forms.Button();
            this.groupBox_Features = new System.Windows.Forms.GroupBox();
            this.button_PropertiesFeaturesSave = new System.Windows.Forms.Button();
            this.button_PropertiesFeaturesRead = new System.Windows.Forms.Button();
            this.label_NumberOfPolls = new System.Windows.Forms.Label();
            this.label_PollPeriod = new System.Windows.Forms.Label();
            this.numericUpDown_Features_NumberOfPolls = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Features_PollPeriod = new System.Windows.Forms.NumericUpDown();
            this.checkBox_Features_ModbusInterface = new System.Windows.Forms.CheckBox();
            this.checkBox_Features_AutoSetup = new System.Windows.Forms.CheckBox();
            this.checkBox_Features_mAControl = new System.Windows.Forms.CheckBox();
            this.groupBox_Device = new System.Windows.Forms.GroupBox();
            this.button_PropertiesSensitivitySave = new System.Windows.Forms.Button();
            this.button_PropertiesSensitivityRead = new System.Windows.Forms.Button();
            this.button_PropertiesSerialSave = new System.Windows.Forms.Button();
            this.button_PropertiesSerialRead = new System.Windows.Forms.Button();
            this.button_PropertiesAddressSave = new System.Windows.Forms.Button();
            this.button_PropertiesAddressRead = new System.Windows.Forms.Button();
            this.button_PropertiesIDSave = new System.Windows.Forms.Button();
            this.button_PropertiesIDRead = new System.Windows.Forms.Button();
            this.button_PropertiesProgramDevice = new System.Windows.Forms.Button();
            this.button_PropertiesDisconnectDevice = new System.Windows.Forms.Button();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.textBox_PropertiesSensitivityFactor = new System.Windows.Forms.TextBox();
            this.textBox_PropertiesSerialNumber = new System.Windows.Forms.TextBox();
            this.textBox_PropertiesDeviceAddress = new System.Windows.Forms.TextBox();
            this.textBox_PropertiesID = new System.Windows.Forms.TextBox();
            this.groupBox_Channels = new System.Windows.Forms.GroupBox();
            this.groupBox_USB = new System.Windows.Forms.GroupBox();
            this.button_Properties_USBSave = new System.Windows.Forms.Button();
            this.button_Properties_USBRead = new System.Windows.Forms.Button();
            this.radioButton_USB_TextProtocol = new System.Windows.Forms.RadioButton();
            this.radioButton_USB_SNTNetwork = new System.Windows.Forms.RadioButton();
            this.checkBox_USB_Enabled = new System.Windows.Forms.CheckBox();
            this.groupBox_RS485_0 = new System.Windows.Forms.GroupBox();
            this.button_Properties_RS485_0_Save = new System.Windows.Forms.Button();
            this.button_Properties_RS485_0_Read = new System.Windows.Forms.Button();
            this.radioButton_RS485_0_TextProtocol = new System.Windows.Forms.RadioButton();
            this.radioButton_RS485_0_SNTProtocol = new System.Windows.Forms.RadioButton();
            this.groupBox_RS485_1 = new System.Windows.Forms.GroupBox();
            this.label_ModbusSlaveId = new System.Windows.Forms.Label();
            this.numericUpDown_ModbusSlaveId1 = new System.Windows.Forms.NumericUpDown();
            this.button_Properties_RS485_1_Save = new System.Windows.Forms.Button();
            this.button_Properties_RS485_1_Read = new System.Windows.Forms.Button();
            this.comboBox_RS485_1_StopBits = new System.Windows.Forms.ComboBox();
            this.comboBox_RS485_1_Parity = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.comboBox_RS485_1_BaudRate = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.radioButton_RS485_1_TextProtocol = new System.Windows.Forms.RadioButton();
            this.radioButton_RS485_1_ModbusSlave = new System.Windows.Forms.RadioButton();
            this.radioButton_RS485_1_SNTMaster = new System.Windows.Forms.RadioButton();
            this.radioButton_RS485_1_SNTSlave = new System.Windows.Forms.RadioButton();
            this.groupBox_RS485_2 = new System.Windows.Forms.GroupBox();
            this.label_ModbusSlaveId2 = new System.Windows.Forms.Label();
            this.numericUpDown_ModbusSlaveId2 = new System.Windows.Forms.NumericUpDown();
            this.button_Properties_RS485_2_Save = new System.Windows.Forms.Button();
            this.button_Properties_RS485_2_Read = new System.Windows.Forms.Button();
            this.comboBox_RS485_2_StopBits = new System.Windows.Forms.ComboBox();
            this.comboBox_RS485_2_Parity = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox_RS485_2_BaudRate = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.radioButton_RS485_2_TextProtocol = new System.Windows.Forms.RadioButton();
            this.radioButton_RS485_2_ModbusSlave = new System.Windows.Forms.RadioButton();
            this.radioButton_RS485_2_SNTMaster = new System.Windows.Forms.RadioButton();
            this.radioButton_RS485_2_SNTSlave = new System.Windows.Forms.RadioButton();
            this.groupBox_Access = new System.Windows.Forms.GroupBox();
            this.label_SNTPWChange = new System.Windows.Forms.Label();
            this.label_DevicePWChange = new System.Windows.Forms.Label();
            this.button_PropertiesZenvetroChange = new System.Windows.Forms.Button();
            this.button_PropertiesZenvetroLock = new System.Windows.Forms.Button();
            this.button_PropertiesLockChange = new System.Windows.Forms.Button();
            this.button_PropertiesLock = new System.Windows.Forms.Button();
            this.textBox_PropertiesZenvetroPasswordUpdate = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.textBox_PropertiesZenvetroPassword = new System.Windows.Forms.TextBox();
            this.textBox_PropertiesLockPasswordUpdate = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.textBox_PropertiesLockPassword = new System.Windows.Forms.TextBox();
            this.groupBox_Info = new System.Windows.Forms.GroupBox();
            this.textBox_PropertiesFirmware = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panel_Measurement = new System.Windows.Forms.Panel();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel_MeasurementControl = new System.Windows.Forms.Panel();
            this.button_AverageToClipBoard = new System.Windows.Forms.Button();
            this.button_Measurement_Y_to_mA = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label_GraphScale = new System.Windows.Forms.Label();
            this.label_AverageValue = new System.Windows.Forms.Label();
            this.label_CurrentValue = new System.Windows.Forms.Label();
            this.label_CursorTitle = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button_Measurement_ResetX = new System.Windows.Forms.Button();
            this.button_Measurement_ResetY = new System.Windows.Forms.Button();
            this.label_CursorValue = new System.Windows.Forms.Label();
            this.panel_TabButtons = new System.Windows.Forms.Panel();
            this.button_Measurement = new System.Windows.Forms.Button();
            this.button_Calibration = new System.Windows.Forms.Button();
            this.button_Commands = new System.Windows.Forms.Button();
            this.button_Properties = new System.Windows.Forms.Button();
            this.button_Network = new System.Windows.Forms.Button();
            this.button_Parameters = new System.Windows.Forms.Button();
            this.panel_Alarm = new System.Windows.Forms.Panel();
            this.label_Warning_AutoSetup = new System.Windows.Forms.Label();
            this.label_Warning_ZeroSpan = new System.Windows.Forms.Label();
            this.label_Warning_NoConnection = new System.Windows.Forms.Label();
            this.panel_InfoBox = new System.Windows.Forms.Panel();
            this.label_FamilyName = new System.Windows.Forms.Label();
            this.label_SecureLink = new System.Windows.Forms.Label();
            this.label_SerialNumberLabel = new System.Windows.Forms.Label();
            this.pictureBox_DeviceImage = new System.Windows.Forms.PictureBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveDeviceParametersToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importDeviceParametersFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip_Info = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel_TabControl.SuspendLayout();
            this.panel_Calibration.SuspendLayout();
            this.panel_Multipoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_mgCalibration)).BeginInit();
            this.groupBox_Regression.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_mACalibration)).BeginInit();
            this.panel_Network.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel_Network_Device.SuspendLayout();
            this.panel_Network_Router.SuspendLayout();
            this.panel_Commands.SuspendLayout();
            this.groupBox_ZeroSpan.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel_Parameters.SuspendLayout();
            this.tableLayoutPanel_Parameters.SuspendLayout();
            this.groupBox_Relay1.SuspendLayout();
            this.groupBox_Relay2.SuspendLayout();
            this.groupBox_mA.SuspendLayout();
            this.panel_Properties.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox_Features.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Features_NumberOfPolls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Features_PollPeriod)).BeginInit();
            this.groupBox_Device.SuspendLayout();
            this.groupBox_Channels.SuspendLayout();
            this.groupBox_USB.SuspendLayout();
            this.groupBox_RS485_0.SuspendLayout();
            this.groupBox_RS485_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ModbusSlaveId1)).BeginInit();
            this.groupBox_RS485_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ModbusSlaveId2)).BeginInit();
            this.groupBox_Access.SuspendLayout();
            this.groupBox_Info.SuspendLayout();
            this.panel_Measurement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.panel_MeasurementControl.SuspendLayout();
            this.panel_TabButtons.SuspendLayout();
            this.panel_Alarm.SuspendLayout();
            this.panel_InfoBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_DeviceImage)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel_Devices, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel_Alarm, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel_InfoBox, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.toolTip_Info.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            // 
            // tableLayoutPanel_Devices
            // 
            resources.ApplyResources(this.tableLayoutPanel_Devices, "tableLayoutPanel_Devices");
            this.tableLayoutPanel_Devices.BackColor = System.Drawing.Color.Silver;
            this.tableLayoutPanel_Devices.Name = "tableLayoutPanel_Devices";
            this.toolTip_Info.SetToolTip(this.tableLayoutPanel_Devices, resources.GetString("tableLayoutPanel_Devices.ToolTip"));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanel1.SetColumnSpan(this.panel2, 2);
            this.panel2.Controls.Add(this.label_Warning_E6);
            this.panel2.Controls.Add(this.label_Warning_E5);
            this.panel2.Controls.Add(this.label_Warning_E4);
            this.panel2.Controls.Add(this.label_Warning_E3);
            this.panel2.Controls.Add(this.label_Warning_E2);
            this.panel2.Controls.Add(this.label_Warning_E1);
            this.panel2.Name = "panel2";
            this.toolTip_Info.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            // 
            // label_Warning_E6
            // 
            resources.ApplyResources(this.label_Warning_E6, "label_Warning_E6");
            this.label_Warning_E6.BackColor = System.Drawing.Color.Red;
            this.label_Warning_E6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Warning_E6.Name = "label_Warning_E6";
            this.toolTip_Info.SetToolTip(this.label_Warning_E6, resources.GetString("label_Warning_E6.ToolTip"));
            // 
            // label_Warning_E5
            // 
            resources.ApplyResources(this.label_Warning_E5, "label_Warning_E5");
            this.label_Warning_E5.BackColor = System.Drawing.Color.Red;
            this.label_Warning_E5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Warning_E5.Name = "label_Warning_E5";
            this.toolTip_Info.SetToolTip(this.label_Warning_E5, resources.GetString("label_Warning_E5.ToolTip"));
            // 
            // label_Warning_E4
            // 
            resources.ApplyResources(this.label_Warning_E4, "label_Warning_E4");
            this.label_Warning_E4.BackColor = System.Drawing.Color.Red;
            this.label_Warning_E4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Warning_E4.Name = "label_Warning_E4";
            this.toolTip_Info.SetToolTip(this.label_Warning_E4, resources.GetString("label_Warning_E4.ToolTip"));
            // 
            // label_Warning_E3
            // 
            resources.ApplyResources(this.label_Warning_E3, "label_Warning_E3");
            this.label_Warning_E3.BackColor = System.Drawing.Color.Red;
            this.label_Warning_E3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Warning_E3.Name = "label_Warning_E3";
            this.toolTip_Info.SetToolTip(this.label_Warning_E3, resources.GetString("label_Warning_E3.ToolTip"));
            // 
            // label_Warning_E2
            // 
            resources.ApplyResources(this.label_Warning_E2, "label_Warning_E2");
            this.label_Warning_E2.BackColor = System.Drawing.Color.Red;
            this.label_Warning_E2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Warning_E2.Name = "label_Warning_E2";
            this.toolTip_Info.SetToolTip(this.label_Warning_E2, resources.GetString("label_Warning_E2.ToolTip"));
            // 
            // label_Warning_E1
            // 
            resources.ApplyResources(this.label_Warning_E1, "label_Warning_E1");
            this.label_Warning_E1.BackColor = System.Drawing.Color.Red;
            this.label_Warning_E1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Warning_E1.Name = "label_Warning_E1";
            this.toolTip_Info.SetToolTip(this.label_Warning_E1, resources.GetString("label_Warning_E1.ToolTip"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.DimGray;
            this.panel1.Controls.Add(this.panel_TabControl);
            this.panel1.Name = "panel1";
            this.tableLayoutPanel1.SetRowSpan(this.panel1, 3);
            this.toolTip_Info.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // panel_TabControl
            // 
            resources.ApplyResources(this.panel_TabControl, "panel_TabControl");
            this.panel_TabControl.Controls.Add(this.panel_Calibration);
            this.panel_TabControl.Controls.Add(this.panel_Network);
            this.panel_TabControl.Controls.Add(this.panel_Commands);
            this.panel_TabControl.Controls.Add(this.panel_Parameters);
            this.panel_TabControl.Controls.Add(this.panel_Properties);
            this.panel_TabControl.Controls.Add(this.panel_Measurement);
            this.panel_TabControl.Controls.Add(this.panel_TabButtons);
            this.panel_TabControl.Name = "panel_TabControl";
            this.toolTip_Info.SetToolTip(this.panel_TabControl, resources.GetString("panel_TabControl.ToolTip"));
            // 
            // panel_Calibration
            // 
            resources.ApplyResources(this.panel_Calibration, "panel_Calibration");
            this.panel_Calibration.Controls.Add(this.panel_Multipoint);
            this.panel_Calibration.Controls.Add(this.panel4);
            this.panel_Calibration.Name = "panel_Calibration";
            this.toolTip_Info.SetToolTip(this.panel_Calibration, resources.GetString("panel_Calibration.ToolTip"));
            // 
            // panel_Multipoint
            // 
            resources.ApplyResources(this.panel_Multipoint, "panel_Multipoint");
            this.panel_Multipoint.BackColor = System.Drawing.Color.DimGray;
            this.panel_Multipoint.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_Multipoint.Controls.Add(this.label6);
            this.panel_Multipoint.Controls.Add(this.chart_mgCalibration);
            this.panel_Multipoint.Controls.Add(this.label41);
            this.panel_Multipoint.Controls.Add(this.label20);
            this.panel_Multipoint.Controls.Add(this.label_Calibration_mgPointCount);
            this.panel_Multipoint.Controls.Add(this.listBox_CalibrationMG);
            this.panel_Multipoint.Controls.Add(this.button_ReadCalibration);
            this.panel_Multipoint.Controls.Add(this.groupBox_Regression);
            this.panel_Multipoint.Controls.Add(this.cb_Calibration_Multipoint);
            this.panel_Multipoint.Controls.Add(this.button_SaveCalibration);
            this.panel_Multipoint.Controls.Add(this.button_Multipoint_Remove);
            this.panel_Multipoint.Controls.Add(this.button_MultipointAdd);
            this.panel_Multipoint.Controls.Add(this.textBox_Calibration_MultipointMg);
            this.panel_Multipoint.Controls.Add(this.textBox_Calibration_MultipointValue);
            this.panel_Multipoint.Controls.Add(this.listBox_CalibrationIEU);
            this.panel_Multipoint.Controls.Add(this.label_Calibrationmg);
            this.panel_Multipoint.Controls.Add(this.label_CalibrationIEU);
            this.panel_Multipoint.ForeColor = System.Drawing.Color.White;
            this.panel_Multipoint.Name = "panel_Multipoint";
            this.toolTip_Info.SetToolTip(this.panel_Multipoint, resources.GetString("panel_Multipoint.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip_Info.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // chart_mgCalibration
            // 
            resources.ApplyResources(this.chart_mgCalibration, "chart_mgCalibration");
            this.chart_mgCalibration.BackColor = System.Drawing.Color.DimGray;
            this.chart_mgCalibration.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea3.AxisX.Interval = 5D;
            chartArea3.AxisX.IsLabelAutoFit = false;
            chartArea3.AxisX.LabelStyle.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            chartArea3.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea3.AxisX.MajorTickMark.Interval = 0D;
            chartArea3.AxisX.Title = "IEU";
            chartArea3.AxisX.TitleFont = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            chartArea3.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartArea3.AxisY.IsLabelAutoFit = false;
            chartArea3.AxisY.LabelStyle.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            chartArea3.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea3.AxisY.Title = "mg/m3";
            chartArea3.AxisY.TitleFont = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            chartArea3.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartArea3.BackColor = System.Drawing.Color.Gainsboro;
            chartArea3.BorderColor = System.Drawing.Color.White;
            chartArea3.Name = "ChartArea1";
            this.chart_mgCalibration.ChartAreas.Add(chartArea3);
            legend3.Enabled = false;
            legend3.Name = "Legend1";
            this.chart_mgCalibration.Legends.Add(legend3);
            this.chart_mgCalibration.Name = "chart_mgCalibration";
            this.chart_mgCalibration.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.SeaGreen;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Legend = "Legend1";
            series3.MarkerBorderColor = System.Drawing.Color.Red;
            series3.MarkerColor = System.Drawing.Color.Red;
            series3.MarkerSize = 10;
            series3.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Cross;
            series3.Name = "Series1";
            this.chart_mgCalibration.Series.Add(series3);
            this.toolTip_Info.SetToolTip(this.chart_mgCalibration, resources.GetString("chart_mgCalibration.ToolTip"));
            this.chart_mgCalibration.FormatNumber += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.FormatNumberEventArgs>(this.chart_mgCalibration_FormatNumber);
            this.chart_mgCalibration.Paint += new System.Windows.Forms.PaintEventHandler(this.chart_mgCalibration_Paint);
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            this.toolTip_Info.SetToolTip(this.label41, resources.GetString("label41.ToolTip"));
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            this.toolTip_Info.SetToolTip(this.label20, resources.GetString("label20.ToolTip"));
            // 
            // label_Calibration_mgPointCount
            // 
            resources.ApplyResources(this.label_Calibration_mgPointCount, "label_Calibration_mgPointCount");
            this.label_Calibration_mgPointCount.Name = "label_Calibration_mgPointCount";
            this.toolTip_Info.SetToolTip(this.label_Calibration_mgPointCount, resources.GetString("label_Calibration_mgPointCount.ToolTip"));
            // 
            // listBox_CalibrationMG
            // 
            resources.ApplyResources(this.listBox_CalibrationMG, "listBox_CalibrationMG");
            this.listBox_CalibrationMG.BackColor = System.Drawing.Color.LightGray;
            this.listBox_CalibrationMG.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox_CalibrationMG.FormattingEnabled = true;
            this.listBox_CalibrationMG.Name = "listBox_CalibrationMG";
            this.listBox_CalibrationMG.TabStop = false;
            this.toolTip_Info.SetToolTip(this.listBox_CalibrationMG, resources.GetString("listBox_CalibrationMG.ToolTip"));
            this.listBox_CalibrationMG.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_Calibration_DrawItem);
            this.listBox_CalibrationMG.SelectedIndexChanged += new System.EventHandler(this.listBox_Calibration_Second_SelectedIndexChanged);
            // 
            // button_ReadCalibration
            // 
            resources.ApplyResources(this.button_ReadCalibration, "button_ReadCalibration");
            this.button_ReadCalibration.BackColor = System.Drawing.Color.Gray;
            this.button_ReadCalibration.Name = "button_ReadCalibration";
            this.button_ReadCalibration.TabStop = false;
            this.toolTip_Info.SetToolTip(this.button_ReadCalibration, resources.GetString("button_ReadCalibration.ToolTip"));
            this.button_ReadCalibration.UseVisualStyleBackColor = false;
            this.button_ReadCalibration.Click += new System.EventHandler(this.button_ReadCalibration_Click);
            // 
            // groupBox_Regression
            // 
            resources.ApplyResources(this.groupBox_Regression, "groupBox_Regression");
            this.groupBox_Regression.BackColor = System.Drawing.Color.DimGray;
            this.groupBox_Regression.Controls.Add(this.button_ResetRegressionParameters);
            this.groupBox_Regression.Controls.Add(this.button_CalculateByRegression);
            this.groupBox_Regression.Controls.Add(this.label40);
            this.groupBox_Regression.Controls.Add(this.label13);
            this.groupBox_Regression.Controls.Add(this.label12);
            this.groupBox_Regression.Controls.Add(this.textBox_Calibration_RegressionB);
            this.groupBox_Regression.Controls.Add(this.textBox_Calibration_RegressionA);
            this.groupBox_Regression.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox_Regression.ForeColor = System.Drawing.Color.White;
            this.groupBox_Regression.Name = "groupBox_Regression";
            this.groupBox_Regression.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox_Regression, resources.GetString("groupBox_Regression.ToolTip"));
            // 
            // button_ResetRegressionParameters
            // 
            resources.ApplyResources(this.button_ResetRegressionParameters, "button_ResetRegressionParameters");
            this.button_ResetRegressionParameters.BackColor = System.Drawing.Color.Gray;
            this.button_ResetRegressionParameters.Name = "button_ResetRegressionParameters";
            this.toolTip_Info.SetToolTip(this.button_ResetRegressionParameters, resources.GetString("button_ResetRegressionParameters.ToolTip"));
            this.button_ResetRegressionParameters.UseVisualStyleBackColor = false;
            this.button_ResetRegressionParameters.Click += new System.EventHandler(this.button_ResetRegressionParameters_Click);
            // 
            // button_CalculateByRegression
            // 
            resources.ApplyResources(this.button_CalculateByRegression, "button_CalculateByRegression");
            this.button_CalculateByRegression.BackColor = System.Drawing.Color.Gray;
            this.button_CalculateByRegression.Name = "button_CalculateByRegression";
            this.toolTip_Info.SetToolTip(this.button_CalculateByRegression, resources.GetString("button_CalculateByRegression.ToolTip"));
            this.button_CalculateByRegression.UseVisualStyleBackColor = false;
            this.button_CalculateByRegression.Click += new System.EventHandler(this.button_CalculateByRegression_Click);
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            this.toolTip_Info.SetToolTip(this.label40, resources.GetString("label40.ToolTip"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.toolTip_Info.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.toolTip_Info.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
            // 
            // textBox_Calibration_RegressionB
            // 
            resources.ApplyResources(this.textBox_Calibration_RegressionB, "textBox_Calibration_RegressionB");
            this.textBox_Calibration_RegressionB.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_Calibration_RegressionB.Name = "textBox_Calibration_RegressionB";
            this.toolTip_Info.SetToolTip(this.textBox_Calibration_RegressionB, resources.GetString("textBox_Calibration_RegressionB.ToolTip"));
            this.textBox_Calibration_RegressionB.TextChanged += new System.EventHandler(this.textBox_Changed_AllowNumber);
            // 
            // textBox_Calibration_RegressionA
            // 
            resources.ApplyResources(this.textBox_Calibration_RegressionA, "textBox_Calibration_RegressionA");
            this.textBox_Calibration_RegressionA.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_Calibration_RegressionA.Name = "textBox_Calibration_RegressionA";
            this.toolTip_Info.SetToolTip(this.textBox_Calibration_RegressionA, resources.GetString("textBox_Calibration_RegressionA.ToolTip"));
            this.textBox_Calibration_RegressionA.TextChanged += new System.EventHandler(this.textBox_Changed_AllowNumber);
            // 
            // cb_Calibration_Multipoint
            // 
            resources.ApplyResources(this.cb_Calibration_Multipoint, "cb_Calibration_Multipoint");
            this.cb_Calibration_Multipoint.Name = "cb_Calibration_Multipoint";
            this.toolTip_Info.SetToolTip(this.cb_Calibration_Multipoint, resources.GetString("cb_Calibration_Multipoint.ToolTip"));
            this.cb_Calibration_Multipoint.UseVisualStyleBackColor = true;
            this.cb_Calibration_Multipoint.CheckedChanged += new System.EventHandler(this.calibration_CheckedChanged);
            // 
            // button_SaveCalibration
            // 
            resources.ApplyResources(this.button_SaveCalibration, "button_SaveCalibration");
            this.button_SaveCalibration.BackColor = System.Drawing.Color.Gray;
            this.button_SaveCalibration.Name = "button_SaveCalibration";
            this.button_SaveCalibration.TabStop = false;
            this.toolTip_Info.SetToolTip(this.button_SaveCalibration, resources.GetString("button_SaveCalibration.ToolTip"));
            this.button_SaveCalibration.UseVisualStyleBackColor = false;
            this.button_SaveCalibration.Click += new System.EventHandler(this.button_SaveCalibration_Click);
            // 
            // button_Multipoint_Remove
            // 
            resources.ApplyResources(this.button_Multipoint_Remove, "button_Multipoint_Remove");
            this.button_Multipoint_Remove.BackColor = System.Drawing.Color.Gray;
            this.button_Multipoint_Remove.Name = "button_Multipoint_Remove";
            this.toolTip_Info.SetToolTip(this.button_Multipoint_Remove, resources.GetString("button_Multipoint_Remove.ToolTip"));
            this.button_Multipoint_Remove.UseVisualStyleBackColor = false;
            this.button_Multipoint_Remove.Click += new System.EventHandler(this.button_ListRemove_Click);
            // 
            // button_MultipointAdd
            // 
            resources.ApplyResources(this.button_MultipointAdd, "button_MultipointAdd");
            this.button_MultipointAdd.BackColor = System.Drawing.Color.Gray;
            this.button_MultipointAdd.Name = "button_MultipointAdd";
            this.toolTip_Info.SetToolTip(this.button_MultipointAdd, resources.GetString("button_MultipointAdd.ToolTip"));
            this.button_MultipointAdd.UseVisualStyleBackColor = false;
            this.button_MultipointAdd.Click += new System.EventHandler(this.button_ListAdd_Click);
            // 
            // textBox_Calibration_MultipointMg
            // 
            resources.ApplyResources(this.textBox_Calibration_MultipointMg, "textBox_Calibration_MultipointMg");
            this.textBox_Calibration_MultipointMg.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_Calibration_MultipointMg.Name = "textBox_Calibration_MultipointMg";
            this.toolTip_Info.SetToolTip(this.textBox_Calibration_MultipointMg, resources.GetString("textBox_Calibration_MultipointMg.ToolTip"));
            this.textBox_Calibration_MultipointMg.TextChanged += new System.EventHandler(this.textBox_Changed_AllowNumber);
            // 
            // textBox_Calibration_MultipointValue
            // 
            resources.ApplyResources(this.textBox_Calibration_MultipointValue, "textBox_Calibration_MultipointValue");
            this.textBox_Calibration_MultipointValue.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_Calibration_MultipointValue.Name = "textBox_Calibration_MultipointValue";
            this.toolTip_Info.SetToolTip(this.textBox_Calibration_MultipointValue, resources.GetString("textBox_Calibration_MultipointValue.ToolTip"));
            this.textBox_Calibration_MultipointValue.TextChanged += new System.EventHandler(this.textBox_Changed_AllowNumber);
            // 
            // listBox_CalibrationIEU
            // 
            resources.ApplyResources(this.listBox_CalibrationIEU, "listBox_CalibrationIEU");
            this.listBox_CalibrationIEU.BackColor = System.Drawing.Color.LightGray;
            this.listBox_CalibrationIEU.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox_CalibrationIEU.FormattingEnabled = true;
            this.listBox_CalibrationIEU.Name = "listBox_CalibrationIEU";
            this.listBox_CalibrationIEU.TabStop = false;
            this.toolTip_Info.SetToolTip(this.listBox_CalibrationIEU, resources.GetString("listBox_CalibrationIEU.ToolTip"));
            this.listBox_CalibrationIEU.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_Calibration_DrawItem);
            this.listBox_CalibrationIEU.SelectedIndexChanged += new System.EventHandler(this.listBox_Calibration_First_SelectedIndexChanged);
            // 
            // label_Calibrationmg
            // 
            resources.ApplyResources(this.label_Calibrationmg, "label_Calibrationmg");
            this.label_Calibrationmg.Name = "label_Calibrationmg";
            this.toolTip_Info.SetToolTip(this.label_Calibrationmg, resources.GetString("label_Calibrationmg.ToolTip"));
            // 
            // label_CalibrationIEU
            // 
            resources.ApplyResources(this.label_CalibrationIEU, "label_CalibrationIEU");
            this.label_CalibrationIEU.Name = "label_CalibrationIEU";
            this.toolTip_Info.SetToolTip(this.label_CalibrationIEU, resources.GetString("label_CalibrationIEU.ToolTip"));
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackColor = System.Drawing.Color.DimGray;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.chart_mACalibration);
            this.panel4.Controls.Add(this.label44);
            this.panel4.Controls.Add(this.label_Calibration_mAFirstTitle);
            this.panel4.Controls.Add(this.label_Calibration_mAPointCount);
            this.panel4.Controls.Add(this.listBox_mACalibrationMA);
            this.panel4.Controls.Add(this.button_mAOutputRemove);
            this.panel4.Controls.Add(this.button_mAOutputAdd);
            this.panel4.Controls.Add(this.listBox_mACalibrationMeasurement);
            this.panel4.Controls.Add(this.button_ReadmAOutput);
            this.panel4.Controls.Add(this.button_SavemAOutput);
            this.panel4.Controls.Add(this.label17);
            this.panel4.Controls.Add(this.label14);
            this.panel4.Controls.Add(this.label_mACalibration_IEUmg);
            this.panel4.Controls.Add(this.textBox_Calibration_mAMeasurement);
            this.panel4.Controls.Add(this.textBox_Calibration_mAValue);
            this.panel4.ForeColor = System.Drawing.Color.White;
            this.panel4.Name = "panel4";
            this.toolTip_Info.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            // 
            // chart_mACalibration
            // 
            resources.ApplyResources(this.chart_mACalibration, "chart_mACalibration");
            this.chart_mACalibration.BackColor = System.Drawing.Color.DimGray;
            this.chart_mACalibration.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea4.AxisX.Interval = 1D;
            chartArea4.AxisX.IsLabelAutoFit = false;
            chartArea4.AxisX.LabelStyle.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            chartArea4.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea4.AxisX.LabelStyle.Format = "{0:0}";
            chartArea4.AxisX.Title = "mg/m3";
            chartArea4.AxisX.TitleFont = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            chartArea4.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartArea4.AxisY.Interval = 2D;
            chartArea4.AxisY.IsLabelAutoFit = false;
            chartArea4.AxisY.IsStartedFromZero = false;
            chartArea4.AxisY.LabelStyle.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            chartArea4.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea4.AxisY.MajorGrid.Interval = 2D;
            chartArea4.AxisY.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea4.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea4.AxisY.Maximum = 20D;
            chartArea4.AxisY.Minimum = 4D;
            chartArea4.AxisY.MinorGrid.Interval = 2D;
            chartArea4.AxisY.MinorGrid.LineColor = System.Drawing.Color.DarkGray;
            chartArea4.AxisY.Title = "mA";
            chartArea4.AxisY.TitleFont = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            chartArea4.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartArea4.BackColor = System.Drawing.Color.Gainsboro;
            chartArea4.BorderColor = System.Drawing.Color.White;
            chartArea4.Name = "ChartArea1";
            this.chart_mACalibration.ChartAreas.Add(chartArea4);
            legend4.Enabled = false;
            legend4.Name = "Legend1";
            this.chart_mACalibration.Legends.Add(legend4);
            this.chart_mACalibration.Name = "chart_mACalibration";
            this.chart_mACalibration.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.SeaGreen;
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Legend = "Legend1";
            series4.MarkerBorderColor = System.Drawing.Color.Red;
            series4.MarkerColor = System.Drawing.Color.Red;
            series4.MarkerSize = 10;
            series4.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Cross;
            series4.Name = "Series1";
            this.chart_mACalibration.Series.Add(series4);
            this.toolTip_Info.SetToolTip(this.chart_mACalibration, resources.GetString("chart_mACalibration.ToolTip"));
            this.chart_mACalibration.FormatNumber += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.FormatNumberEventArgs>(this.chart_mACalibration_FormatNumber);
            this.chart_mACalibration.Paint += new System.Windows.Forms.PaintEventHandler(this.chart_mACalibration_Paint);
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            this.toolTip_Info.SetToolTip(this.label44, resources.GetString("label44.ToolTip"));
            // 
            // label_Calibration_mAFirstTitle
            // 
            resources.ApplyResources(this.label_Calibration_mAFirstTitle, "label_Calibration_mAFirstTitle");
            this.label_Calibration_mAFirstTitle.Name = "label_Calibration_mAFirstTitle";
            this.toolTip_Info.SetToolTip(this.label_Calibration_mAFirstTitle, resources.GetString("label_Calibration_mAFirstTitle.ToolTip"));
            // 
            // label_Calibration_mAPointCount
            // 
            resources.ApplyResources(this.label_Calibration_mAPointCount, "label_Calibration_mAPointCount");
            this.label_Calibration_mAPointCount.Name = "label_Calibration_mAPointCount";
            this.toolTip_Info.SetToolTip(this.label_Calibration_mAPointCount, resources.GetString("label_Calibration_mAPointCount.ToolTip"));
            // 
            // listBox_mACalibrationMA
            // 
            resources.ApplyResources(this.listBox_mACalibrationMA, "listBox_mACalibrationMA");
            this.listBox_mACalibrationMA.BackColor = System.Drawing.Color.LightGray;
            this.listBox_mACalibrationMA.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox_mACalibrationMA.FormattingEnabled = true;
            this.listBox_mACalibrationMA.Name = "listBox_mACalibrationMA";
            this.listBox_mACalibrationMA.TabStop = false;
            this.toolTip_Info.SetToolTip(this.listBox_mACalibrationMA, resources.GetString("listBox_mACalibrationMA.ToolTip"));
            this.listBox_mACalibrationMA.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_Calibration_DrawItem);
            this.listBox_mACalibrationMA.SelectedIndexChanged += new System.EventHandler(this.listBox_Calibration_Second_SelectedIndexChanged);
            // 
            // button_mAOutputRemove
            // 
            resources.ApplyResources(this.button_mAOutputRemove, "button_mAOutputRemove");
            this.button_mAOutputRemove.BackColor = System.Drawing.Color.Gray;
            this.button_mAOutputRemove.Name = "button_mAOutputRemove";
            this.toolTip_Info.SetToolTip(this.button_mAOutputRemove, resources.GetString("button_mAOutputRemove.ToolTip"));
            this.button_mAOutputRemove.UseVisualStyleBackColor = false;
            this.button_mAOutputRemove.Click += new System.EventHandler(this.button_ListRemove_Click);
            // 
            // button_mAOutputAdd
            // 
            resources.ApplyResources(this.button_mAOutputAdd, "button_mAOutputAdd");
            this.button_mAOutputAdd.BackColor = System.Drawing.Color.Gray;
            this.button_mAOutputAdd.Name = "button_mAOutputAdd";
            this.toolTip_Info.SetToolTip(this.button_mAOutputAdd, resources.GetString("button_mAOutputAdd.ToolTip"));
            this.button_mAOutputAdd.UseVisualStyleBackColor = false;
            this.button_mAOutputAdd.Click += new System.EventHandler(this.button_ListAdd_Click);
            // 
            // listBox_mACalibrationMeasurement
            // 
            resources.ApplyResources(this.listBox_mACalibrationMeasurement, "listBox_mACalibrationMeasurement");
            this.listBox_mACalibrationMeasurement.BackColor = System.Drawing.Color.LightGray;
            this.listBox_mACalibrationMeasurement.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox_mACalibrationMeasurement.FormattingEnabled = true;
            this.listBox_mACalibrationMeasurement.Name = "listBox_mACalibrationMeasurement";
            this.listBox_mACalibrationMeasurement.TabStop = false;
            this.toolTip_Info.SetToolTip(this.listBox_mACalibrationMeasurement, resources.GetString("listBox_mACalibrationMeasurement.ToolTip"));
            this.listBox_mACalibrationMeasurement.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_Calibration_DrawItem);
            this.listBox_mACalibrationMeasurement.SelectedIndexChanged += new System.EventHandler(this.listBox_Calibration_First_SelectedIndexChanged);
            // 
            // button_ReadmAOutput
            // 
            resources.ApplyResources(this.button_ReadmAOutput, "button_ReadmAOutput");
            this.button_ReadmAOutput.BackColor = System.Drawing.Color.Gray;
            this.button_ReadmAOutput.Name = "button_ReadmAOutput";
            this.button_ReadmAOutput.TabStop = false;
            this.toolTip_Info.SetToolTip(this.button_ReadmAOutput, resources.GetString("button_ReadmAOutput.ToolTip"));
            this.button_ReadmAOutput.UseVisualStyleBackColor = false;
            this.button_ReadmAOutput.Click += new System.EventHandler(this.button_ReadmAOutput_Click);
            // 
            // button_SavemAOutput
            // 
            resources.ApplyResources(this.button_SavemAOutput, "button_SavemAOutput");
            this.button_SavemAOutput.BackColor = System.Drawing.Color.Gray;
            this.button_SavemAOutput.Name = "button_SavemAOutput";
            this.button_SavemAOutput.TabStop = false;
            this.toolTip_Info.SetToolTip(this.button_SavemAOutput, resources.GetString("button_SavemAOutput.ToolTip"));
            this.button_SavemAOutput.UseVisualStyleBackColor = false;
            this.button_SavemAOutput.Click += new System.EventHandler(this.button_SavemAOutput_Click);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.toolTip_Info.SetToolTip(this.label17, resources.GetString("label17.ToolTip"));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.toolTip_Info.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
            // 
            // label_mACalibration_IEUmg
            // 
            resources.ApplyResources(this.label_mACalibration_IEUmg, "label_mACalibration_IEUmg");
            this.label_mACalibration_IEUmg.Name = "label_mACalibration_IEUmg";
            this.toolTip_Info.SetToolTip(this.label_mACalibration_IEUmg, resources.GetString("label_mACalibration_IEUmg.ToolTip"));
            // 
            // textBox_Calibration_mAMeasurement
            // 
            resources.ApplyResources(this.textBox_Calibration_mAMeasurement, "textBox_Calibration_mAMeasurement");
            this.textBox_Calibration_mAMeasurement.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_Calibration_mAMeasurement.Name = "textBox_Calibration_mAMeasurement";
            this.toolTip_Info.SetToolTip(this.textBox_Calibration_mAMeasurement, resources.GetString("textBox_Calibration_mAMeasurement.ToolTip"));
            this.textBox_Calibration_mAMeasurement.TextChanged += new System.EventHandler(this.textBox_Changed_AllowNumber);
            // 
            // textBox_Calibration_mAValue
            // 
            resources.ApplyResources(this.textBox_Calibration_mAValue, "textBox_Calibration_mAValue");
            this.textBox_Calibration_mAValue.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_Calibration_mAValue.Name = "textBox_Calibration_mAValue";
            this.toolTip_Info.SetToolTip(this.textBox_Calibration_mAValue, resources.GetString("textBox_Calibration_mAValue.ToolTip"));
            this.textBox_Calibration_mAValue.TextChanged += new System.EventHandler(this.textBox_Changed_AllowNumber);
            // 
            // panel_Network
            // 
            resources.ApplyResources(this.panel_Network, "panel_Network");
            this.panel_Network.Controls.Add(this.panel5);
            this.panel_Network.Controls.Add(this.tableLayoutPanel_Network);
            this.panel_Network.Name = "panel_Network";
            this.toolTip_Info.SetToolTip(this.panel_Network, resources.GetString("panel_Network.ToolTip"));
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.panel_Network_Device);
            this.panel5.Controls.Add(this.panel_Network_Router);
            this.panel5.Name = "panel5";
            this.toolTip_Info.SetToolTip(this.panel5, resources.GetString("panel5.ToolTip"));
            // 
            // panel_Network_Device
            // 
            resources.ApplyResources(this.panel_Network_Device, "panel_Network_Device");
            this.panel_Network_Device.Controls.Add(this.button_Network_Disconnect);
            this.panel_Network_Device.Controls.Add(this.label7);
            this.panel_Network_Device.Name = "panel_Network_Device";
            this.toolTip_Info.SetToolTip(this.panel_Network_Device, resources.GetString("panel_Network_Device.ToolTip"));
            // 
            // button_Network_Disconnect
            // 
            resources.ApplyResources(this.button_Network_Disconnect, "button_Network_Disconnect");
            this.button_Network_Disconnect.BackColor = System.Drawing.Color.Gray;
            this.button_Network_Disconnect.Name = "button_Network_Disconnect";
            this.toolTip_Info.SetToolTip(this.button_Network_Disconnect, resources.GetString("button_Network_Disconnect.ToolTip"));
            this.button_Network_Disconnect.UseVisualStyleBackColor = false;
            this.button_Network_Disconnect.Click += new System.EventHandler(this.button_Network_Disconnect_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip_Info.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // panel_Network_Router
            // 
            resources.ApplyResources(this.panel_Network_Router, "panel_Network_Router");
            this.panel_Network_Router.Controls.Add(this.button_Network_ClearRoutingTable);
            this.panel_Network_Router.Controls.Add(this.button_Network_ScanNetwork);
            this.panel_Network_Router.Controls.Add(this.label1);
            this.panel_Network_Router.Name = "panel_Network_Router";
            this.toolTip_Info.SetToolTip(this.panel_Network_Router, resources.GetString("panel_Network_Router.ToolTip"));
            // 
            // button_Network_ClearRoutingTable
            // 
            resources.ApplyResources(this.button_Network_ClearRoutingTable, "button_Network_ClearRoutingTable");
            this.button_Network_ClearRoutingTable.BackColor = System.Drawing.Color.Gray;
            this.button_Network_ClearRoutingTable.Name = "button_Network_ClearRoutingTable";
            this.toolTip_Info.SetToolTip(this.button_Network_ClearRoutingTable, resources.GetString("button_Network_ClearRoutingTable.ToolTip"));
            this.button_Network_ClearRoutingTable.UseVisualStyleBackColor = false;
            this.button_Network_ClearRoutingTable.Click += new System.EventHandler(this.button_Network_ClearRoutingTable_Click);
            // 
            // button_Network_ScanNetwork
            // 
            resources.ApplyResources(this.button_Network_ScanNetwork, "button_Network_ScanNetwork");
            this.button_Network_ScanNetwork.BackColor = System.Drawing.Color.Gray;
            this.button_Network_ScanNetwork.Name = "button_Network_ScanNetwork";
            this.toolTip_Info.SetToolTip(this.button_Network_ScanNetwork, resources.GetString("button_Network_ScanNetwork.ToolTip"));
            this.button_Network_ScanNetwork.UseVisualStyleBackColor = false;
            this.button_Network_ScanNetwork.Click += new System.EventHandler(this.button_Network_ScanNetwork_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip_Info.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // tableLayoutPanel_Network
            // 
            resources.ApplyResources(this.tableLayoutPanel_Network, "tableLayoutPanel_Network");
            this.tableLayoutPanel_Network.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel_Network.Name = "tableLayoutPanel_Network";
            this.toolTip_Info.SetToolTip(this.tableLayoutPanel_Network, resources.GetString("tableLayoutPanel_Network.ToolTip"));
            // 
            // panel_Commands
            // 
            resources.ApplyResources(this.panel_Commands, "panel_Commands");
            this.panel_Commands.Controls.Add(this.groupBox_ZeroSpan);
            this.panel_Commands.Controls.Add(this.groupBox7);
            this.panel_Commands.Controls.Add(this.groupBox4);
            this.panel_Commands.Name = "panel_Commands";
            this.toolTip_Info.SetToolTip(this.panel_Commands, resources.GetString("panel_Commands.ToolTip"));
            // 
            // groupBox_ZeroSpan
            // 
            resources.ApplyResources(this.groupBox_ZeroSpan, "groupBox_ZeroSpan");
            this.groupBox_ZeroSpan.Controls.Add(this.label_ZeroSpanIntervalInfo);
            this.groupBox_ZeroSpan.Controls.Add(this.label_Commands_ZeroSpanRunning);
            this.groupBox_ZeroSpan.Controls.Add(this.button_Commands_ZeroSpanStart);
            this.groupBox_ZeroSpan.Controls.Add(this.groupBox8);
            this.groupBox_ZeroSpan.Controls.Add(this.label_Commands_SpanAlarm);
            this.groupBox_ZeroSpan.Controls.Add(this.label_Commands_ZeroAlarm);
            this.groupBox_ZeroSpan.Controls.Add(this.button_Commands_ZeroSpanRead);
            this.groupBox_ZeroSpan.Controls.Add(this.button_Commands_ZeroSpanSave);
            this.groupBox_ZeroSpan.Controls.Add(this.label_Commands_ZeroSpanTime);
            this.groupBox_ZeroSpan.Controls.Add(this.textBox_Commands_ZeroSpanTime);
            this.groupBox_ZeroSpan.Controls.Add(this.label22);
            this.groupBox_ZeroSpan.ForeColor = System.Drawing.Color.White;
            this.groupBox_ZeroSpan.Name = "groupBox_ZeroSpan";
            this.groupBox_ZeroSpan.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox_ZeroSpan, resources.GetString("groupBox_ZeroSpan.ToolTip"));
            // 
            // label_ZeroSpanIntervalInfo
            // 
            resources.ApplyResources(this.label_ZeroSpanIntervalInfo, "label_ZeroSpanIntervalInfo");
            this.label_ZeroSpanIntervalInfo.Name = "label_ZeroSpanIntervalInfo";
            this.toolTip_Info.SetToolTip(this.label_ZeroSpanIntervalInfo, resources.GetString("label_ZeroSpanIntervalInfo.ToolTip"));
            // 
            // label_Commands_ZeroSpanRunning
            // 
            resources.ApplyResources(this.label_Commands_ZeroSpanRunning, "label_Commands_ZeroSpanRunning");
            this.label_Commands_ZeroSpanRunning.ForeColor = System.Drawing.Color.Red;
            this.label_Commands_ZeroSpanRunning.Name = "label_Commands_ZeroSpanRunning";
            this.toolTip_Info.SetToolTip(this.label_Commands_ZeroSpanRunning, resources.GetString("label_Commands_ZeroSpanRunning.ToolTip"));
            // 
            // button_Commands_ZeroSpanStart
            // 
            resources.ApplyResources(this.button_Commands_ZeroSpanStart, "button_Commands_ZeroSpanStart");
            this.button_Commands_ZeroSpanStart.BackColor = System.Drawing.Color.Gray;
            this.button_Commands_ZeroSpanStart.ForeColor = System.Drawing.Color.White;
            this.button_Commands_ZeroSpanStart.Name = "button_Commands_ZeroSpanStart";
            this.toolTip_Info.SetToolTip(this.button_Commands_ZeroSpanStart, resources.GetString("button_Commands_ZeroSpanStart.ToolTip"));
            this.button_Commands_ZeroSpanStart.UseVisualStyleBackColor = false;
            this.button_Commands_ZeroSpanStart.Click += new System.EventHandler(this.button_Commands_ZeroSpanStart_Click);
            // 
            // groupBox8
            // 
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Controls.Add(this.button_ReadZSResults);
            this.groupBox8.Controls.Add(this.textBox_Commands_SpanDifference);
            this.groupBox8.Controls.Add(this.textBox_Commands_ZeroDifference);
            this.groupBox8.Controls.Add(this.textBox_Commands_SpanResult);
            this.groupBox8.Controls.Add(this.textBox_Commands_ZeroResult);
            this.groupBox8.Controls.Add(this.textBox_Commands_SpanReference);
            this.groupBox8.Controls.Add(this.textBox_Commands_ZeroReference);
            this.groupBox8.Controls.Add(this.label30);
            this.groupBox8.Controls.Add(this.label29);
            this.groupBox8.Controls.Add(this.label28);
            this.groupBox8.Controls.Add(this.label27);
            this.groupBox8.Controls.Add(this.label26);
            this.groupBox8.ForeColor = System.Drawing.Color.White;
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox8, resources.GetString("groupBox8.ToolTip"));
            // 
            // button_ReadZSResults
            // 
            resources.ApplyResources(this.button_ReadZSResults, "button_ReadZSResults");
            this.button_ReadZSResults.BackColor = System.Drawing.Color.Gray;
            this.button_ReadZSResults.ForeColor = System.Drawing.Color.White;
            this.button_ReadZSResults.Name = "button_ReadZSResults";
            this.toolTip_Info.SetToolTip(this.button_ReadZSResults, resources.GetString("button_ReadZSResults.ToolTip"));
            this.button_ReadZSResults.UseVisualStyleBackColor = false;
            this.button_ReadZSResults.Click += new System.EventHandler(this.button_ReadZSResults_Click);
            // 
            // textBox_Commands_SpanDifference
            // 
            resources.ApplyResources(this.textBox_Commands_SpanDifference, "textBox_Commands_SpanDifference");
            this.textBox_Commands_SpanDifference.Name = "textBox_Commands_SpanDifference";
            this.textBox_Commands_SpanDifference.ReadOnly = true;
            this.toolTip_Info.SetToolTip(this.textBox_Commands_SpanDifference, resources.GetString("textBox_Commands_SpanDifference.ToolTip"));
            // 
            // textBox_Commands_ZeroDifference
            // 
            resources.ApplyResources(this.textBox_Commands_ZeroDifference, "textBox_Commands_ZeroDifference");
            this.textBox_Commands_ZeroDifference.Name = "textBox_Commands_ZeroDifference";
            this.textBox_Commands_ZeroDifference.ReadOnly = true;
            this.toolTip_Info.SetToolTip(this.textBox_Commands_ZeroDifference, resources.GetString("textBox_Commands_ZeroDifference.ToolTip"));
            // 
            // textBox_Commands_SpanResult
            // 
            resources.ApplyResources(this.textBox_Commands_SpanResult, "textBox_Commands_SpanResult");
            this.textBox_Commands_SpanResult.Name = "textBox_Commands_SpanResult";
            this.textBox_Commands_SpanResult.ReadOnly = true;
            this.toolTip_Info.SetToolTip(this.textBox_Commands_SpanResult, resources.GetString("textBox_Commands_SpanResult.ToolTip"));
            // 
            // textBox_Commands_ZeroResult
            // 
            resources.ApplyResources(this.textBox_Commands_ZeroResult, "textBox_Commands_ZeroResult");
            this.textBox_Commands_ZeroResult.Name = "textBox_Commands_ZeroResult";
            this.textBox_Commands_ZeroResult.ReadOnly = true;
            this.toolTip_Info.SetToolTip(this.textBox_Commands_ZeroResult, resources.GetString("textBox_Commands_ZeroResult.ToolTip"));
            // 
            // textBox_Commands_SpanReference
            // 
            resources.ApplyResources(this.textBox_Commands_SpanReference, "textBox_Commands_SpanReference");
            this.textBox_Commands_SpanReference.Name = "textBox_Commands_SpanReference";
            this.textBox_Commands_SpanReference.ReadOnly = true;
            this.toolTip_Info.SetToolTip(this.textBox_Commands_SpanReference, resources.GetString("textBox_Commands_SpanReference.ToolTip"));
            // 
            // textBox_Commands_ZeroReference
            // 
            resources.ApplyResources(this.textBox_Commands_ZeroReference, "textBox_Commands_ZeroReference");
            this.textBox_Commands_ZeroReference.Name = "textBox_Commands_ZeroReference";
            this.textBox_Commands_ZeroReference.ReadOnly = true;
            this.toolTip_Info.SetToolTip(this.textBox_Commands_ZeroReference, resources.GetString("textBox_Commands_ZeroReference.ToolTip"));
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            this.toolTip_Info.SetToolTip(this.label30, resources.GetString("label30.ToolTip"));
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            this.toolTip_Info.SetToolTip(this.label29, resources.GetString("label29.ToolTip"));
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            this.toolTip_Info.SetToolTip(this.label28, resources.GetString("label28.ToolTip"));
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            this.toolTip_Info.SetToolTip(this.label27, resources.GetString("label27.ToolTip"));
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            this.toolTip_Info.SetToolTip(this.label26, resources.GetString("label26.ToolTip"));
            // 
            // label_Commands_SpanAlarm
            // 
            resources.ApplyResources(this.label_Commands_SpanAlarm, "label_Commands_SpanAlarm");
            this.label_Commands_SpanAlarm.ForeColor = System.Drawing.Color.White;
            this.label_Commands_SpanAlarm.Name = "label_Commands_SpanAlarm";
            this.toolTip_Info.SetToolTip(this.label_Commands_SpanAlarm, resources.GetString("label_Commands_SpanAlarm.ToolTip"));
            // 
            // label_Commands_ZeroAlarm
            // 
            resources.ApplyResources(this.label_Commands_ZeroAlarm, "label_Commands_ZeroAlarm");
            this.label_Commands_ZeroAlarm.ForeColor = System.Drawing.Color.White;
            this.label_Commands_ZeroAlarm.Name = "label_Commands_ZeroAlarm";
            this.toolTip_Info.SetToolTip(this.label_Commands_ZeroAlarm, resources.GetString("label_Commands_ZeroAlarm.ToolTip"));
            // 
            // button_Commands_ZeroSpanRead
            // 
            resources.ApplyResources(this.button_Commands_ZeroSpanRead, "button_Commands_ZeroSpanRead");
            this.button_Commands_ZeroSpanRead.BackColor = System.Drawing.Color.Gray;
            this.button_Commands_ZeroSpanRead.ForeColor = System.Drawing.Color.White;
            this.button_Commands_ZeroSpanRead.Name = "button_Commands_ZeroSpanRead";
            this.toolTip_Info.SetToolTip(this.button_Commands_ZeroSpanRead, resources.GetString("button_Commands_ZeroSpanRead.ToolTip"));
            this.button_Commands_ZeroSpanRead.UseVisualStyleBackColor = false;
            this.button_Commands_ZeroSpanRead.Click += new System.EventHandler(this.button_Commands_ZeroSpanRead_Click);
            // 
            // button_Commands_ZeroSpanSave
            // 
            resources.ApplyResources(this.button_Commands_ZeroSpanSave, "button_Commands_ZeroSpanSave");
            this.button_Commands_ZeroSpanSave.BackColor = System.Drawing.Color.Gray;
            this.button_Commands_ZeroSpanSave.ForeColor = System.Drawing.Color.White;
            this.button_Commands_ZeroSpanSave.Name = "button_Commands_ZeroSpanSave";
            this.toolTip_Info.SetToolTip(this.button_Commands_ZeroSpanSave, resources.GetString("button_Commands_ZeroSpanSave.ToolTip"));
            this.button_Commands_ZeroSpanSave.UseVisualStyleBackColor = false;
            this.button_Commands_ZeroSpanSave.Click += new System.EventHandler(this.button_Commands_ZeroSpanSave_Click);
            // 
            // label_Commands_ZeroSpanTime
            // 
            resources.ApplyResources(this.label_Commands_ZeroSpanTime, "label_Commands_ZeroSpanTime");
            this.label_Commands_ZeroSpanTime.Name = "label_Commands_ZeroSpanTime";
            this.toolTip_Info.SetToolTip(this.label_Commands_ZeroSpanTime, resources.GetString("label_Commands_ZeroSpanTime.ToolTip"));
            // 
            // textBox_Commands_ZeroSpanTime
            // 
            resources.ApplyResources(this.textBox_Commands_ZeroSpanTime, "textBox_Commands_ZeroSpanTime");
            this.textBox_Commands_ZeroSpanTime.Name = "textBox_Commands_ZeroSpanTime";
            this.toolTip_Info.SetToolTip(this.textBox_Commands_ZeroSpanTime, resources.GetString("textBox_Commands_ZeroSpanTime.ToolTip"));
            this.textBox_Commands_ZeroSpanTime.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            this.toolTip_Info.SetToolTip(this.label22, resources.GetString("label22.ToolTip"));
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.label_Commands_AutoSetupRunning);
            this.groupBox7.Controls.Add(this.label_AutoSetupTime);
            this.groupBox7.Controls.Add(this.progressBar1);
            this.groupBox7.Controls.Add(this.button_Commands_AutoSetupStop);
            this.groupBox7.Controls.Add(this.button_Commands_AutoSetupRun);
            this.groupBox7.Controls.Add(this.button_Commands_AutoSetupRead);
            this.groupBox7.Controls.Add(this.button_Commands_AutoSetupSave);
            this.groupBox7.Controls.Add(this.textBox_Commands_FactormA);
            this.groupBox7.Controls.Add(this.label21);
            this.groupBox7.Controls.Add(this.textBox_Commands_FactorLimitB);
            this.groupBox7.Controls.Add(this.label19);
            this.groupBox7.Controls.Add(this.textBox_Commands_FactorLimitA);
            this.groupBox7.Controls.Add(this.label10);
            this.groupBox7.Controls.Add(this.label_Commands_AutoSetupPercentage);
            this.groupBox7.ForeColor = System.Drawing.Color.White;
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox7, resources.GetString("groupBox7.ToolTip"));
            // 
            // label_Commands_AutoSetupRunning
            // 
            resources.ApplyResources(this.label_Commands_AutoSetupRunning, "label_Commands_AutoSetupRunning");
            this.label_Commands_AutoSetupRunning.ForeColor = System.Drawing.Color.Red;
            this.label_Commands_AutoSetupRunning.Name = "label_Commands_AutoSetupRunning";
            this.toolTip_Info.SetToolTip(this.label_Commands_AutoSetupRunning, resources.GetString("label_Commands_AutoSetupRunning.ToolTip"));
            // 
            // label_AutoSetupTime
            // 
            resources.ApplyResources(this.label_AutoSetupTime, "label_AutoSetupTime");
            this.label_AutoSetupTime.Name = "label_AutoSetupTime";
            this.toolTip_Info.SetToolTip(this.label_AutoSetupTime, resources.GetString("label_AutoSetupTime.ToolTip"));
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Step = 1;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.toolTip_Info.SetToolTip(this.progressBar1, resources.GetString("progressBar1.ToolTip"));
            // 
            // button_Commands_AutoSetupStop
            // 
            resources.ApplyResources(this.button_Commands_AutoSetupStop, "button_Commands_AutoSetupStop");
            this.button_Commands_AutoSetupStop.BackColor = System.Drawing.Color.Gray;
            this.button_Commands_AutoSetupStop.ForeColor = System.Drawing.Color.White;
            this.button_Commands_AutoSetupStop.Name = "button_Commands_AutoSetupStop";
            this.toolTip_Info.SetToolTip(this.button_Commands_AutoSetupStop, resources.GetString("button_Commands_AutoSetupStop.ToolTip"));
            this.button_Commands_AutoSetupStop.UseVisualStyleBackColor = false;
            this.button_Commands_AutoSetupStop.Click += new System.EventHandler(this.button_Commands_AutoSetupStop_Click);
            // 
            // button_Commands_AutoSetupRun
            // 
            resources.ApplyResources(this.button_Commands_AutoSetupRun, "button_Commands_AutoSetupRun");
            this.button_Commands_AutoSetupRun.BackColor = System.Drawing.Color.Gray;
            this.button_Commands_AutoSetupRun.ForeColor = System.Drawing.Color.White;
            this.button_Commands_AutoSetupRun.Name = "button_Commands_AutoSetupRun";
            this.toolTip_Info.SetToolTip(this.button_Commands_AutoSetupRun, resources.GetString("button_Commands_AutoSetupRun.ToolTip"));
            this.button_Commands_AutoSetupRun.UseVisualStyleBackColor = false;
            this.button_Commands_AutoSetupRun.Click += new System.EventHandler(this.button_Commands_AutoSetupRun_Click);
            // 
            // button_Commands_AutoSetupRead
            // 
            resources.ApplyResources(this.button_Commands_AutoSetupRead, "button_Commands_AutoSetupRead");
            this.button_Commands_AutoSetupRead.BackColor = System.Drawing.Color.Gray;
            this.button_Commands_AutoSetupRead.ForeColor = System.Drawing.Color.White;
            this.button_Commands_AutoSetupRead.Name = "button_Commands_AutoSetupRead";
            this.toolTip_Info.SetToolTip(this.button_Commands_AutoSetupRead, resources.GetString("button_Commands_AutoSetupRead.ToolTip"));
            this.button_Commands_AutoSetupRead.UseVisualStyleBackColor = false;
            this.button_Commands_AutoSetupRead.Click += new System.EventHandler(this.button_Commands_AutoSetupRead_Click);
            // 
            // button_Commands_AutoSetupSave
            // 
            resources.ApplyResources(this.button_Commands_AutoSetupSave, "button_Commands_AutoSetupSave");
            this.button_Commands_AutoSetupSave.BackColor = System.Drawing.Color.Gray;
            this.button_Commands_AutoSetupSave.ForeColor = System.Drawing.Color.White;
            this.button_Commands_AutoSetupSave.Name = "button_Commands_AutoSetupSave";
            this.toolTip_Info.SetToolTip(this.button_Commands_AutoSetupSave, resources.GetString("button_Commands_AutoSetupSave.ToolTip"));
            this.button_Commands_AutoSetupSave.UseVisualStyleBackColor = false;
            this.button_Commands_AutoSetupSave.Click += new System.EventHandler(this.button_Commands_AutoSetupSave_Click);
            // 
            // textBox_Commands_FactormA
            // 
            resources.ApplyResources(this.textBox_Commands_FactormA, "textBox_Commands_FactormA");
            this.textBox_Commands_FactormA.Name = "textBox_Commands_FactormA";
            this.toolTip_Info.SetToolTip(this.textBox_Commands_FactormA, resources.GetString("textBox_Commands_FactormA.ToolTip"));
            this.textBox_Commands_FactormA.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.ForeColor = System.Drawing.Color.White;
            this.label21.Name = "label21";
            this.toolTip_Info.SetToolTip(this.label21, resources.GetString("label21.ToolTip"));
            // 
            // textBox_Commands_FactorLimitB
            // 
            resources.ApplyResources(this.textBox_Commands_FactorLimitB, "textBox_Commands_FactorLimitB");
            this.textBox_Commands_FactorLimitB.Name = "textBox_Commands_FactorLimitB";
            this.toolTip_Info.SetToolTip(this.textBox_Commands_FactorLimitB, resources.GetString("textBox_Commands_FactorLimitB.ToolTip"));
            this.textBox_Commands_FactorLimitB.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Name = "label19";
            this.toolTip_Info.SetToolTip(this.label19, resources.GetString("label19.ToolTip"));
            // 
            // textBox_Commands_FactorLimitA
            // 
            resources.ApplyResources(this.textBox_Commands_FactorLimitA, "textBox_Commands_FactorLimitA");
            this.textBox_Commands_FactorLimitA.Name = "textBox_Commands_FactorLimitA";
            this.toolTip_Info.SetToolTip(this.textBox_Commands_FactorLimitA, resources.GetString("textBox_Commands_FactorLimitA.ToolTip"));
            this.textBox_Commands_FactorLimitA.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Name = "label10";
            this.toolTip_Info.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // label_Commands_AutoSetupPercentage
            // 
            resources.ApplyResources(this.label_Commands_AutoSetupPercentage, "label_Commands_AutoSetupPercentage");
            this.label_Commands_AutoSetupPercentage.BackColor = System.Drawing.SystemColors.Control;
            this.label_Commands_AutoSetupPercentage.ForeColor = System.Drawing.Color.Black;
            this.label_Commands_AutoSetupPercentage.Name = "label_Commands_AutoSetupPercentage";
            this.toolTip_Info.SetToolTip(this.label_Commands_AutoSetupPercentage, resources.GetString("label_Commands_AutoSetupPercentage.ToolTip"));
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.button_Commands_Disconnect);
            this.groupBox4.Controls.Add(this.button_Commands_Reset);
            this.groupBox4.Controls.Add(this.button_Commands_Identify);
            this.groupBox4.ForeColor = System.Drawing.Color.White;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox4, resources.GetString("groupBox4.ToolTip"));
            // 
            // button_Commands_Disconnect
            // 
            resources.ApplyResources(this.button_Commands_Disconnect, "button_Commands_Disconnect");
            this.button_Commands_Disconnect.BackColor = System.Drawing.Color.Gray;
            this.button_Commands_Disconnect.Name = "button_Commands_Disconnect";
            this.toolTip_Info.SetToolTip(this.button_Commands_Disconnect, resources.GetString("button_Commands_Disconnect.ToolTip"));
            this.button_Commands_Disconnect.UseVisualStyleBackColor = false;
            this.button_Commands_Disconnect.Click += new System.EventHandler(this.button_Commands_Disconnect_Click);
            // 
            // button_Commands_Reset
            // 
            resources.ApplyResources(this.button_Commands_Reset, "button_Commands_Reset");
            this.button_Commands_Reset.BackColor = System.Drawing.Color.Gray;
            this.button_Commands_Reset.Name = "button_Commands_Reset";
            this.toolTip_Info.SetToolTip(this.button_Commands_Reset, resources.GetString("button_Commands_Reset.ToolTip"));
            this.button_Commands_Reset.UseVisualStyleBackColor = false;
            this.button_Commands_Reset.Click += new System.EventHandler(this.button_Commands_Reset_Click);
            // 
            // button_Commands_Identify
            // 
            resources.ApplyResources(this.button_Commands_Identify, "button_Commands_Identify");
            this.button_Commands_Identify.BackColor = System.Drawing.Color.Gray;
            this.button_Commands_Identify.Name = "button_Commands_Identify";
            this.toolTip_Info.SetToolTip(this.button_Commands_Identify, resources.GetString("button_Commands_Identify.ToolTip"));
            this.button_Commands_Identify.UseVisualStyleBackColor = false;
            this.button_Commands_Identify.Click += new System.EventHandler(this.button_Commands_Identify_Click);
            // 
            // panel_Parameters
            // 
            resources.ApplyResources(this.panel_Parameters, "panel_Parameters");
            this.panel_Parameters.Controls.Add(this.tableLayoutPanel_Parameters);
            this.panel_Parameters.ForeColor = System.Drawing.Color.White;
            this.panel_Parameters.Name = "panel_Parameters";
            this.toolTip_Info.SetToolTip(this.panel_Parameters, resources.GetString("panel_Parameters.ToolTip"));
            // 
            // tableLayoutPanel_Parameters
            // 
            resources.ApplyResources(this.tableLayoutPanel_Parameters, "tableLayoutPanel_Parameters");
            this.tableLayoutPanel_Parameters.Controls.Add(this.textBox_OutputsLabel, 0, 5);
            this.tableLayoutPanel_Parameters.Controls.Add(this.textBox_DeviceName, 2, 1);
            this.tableLayoutPanel_Parameters.Controls.Add(this.textBox1, 0, 1);
            this.tableLayoutPanel_Parameters.Controls.Add(this.textBox_AveragingTime, 2, 3);
            this.tableLayoutPanel_Parameters.Controls.Add(this.textBox_AveragingTimeLabel, 0, 3);
            this.tableLayoutPanel_Parameters.Controls.Add(this.groupBox_Relay1, 2, 5);
            this.tableLayoutPanel_Parameters.Controls.Add(this.groupBox_Relay2, 2, 7);
            this.tableLayoutPanel_Parameters.Controls.Add(this.groupBox_mA, 2, 9);
            this.tableLayoutPanel_Parameters.Controls.Add(this.textBox_AlarmB, 2, 14);
            this.tableLayoutPanel_Parameters.Controls.Add(this.textBox_AlarmA, 2, 13);
            this.tableLayoutPanel_Parameters.Controls.Add(this.textBox_AlarmDelay, 2, 11);
            this.tableLayoutPanel_Parameters.Controls.Add(this.textBox_AlarmDelayLabel, 0, 11);
            this.tableLayoutPanel_Parameters.Controls.Add(this.checkBox_FlowEnabled, 0, 16);
            this.tableLayoutPanel_Parameters.Controls.Add(this.textBox_Flow4Label, 0, 17);
            this.tableLayoutPanel_Parameters.Controls.Add(this.textBox_Flow20Label, 0, 18);
            this.tableLayoutPanel_Parameters.Controls.Add(this.textBox_FlowSpeed4mA, 2, 17);
            this.tableLayoutPanel_Parameters.Controls.Add(this.textBox_FlowSpeed20, 2, 18);
            this.tableLayoutPanel_Parameters.Controls.Add(this.tb_AlarmALabel, 0, 13);
            this.tableLayoutPanel_Parameters.Controls.Add(this.tb_AlarmBLabel, 0, 14);
            this.tableLayoutPanel_Parameters.Controls.Add(this.button_AveragingTimeRead, 4, 3);
            this.tableLayoutPanel_Parameters.Controls.Add(this.button_AveragingTimeSave, 3, 3);
            this.tableLayoutPanel_Parameters.Controls.Add(this.button_NameRead, 5, 1);
            this.tableLayoutPanel_Parameters.Controls.Add(this.button_NameSave, 4, 1);
            this.tableLayoutPanel_Parameters.Controls.Add(this.button_RelaysSave, 4, 5);
            this.tableLayoutPanel_Parameters.Controls.Add(this.button_RelaysRead, 5, 5);
            this.tableLayoutPanel_Parameters.Controls.Add(this.button_AlarmDelaySave, 3, 11);
            this.tableLayoutPanel_Parameters.Controls.Add(this.button_AlarmDelayRead, 4, 11);
            this.tableLayoutPanel_Parameters.Controls.Add(this.button_AlarmsSave, 3, 13);
            this.tableLayoutPanel_Parameters.Controls.Add(this.button_AlarmsRead, 4, 13);
            this.tableLayoutPanel_Parameters.Controls.Add(this.button_FlowSave, 3, 17);
            this.tableLayoutPanel_Parameters.Controls.Add(this.button_FlowRead, 4, 17);
            this.tableLayoutPanel_Parameters.Controls.Add(this.button_ParametersSaveAll, 2, 20);
            this.tableLayoutPanel_Parameters.Controls.Add(this.button_ParametersReadAll, 3, 20);
            this.tableLayoutPanel_Parameters.Name = "tableLayoutPanel_Parameters";
            this.toolTip_Info.SetToolTip(this.tableLayoutPanel_Parameters, resources.GetString("tableLayoutPanel_Parameters.ToolTip"));
            // 
            // textBox_OutputsLabel
            // 
            resources.ApplyResources(this.textBox_OutputsLabel, "textBox_OutputsLabel");
            this.textBox_OutputsLabel.BackColor = System.Drawing.Color.DimGray;
            this.textBox_OutputsLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableLayoutPanel_Parameters.SetColumnSpan(this.textBox_OutputsLabel, 2);
            this.textBox_OutputsLabel.ForeColor = System.Drawing.Color.White;
            this.textBox_OutputsLabel.Name = "textBox_OutputsLabel";
            this.textBox_OutputsLabel.TabStop = false;
            this.toolTip_Info.SetToolTip(this.textBox_OutputsLabel, resources.GetString("textBox_OutputsLabel.ToolTip"));
            // 
            // textBox_DeviceName
            // 
            resources.ApplyResources(this.textBox_DeviceName, "textBox_DeviceName");
            this.tableLayoutPanel_Parameters.SetColumnSpan(this.textBox_DeviceName, 2);
            this.textBox_DeviceName.Name = "textBox_DeviceName";
            this.toolTip_Info.SetToolTip(this.textBox_DeviceName, resources.GetString("textBox_DeviceName.ToolTip"));
            this.textBox_DeviceName.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.DimGray;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableLayoutPanel_Parameters.SetColumnSpan(this.textBox1, 2);
            this.textBox1.ForeColor = System.Drawing.Color.White;
            this.textBox1.Name = "textBox1";
            this.textBox1.TabStop = false;
            this.toolTip_Info.SetToolTip(this.textBox1, resources.GetString("textBox1.ToolTip"));
            // 
            // textBox_AveragingTime
            // 
            resources.ApplyResources(this.textBox_AveragingTime, "textBox_AveragingTime");
            this.textBox_AveragingTime.Name = "textBox_AveragingTime";
            this.toolTip_Info.SetToolTip(this.textBox_AveragingTime, resources.GetString("textBox_AveragingTime.ToolTip"));
            this.textBox_AveragingTime.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBox_AveragingTimeLabel
            // 
            resources.ApplyResources(this.textBox_AveragingTimeLabel, "textBox_AveragingTimeLabel");
            this.textBox_AveragingTimeLabel.BackColor = System.Drawing.Color.DimGray;
            this.textBox_AveragingTimeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableLayoutPanel_Parameters.SetColumnSpan(this.textBox_AveragingTimeLabel, 2);
            this.textBox_AveragingTimeLabel.ForeColor = System.Drawing.Color.White;
            this.textBox_AveragingTimeLabel.Name = "textBox_AveragingTimeLabel";
            this.textBox_AveragingTimeLabel.TabStop = false;
            this.toolTip_Info.SetToolTip(this.textBox_AveragingTimeLabel, resources.GetString("textBox_AveragingTimeLabel.ToolTip"));
            // 
            // groupBox_Relay1
            // 
            resources.ApplyResources(this.groupBox_Relay1, "groupBox_Relay1");
            this.tableLayoutPanel_Parameters.SetColumnSpan(this.groupBox_Relay1, 2);
            this.groupBox_Relay1.Controls.Add(this.radioButton_Relay1Off);
            this.groupBox_Relay1.Controls.Add(this.radioButton_Relay1On);
            this.groupBox_Relay1.Controls.Add(this.radioButton_Relay1Auto);
            this.groupBox_Relay1.ForeColor = System.Drawing.Color.White;
            this.groupBox_Relay1.Name = "groupBox_Relay1";
            this.groupBox_Relay1.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox_Relay1, resources.GetString("groupBox_Relay1.ToolTip"));
            // 
            // radioButton_Relay1Off
            // 
            resources.ApplyResources(this.radioButton_Relay1Off, "radioButton_Relay1Off");
            this.radioButton_Relay1Off.Name = "radioButton_Relay1Off";
            this.radioButton_Relay1Off.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_Relay1Off, resources.GetString("radioButton_Relay1Off.ToolTip"));
            this.radioButton_Relay1Off.UseVisualStyleBackColor = true;
            this.radioButton_Relay1Off.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_Relay1On
            // 
            resources.ApplyResources(this.radioButton_Relay1On, "radioButton_Relay1On");
            this.radioButton_Relay1On.ForeColor = System.Drawing.Color.White;
            this.radioButton_Relay1On.Name = "radioButton_Relay1On";
            this.radioButton_Relay1On.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_Relay1On, resources.GetString("radioButton_Relay1On.ToolTip"));
            this.radioButton_Relay1On.UseVisualStyleBackColor = true;
            this.radioButton_Relay1On.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_Relay1Auto
            // 
            resources.ApplyResources(this.radioButton_Relay1Auto, "radioButton_Relay1Auto");
            this.radioButton_Relay1Auto.Name = "radioButton_Relay1Auto";
            this.radioButton_Relay1Auto.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_Relay1Auto, resources.GetString("radioButton_Relay1Auto.ToolTip"));
            this.radioButton_Relay1Auto.UseVisualStyleBackColor = true;
            this.radioButton_Relay1Auto.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // groupBox_Relay2
            // 
            resources.ApplyResources(this.groupBox_Relay2, "groupBox_Relay2");
            this.tableLayoutPanel_Parameters.SetColumnSpan(this.groupBox_Relay2, 2);
            this.groupBox_Relay2.Controls.Add(this.radioButton_Relay2Off);
            this.groupBox_Relay2.Controls.Add(this.radioButton_Relay2On);
            this.groupBox_Relay2.Controls.Add(this.radioButton_Relay2Auto);
            this.groupBox_Relay2.ForeColor = System.Drawing.Color.White;
            this.groupBox_Relay2.Name = "groupBox_Relay2";
            this.groupBox_Relay2.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox_Relay2, resources.GetString("groupBox_Relay2.ToolTip"));
            // 
            // radioButton_Relay2Off
            // 
            resources.ApplyResources(this.radioButton_Relay2Off, "radioButton_Relay2Off");
            this.radioButton_Relay2Off.Name = "radioButton_Relay2Off";
            this.radioButton_Relay2Off.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_Relay2Off, resources.GetString("radioButton_Relay2Off.ToolTip"));
            this.radioButton_Relay2Off.UseVisualStyleBackColor = true;
            this.radioButton_Relay2Off.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_Relay2On
            // 
            resources.ApplyResources(this.radioButton_Relay2On, "radioButton_Relay2On");
            this.radioButton_Relay2On.Name = "radioButton_Relay2On";
            this.radioButton_Relay2On.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_Relay2On, resources.GetString("radioButton_Relay2On.ToolTip"));
            this.radioButton_Relay2On.UseVisualStyleBackColor = true;
            this.radioButton_Relay2On.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_Relay2Auto
            // 
            resources.ApplyResources(this.radioButton_Relay2Auto, "radioButton_Relay2Auto");
            this.radioButton_Relay2Auto.Name = "radioButton_Relay2Auto";
            this.radioButton_Relay2Auto.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_Relay2Auto, resources.GetString("radioButton_Relay2Auto.ToolTip"));
            this.radioButton_Relay2Auto.UseVisualStyleBackColor = true;
            this.radioButton_Relay2Auto.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // groupBox_mA
            // 
            resources.ApplyResources(this.groupBox_mA, "groupBox_mA");
            this.tableLayoutPanel_Parameters.SetColumnSpan(this.groupBox_mA, 2);
            this.groupBox_mA.Controls.Add(this.textBox_mAFixedValue);
            this.groupBox_mA.Controls.Add(this.radioButton_mAFixed);
            this.groupBox_mA.Controls.Add(this.radioButton_mAAuto);
            this.groupBox_mA.ForeColor = System.Drawing.Color.White;
            this.groupBox_mA.Name = "groupBox_mA";
            this.groupBox_mA.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox_mA, resources.GetString("groupBox_mA.ToolTip"));
            // 
            // textBox_mAFixedValue
            // 
            resources.ApplyResources(this.textBox_mAFixedValue, "textBox_mAFixedValue");
            this.textBox_mAFixedValue.Name = "textBox_mAFixedValue";
            this.toolTip_Info.SetToolTip(this.textBox_mAFixedValue, resources.GetString("textBox_mAFixedValue.ToolTip"));
            this.textBox_mAFixedValue.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // radioButton_mAFixed
            // 
            resources.ApplyResources(this.radioButton_mAFixed, "radioButton_mAFixed");
            this.radioButton_mAFixed.Name = "radioButton_mAFixed";
            this.radioButton_mAFixed.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_mAFixed, resources.GetString("radioButton_mAFixed.ToolTip"));
            this.radioButton_mAFixed.UseVisualStyleBackColor = true;
            this.radioButton_mAFixed.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_mAAuto
            // 
            resources.ApplyResources(this.radioButton_mAAuto, "radioButton_mAAuto");
            this.radioButton_mAAuto.Name = "radioButton_mAAuto";
            this.radioButton_mAAuto.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_mAAuto, resources.GetString("radioButton_mAAuto.ToolTip"));
            this.radioButton_mAAuto.UseVisualStyleBackColor = true;
            this.radioButton_mAAuto.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // textBox_AlarmB
            // 
            resources.ApplyResources(this.textBox_AlarmB, "textBox_AlarmB");
            this.textBox_AlarmB.Name = "textBox_AlarmB";
            this.toolTip_Info.SetToolTip(this.textBox_AlarmB, resources.GetString("textBox_AlarmB.ToolTip"));
            this.textBox_AlarmB.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBox_AlarmA
            // 
            resources.ApplyResources(this.textBox_AlarmA, "textBox_AlarmA");
            this.textBox_AlarmA.Name = "textBox_AlarmA";
            this.toolTip_Info.SetToolTip(this.textBox_AlarmA, resources.GetString("textBox_AlarmA.ToolTip"));
            this.textBox_AlarmA.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBox_AlarmDelay
            // 
            resources.ApplyResources(this.textBox_AlarmDelay, "textBox_AlarmDelay");
            this.textBox_AlarmDelay.Name = "textBox_AlarmDelay";
            this.toolTip_Info.SetToolTip(this.textBox_AlarmDelay, resources.GetString("textBox_AlarmDelay.ToolTip"));
            this.textBox_AlarmDelay.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBox_AlarmDelayLabel
            // 
            resources.ApplyResources(this.textBox_AlarmDelayLabel, "textBox_AlarmDelayLabel");
            this.textBox_AlarmDelayLabel.BackColor = System.Drawing.Color.DimGray;
            this.textBox_AlarmDelayLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableLayoutPanel_Parameters.SetColumnSpan(this.textBox_AlarmDelayLabel, 2);
            this.textBox_AlarmDelayLabel.ForeColor = System.Drawing.Color.White;
            this.textBox_AlarmDelayLabel.Name = "textBox_AlarmDelayLabel";
            this.textBox_AlarmDelayLabel.TabStop = false;
            this.toolTip_Info.SetToolTip(this.textBox_AlarmDelayLabel, resources.GetString("textBox_AlarmDelayLabel.ToolTip"));
            // 
            // checkBox_FlowEnabled
            // 
            resources.ApplyResources(this.checkBox_FlowEnabled, "checkBox_FlowEnabled");
            this.checkBox_FlowEnabled.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanel_Parameters.SetColumnSpan(this.checkBox_FlowEnabled, 2);
            this.checkBox_FlowEnabled.Name = "checkBox_FlowEnabled";
            this.toolTip_Info.SetToolTip(this.checkBox_FlowEnabled, resources.GetString("checkBox_FlowEnabled.ToolTip"));
            this.checkBox_FlowEnabled.UseVisualStyleBackColor = false;
            this.checkBox_FlowEnabled.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // textBox_Flow4Label
            // 
            resources.ApplyResources(this.textBox_Flow4Label, "textBox_Flow4Label");
            this.textBox_Flow4Label.BackColor = System.Drawing.Color.DimGray;
            this.textBox_Flow4Label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableLayoutPanel_Parameters.SetColumnSpan(this.textBox_Flow4Label, 2);
            this.textBox_Flow4Label.ForeColor = System.Drawing.Color.White;
            this.textBox_Flow4Label.Name = "textBox_Flow4Label";
            this.textBox_Flow4Label.TabStop = false;
            this.toolTip_Info.SetToolTip(this.textBox_Flow4Label, resources.GetString("textBox_Flow4Label.ToolTip"));
            // 
            // textBox_Flow20Label
            // 
            resources.ApplyResources(this.textBox_Flow20Label, "textBox_Flow20Label");
            this.textBox_Flow20Label.BackColor = System.Drawing.Color.DimGray;
            this.textBox_Flow20Label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableLayoutPanel_Parameters.SetColumnSpan(this.textBox_Flow20Label, 2);
            this.textBox_Flow20Label.ForeColor = System.Drawing.Color.White;
            this.textBox_Flow20Label.Name = "textBox_Flow20Label";
            this.textBox_Flow20Label.TabStop = false;
            this.toolTip_Info.SetToolTip(this.textBox_Flow20Label, resources.GetString("textBox_Flow20Label.ToolTip"));
            // 
            // textBox_FlowSpeed4mA
            // 
            resources.ApplyResources(this.textBox_FlowSpeed4mA, "textBox_FlowSpeed4mA");
            this.textBox_FlowSpeed4mA.Name = "textBox_FlowSpeed4mA";
            this.toolTip_Info.SetToolTip(this.textBox_FlowSpeed4mA, resources.GetString("textBox_FlowSpeed4mA.ToolTip"));
            this.textBox_FlowSpeed4mA.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBox_FlowSpeed20
            // 
            resources.ApplyResources(this.textBox_FlowSpeed20, "textBox_FlowSpeed20");
            this.textBox_FlowSpeed20.Name = "textBox_FlowSpeed20";
            this.toolTip_Info.SetToolTip(this.textBox_FlowSpeed20, resources.GetString("textBox_FlowSpeed20.ToolTip"));
            this.textBox_FlowSpeed20.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // tb_AlarmALabel
            // 
            resources.ApplyResources(this.tb_AlarmALabel, "tb_AlarmALabel");
            this.tb_AlarmALabel.BackColor = System.Drawing.Color.DimGray;
            this.tb_AlarmALabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableLayoutPanel_Parameters.SetColumnSpan(this.tb_AlarmALabel, 2);
            this.tb_AlarmALabel.ForeColor = System.Drawing.Color.White;
            this.tb_AlarmALabel.Name = "tb_AlarmALabel";
            this.tb_AlarmALabel.TabStop = false;
            this.toolTip_Info.SetToolTip(this.tb_AlarmALabel, resources.GetString("tb_AlarmALabel.ToolTip"));
            // 
            // tb_AlarmBLabel
            // 
            resources.ApplyResources(this.tb_AlarmBLabel, "tb_AlarmBLabel");
            this.tb_AlarmBLabel.BackColor = System.Drawing.Color.DimGray;
            this.tb_AlarmBLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableLayoutPanel_Parameters.SetColumnSpan(this.tb_AlarmBLabel, 2);
            this.tb_AlarmBLabel.ForeColor = System.Drawing.Color.White;
            this.tb_AlarmBLabel.Name = "tb_AlarmBLabel";
            this.tb_AlarmBLabel.TabStop = false;
            this.toolTip_Info.SetToolTip(this.tb_AlarmBLabel, resources.GetString("tb_AlarmBLabel.ToolTip"));
            // 
            // button_AveragingTimeRead
            // 
            resources.ApplyResources(this.button_AveragingTimeRead, "button_AveragingTimeRead");
            this.button_AveragingTimeRead.BackColor = System.Drawing.Color.Gray;
            this.button_AveragingTimeRead.Name = "button_AveragingTimeRead";
            this.toolTip_Info.SetToolTip(this.button_AveragingTimeRead, resources.GetString("button_AveragingTimeRead.ToolTip"));
            this.button_AveragingTimeRead.UseVisualStyleBackColor = false;
            this.button_AveragingTimeRead.Click += new System.EventHandler(this.button_Parameter_Click);
            // 
            // button_AveragingTimeSave
            // 
            resources.ApplyResources(this.button_AveragingTimeSave, "button_AveragingTimeSave");
            this.button_AveragingTimeSave.BackColor = System.Drawing.Color.Gray;
            this.button_AveragingTimeSave.Name = "button_AveragingTimeSave";
            this.toolTip_Info.SetToolTip(this.button_AveragingTimeSave, resources.GetString("button_AveragingTimeSave.ToolTip"));
            this.button_AveragingTimeSave.UseVisualStyleBackColor = false;
            this.button_AveragingTimeSave.Click += new System.EventHandler(this.button_Parameter_Click);
            // 
            // button_NameRead
            // 
            resources.ApplyResources(this.button_NameRead, "button_NameRead");
            this.button_NameRead.BackColor = System.Drawing.Color.Gray;
            this.button_NameRead.Name = "button_NameRead";
            this.toolTip_Info.SetToolTip(this.button_NameRead, resources.GetString("button_NameRead.ToolTip"));
            this.button_NameRead.UseVisualStyleBackColor = false;
            this.button_NameRead.Click += new System.EventHandler(this.button_Parameter_Click);
            // 
            // button_NameSave
            // 
            resources.ApplyResources(this.button_NameSave, "button_NameSave");
            this.button_NameSave.BackColor = System.Drawing.Color.Gray;
            this.button_NameSave.Name = "button_NameSave";
            this.toolTip_Info.SetToolTip(this.button_NameSave, resources.GetString("button_NameSave.ToolTip"));
            this.button_NameSave.UseVisualStyleBackColor = false;
            this.button_NameSave.Click += new System.EventHandler(this.button_Parameter_Click);
            // 
            // button_RelaysSave
            // 
            resources.ApplyResources(this.button_RelaysSave, "button_RelaysSave");
            this.button_RelaysSave.BackColor = System.Drawing.Color.Gray;
            this.button_RelaysSave.Name = "button_RelaysSave";
            this.tableLayoutPanel_Parameters.SetRowSpan(this.button_RelaysSave, 5);
            this.toolTip_Info.SetToolTip(this.button_RelaysSave, resources.GetString("button_RelaysSave.ToolTip"));
            this.button_RelaysSave.UseVisualStyleBackColor = false;
            this.button_RelaysSave.Click += new System.EventHandler(this.button_Parameter_Click);
            // 
            // button_RelaysRead
            // 
            resources.ApplyResources(this.button_RelaysRead, "button_RelaysRead");
            this.button_RelaysRead.BackColor = System.Drawing.Color.Gray;
            this.button_RelaysRead.Name = "button_RelaysRead";
            this.tableLayoutPanel_Parameters.SetRowSpan(this.button_RelaysRead, 5);
            this.toolTip_Info.SetToolTip(this.button_RelaysRead, resources.GetString("button_RelaysRead.ToolTip"));
            this.button_RelaysRead.UseVisualStyleBackColor = false;
            this.button_RelaysRead.Click += new System.EventHandler(this.button_Parameter_Click);
            // 
            // button_AlarmDelaySave
            // 
            resources.ApplyResources(this.button_AlarmDelaySave, "button_AlarmDelaySave");
            this.button_AlarmDelaySave.BackColor = System.Drawing.Color.Gray;
            this.button_AlarmDelaySave.Name = "button_AlarmDelaySave";
            this.toolTip_Info.SetToolTip(this.button_AlarmDelaySave, resources.GetString("button_AlarmDelaySave.ToolTip"));
            this.button_AlarmDelaySave.UseVisualStyleBackColor = false;
            this.button_AlarmDelaySave.Click += new System.EventHandler(this.button_Parameter_Click);
            // 
            // button_AlarmDelayRead
            // 
            resources.ApplyResources(this.button_AlarmDelayRead, "button_AlarmDelayRead");
            this.button_AlarmDelayRead.BackColor = System.Drawing.Color.Gray;
            this.button_AlarmDelayRead.Name = "button_AlarmDelayRead";
            this.toolTip_Info.SetToolTip(this.button_AlarmDelayRead, resources.GetString("button_AlarmDelayRead.ToolTip"));
            this.button_AlarmDelayRead.UseVisualStyleBackColor = false;
            this.button_AlarmDelayRead.Click += new System.EventHandler(this.button_Parameter_Click);
            // 
            // button_AlarmsSave
            // 
            resources.ApplyResources(this.button_AlarmsSave, "button_AlarmsSave");
            this.button_AlarmsSave.BackColor = System.Drawing.Color.Gray;
            this.button_AlarmsSave.Name = "button_AlarmsSave";
            this.tableLayoutPanel_Parameters.SetRowSpan(this.button_AlarmsSave, 2);
            this.toolTip_Info.SetToolTip(this.button_AlarmsSave, resources.GetString("button_AlarmsSave.ToolTip"));
            this.button_AlarmsSave.UseVisualStyleBackColor = false;
            this.button_AlarmsSave.Click += new System.EventHandler(this.button_Parameter_Click);
            // 
            // button_AlarmsRead
            // 
            resources.ApplyResources(this.button_AlarmsRead, "button_AlarmsRead");
            this.button_AlarmsRead.BackColor = System.Drawing.Color.Gray;
            this.button_AlarmsRead.Name = "button_AlarmsRead";
            this.tableLayoutPanel_Parameters.SetRowSpan(this.button_AlarmsRead, 2);
            this.toolTip_Info.SetToolTip(this.button_AlarmsRead, resources.GetString("button_AlarmsRead.ToolTip"));
            this.button_AlarmsRead.UseVisualStyleBackColor = false;
            this.button_AlarmsRead.Click += new System.EventHandler(this.button_Parameter_Click);
            // 
            // button_FlowSave
            // 
            resources.ApplyResources(this.button_FlowSave, "button_FlowSave");
            this.button_FlowSave.BackColor = System.Drawing.Color.Gray;
            this.button_FlowSave.Name = "button_FlowSave";
            this.toolTip_Info.SetToolTip(this.button_FlowSave, resources.GetString("button_FlowSave.ToolTip"));
            this.button_FlowSave.UseVisualStyleBackColor = false;
            this.button_FlowSave.Click += new System.EventHandler(this.button_Parameter_Click);
            // 
            // button_FlowRead
            // 
            resources.ApplyResources(this.button_FlowRead, "button_FlowRead");
            this.button_FlowRead.BackColor = System.Drawing.Color.Gray;
            this.button_FlowRead.Name = "button_FlowRead";
            this.toolTip_Info.SetToolTip(this.button_FlowRead, resources.GetString("button_FlowRead.ToolTip"));
            this.button_FlowRead.UseVisualStyleBackColor = false;
            this.button_FlowRead.Click += new System.EventHandler(this.button_Parameter_Click);
            // 
            // button_ParametersSaveAll
            // 
            resources.ApplyResources(this.button_ParametersSaveAll, "button_ParametersSaveAll");
            this.button_ParametersSaveAll.BackColor = System.Drawing.Color.Gray;
            this.button_ParametersSaveAll.ForeColor = System.Drawing.Color.White;
            this.button_ParametersSaveAll.Name = "button_ParametersSaveAll";
            this.toolTip_Info.SetToolTip(this.button_ParametersSaveAll, resources.GetString("button_ParametersSaveAll.ToolTip"));
            this.button_ParametersSaveAll.UseVisualStyleBackColor = false;
            this.button_ParametersSaveAll.Click += new System.EventHandler(this.button_Parameter_Click);
            // 
            // button_ParametersReadAll
            // 
            resources.ApplyResources(this.button_ParametersReadAll, "button_ParametersReadAll");
            this.button_ParametersReadAll.BackColor = System.Drawing.Color.Gray;
            this.tableLayoutPanel_Parameters.SetColumnSpan(this.button_ParametersReadAll, 2);
            this.button_ParametersReadAll.ForeColor = System.Drawing.Color.White;
            this.button_ParametersReadAll.Name = "button_ParametersReadAll";
            this.toolTip_Info.SetToolTip(this.button_ParametersReadAll, resources.GetString("button_ParametersReadAll.ToolTip"));
            this.button_ParametersReadAll.UseVisualStyleBackColor = false;
            this.button_ParametersReadAll.Click += new System.EventHandler(this.button_Parameter_Click);
            // 
            // panel_Properties
            // 
            resources.ApplyResources(this.panel_Properties, "panel_Properties");
            this.panel_Properties.Controls.Add(this.panel3);
            this.panel_Properties.Controls.Add(this.groupBox_Features);
            this.panel_Properties.Controls.Add(this.groupBox_Device);
            this.panel_Properties.Controls.Add(this.groupBox_Channels);
            this.panel_Properties.Controls.Add(this.groupBox_Access);
            this.panel_Properties.Controls.Add(this.groupBox_Info);
            this.panel_Properties.Name = "panel_Properties";
            this.toolTip_Info.SetToolTip(this.panel_Properties, resources.GetString("panel_Properties.ToolTip"));
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.button_PropertiesReadAll);
            this.panel3.Controls.Add(this.button_PropertiesSaveAll);
            this.panel3.Name = "panel3";
            this.toolTip_Info.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
            // 
            // button_PropertiesReadAll
            // 
            resources.ApplyResources(this.button_PropertiesReadAll, "button_PropertiesReadAll");
            this.button_PropertiesReadAll.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesReadAll.Name = "button_PropertiesReadAll";
            this.toolTip_Info.SetToolTip(this.button_PropertiesReadAll, resources.GetString("button_PropertiesReadAll.ToolTip"));
            this.button_PropertiesReadAll.UseVisualStyleBackColor = false;
            this.button_PropertiesReadAll.Click += new System.EventHandler(this.button_PropertiesReadAll_Click);
            // 
            // button_PropertiesSaveAll
            // 
            resources.ApplyResources(this.button_PropertiesSaveAll, "button_PropertiesSaveAll");
            this.button_PropertiesSaveAll.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesSaveAll.Name = "button_PropertiesSaveAll";
            this.toolTip_Info.SetToolTip(this.button_PropertiesSaveAll, resources.GetString("button_PropertiesSaveAll.ToolTip"));
            this.button_PropertiesSaveAll.UseVisualStyleBackColor = false;
            this.button_PropertiesSaveAll.Click += new System.EventHandler(this.button_PropertiesSaveAll_Click);
            // 
            // groupBox_Features
            // 
            resources.ApplyResources(this.groupBox_Features, "groupBox_Features");
            this.groupBox_Features.Controls.Add(this.button_PropertiesFeaturesSave);
            this.groupBox_Features.Controls.Add(this.button_PropertiesFeaturesRead);
            this.groupBox_Features.Controls.Add(this.label_NumberOfPolls);
            this.groupBox_Features.Controls.Add(this.label_PollPeriod);
            this.groupBox_Features.Controls.Add(this.numericUpDown_Features_NumberOfPolls);
            this.groupBox_Features.Controls.Add(this.numericUpDown_Features_PollPeriod);
            this.groupBox_Features.Controls.Add(this.checkBox_Features_ModbusInterface);
            this.groupBox_Features.Controls.Add(this.checkBox_Features_AutoSetup);
            this.groupBox_Features.Controls.Add(this.checkBox_Features_mAControl);
            this.groupBox_Features.ForeColor = System.Drawing.Color.White;
            this.groupBox_Features.Name = "groupBox_Features";
            this.groupBox_Features.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox_Features, resources.GetString("groupBox_Features.ToolTip"));
            // 
            // button_PropertiesFeaturesSave
            // 
            resources.ApplyResources(this.button_PropertiesFeaturesSave, "button_PropertiesFeaturesSave");
            this.button_PropertiesFeaturesSave.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesFeaturesSave.Name = "button_PropertiesFeaturesSave";
            this.toolTip_Info.SetToolTip(this.button_PropertiesFeaturesSave, resources.GetString("button_PropertiesFeaturesSave.ToolTip"));
            this.button_PropertiesFeaturesSave.UseVisualStyleBackColor = false;
            this.button_PropertiesFeaturesSave.Click += new System.EventHandler(this.button_PropertiesFeaturesSave_Click);
            // 
            // button_PropertiesFeaturesRead
            // 
            resources.ApplyResources(this.button_PropertiesFeaturesRead, "button_PropertiesFeaturesRead");
            this.button_PropertiesFeaturesRead.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesFeaturesRead.Name = "button_PropertiesFeaturesRead";
            this.toolTip_Info.SetToolTip(this.button_PropertiesFeaturesRead, resources.GetString("button_PropertiesFeaturesRead.ToolTip"));
            this.button_PropertiesFeaturesRead.UseVisualStyleBackColor = false;
            this.button_PropertiesFeaturesRead.Click += new System.EventHandler(this.button_PropertiesFeaturesRead_Click);
            // 
            // label_NumberOfPolls
            // 
            resources.ApplyResources(this.label_NumberOfPolls, "label_NumberOfPolls");
            this.label_NumberOfPolls.Name = "label_NumberOfPolls";
            this.toolTip_Info.SetToolTip(this.label_NumberOfPolls, resources.GetString("label_NumberOfPolls.ToolTip"));
            // 
            // label_PollPeriod
            // 
            resources.ApplyResources(this.label_PollPeriod, "label_PollPeriod");
            this.label_PollPeriod.Name = "label_PollPeriod";
            this.toolTip_Info.SetToolTip(this.label_PollPeriod, resources.GetString("label_PollPeriod.ToolTip"));
            // 
            // numericUpDown_Features_NumberOfPolls
            // 
            resources.ApplyResources(this.numericUpDown_Features_NumberOfPolls, "numericUpDown_Features_NumberOfPolls");
            this.numericUpDown_Features_NumberOfPolls.Name = "numericUpDown_Features_NumberOfPolls";
            this.toolTip_Info.SetToolTip(this.numericUpDown_Features_NumberOfPolls, resources.GetString("numericUpDown_Features_NumberOfPolls.ToolTip"));
            this.numericUpDown_Features_NumberOfPolls.ValueChanged += new System.EventHandler(this.numericUpDown_Features_NumberOfPolls_ValueChanged);
            // 
            // numericUpDown_Features_PollPeriod
            // 
            resources.ApplyResources(this.numericUpDown_Features_PollPeriod, "numericUpDown_Features_PollPeriod");
            this.numericUpDown_Features_PollPeriod.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown_Features_PollPeriod.Name = "numericUpDown_Features_PollPeriod";
            this.toolTip_Info.SetToolTip(this.numericUpDown_Features_PollPeriod, resources.GetString("numericUpDown_Features_PollPeriod.ToolTip"));
            this.numericUpDown_Features_PollPeriod.ValueChanged += new System.EventHandler(this.numericUpDown_Features_PollPeriod_ValueChanged);
            // 
            // checkBox_Features_ModbusInterface
            // 
            resources.ApplyResources(this.checkBox_Features_ModbusInterface, "checkBox_Features_ModbusInterface");
            this.checkBox_Features_ModbusInterface.Name = "checkBox_Features_ModbusInterface";
            this.toolTip_Info.SetToolTip(this.checkBox_Features_ModbusInterface, resources.GetString("checkBox_Features_ModbusInterface.ToolTip"));
            this.checkBox_Features_ModbusInterface.UseVisualStyleBackColor = true;
            this.checkBox_Features_ModbusInterface.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox_Features_AutoSetup
            // 
            resources.ApplyResources(this.checkBox_Features_AutoSetup, "checkBox_Features_AutoSetup");
            this.checkBox_Features_AutoSetup.Name = "checkBox_Features_AutoSetup";
            this.toolTip_Info.SetToolTip(this.checkBox_Features_AutoSetup, resources.GetString("checkBox_Features_AutoSetup.ToolTip"));
            this.checkBox_Features_AutoSetup.UseVisualStyleBackColor = true;
            this.checkBox_Features_AutoSetup.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox_Features_mAControl
            // 
            resources.ApplyResources(this.checkBox_Features_mAControl, "checkBox_Features_mAControl");
            this.checkBox_Features_mAControl.Name = "checkBox_Features_mAControl";
            this.toolTip_Info.SetToolTip(this.checkBox_Features_mAControl, resources.GetString("checkBox_Features_mAControl.ToolTip"));
            this.checkBox_Features_mAControl.UseVisualStyleBackColor = true;
            this.checkBox_Features_mAControl.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // groupBox_Device
            // 
            resources.ApplyResources(this.groupBox_Device, "groupBox_Device");
            this.groupBox_Device.Controls.Add(this.button_PropertiesSensitivitySave);
            this.groupBox_Device.Controls.Add(this.button_PropertiesSensitivityRead);
            this.groupBox_Device.Controls.Add(this.button_PropertiesSerialSave);
            this.groupBox_Device.Controls.Add(this.button_PropertiesSerialRead);
            this.groupBox_Device.Controls.Add(this.button_PropertiesAddressSave);
            this.groupBox_Device.Controls.Add(this.button_PropertiesAddressRead);
            this.groupBox_Device.Controls.Add(this.button_PropertiesIDSave);
            this.groupBox_Device.Controls.Add(this.button_PropertiesIDRead);
            this.groupBox_Device.Controls.Add(this.button_PropertiesProgramDevice);
            this.groupBox_Device.Controls.Add(this.button_PropertiesDisconnectDevice);
            this.groupBox_Device.Controls.Add(this.label39);
            this.groupBox_Device.Controls.Add(this.label38);
            this.groupBox_Device.Controls.Add(this.label37);
            this.groupBox_Device.Controls.Add(this.label36);
            this.groupBox_Device.Controls.Add(this.textBox_PropertiesSensitivityFactor);
            this.groupBox_Device.Controls.Add(this.textBox_PropertiesSerialNumber);
            this.groupBox_Device.Controls.Add(this.textBox_PropertiesDeviceAddress);
            this.groupBox_Device.Controls.Add(this.textBox_PropertiesID);
            this.groupBox_Device.ForeColor = System.Drawing.Color.White;
            this.groupBox_Device.Name = "groupBox_Device";
            this.groupBox_Device.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox_Device, resources.GetString("groupBox_Device.ToolTip"));
            // 
            // button_PropertiesSensitivitySave
            // 
            resources.ApplyResources(this.button_PropertiesSensitivitySave, "button_PropertiesSensitivitySave");
            this.button_PropertiesSensitivitySave.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesSensitivitySave.Name = "button_PropertiesSensitivitySave";
            this.toolTip_Info.SetToolTip(this.button_PropertiesSensitivitySave, resources.GetString("button_PropertiesSensitivitySave.ToolTip"));
            this.button_PropertiesSensitivitySave.UseVisualStyleBackColor = false;
            this.button_PropertiesSensitivitySave.Click += new System.EventHandler(this.button_PropertiesSensitivitySave_Click);
            // 
            // button_PropertiesSensitivityRead
            // 
            resources.ApplyResources(this.button_PropertiesSensitivityRead, "button_PropertiesSensitivityRead");
            this.button_PropertiesSensitivityRead.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesSensitivityRead.Name = "button_PropertiesSensitivityRead";
            this.toolTip_Info.SetToolTip(this.button_PropertiesSensitivityRead, resources.GetString("button_PropertiesSensitivityRead.ToolTip"));
            this.button_PropertiesSensitivityRead.UseVisualStyleBackColor = false;
            this.button_PropertiesSensitivityRead.Click += new System.EventHandler(this.button_PropertiesSensitivityRead_Click);
            // 
            // button_PropertiesSerialSave
            // 
            resources.ApplyResources(this.button_PropertiesSerialSave, "button_PropertiesSerialSave");
            this.button_PropertiesSerialSave.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesSerialSave.Name = "button_PropertiesSerialSave";
            this.toolTip_Info.SetToolTip(this.button_PropertiesSerialSave, resources.GetString("button_PropertiesSerialSave.ToolTip"));
            this.button_PropertiesSerialSave.UseVisualStyleBackColor = false;
            this.button_PropertiesSerialSave.Click += new System.EventHandler(this.button_PropertiesSerialSave_Click);
            // 
            // button_PropertiesSerialRead
            // 
            resources.ApplyResources(this.button_PropertiesSerialRead, "button_PropertiesSerialRead");
            this.button_PropertiesSerialRead.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesSerialRead.Name = "button_PropertiesSerialRead";
            this.toolTip_Info.SetToolTip(this.button_PropertiesSerialRead, resources.GetString("button_PropertiesSerialRead.ToolTip"));
            this.button_PropertiesSerialRead.UseVisualStyleBackColor = false;
            this.button_PropertiesSerialRead.Click += new System.EventHandler(this.button_PropertiesSerialRead_Click);
            // 
            // button_PropertiesAddressSave
            // 
            resources.ApplyResources(this.button_PropertiesAddressSave, "button_PropertiesAddressSave");
            this.button_PropertiesAddressSave.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesAddressSave.Name = "button_PropertiesAddressSave";
            this.toolTip_Info.SetToolTip(this.button_PropertiesAddressSave, resources.GetString("button_PropertiesAddressSave.ToolTip"));
            this.button_PropertiesAddressSave.UseVisualStyleBackColor = false;
            this.button_PropertiesAddressSave.Click += new System.EventHandler(this.button_PropertiesAddressSave_Click);
            // 
            // button_PropertiesAddressRead
            // 
            resources.ApplyResources(this.button_PropertiesAddressRead, "button_PropertiesAddressRead");
            this.button_PropertiesAddressRead.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesAddressRead.Name = "button_PropertiesAddressRead";
            this.toolTip_Info.SetToolTip(this.button_PropertiesAddressRead, resources.GetString("button_PropertiesAddressRead.ToolTip"));
            this.button_PropertiesAddressRead.UseVisualStyleBackColor = false;
            this.button_PropertiesAddressRead.Click += new System.EventHandler(this.button_PropertiesAddressRead_Click);
            // 
            // button_PropertiesIDSave
            // 
            resources.ApplyResources(this.button_PropertiesIDSave, "button_PropertiesIDSave");
            this.button_PropertiesIDSave.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesIDSave.Name = "button_PropertiesIDSave";
            this.toolTip_Info.SetToolTip(this.button_PropertiesIDSave, resources.GetString("button_PropertiesIDSave.ToolTip"));
            this.button_PropertiesIDSave.UseVisualStyleBackColor = false;
            this.button_PropertiesIDSave.Click += new System.EventHandler(this.button_PropertiesIDSave_Click);
            // 
            // button_PropertiesIDRead
            // 
            resources.ApplyResources(this.button_PropertiesIDRead, "button_PropertiesIDRead");
            this.button_PropertiesIDRead.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesIDRead.Name = "button_PropertiesIDRead";
            this.toolTip_Info.SetToolTip(this.button_PropertiesIDRead, resources.GetString("button_PropertiesIDRead.ToolTip"));
            this.button_PropertiesIDRead.UseVisualStyleBackColor = false;
            this.button_PropertiesIDRead.Click += new System.EventHandler(this.button_PropertiesIDRead_Click);
            // 
            // button_PropertiesProgramDevice
            // 
            resources.ApplyResources(this.button_PropertiesProgramDevice, "button_PropertiesProgramDevice");
            this.button_PropertiesProgramDevice.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesProgramDevice.Name = "button_PropertiesProgramDevice";
            this.button_PropertiesProgramDevice.TabStop = false;
            this.toolTip_Info.SetToolTip(this.button_PropertiesProgramDevice, resources.GetString("button_PropertiesProgramDevice.ToolTip"));
            this.button_PropertiesProgramDevice.UseVisualStyleBackColor = false;
            this.button_PropertiesProgramDevice.Click += new System.EventHandler(this.button_PropertiesProgramDevice_Click);
            // 
            // button_PropertiesDisconnectDevice
            // 
            resources.ApplyResources(this.button_PropertiesDisconnectDevice, "button_PropertiesDisconnectDevice");
            this.button_PropertiesDisconnectDevice.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesDisconnectDevice.Name = "button_PropertiesDisconnectDevice";
            this.button_PropertiesDisconnectDevice.TabStop = false;
            this.toolTip_Info.SetToolTip(this.button_PropertiesDisconnectDevice, resources.GetString("button_PropertiesDisconnectDevice.ToolTip"));
            this.button_PropertiesDisconnectDevice.UseVisualStyleBackColor = false;
            this.button_PropertiesDisconnectDevice.Click += new System.EventHandler(this.button_PropertiesDisconnectDevice_Click);
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            this.toolTip_Info.SetToolTip(this.label39, resources.GetString("label39.ToolTip"));
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            this.toolTip_Info.SetToolTip(this.label38, resources.GetString("label38.ToolTip"));
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            this.toolTip_Info.SetToolTip(this.label37, resources.GetString("label37.ToolTip"));
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            this.toolTip_Info.SetToolTip(this.label36, resources.GetString("label36.ToolTip"));
            // 
            // textBox_PropertiesSensitivityFactor
            // 
            resources.ApplyResources(this.textBox_PropertiesSensitivityFactor, "textBox_PropertiesSensitivityFactor");
            this.textBox_PropertiesSensitivityFactor.Name = "textBox_PropertiesSensitivityFactor";
            this.toolTip_Info.SetToolTip(this.textBox_PropertiesSensitivityFactor, resources.GetString("textBox_PropertiesSensitivityFactor.ToolTip"));
            this.textBox_PropertiesSensitivityFactor.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBox_PropertiesSerialNumber
            // 
            resources.ApplyResources(this.textBox_PropertiesSerialNumber, "textBox_PropertiesSerialNumber");
            this.textBox_PropertiesSerialNumber.Name = "textBox_PropertiesSerialNumber";
            this.textBox_PropertiesSerialNumber.ReadOnly = true;
            this.toolTip_Info.SetToolTip(this.textBox_PropertiesSerialNumber, resources.GetString("textBox_PropertiesSerialNumber.ToolTip"));
            this.textBox_PropertiesSerialNumber.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBox_PropertiesDeviceAddress
            // 
            resources.ApplyResources(this.textBox_PropertiesDeviceAddress, "textBox_PropertiesDeviceAddress");
            this.textBox_PropertiesDeviceAddress.Name = "textBox_PropertiesDeviceAddress";
            this.textBox_PropertiesDeviceAddress.ReadOnly = true;
            this.toolTip_Info.SetToolTip(this.textBox_PropertiesDeviceAddress, resources.GetString("textBox_PropertiesDeviceAddress.ToolTip"));
            this.textBox_PropertiesDeviceAddress.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBox_PropertiesID
            // 
            resources.ApplyResources(this.textBox_PropertiesID, "textBox_PropertiesID");
            this.textBox_PropertiesID.Name = "textBox_PropertiesID";
            this.toolTip_Info.SetToolTip(this.textBox_PropertiesID, resources.GetString("textBox_PropertiesID.ToolTip"));
            this.textBox_PropertiesID.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // groupBox_Channels
            // 
            resources.ApplyResources(this.groupBox_Channels, "groupBox_Channels");
            this.groupBox_Channels.Controls.Add(this.groupBox_USB);
            this.groupBox_Channels.Controls.Add(this.groupBox_RS485_0);
            this.groupBox_Channels.Controls.Add(this.groupBox_RS485_1);
            this.groupBox_Channels.Controls.Add(this.groupBox_RS485_2);
            this.groupBox_Channels.ForeColor = System.Drawing.Color.White;
            this.groupBox_Channels.Name = "groupBox_Channels";
            this.groupBox_Channels.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox_Channels, resources.GetString("groupBox_Channels.ToolTip"));
            // 
            // groupBox_USB
            // 
            resources.ApplyResources(this.groupBox_USB, "groupBox_USB");
            this.groupBox_USB.Controls.Add(this.button_Properties_USBSave);
            this.groupBox_USB.Controls.Add(this.button_Properties_USBRead);
            this.groupBox_USB.Controls.Add(this.radioButton_USB_TextProtocol);
            this.groupBox_USB.Controls.Add(this.radioButton_USB_SNTNetwork);
            this.groupBox_USB.Controls.Add(this.checkBox_USB_Enabled);
            this.groupBox_USB.ForeColor = System.Drawing.Color.White;
            this.groupBox_USB.Name = "groupBox_USB";
            this.groupBox_USB.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox_USB, resources.GetString("groupBox_USB.ToolTip"));
            // 
            // button_Properties_USBSave
            // 
            resources.ApplyResources(this.button_Properties_USBSave, "button_Properties_USBSave");
            this.button_Properties_USBSave.BackColor = System.Drawing.Color.Gray;
            this.button_Properties_USBSave.Name = "button_Properties_USBSave";
            this.toolTip_Info.SetToolTip(this.button_Properties_USBSave, resources.GetString("button_Properties_USBSave.ToolTip"));
            this.button_Properties_USBSave.UseVisualStyleBackColor = false;
            this.button_Properties_USBSave.Click += new System.EventHandler(this.button_Properties_USBSave_Click);
            // 
            // button_Properties_USBRead
            // 
            resources.ApplyResources(this.button_Properties_USBRead, "button_Properties_USBRead");
            this.button_Properties_USBRead.BackColor = System.Drawing.Color.Gray;
            this.button_Properties_USBRead.Name = "button_Properties_USBRead";
            this.toolTip_Info.SetToolTip(this.button_Properties_USBRead, resources.GetString("button_Properties_USBRead.ToolTip"));
            this.button_Properties_USBRead.UseVisualStyleBackColor = false;
            this.button_Properties_USBRead.Click += new System.EventHandler(this.button_Properties_USBRead_Click);
            // 
            // radioButton_USB_TextProtocol
            // 
            resources.ApplyResources(this.radioButton_USB_TextProtocol, "radioButton_USB_TextProtocol");
            this.radioButton_USB_TextProtocol.Name = "radioButton_USB_TextProtocol";
            this.radioButton_USB_TextProtocol.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_USB_TextProtocol, resources.GetString("radioButton_USB_TextProtocol.ToolTip"));
            this.radioButton_USB_TextProtocol.UseVisualStyleBackColor = true;
            this.radioButton_USB_TextProtocol.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_USB_SNTNetwork
            // 
            resources.ApplyResources(this.radioButton_USB_SNTNetwork, "radioButton_USB_SNTNetwork");
            this.radioButton_USB_SNTNetwork.Name = "radioButton_USB_SNTNetwork";
            this.radioButton_USB_SNTNetwork.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_USB_SNTNetwork, resources.GetString("radioButton_USB_SNTNetwork.ToolTip"));
            this.radioButton_USB_SNTNetwork.UseVisualStyleBackColor = true;
            this.radioButton_USB_SNTNetwork.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // checkBox_USB_Enabled
            // 
            resources.ApplyResources(this.checkBox_USB_Enabled, "checkBox_USB_Enabled");
            this.checkBox_USB_Enabled.AutoCheck = false;
            this.checkBox_USB_Enabled.Name = "checkBox_USB_Enabled";
            this.toolTip_Info.SetToolTip(this.checkBox_USB_Enabled, resources.GetString("checkBox_USB_Enabled.ToolTip"));
            this.checkBox_USB_Enabled.UseVisualStyleBackColor = true;
            this.checkBox_USB_Enabled.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // groupBox_RS485_0
            // 
            resources.ApplyResources(this.groupBox_RS485_0, "groupBox_RS485_0");
            this.groupBox_RS485_0.Controls.Add(this.button_Properties_RS485_0_Save);
            this.groupBox_RS485_0.Controls.Add(this.button_Properties_RS485_0_Read);
            this.groupBox_RS485_0.Controls.Add(this.radioButton_RS485_0_TextProtocol);
            this.groupBox_RS485_0.Controls.Add(this.radioButton_RS485_0_SNTProtocol);
            this.groupBox_RS485_0.ForeColor = System.Drawing.Color.White;
            this.groupBox_RS485_0.Name = "groupBox_RS485_0";
            this.groupBox_RS485_0.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox_RS485_0, resources.GetString("groupBox_RS485_0.ToolTip"));
            // 
            // button_Properties_RS485_0_Save
            // 
            resources.ApplyResources(this.button_Properties_RS485_0_Save, "button_Properties_RS485_0_Save");
            this.button_Properties_RS485_0_Save.BackColor = System.Drawing.Color.Gray;
            this.button_Properties_RS485_0_Save.Name = "button_Properties_RS485_0_Save";
            this.toolTip_Info.SetToolTip(this.button_Properties_RS485_0_Save, resources.GetString("button_Properties_RS485_0_Save.ToolTip"));
            this.button_Properties_RS485_0_Save.UseVisualStyleBackColor = false;
            this.button_Properties_RS485_0_Save.Click += new System.EventHandler(this.button_Properties_RS4850Save_Click);
            // 
            // button_Properties_RS485_0_Read
            // 
            resources.ApplyResources(this.button_Properties_RS485_0_Read, "button_Properties_RS485_0_Read");
            this.button_Properties_RS485_0_Read.BackColor = System.Drawing.Color.Gray;
            this.button_Properties_RS485_0_Read.Name = "button_Properties_RS485_0_Read";
            this.toolTip_Info.SetToolTip(this.button_Properties_RS485_0_Read, resources.GetString("button_Properties_RS485_0_Read.ToolTip"));
            this.button_Properties_RS485_0_Read.UseVisualStyleBackColor = false;
            this.button_Properties_RS485_0_Read.Click += new System.EventHandler(this.button_Properties_RS4850Read_Click);
            // 
            // radioButton_RS485_0_TextProtocol
            // 
            resources.ApplyResources(this.radioButton_RS485_0_TextProtocol, "radioButton_RS485_0_TextProtocol");
            this.radioButton_RS485_0_TextProtocol.Name = "radioButton_RS485_0_TextProtocol";
            this.radioButton_RS485_0_TextProtocol.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_RS485_0_TextProtocol, resources.GetString("radioButton_RS485_0_TextProtocol.ToolTip"));
            this.radioButton_RS485_0_TextProtocol.UseVisualStyleBackColor = true;
            this.radioButton_RS485_0_TextProtocol.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_RS485_0_SNTProtocol
            // 
            resources.ApplyResources(this.radioButton_RS485_0_SNTProtocol, "radioButton_RS485_0_SNTProtocol");
            this.radioButton_RS485_0_SNTProtocol.Name = "radioButton_RS485_0_SNTProtocol";
            this.radioButton_RS485_0_SNTProtocol.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_RS485_0_SNTProtocol, resources.GetString("radioButton_RS485_0_SNTProtocol.ToolTip"));
            this.radioButton_RS485_0_SNTProtocol.UseVisualStyleBackColor = true;
            this.radioButton_RS485_0_SNTProtocol.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // groupBox_RS485_1
            // 
            resources.ApplyResources(this.groupBox_RS485_1, "groupBox_RS485_1");
            this.groupBox_RS485_1.Controls.Add(this.label_ModbusSlaveId);
            this.groupBox_RS485_1.Controls.Add(this.numericUpDown_ModbusSlaveId1);
            this.groupBox_RS485_1.Controls.Add(this.button_Properties_RS485_1_Save);
            this.groupBox_RS485_1.Controls.Add(this.button_Properties_RS485_1_Read);
            this.groupBox_RS485_1.Controls.Add(this.comboBox_RS485_1_StopBits);
            this.groupBox_RS485_1.Controls.Add(this.comboBox_RS485_1_Parity);
            this.groupBox_RS485_1.Controls.Add(this.label33);
            this.groupBox_RS485_1.Controls.Add(this.label32);
            this.groupBox_RS485_1.Controls.Add(this.comboBox_RS485_1_BaudRate);
            this.groupBox_RS485_1.Controls.Add(this.label31);
            this.groupBox_RS485_1.Controls.Add(this.radioButton_RS485_1_TextProtocol);
            this.groupBox_RS485_1.Controls.Add(this.radioButton_RS485_1_ModbusSlave);
            this.groupBox_RS485_1.Controls.Add(this.radioButton_RS485_1_SNTMaster);
            this.groupBox_RS485_1.Controls.Add(this.radioButton_RS485_1_SNTSlave);
            this.groupBox_RS485_1.ForeColor = System.Drawing.Color.White;
            this.groupBox_RS485_1.Name = "groupBox_RS485_1";
            this.groupBox_RS485_1.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox_RS485_1, resources.GetString("groupBox_RS485_1.ToolTip"));
            // 
            // label_ModbusSlaveId
            // 
            resources.ApplyResources(this.label_ModbusSlaveId, "label_ModbusSlaveId");
            this.label_ModbusSlaveId.Name = "label_ModbusSlaveId";
            this.toolTip_Info.SetToolTip(this.label_ModbusSlaveId, resources.GetString("label_ModbusSlaveId.ToolTip"));
            // 
            // numericUpDown_ModbusSlaveId1
            // 
            resources.ApplyResources(this.numericUpDown_ModbusSlaveId1, "numericUpDown_ModbusSlaveId1");
            this.numericUpDown_ModbusSlaveId1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_ModbusSlaveId1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ModbusSlaveId1.Name = "numericUpDown_ModbusSlaveId1";
            this.toolTip_Info.SetToolTip(this.numericUpDown_ModbusSlaveId1, resources.GetString("numericUpDown_ModbusSlaveId1.ToolTip"));
            this.numericUpDown_ModbusSlaveId1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ModbusSlaveId1.ValueChanged += new System.EventHandler(this.numericUpDown_ModbusSlaveID_ValueChanged);
            // 
            // button_Properties_RS485_1_Save
            // 
            resources.ApplyResources(this.button_Properties_RS485_1_Save, "button_Properties_RS485_1_Save");
            this.button_Properties_RS485_1_Save.BackColor = System.Drawing.Color.Gray;
            this.button_Properties_RS485_1_Save.Name = "button_Properties_RS485_1_Save";
            this.toolTip_Info.SetToolTip(this.button_Properties_RS485_1_Save, resources.GetString("button_Properties_RS485_1_Save.ToolTip"));
            this.button_Properties_RS485_1_Save.UseVisualStyleBackColor = false;
            this.button_Properties_RS485_1_Save.Click += new System.EventHandler(this.button_Properties_RS485_1_Save_Click);
            // 
            // button_Properties_RS485_1_Read
            // 
            resources.ApplyResources(this.button_Properties_RS485_1_Read, "button_Properties_RS485_1_Read");
            this.button_Properties_RS485_1_Read.BackColor = System.Drawing.Color.Gray;
            this.button_Properties_RS485_1_Read.Name = "button_Properties_RS485_1_Read";
            this.toolTip_Info.SetToolTip(this.button_Properties_RS485_1_Read, resources.GetString("button_Properties_RS485_1_Read.ToolTip"));
            this.button_Properties_RS485_1_Read.UseVisualStyleBackColor = false;
            this.button_Properties_RS485_1_Read.Click += new System.EventHandler(this.button_Properties_RS485_1_Read_Click);
            // 
            // comboBox_RS485_1_StopBits
            // 
            resources.ApplyResources(this.comboBox_RS485_1_StopBits, "comboBox_RS485_1_StopBits");
            this.comboBox_RS485_1_StopBits.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox_RS485_1_StopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RS485_1_StopBits.FormattingEnabled = true;
            this.comboBox_RS485_1_StopBits.Items.AddRange(new object[] {
            resources.GetString("comboBox_RS485_1_StopBits.Items"),
            resources.GetString("comboBox_RS485_1_StopBits.Items1"),
            resources.GetString("comboBox_RS485_1_StopBits.Items2")});
            this.comboBox_RS485_1_StopBits.Name = "comboBox_RS485_1_StopBits";
            this.toolTip_Info.SetToolTip(this.comboBox_RS485_1_StopBits, resources.GetString("comboBox_RS485_1_StopBits.ToolTip"));
            this.comboBox_RS485_1_StopBits.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // comboBox_RS485_1_Parity
            // 
            resources.ApplyResources(this.comboBox_RS485_1_Parity, "comboBox_RS485_1_Parity");
            this.comboBox_RS485_1_Parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RS485_1_Parity.FormattingEnabled = true;
            this.comboBox_RS485_1_Parity.Items.AddRange(new object[] {
            resources.GetString("comboBox_RS485_1_Parity.Items"),
            resources.GetString("comboBox_RS485_1_Parity.Items1"),
            resources.GetString("comboBox_RS485_1_Parity.Items2")});
            this.comboBox_RS485_1_Parity.Name = "comboBox_RS485_1_Parity";
            this.toolTip_Info.SetToolTip(this.comboBox_RS485_1_Parity, resources.GetString("comboBox_RS485_1_Parity.ToolTip"));
            this.comboBox_RS485_1_Parity.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            this.toolTip_Info.SetToolTip(this.label33, resources.GetString("label33.ToolTip"));
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            this.toolTip_Info.SetToolTip(this.label32, resources.GetString("label32.ToolTip"));
            // 
            // comboBox_RS485_1_BaudRate
            // 
            resources.ApplyResources(this.comboBox_RS485_1_BaudRate, "comboBox_RS485_1_BaudRate");
            this.comboBox_RS485_1_BaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RS485_1_BaudRate.FormattingEnabled = true;
            this.comboBox_RS485_1_BaudRate.Items.AddRange(new object[] {
            resources.GetString("comboBox_RS485_1_BaudRate.Items"),
            resources.GetString("comboBox_RS485_1_BaudRate.Items1"),
            resources.GetString("comboBox_RS485_1_BaudRate.Items2"),
            resources.GetString("comboBox_RS485_1_BaudRate.Items3"),
            resources.GetString("comboBox_RS485_1_BaudRate.Items4"),
            resources.GetString("comboBox_RS485_1_BaudRate.Items5"),
            resources.GetString("comboBox_RS485_1_BaudRate.Items6"),
            resources.GetString("comboBox_RS485_1_BaudRate.Items7"),
            resources.GetString("comboBox_RS485_1_BaudRate.Items8"),
            resources.GetString("comboBox_RS485_1_BaudRate.Items9"),
            resources.GetString("comboBox_RS485_1_BaudRate.Items10"),
            resources.GetString("comboBox_RS485_1_BaudRate.Items11")});
            this.comboBox_RS485_1_BaudRate.Name = "comboBox_RS485_1_BaudRate";
            this.toolTip_Info.SetToolTip(this.comboBox_RS485_1_BaudRate, resources.GetString("comboBox_RS485_1_BaudRate.ToolTip"));
            this.comboBox_RS485_1_BaudRate.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            this.toolTip_Info.SetToolTip(this.label31, resources.GetString("label31.ToolTip"));
            // 
            // radioButton_RS485_1_TextProtocol
            // 
            resources.ApplyResources(this.radioButton_RS485_1_TextProtocol, "radioButton_RS485_1_TextProtocol");
            this.radioButton_RS485_1_TextProtocol.Name = "radioButton_RS485_1_TextProtocol";
            this.radioButton_RS485_1_TextProtocol.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_RS485_1_TextProtocol, resources.GetString("radioButton_RS485_1_TextProtocol.ToolTip"));
            this.radioButton_RS485_1_TextProtocol.UseVisualStyleBackColor = true;
            this.radioButton_RS485_1_TextProtocol.CheckedChanged += new System.EventHandler(this.radioButton_RS485_CheckedChanged);
            // 
            // radioButton_RS485_1_ModbusSlave
            // 
            resources.ApplyResources(this.radioButton_RS485_1_ModbusSlave, "radioButton_RS485_1_ModbusSlave");
            this.radioButton_RS485_1_ModbusSlave.Name = "radioButton_RS485_1_ModbusSlave";
            this.radioButton_RS485_1_ModbusSlave.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_RS485_1_ModbusSlave, resources.GetString("radioButton_RS485_1_ModbusSlave.ToolTip"));
            this.radioButton_RS485_1_ModbusSlave.UseVisualStyleBackColor = true;
            this.radioButton_RS485_1_ModbusSlave.CheckedChanged += new System.EventHandler(this.radioButton_RS485_CheckedChanged);
            // 
            // radioButton_RS485_1_SNTMaster
            // 
            resources.ApplyResources(this.radioButton_RS485_1_SNTMaster, "radioButton_RS485_1_SNTMaster");
            this.radioButton_RS485_1_SNTMaster.Name = "radioButton_RS485_1_SNTMaster";
            this.radioButton_RS485_1_SNTMaster.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_RS485_1_SNTMaster, resources.GetString("radioButton_RS485_1_SNTMaster.ToolTip"));
            this.radioButton_RS485_1_SNTMaster.UseVisualStyleBackColor = true;
            this.radioButton_RS485_1_SNTMaster.CheckedChanged += new System.EventHandler(this.radioButton_RS485_CheckedChanged);
            // 
            // radioButton_RS485_1_SNTSlave
            // 
            resources.ApplyResources(this.radioButton_RS485_1_SNTSlave, "radioButton_RS485_1_SNTSlave");
            this.radioButton_RS485_1_SNTSlave.Name = "radioButton_RS485_1_SNTSlave";
            this.radioButton_RS485_1_SNTSlave.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_RS485_1_SNTSlave, resources.GetString("radioButton_RS485_1_SNTSlave.ToolTip"));
            this.radioButton_RS485_1_SNTSlave.UseVisualStyleBackColor = true;
            this.radioButton_RS485_1_SNTSlave.CheckedChanged += new System.EventHandler(this.radioButton_RS485_CheckedChanged);
            // 
            // groupBox_RS485_2
            // 
            resources.ApplyResources(this.groupBox_RS485_2, "groupBox_RS485_2");
            this.groupBox_RS485_2.Controls.Add(this.label_ModbusSlaveId2);
            this.groupBox_RS485_2.Controls.Add(this.numericUpDown_ModbusSlaveId2);
            this.groupBox_RS485_2.Controls.Add(this.button_Properties_RS485_2_Save);
            this.groupBox_RS485_2.Controls.Add(this.button_Properties_RS485_2_Read);
            this.groupBox_RS485_2.Controls.Add(this.comboBox_RS485_2_StopBits);
            this.groupBox_RS485_2.Controls.Add(this.comboBox_RS485_2_Parity);
            this.groupBox_RS485_2.Controls.Add(this.label3);
            this.groupBox_RS485_2.Controls.Add(this.label4);
            this.groupBox_RS485_2.Controls.Add(this.comboBox_RS485_2_BaudRate);
            this.groupBox_RS485_2.Controls.Add(this.label5);
            this.groupBox_RS485_2.Controls.Add(this.radioButton_RS485_2_TextProtocol);
            this.groupBox_RS485_2.Controls.Add(this.radioButton_RS485_2_ModbusSlave);
            this.groupBox_RS485_2.Controls.Add(this.radioButton_RS485_2_SNTMaster);
            this.groupBox_RS485_2.Controls.Add(this.radioButton_RS485_2_SNTSlave);
            this.groupBox_RS485_2.ForeColor = System.Drawing.Color.White;
            this.groupBox_RS485_2.Name = "groupBox_RS485_2";
            this.groupBox_RS485_2.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox_RS485_2, resources.GetString("groupBox_RS485_2.ToolTip"));
            // 
            // label_ModbusSlaveId2
            // 
            resources.ApplyResources(this.label_ModbusSlaveId2, "label_ModbusSlaveId2");
            this.label_ModbusSlaveId2.Name = "label_ModbusSlaveId2";
            this.toolTip_Info.SetToolTip(this.label_ModbusSlaveId2, resources.GetString("label_ModbusSlaveId2.ToolTip"));
            // 
            // numericUpDown_ModbusSlaveId2
            // 
            resources.ApplyResources(this.numericUpDown_ModbusSlaveId2, "numericUpDown_ModbusSlaveId2");
            this.numericUpDown_ModbusSlaveId2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_ModbusSlaveId2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ModbusSlaveId2.Name = "numericUpDown_ModbusSlaveId2";
            this.toolTip_Info.SetToolTip(this.numericUpDown_ModbusSlaveId2, resources.GetString("numericUpDown_ModbusSlaveId2.ToolTip"));
            this.numericUpDown_ModbusSlaveId2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ModbusSlaveId2.ValueChanged += new System.EventHandler(this.numericUpDown_ModbusSlaveID_ValueChanged);
            // 
            // button_Properties_RS485_2_Save
            // 
            resources.ApplyResources(this.button_Properties_RS485_2_Save, "button_Properties_RS485_2_Save");
            this.button_Properties_RS485_2_Save.BackColor = System.Drawing.Color.Gray;
            this.button_Properties_RS485_2_Save.Name = "button_Properties_RS485_2_Save";
            this.toolTip_Info.SetToolTip(this.button_Properties_RS485_2_Save, resources.GetString("button_Properties_RS485_2_Save.ToolTip"));
            this.button_Properties_RS485_2_Save.UseVisualStyleBackColor = false;
            this.button_Properties_RS485_2_Save.Click += new System.EventHandler(this.button_Properties_RS485_2_Save_Click);
            // 
            // button_Properties_RS485_2_Read
            // 
            resources.ApplyResources(this.button_Properties_RS485_2_Read, "button_Properties_RS485_2_Read");
            this.button_Properties_RS485_2_Read.BackColor = System.Drawing.Color.Gray;
            this.button_Properties_RS485_2_Read.Name = "button_Properties_RS485_2_Read";
            this.toolTip_Info.SetToolTip(this.button_Properties_RS485_2_Read, resources.GetString("button_Properties_RS485_2_Read.ToolTip"));
            this.button_Properties_RS485_2_Read.UseVisualStyleBackColor = false;
            this.button_Properties_RS485_2_Read.Click += new System.EventHandler(this.button_Properties_RS485_2_Read_Click);
            // 
            // comboBox_RS485_2_StopBits
            // 
            resources.ApplyResources(this.comboBox_RS485_2_StopBits, "comboBox_RS485_2_StopBits");
            this.comboBox_RS485_2_StopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RS485_2_StopBits.FormattingEnabled = true;
            this.comboBox_RS485_2_StopBits.Items.AddRange(new object[] {
            resources.GetString("comboBox_RS485_2_StopBits.Items"),
            resources.GetString("comboBox_RS485_2_StopBits.Items1"),
            resources.GetString("comboBox_RS485_2_StopBits.Items2")});
            this.comboBox_RS485_2_StopBits.Name = "comboBox_RS485_2_StopBits";
            this.toolTip_Info.SetToolTip(this.comboBox_RS485_2_StopBits, resources.GetString("comboBox_RS485_2_StopBits.ToolTip"));
            this.comboBox_RS485_2_StopBits.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // comboBox_RS485_2_Parity
            // 
            resources.ApplyResources(this.comboBox_RS485_2_Parity, "comboBox_RS485_2_Parity");
            this.comboBox_RS485_2_Parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RS485_2_Parity.FormattingEnabled = true;
            this.comboBox_RS485_2_Parity.Items.AddRange(new object[] {
            resources.GetString("comboBox_RS485_2_Parity.Items"),
            resources.GetString("comboBox_RS485_2_Parity.Items1"),
            resources.GetString("comboBox_RS485_2_Parity.Items2")});
            this.comboBox_RS485_2_Parity.Name = "comboBox_RS485_2_Parity";
            this.toolTip_Info.SetToolTip(this.comboBox_RS485_2_Parity, resources.GetString("comboBox_RS485_2_Parity.ToolTip"));
            this.comboBox_RS485_2_Parity.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip_Info.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip_Info.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // comboBox_RS485_2_BaudRate
            // 
            resources.ApplyResources(this.comboBox_RS485_2_BaudRate, "comboBox_RS485_2_BaudRate");
            this.comboBox_RS485_2_BaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RS485_2_BaudRate.FormattingEnabled = true;
            this.comboBox_RS485_2_BaudRate.Items.AddRange(new object[] {
            resources.GetString("comboBox_RS485_2_BaudRate.Items"),
            resources.GetString("comboBox_RS485_2_BaudRate.Items1"),
            resources.GetString("comboBox_RS485_2_BaudRate.Items2"),
            resources.GetString("comboBox_RS485_2_BaudRate.Items3"),
            resources.GetString("comboBox_RS485_2_BaudRate.Items4"),
            resources.GetString("comboBox_RS485_2_BaudRate.Items5"),
            resources.GetString("comboBox_RS485_2_BaudRate.Items6"),
            resources.GetString("comboBox_RS485_2_BaudRate.Items7"),
            resources.GetString("comboBox_RS485_2_BaudRate.Items8"),
            resources.GetString("comboBox_RS485_2_BaudRate.Items9"),
            resources.GetString("comboBox_RS485_2_BaudRate.Items10"),
            resources.GetString("comboBox_RS485_2_BaudRate.Items11")});
            this.comboBox_RS485_2_BaudRate.Name = "comboBox_RS485_2_BaudRate";
            this.toolTip_Info.SetToolTip(this.comboBox_RS485_2_BaudRate, resources.GetString("comboBox_RS485_2_BaudRate.ToolTip"));
            this.comboBox_RS485_2_BaudRate.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip_Info.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // radioButton_RS485_2_TextProtocol
            // 
            resources.ApplyResources(this.radioButton_RS485_2_TextProtocol, "radioButton_RS485_2_TextProtocol");
            this.radioButton_RS485_2_TextProtocol.Name = "radioButton_RS485_2_TextProtocol";
            this.radioButton_RS485_2_TextProtocol.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_RS485_2_TextProtocol, resources.GetString("radioButton_RS485_2_TextProtocol.ToolTip"));
            this.radioButton_RS485_2_TextProtocol.UseVisualStyleBackColor = true;
            this.radioButton_RS485_2_TextProtocol.CheckedChanged += new System.EventHandler(this.radioButton_RS485_2_CheckedChanged);
            // 
            // radioButton_RS485_2_ModbusSlave
            // 
            resources.ApplyResources(this.radioButton_RS485_2_ModbusSlave, "radioButton_RS485_2_ModbusSlave");
            this.radioButton_RS485_2_ModbusSlave.Name = "radioButton_RS485_2_ModbusSlave";
            this.radioButton_RS485_2_ModbusSlave.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_RS485_2_ModbusSlave, resources.GetString("radioButton_RS485_2_ModbusSlave.ToolTip"));
            this.radioButton_RS485_2_ModbusSlave.UseVisualStyleBackColor = true;
            this.radioButton_RS485_2_ModbusSlave.CheckedChanged += new System.EventHandler(this.radioButton_RS485_2_CheckedChanged);
            // 
            // radioButton_RS485_2_SNTMaster
            // 
            resources.ApplyResources(this.radioButton_RS485_2_SNTMaster, "radioButton_RS485_2_SNTMaster");
            this.radioButton_RS485_2_SNTMaster.Name = "radioButton_RS485_2_SNTMaster";
            this.radioButton_RS485_2_SNTMaster.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_RS485_2_SNTMaster, resources.GetString("radioButton_RS485_2_SNTMaster.ToolTip"));
            this.radioButton_RS485_2_SNTMaster.UseVisualStyleBackColor = true;
            this.radioButton_RS485_2_SNTMaster.CheckedChanged += new System.EventHandler(this.radioButton_RS485_2_CheckedChanged);
            // 
            // radioButton_RS485_2_SNTSlave
            // 
            resources.ApplyResources(this.radioButton_RS485_2_SNTSlave, "radioButton_RS485_2_SNTSlave");
            this.radioButton_RS485_2_SNTSlave.Name = "radioButton_RS485_2_SNTSlave";
            this.radioButton_RS485_2_SNTSlave.TabStop = true;
            this.toolTip_Info.SetToolTip(this.radioButton_RS485_2_SNTSlave, resources.GetString("radioButton_RS485_2_SNTSlave.ToolTip"));
            this.radioButton_RS485_2_SNTSlave.UseVisualStyleBackColor = true;
            this.radioButton_RS485_2_SNTSlave.CheckedChanged += new System.EventHandler(this.radioButton_RS485_2_CheckedChanged);
            // 
            // groupBox_Access
            // 
            resources.ApplyResources(this.groupBox_Access, "groupBox_Access");
            this.groupBox_Access.Controls.Add(this.label_SNTPWChange);
            this.groupBox_Access.Controls.Add(this.label_DevicePWChange);
            this.groupBox_Access.Controls.Add(this.button_PropertiesZenvetroChange);
            this.groupBox_Access.Controls.Add(this.button_PropertiesZenvetroLock);
            this.groupBox_Access.Controls.Add(this.button_PropertiesLockChange);
            this.groupBox_Access.Controls.Add(this.button_PropertiesLock);
            this.groupBox_Access.Controls.Add(this.textBox_PropertiesZenvetroPasswordUpdate);
            this.groupBox_Access.Controls.Add(this.label35);
            this.groupBox_Access.Controls.Add(this.textBox_PropertiesZenvetroPassword);
            this.groupBox_Access.Controls.Add(this.textBox_PropertiesLockPasswordUpdate);
            this.groupBox_Access.Controls.Add(this.label34);
            this.groupBox_Access.Controls.Add(this.textBox_PropertiesLockPassword);
            this.groupBox_Access.ForeColor = System.Drawing.Color.White;
            this.groupBox_Access.Name = "groupBox_Access";
            this.groupBox_Access.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox_Access, resources.GetString("groupBox_Access.ToolTip"));
            // 
            // label_SNTPWChange
            // 
            resources.ApplyResources(this.label_SNTPWChange, "label_SNTPWChange");
            this.label_SNTPWChange.Name = "label_SNTPWChange";
            this.toolTip_Info.SetToolTip(this.label_SNTPWChange, resources.GetString("label_SNTPWChange.ToolTip"));
            // 
            // label_DevicePWChange
            // 
            resources.ApplyResources(this.label_DevicePWChange, "label_DevicePWChange");
            this.label_DevicePWChange.Name = "label_DevicePWChange";
            this.toolTip_Info.SetToolTip(this.label_DevicePWChange, resources.GetString("label_DevicePWChange.ToolTip"));
            // 
            // button_PropertiesZenvetroChange
            // 
            resources.ApplyResources(this.button_PropertiesZenvetroChange, "button_PropertiesZenvetroChange");
            this.button_PropertiesZenvetroChange.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesZenvetroChange.Name = "button_PropertiesZenvetroChange";
            this.toolTip_Info.SetToolTip(this.button_PropertiesZenvetroChange, resources.GetString("button_PropertiesZenvetroChange.ToolTip"));
            this.button_PropertiesZenvetroChange.UseVisualStyleBackColor = false;
            this.button_PropertiesZenvetroChange.Click += new System.EventHandler(this.button_PropertiesZenvetroChange_Click);
            // 
            // button_PropertiesZenvetroLock
            // 
            resources.ApplyResources(this.button_PropertiesZenvetroLock, "button_PropertiesZenvetroLock");
            this.button_PropertiesZenvetroLock.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesZenvetroLock.Name = "button_PropertiesZenvetroLock";
            this.toolTip_Info.SetToolTip(this.button_PropertiesZenvetroLock, resources.GetString("button_PropertiesZenvetroLock.ToolTip"));
            this.button_PropertiesZenvetroLock.UseVisualStyleBackColor = false;
            this.button_PropertiesZenvetroLock.Click += new System.EventHandler(this.button_PropertiesZenvetroLock_Click);
            // 
            // button_PropertiesLockChange
            // 
            resources.ApplyResources(this.button_PropertiesLockChange, "button_PropertiesLockChange");
            this.button_PropertiesLockChange.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesLockChange.Name = "button_PropertiesLockChange";
            this.toolTip_Info.SetToolTip(this.button_PropertiesLockChange, resources.GetString("button_PropertiesLockChange.ToolTip"));
            this.button_PropertiesLockChange.UseVisualStyleBackColor = false;
            this.button_PropertiesLockChange.Click += new System.EventHandler(this.button_PropertiesLockChange_Click);
            // 
            // button_PropertiesLock
            // 
            resources.ApplyResources(this.button_PropertiesLock, "button_PropertiesLock");
            this.button_PropertiesLock.BackColor = System.Drawing.Color.Gray;
            this.button_PropertiesLock.Name = "button_PropertiesLock";
            this.toolTip_Info.SetToolTip(this.button_PropertiesLock, resources.GetString("button_PropertiesLock.ToolTip"));
            this.button_PropertiesLock.UseVisualStyleBackColor = false;
            this.button_PropertiesLock.Click += new System.EventHandler(this.button_PropertiesLock_Click);
            // 
            // textBox_PropertiesZenvetroPasswordUpdate
            // 
            resources.ApplyResources(this.textBox_PropertiesZenvetroPasswordUpdate, "textBox_PropertiesZenvetroPasswordUpdate");
            this.textBox_PropertiesZenvetroPasswordUpdate.Name = "textBox_PropertiesZenvetroPasswordUpdate";
            this.toolTip_Info.SetToolTip(this.textBox_PropertiesZenvetroPasswordUpdate, resources.GetString("textBox_PropertiesZenvetroPasswordUpdate.ToolTip"));
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            this.toolTip_Info.SetToolTip(this.label35, resources.GetString("label35.ToolTip"));
            // 
            // textBox_PropertiesZenvetroPassword
            // 
            resources.ApplyResources(this.textBox_PropertiesZenvetroPassword, "textBox_PropertiesZenvetroPassword");
            this.textBox_PropertiesZenvetroPassword.Name = "textBox_PropertiesZenvetroPassword";
            this.toolTip_Info.SetToolTip(this.textBox_PropertiesZenvetroPassword, resources.GetString("textBox_PropertiesZenvetroPassword.ToolTip"));
            // 
            // textBox_PropertiesLockPasswordUpdate
            // 
            resources.ApplyResources(this.textBox_PropertiesLockPasswordUpdate, "textBox_PropertiesLockPasswordUpdate");
            this.textBox_PropertiesLockPasswordUpdate.Name = "textBox_PropertiesLockPasswordUpdate";
            this.toolTip_Info.SetToolTip(this.textBox_PropertiesLockPasswordUpdate, resources.GetString("textBox_PropertiesLockPasswordUpdate.ToolTip"));
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            this.toolTip_Info.SetToolTip(this.label34, resources.GetString("label34.ToolTip"));
            // 
            // textBox_PropertiesLockPassword
            // 
            resources.ApplyResources(this.textBox_PropertiesLockPassword, "textBox_PropertiesLockPassword");
            this.textBox_PropertiesLockPassword.Name = "textBox_PropertiesLockPassword";
            this.toolTip_Info.SetToolTip(this.textBox_PropertiesLockPassword, resources.GetString("textBox_PropertiesLockPassword.ToolTip"));
            // 
            // groupBox_Info
            // 
            resources.ApplyResources(this.groupBox_Info, "groupBox_Info");
            this.groupBox_Info.Controls.Add(this.textBox_PropertiesFirmware);
            this.groupBox_Info.Controls.Add(this.label9);
            this.groupBox_Info.ForeColor = System.Drawing.Color.White;
            this.groupBox_Info.Name = "groupBox_Info";
            this.groupBox_Info.TabStop = false;
            this.toolTip_Info.SetToolTip(this.groupBox_Info, resources.GetString("groupBox_Info.ToolTip"));
            // 
            // textBox_PropertiesFirmware
            // 
            resources.ApplyResources(this.textBox_PropertiesFirmware, "textBox_PropertiesFirmware");
            this.textBox_PropertiesFirmware.Name = "textBox_PropertiesFirmware";
            this.textBox_PropertiesFirmware.ReadOnly = true;
            this.textBox_PropertiesFirmware.TabStop = false;
            this.toolTip_Info.SetToolTip(this.textBox_PropertiesFirmware, resources.GetString("textBox_PropertiesFirmware.ToolTip"));
            this.textBox_PropertiesFirmware.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.toolTip_Info.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // panel_Measurement
            // 
            resources.ApplyResources(this.panel_Measurement, "panel_Measurement");
            this.panel_Measurement.Controls.Add(this.chart1);
            this.panel_Measurement.Controls.Add(this.panel_MeasurementControl);
            this.panel_Measurement.Name = "panel_Measurement";
            this.toolTip_Info.SetToolTip(this.panel_Measurement, resources.GetString("panel_Measurement.ToolTip"));
            // 
            // chart1
            // 
            resources.ApplyResources(this.chart1, "chart1");
            this.chart1.BackColor = System.Drawing.Color.DimGray;
            this.chart1.BackSecondaryColor = System.Drawing.Color.Silver;
            chartArea5.AxisX.LabelAutoFitMaxFontSize = 14;
            chartArea5.AxisX.LabelAutoFitMinFontSize = 8;
            chartArea5.AxisX.LabelAutoFitStyle = (System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.IncreaseFont | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.DecreaseFont);
            chartArea5.AxisX.LabelStyle.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea5.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea5.AxisX.LineColor = System.Drawing.Color.Silver;
            chartArea5.AxisX.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea5.AxisX.TitleFont = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea5.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea5.AxisY.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea5.AxisY.IsLabelAutoFit = false;
            chartArea5.AxisY.LabelAutoFitMaxFontSize = 14;
            chartArea5.AxisY.LabelAutoFitMinFontSize = 8;
            chartArea5.AxisY.LabelAutoFitStyle = (System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.IncreaseFont | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.DecreaseFont);
            chartArea5.AxisY.LabelStyle.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea5.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea5.AxisY.LineColor = System.Drawing.Color.Silver;
            chartArea5.AxisY.MajorGrid.Interval = 0D;
            chartArea5.AxisY.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea5.AxisY.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea5.AxisY.MajorGrid.LineWidth = 2;
            chartArea5.AxisY.Minimum = 0D;
            chartArea5.AxisY.Title = "Measurement";
            chartArea5.AxisY.TitleFont = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea5.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartArea5.AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea5.AxisY2.IsLabelAutoFit = false;
            chartArea5.AxisY2.LabelStyle.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea5.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea5.AxisY2.LabelStyle.Format = "{0:0.0##}";
            chartArea5.AxisY2.Minimum = 0D;
            chartArea5.AxisY2.Title = "mA";
            chartArea5.AxisY2.TitleFont = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea5.AxisY2.TitleForeColor = System.Drawing.Color.White;
            chartArea5.BackSecondaryColor = System.Drawing.Color.Silver;
            chartArea5.BorderColor = System.Drawing.Color.White;
            chartArea5.CursorX.AxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            chartArea5.CursorX.Interval = 100D;
            chartArea5.CursorX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Milliseconds;
            chartArea5.Name = "ChartArea1";
            chartArea5.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.chart1.ChartAreas.Add(chartArea5);
            this.chart1.Name = "chart1";
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series5.IsVisibleInLegend = false;
            series5.MarkerBorderColor = System.Drawing.Color.DimGray;
            series5.MarkerBorderWidth = 0;
            series5.MarkerColor = System.Drawing.Color.DimGray;
            series5.MarkerSize = 0;
            series5.Name = "Series0";
            series5.Points.Add(dataPoint1);
            series5.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series5.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            this.chart1.Series.Add(series5);
            this.toolTip_Info.SetToolTip(this.chart1, resources.GetString("chart1.ToolTip"));
            this.chart1.FormatNumber += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.FormatNumberEventArgs>(this.chart1_FormatNumber);
            this.chart1.Paint += new System.Windows.Forms.PaintEventHandler(this.chart1_Paint);
            this.chart1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseDown);
            this.chart1.MouseLeave += new System.EventHandler(this.chart1_MouseLeave);
            this.chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseMove);
            this.chart1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseUp);
            // 
            // panel_MeasurementControl
            // 
            resources.ApplyResources(this.panel_MeasurementControl, "panel_MeasurementControl");
            this.panel_MeasurementControl.BackColor = System.Drawing.Color.DimGray;
            this.panel_MeasurementControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_MeasurementControl.Controls.Add(this.button_AverageToClipBoard);
            this.panel_MeasurementControl.Controls.Add(this.button_Measurement_Y_to_mA);
            this.panel_MeasurementControl.Controls.Add(this.comboBox1);
            this.panel_MeasurementControl.Controls.Add(this.label_GraphScale);
            this.panel_MeasurementControl.Controls.Add(this.label_AverageValue);
            this.panel_MeasurementControl.Controls.Add(this.label_CurrentValue);
            this.panel_MeasurementControl.Controls.Add(this.label_CursorTitle);
            this.panel_MeasurementControl.Controls.Add(this.label2);
            this.panel_MeasurementControl.Controls.Add(this.button_Measurement_ResetX);
            this.panel_MeasurementControl.Controls.Add(this.button_Measurement_ResetY);
            this.panel_MeasurementControl.Controls.Add(this.label_CursorValue);
            this.panel_MeasurementControl.Name = "panel_MeasurementControl";
            this.toolTip_Info.SetToolTip(this.panel_MeasurementControl, resources.GetString("panel_MeasurementControl.ToolTip"));
            // 
            // button_AverageToClipBoard
            // 
            resources.ApplyResources(this.button_AverageToClipBoard, "button_AverageToClipBoard");
            this.button_AverageToClipBoard.BackgroundImage = global::DustToolTest.Properties.Resources.CopyToClipboard;
            this.button_AverageToClipBoard.ForeColor = System.Drawing.Color.White;
            this.button_AverageToClipBoard.Name = "button_AverageToClipBoard";
            this.toolTip_Info.SetToolTip(this.button_AverageToClipBoard, resources.GetString("button_AverageToClipBoard.ToolTip"));
            this.button_AverageToClipBoard.UseVisualStyleBackColor = true;
            this.button_AverageToClipBoard.Click += new System.EventHandler(this.button_AverageToClipBoard_Click);
            // 
            // button_Measurement_Y_to_mA
            // 
            resources.ApplyResources(this.button_Measurement_Y_to_mA, "button_Measurement_Y_to_mA");
            this.button_Measurement_Y_to_mA.BackColor = System.Drawing.Color.Gray;
            this.button_Measurement_Y_to_mA.Name = "button_Measurement_Y_to_mA";
            this.toolTip_Info.SetToolTip(this.button_Measurement_Y_to_mA, resources.GetString("button_Measurement_Y_to_mA.ToolTip"));
            this.button_Measurement_Y_to_mA.UseVisualStyleBackColor = false;
            this.button_Measurement_Y_to_mA.Click += new System.EventHandler(this.button_Measurement_Y_to_mA_Click);
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2"),
            resources.GetString("comboBox1.Items3"),
            resources.GetString("comboBox1.Items4"),
            resources.GetString("comboBox1.Items5"),
            resources.GetString("comboBox1.Items6"),
            resources.GetString("comboBox1.Items7"),
            resources.GetString("comboBox1.Items8"),
            resources.GetString("comboBox1.Items9"),
            resources.GetString("comboBox1.Items10"),
            resources.GetString("comboBox1.Items11"),
            resources.GetString("comboBox1.Items12"),
            resources.GetString("comboBox1.Items13"),
            resources.GetString("comboBox1.Items14"),
            resources.GetString("comboBox1.Items15"),
            resources.GetString("comboBox1.Items16"),
            resources.GetString("comboBox1.Items17"),
            resources.GetString("comboBox1.Items18"),
            resources.GetString("comboBox1.Items19"),
            resources.GetString("comboBox1.Items20"),
            resources.GetString("comboBox1.Items21"),
            resources.GetString("comboBox1.Items22"),
            resources.GetString("comboBox1.Items23")});
            this.comboBox1.Name = "comboBox1";
            this.toolTip_Info.SetToolTip(this.comboBox1, resources.GetString("comboBox1.ToolTip"));
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label_GraphScale
            // 
            resources.ApplyResources(this.label_GraphScale, "label_GraphScale");
            this.label_GraphScale.Name = "label_GraphScale";
            this.toolTip_Info.SetToolTip(this.label_GraphScale, resources.GetString("label_GraphScale.ToolTip"));
            // 
            // label_AverageValue
            // 
            resources.ApplyResources(this.label_AverageValue, "label_AverageValue");
            this.label_AverageValue.Name = "label_AverageValue";
            this.toolTip_Info.SetToolTip(this.label_AverageValue, resources.GetString("label_AverageValue.ToolTip"));
            // 
            // label_CurrentValue
            // 
            resources.ApplyResources(this.label_CurrentValue, "label_CurrentValue");
            this.label_CurrentValue.Name = "label_CurrentValue";
            this.toolTip_Info.SetToolTip(this.label_CurrentValue, resources.GetString("label_CurrentValue.ToolTip"));
            // 
            // label_CursorTitle
            // 
            resources.ApplyResources(this.label_CursorTitle, "label_CursorTitle");
            this.label_CursorTitle.Name = "label_CursorTitle";
            this.toolTip_Info.SetToolTip(this.label_CursorTitle, resources.GetString("label_CursorTitle.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip_Info.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // button_Measurement_ResetX
            // 
            resources.ApplyResources(this.button_Measurement_ResetX, "button_Measurement_ResetX");
            this.button_Measurement_ResetX.BackColor = System.Drawing.Color.Gray;
            this.button_Measurement_ResetX.Name = "button_Measurement_ResetX";
            this.toolTip_Info.SetToolTip(this.button_Measurement_ResetX, resources.GetString("button_Measurement_ResetX.ToolTip"));
            this.button_Measurement_ResetX.UseVisualStyleBackColor = false;
            this.button_Measurement_ResetX.Click += new System.EventHandler(this.button_Measurement_ResetX_Click);
            // 
            // button_Measurement_ResetY
            // 
            resources.ApplyResources(this.button_Measurement_ResetY, "button_Measurement_ResetY");
            this.button_Measurement_ResetY.BackColor = System.Drawing.Color.Gray;
            this.button_Measurement_ResetY.Name = "button_Measurement_ResetY";
            this.toolTip_Info.SetToolTip(this.button_Measurement_ResetY, resources.GetString("button_Measurement_ResetY.ToolTip"));
            this.button_Measurement_ResetY.UseVisualStyleBackColor = false;
            this.button_Measurement_ResetY.Click += new System.EventHandler(this.button_Measurement_ResetY_Click);
            // 
            // label_CursorValue
            // 
            resources.ApplyResources(this.label_CursorValue, "label_CursorValue");
            this.label_CursorValue.Name = "label_CursorValue";
            this.toolTip_Info.SetToolTip(this.label_CursorValue, resources.GetString("label_CursorValue.ToolTip"));
            // 
            // panel_TabButtons
            // 
            resources.ApplyResources(this.panel_TabButtons, "panel_TabButtons");
            this.panel_TabButtons.Controls.Add(this.button_Measurement);
            this.panel_TabButtons.Controls.Add(this.button_Calibration);
            this.panel_TabButtons.Controls.Add(this.button_Commands);
            this.panel_TabButtons.Controls.Add(this.button_Properties);
            this.panel_TabButtons.Controls.Add(this.button_Network);
            this.panel_TabButtons.Controls.Add(this.button_Parameters);
            this.panel_TabButtons.Name = "panel_TabButtons";
            this.toolTip_Info.SetToolTip(this.panel_TabButtons, resources.GetString("panel_TabButtons.ToolTip"));
            // 
            // button_Measurement
            // 
            resources.ApplyResources(this.button_Measurement, "button_Measurement");
            this.button_Measurement.BackColor = System.Drawing.Color.Gray;
            this.button_Measurement.Name = "button_Measurement";
            this.button_Measurement.TabStop = false;
            this.toolTip_Info.SetToolTip(this.button_Measurement, resources.GetString("button_Measurement.ToolTip"));
            this.button_Measurement.UseVisualStyleBackColor = false;
            this.button_Measurement.Click += new System.EventHandler(this.tabButton_Click);
            this.button_Measurement.Paint += new System.Windows.Forms.PaintEventHandler(this.button_Measurement_Paint);
            // 
            // button_Calibration
            // 
            resources.ApplyResources(this.button_Calibration, "button_Calibration");
            this.button_Calibration.BackColor = System.Drawing.Color.Gray;
            this.button_Calibration.Name = "button_Calibration";
            this.button_Calibration.TabStop = false;
            this.toolTip_Info.SetToolTip(this.button_Calibration, resources.GetString("button_Calibration.ToolTip"));
            this.button_Calibration.UseVisualStyleBackColor = false;
            this.button_Calibration.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // button_Commands
            // 
            resources.ApplyResources(this.button_Commands, "button_Commands");
            this.button_Commands.BackColor = System.Drawing.Color.Gray;
            this.button_Commands.Name = "button_Commands";
            this.button_Commands.TabStop = false;
            this.toolTip_Info.SetToolTip(this.button_Commands, resources.GetString("button_Commands.ToolTip"));
            this.button_Commands.UseVisualStyleBackColor = false;
            this.button_Commands.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // button_Properties
            // 
            resources.ApplyResources(this.button_Properties, "button_Properties");
            this.button_Properties.BackColor = System.Drawing.Color.Gray;
            this.button_Properties.Name = "button_Properties";
            this.button_Properties.TabStop = false;
            this.toolTip_Info.SetToolTip(this.button_Properties, resources.GetString("button_Properties.ToolTip"));
            this.button_Properties.UseVisualStyleBackColor = false;
            this.button_Properties.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // button_Network
            // 
            resources.ApplyResources(this.button_Network, "button_Network");
            this.button_Network.BackColor = System.Drawing.Color.Gray;
            this.button_Network.Name = "button_Network";
            this.button_Network.TabStop = false;
            this.toolTip_Info.SetToolTip(this.button_Network, resources.GetString("button_Network.ToolTip"));
            this.button_Network.UseVisualStyleBackColor = false;
            this.button_Network.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // button_Parameters
            // 
            resources.ApplyResources(this.button_Parameters, "button_Parameters");
            this.button_Parameters.BackColor = System.Drawing.Color.Gray;
            this.button_Parameters.Name = "button_Parameters";
            this.button_Parameters.TabStop = false;
            this.toolTip_Info.SetToolTip(this.button_Parameters, resources.GetString("button_Parameters.ToolTip"));
            this.button_Parameters.UseVisualStyleBackColor = false;
            this.button_Parameters.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // panel_Alarm
            // 
            resources.ApplyResources(this.panel_Alarm, "panel_Alarm");
            this.panel_Alarm.BackColor = System.Drawing.Color.DimGray;
            this.panel_Alarm.Controls.Add(this.label_Warning_AutoSetup);
            this.panel_Alarm.Controls.Add(this.label_Warning_ZeroSpan);
            this.panel_Alarm.Controls.Add(this.label_Warning_NoConnection);
            this.panel_Alarm.Name = "panel_Alarm";
            this.toolTip_Info.SetToolTip(this.panel_Alarm, resources.GetString("panel_Alarm.ToolTip"));
            // 
            // label_Warning_AutoSetup
            // 
            resources.ApplyResources(this.label_Warning_AutoSetup, "label_Warning_AutoSetup");
            this.label_Warning_AutoSetup.BackColor = System.Drawing.Color.Red;
            this.label_Warning_AutoSetup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Warning_AutoSetup.Name = "label_Warning_AutoSetup";
            this.toolTip_Info.SetToolTip(this.label_Warning_AutoSetup, resources.GetString("label_Warning_AutoSetup.ToolTip"));
            // 
            // label_Warning_ZeroSpan
            // 
            resources.ApplyResources(this.label_Warning_ZeroSpan, "label_Warning_ZeroSpan");
            this.label_Warning_ZeroSpan.BackColor = System.Drawing.Color.Red;
            this.label_Warning_ZeroSpan.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Warning_ZeroSpan.Name = "label_Warning_ZeroSpan";
            this.toolTip_Info.SetToolTip(this.label_Warning_ZeroSpan, resources.GetString("label_Warning_ZeroSpan.ToolTip"));
            // 
            // label_Warning_NoConnection
            // 
            resources.ApplyResources(this.label_Warning_NoConnection, "label_Warning_NoConnection");
            this.label_Warning_NoConnection.BackColor = System.Drawing.Color.Red;
            this.label_Warning_NoConnection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Warning_NoConnection.Name = "label_Warning_NoConnection";
            this.toolTip_Info.SetToolTip(this.label_Warning_NoConnection, resources.GetString("label_Warning_NoConnection.ToolTip"));
            // 
            // panel_InfoBox
            // 
            resources.ApplyResources(this.panel_InfoBox, "panel_InfoBox");
            this.panel_InfoBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_InfoBox.Controls.Add(this.label_FamilyName);
            this.panel_InfoBox.Controls.Add(this.label_SecureLink);
            this.panel_InfoBox.Controls.Add(this.label_SerialNumberLabel);
            this.panel_InfoBox.Controls.Add(this.pictureBox_DeviceImage);
            this.panel_InfoBox.Name = "panel_InfoBox";
            this.toolTip_Info.SetToolTip(this.panel_InfoBox, resources.GetString("panel_InfoBox.ToolTip"));
            // 
            // label_FamilyName
            // 
            resources.ApplyResources(this.label_FamilyName, "label_FamilyName");
            this.label_FamilyName.Name = "label_FamilyName";
            this.toolTip_Info.SetToolTip(this.label_FamilyName, resources.GetString("label_FamilyName.ToolTip"));
            // 
            // label_SecureLink
            // 
            resources.ApplyResources(this.label_SecureLink, "label_SecureLink");
            this.label_SecureLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_SecureLink.Name = "label_SecureLink";
            this.toolTip_Info.SetToolTip(this.label_SecureLink, resources.GetString("label_SecureLink.ToolTip"));
            this.label_SecureLink.Click += new System.EventHandler(this.label_SecureLink_Click);
            // 
            // label_SerialNumberLabel
            // 
            resources.ApplyResources(this.label_SerialNumberLabel, "label_SerialNumberLabel");
            this.label_SerialNumberLabel.Name = "label_SerialNumberLabel";
            this.toolTip_Info.SetToolTip(this.label_SerialNumberLabel, resources.GetString("label_SerialNumberLabel.ToolTip"));
            // 
            // pictureBox_DeviceImage
            // 
            resources.ApplyResources(this.pictureBox_DeviceImage, "pictureBox_DeviceImage");
            this.pictureBox_DeviceImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_DeviceImage.Name = "pictureBox_DeviceImage";
            this.pictureBox_DeviceImage.TabStop = false;
            this.toolTip_Info.SetToolTip(this.pictureBox_DeviceImage, resources.GetString("pictureBox_DeviceImage.ToolTip"));
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.BackColor = System.Drawing.Color.Gray;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainToolStripMenuItem,
            this.deviceToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.toolStripMenuItem1});
            this.menuStrip1.Name = "menuStrip1";
            this.toolTip_Info.SetToolTip(this.menuStrip1, resources.GetString("menuStrip1.ToolTip"));
            // 
            // mainToolStripMenuItem
            // 
            resources.ApplyResources(this.mainToolStripMenuItem, "mainToolStripMenuItem");
            this.mainToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem});
            this.mainToolStripMenuItem.Name = "mainToolStripMenuItem";
            this.mainToolStripMenuItem.DropDownClosed += new System.EventHandler(this.mainToolStripMenuItem_DropDownClosed);
            this.mainToolStripMenuItem.DropDownOpened += new System.EventHandler(this.mainToolStripMenuItem_DropDownOpened);
            // 
            // closeToolStripMenuItem
            // 
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // deviceToolStripMenuItem
            // 
            resources.ApplyResources(this.deviceToolStripMenuItem, "deviceToolStripMenuItem");
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveDeviceParametersToFileToolStripMenuItem,
            this.importDeviceParametersFromFileToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.DropDownClosed += new System.EventHandler(this.deviceToolStripMenuItem_DropDownClosed);
            this.deviceToolStripMenuItem.DropDownOpened += new System.EventHandler(this.deviceToolStripMenuItem_DropDownOpened);
            // 
            // saveDeviceParametersToFileToolStripMenuItem
            // 
            resources.ApplyResources(this.saveDeviceParametersToFileToolStripMenuItem, "saveDeviceParametersToFileToolStripMenuItem");
            this.saveDeviceParametersToFileToolStripMenuItem.Name = "saveDeviceParametersToFileToolStripMenuItem";
            this.saveDeviceParametersToFileToolStripMenuItem.Click += new System.EventHandler(this.saveDeviceParametersToFileToolStripMenuItem_Click);
            // 
            // importDeviceParametersFromFileToolStripMenuItem
            // 
            resources.ApplyResources(this.importDeviceParametersFromFileToolStripMenuItem, "importDeviceParametersFromFileToolStripMenuItem");
            this.importDeviceParametersFromFileToolStripMenuItem.Name = "importDeviceParametersFromFileToolStripMenuItem";
            this.importDeviceParametersFromFileToolStripMenuItem.Click += new System.EventHandler(this.importDeviceParametersFromFileToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            // 
            // optionsToolStripMenuItem
            // 
            resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoToolStripMenuItem,
            this.manualToolStripMenuItem,
            this.CheckForUpdatesToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.DropDownClosed += new System.EventHandler(this.toolStripMenuItem1_DropDownClosed);
            this.toolStripMenuItem1.DropDownOpened += new System.EventHandler(this.toolStripMenuItem1_DropDownOpened);
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // infoToolStripMenuItem
            // 
            resources.ApplyResources(this.infoToolStripMenuItem, "infoToolStripMenuItem");
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // manualToolStripMenuItem
            // 
            resources.ApplyResources(this.manualToolStripMenuItem, "manualToolStripMenuItem");
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Click += new System.EventHandler(this.manualToolStripMenuItem_Click);
            // 
            // CheckForUpdatesToolStripMenuItem
            // 
            resources.ApplyResources(this.CheckForUpdatesToolStripMenuItem, "CheckForUpdatesToolStripMenuItem");
            this.CheckForUpdatesToolStripMenuItem.Name = "CheckForUpdatesToolStripMenuItem";
            this.CheckForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.CheckForUpdatesToolStripMenuItem_Click);
            // 
            // toolTip_Info
            // 
            this.toolTip_Info.AutomaticDelay = 0;
            this.toolTip_Info.AutoPopDelay = 32000;
            this.toolTip_Info.InitialDelay = 0;
            this.toolTip_Info.ReshowDelay = 0;
            this.toolTip_Info.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip_Info.ToolTipTitle = "Info:";
            // 
            // MainWindowForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.HelpButton = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainWindowForm";
            this.toolTip_Info.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.MainWindowForm_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindowForm_FormClosing);
            this.Load += new System.EventHandler(this.MainWindowForm_Load);
            this.Shown += new System.EventHandler(this.MainWindowForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel_TabControl.ResumeLayout(false);
            this.panel_TabControl.PerformLayout();
            this.panel_Calibration.ResumeLayout(false);
            this.panel_Multipoint.ResumeLayout(false);
            this.panel_Multipoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_mgCalibration)).EndInit();
            this.groupBox_Regression.ResumeLayout(false);
            this.groupBox_Regression.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_mACalibration)).EndInit();
            this.panel_Network.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel_Network_Device.ResumeLayout(false);
            this.panel_Network_Device.PerformLayout();
            this.panel_Network_Router.ResumeLayout(false);
            this.panel_Network_Router.PerformLayout();
            this.panel_Commands.ResumeLayout(false);
            this.groupBox_ZeroSpan.ResumeLayout(false);
            this.groupBox_ZeroSpan.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.panel_Parameters.ResumeLayout(false);
            this.tableLayoutPanel_Parameters.ResumeLayout(false);
            this.tableLayoutPanel_Parameters.PerformLayout();
            this.groupBox_Relay1.ResumeLayout(false);
            this.groupBox_Relay1.PerformLayout();
            this.groupBox_Relay2.ResumeLayout(false);
            this.groupBox_Relay2.PerformLayout();
            this.groupBox_mA.ResumeLayout(false);
            this.groupBox_mA.PerformLayout();
            this.panel_Properties.ResumeLayout(false);
            this.panel_Properties.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBox_Features.ResumeLayout(false);
            this.groupBox_Features.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Features_NumberOfPolls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Features_PollPeriod)).EndInit();
            this.groupBox_Device.ResumeLayout(false);
            this.groupBox_Device.PerformLayout();
            this.groupBox_Channels.ResumeLayout(false);
            this.groupBox_USB.ResumeLayout(false);
            this.groupBox_USB.PerformLayout();
            this.groupBox_RS485_0.ResumeLayout(false);
            this.groupBox_RS485_0.PerformLayout();
            this.groupBox_RS485_1.ResumeLayout(false);
            this.groupBox_RS485_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ModbusSlaveId1)).EndInit();
            this.groupBox_RS485_2.ResumeLayout(false);
            this.groupBox_RS485_2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ModbusSlaveId2)).EndInit();
            this.groupBox_Access.ResumeLayout(false);
            this.groupBox_Access.PerformLayout();
            this.groupBox_Info.ResumeLayout(false);
            this.groupBox_Info.PerformLayout();
            this.panel_Measurement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.panel_MeasurementControl.ResumeLayout(false);
            this.panel_MeasurementControl.PerformLayout();
            this.panel_TabButtons.ResumeLayout(false);
            this.panel_Alarm.ResumeLayout(false);
            this.panel_InfoBox.ResumeLayout(false);
            this.panel_InfoBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_DeviceImage)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Devices;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label_Warning_E6;
        private System.Windows.Forms.Label label_Warning_E5;
        private System.Windows.Forms.Label label_Warning_E4;
        private System.Windows.Forms.Label label_Warning_E3;
        private System.Windows.Forms.Label label_Warning_E2;
        private System.Windows.Forms.Label label_Warning_E1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel_TabControl;
        private System.Windows.Forms.Panel panel_Calibration;
        private System.Windows.Forms.Panel panel_Multipoint;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_mgCalibration;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label_Calibration_mgPointCount;
        private System.Windows.Forms.ListBox listBox_CalibrationMG;
        private System.Windows.Forms.Button button_ReadCalibration;
        private System.Windows.Forms.GroupBox groupBox_Regression;
        private System.Windows.Forms.Button button_ResetRegressionParameters;
        private System.Windows.Forms.Button button_CalculateByRegression;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBox_Calibration_RegressionB;
        private System.Windows.Forms.TextBox textBox_Calibration_RegressionA;
        private System.Windows.Forms.CheckBox cb_Calibration_Multipoint;
        private System.Windows.Forms.Button button_SaveCalibration;
        private System.Windows.Forms.Button button_Multipoint_Remove;
        private System.Windows.Forms.Button button_MultipointAdd;
        private System.Windows.Forms.TextBox textBox_Calibration_MultipointMg;
        private System.Windows.Forms.TextBox textBox_Calibration_MultipointValue;
        private System.Windows.Forms.ListBox listBox_CalibrationIEU;
        private System.Windows.Forms.Label label_Calibrationmg;
        private System.Windows.Forms.Label label_CalibrationIEU;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_mACalibration;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label_Calibration_mAFirstTitle;
        private System.Windows.Forms.Label label_Calibration_mAPointCount;
        private System.Windows.Forms.ListBox listBox_mACalibrationMA;
        private System.Windows.Forms.Button button_mAOutputRemove;
        private System.Windows.Forms.Button button_mAOutputAdd;
        private System.Windows.Forms.ListBox listBox_mACalibrationMeasurement;
        private System.Windows.Forms.Button button_ReadmAOutput;
        private System.Windows.Forms.Button button_SavemAOutput;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label_mACalibration_IEUmg;
        private System.Windows.Forms.TextBox textBox_Calibration_mAMeasurement;
        private System.Windows.Forms.TextBox textBox_Calibration_mAValue;
        private System.Windows.Forms.Panel panel_Network;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel_Network_Device;
        private System.Windows.Forms.Button button_Network_Disconnect;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel_Network_Router;
        private System.Windows.Forms.Button button_Network_ClearRoutingTable;
        private System.Windows.Forms.Button button_Network_ScanNetwork;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Network;
        private System.Windows.Forms.Panel panel_Commands;
        private System.Windows.Forms.GroupBox groupBox_ZeroSpan;
        private System.Windows.Forms.Label label_ZeroSpanIntervalInfo;
        private System.Windows.Forms.Label label_Commands_ZeroSpanRunning;
        private System.Windows.Forms.Button button_Commands_ZeroSpanStart;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button button_ReadZSResults;
        private System.Windows.Forms.TextBox textBox_Commands_SpanDifference;
        private System.Windows.Forms.TextBox textBox_Commands_ZeroDifference;
        private System.Windows.Forms.TextBox textBox_Commands_SpanResult;
        private System.Windows.Forms.TextBox textBox_Commands_ZeroResult;
        private System.Windows.Forms.TextBox textBox_Commands_SpanReference;
        private System.Windows.Forms.TextBox textBox_Commands_ZeroReference;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label_Commands_SpanAlarm;
        private System.Windows.Forms.Label label_Commands_ZeroAlarm;
        private System.Windows.Forms.Button button_Commands_ZeroSpanRead;
        private System.Windows.Forms.Button button_Commands_ZeroSpanSave;
        private System.Windows.Forms.Label label_Commands_ZeroSpanTime;
        private System.Windows.Forms.TextBox textBox_Commands_ZeroSpanTime;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label_Commands_AutoSetupRunning;
        private System.Windows.Forms.Label label_AutoSetupTime;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button button_Commands_AutoSetupStop;
        private System.Windows.Forms.Button button_Commands_AutoSetupRun;
        private System.Windows.Forms.Button button_Commands_AutoSetupRead;
        private System.Windows.Forms.Button button_Commands_AutoSetupSave;
        private System.Windows.Forms.TextBox textBox_Commands_FactormA;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBox_Commands_FactorLimitB;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBox_Commands_FactorLimitA;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label_Commands_AutoSetupPercentage;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button button_Commands_Disconnect;
        private System.Windows.Forms.Button button_Commands_Reset;
        private System.Windows.Forms.Button button_Commands_Identify;
        private System.Windows.Forms.Panel panel_Parameters;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Parameters;
        private System.Windows.Forms.TextBox textBox_OutputsLabel;
        private System.Windows.Forms.TextBox textBox_DeviceName;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox_AveragingTime;
        private System.Windows.Forms.TextBox textBox_AveragingTimeLabel;
        private System.Windows.Forms.GroupBox groupBox_Relay1;
        private System.Windows.Forms.RadioButton radioButton_Relay1Off;
        private System.Windows.Forms.RadioButton radioButton_Relay1On;
        private System.Windows.Forms.RadioButton radioButton_Relay1Auto;
        private System.Windows.Forms.GroupBox groupBox_Relay2;
        private System.Windows.Forms.RadioButton radioButton_Relay2Off;
        private System.Windows.Forms.RadioButton radioButton_Relay2On;
        private System.Windows.Forms.RadioButton radioButton_Relay2Auto;
        private System.Windows.Forms.GroupBox groupBox_mA;
        private System.Windows.Forms.TextBox textBox_mAFixedValue;
        private System.Windows.Forms.RadioButton radioButton_mAFixed;
        private System.Windows.Forms.RadioButton radioButton_mAAuto;
        private System.Windows.Forms.TextBox textBox_AlarmB;
        private System.Windows.Forms.TextBox textBox_AlarmA;
        private System.Windows.Forms.TextBox textBox_AlarmDelay;
        private System.Windows.Forms.TextBox textBox_AlarmDelayLabel;
        private System.Windows.Forms.CheckBox checkBox_FlowEnabled;
        private System.Windows.Forms.TextBox textBox_Flow4Label;
        private System.Windows.Forms.TextBox textBox_Flow20Label;
        private System.Windows.Forms.TextBox textBox_FlowSpeed4mA;
        private System.Windows.Forms.TextBox textBox_FlowSpeed20;
        private System.Windows.Forms.TextBox tb_AlarmALabel;
        private System.Windows.Forms.TextBox tb_AlarmBLabel;
        private System.Windows.Forms.Button button_AveragingTimeRead;
        private System.Windows.Forms.Button button_AveragingTimeSave;
        private System.Windows.Forms.Button button_NameRead;
        private System.Windows.Forms.Button button_NameSave;
        private System.Windows.Forms.Button button_RelaysSave;
        private System.Windows.Forms.Button button_RelaysRead;
        private System.Windows.Forms.Button button_AlarmDelaySave;
        private System.Windows.Forms.Button button_AlarmDelayRead;
        private System.Windows.Forms.Button button_AlarmsSave;
        private System.Windows.Forms.Button button_AlarmsRead;
        private System.Windows.Forms.Button button_FlowSave;
        private System.Windows.Forms.Button button_FlowRead;
        private System.Windows.Forms.Button button_ParametersSaveAll;
        private System.Windows.Forms.Button button_ParametersReadAll;
        private System.Windows.Forms.Panel panel_Properties;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button button_PropertiesReadAll;
        private System.Windows.Forms.Button button_PropertiesSaveAll;
        private System.Windows.Forms.GroupBox groupBox_Features;
        private System.Windows.Forms.Button button_PropertiesFeaturesSave;
        private System.Windows.Forms.Button button_PropertiesFeaturesRead;
        private System.Windows.Forms.Label label_NumberOfPolls;
        private System.Windows.Forms.Label label_PollPeriod;
        private System.Windows.Forms.NumericUpDown numericUpDown_Features_NumberOfPolls;
        private System.Windows.Forms.NumericUpDown numericUpDown_Features_PollPeriod;
        private System.Windows.Forms.CheckBox checkBox_Features_ModbusInterface;
        private System.Windows.Forms.CheckBox checkBox_Features_AutoSetup;
        private System.Windows.Forms.CheckBox checkBox_Features_mAControl;
        private System.Windows.Forms.GroupBox groupBox_Device;
        private System.Windows.Forms.Button button_PropertiesSensitivitySave;
        private System.Windows.Forms.Button button_PropertiesSensitivityRead;
        private System.Windows.Forms.Button button_PropertiesSerialSave;
        private System.Windows.Forms.Button button_PropertiesSerialRead;
        private System.Windows.Forms.Button button_PropertiesAddressSave;
        private System.Windows.Forms.Button button_PropertiesAddressRead;
        private System.Windows.Forms.Button button_PropertiesIDSave;
        private System.Windows.Forms.Button button_PropertiesIDRead;
        private System.Windows.Forms.Button button_PropertiesProgramDevice;
        private System.Windows.Forms.Button button_PropertiesDisconnectDevice;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox textBox_PropertiesSensitivityFactor;
        private System.Windows.Forms.TextBox textBox_PropertiesSerialNumber;
        private System.Windows.Forms.TextBox textBox_PropertiesDeviceAddress;
        private System.Windows.Forms.TextBox textBox_PropertiesID;
        private System.Windows.Forms.GroupBox groupBox_Channels;
        private System.Windows.Forms.GroupBox groupBox_USB;
        private System.Windows.Forms.Button button_Properties_USBSave;
        private System.Windows.Forms.Button button_Properties_USBRead;
        private System.Windows.Forms.RadioButton radioButton_USB_TextProtocol;
        private System.Windows.Forms.RadioButton radioButton_USB_SNTNetwork;
        private System.Windows.Forms.CheckBox checkBox_USB_Enabled;
        private System.Windows.Forms.GroupBox groupBox_RS485_0;
        private System.Windows.Forms.Button button_Properties_RS485_0_Save;
        private System.Windows.Forms.Button button_Properties_RS485_0_Read;
        private System.Windows.Forms.RadioButton radioButton_RS485_0_TextProtocol;
        private System.Windows.Forms.RadioButton radioButton_RS485_0_SNTProtocol;
        private System.Windows.Forms.GroupBox groupBox_RS485_1;
        private System.Windows.Forms.Label label_ModbusSlaveId;
        private System.Windows.Forms.NumericUpDown numericUpDown_ModbusSlaveId1;
        private System.Windows.Forms.Button button_Properties_RS485_1_Save;
        private System.Windows.Forms.Button button_Properties_RS485_1_Read;
        private System.Windows.Forms.ComboBox comboBox_RS485_1_StopBits;
        private System.Windows.Forms.ComboBox comboBox_RS485_1_Parity;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox comboBox_RS485_1_BaudRate;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.RadioButton radioButton_RS485_1_TextProtocol;
        private System.Windows.Forms.RadioButton radioButton_RS485_1_ModbusSlave;
        private System.Windows.Forms.RadioButton radioButton_RS485_1_SNTMaster;
        private System.Windows.Forms.RadioButton radioButton_RS485_1_SNTSlave;
        private System.Windows.Forms.GroupBox groupBox_RS485_2;
        private System.Windows.Forms.Label label_ModbusSlaveId2;
        private System.Windows.Forms.NumericUpDown numericUpDown_ModbusSlaveId2;
        private System.Windows.Forms.Button button_Properties_RS485_2_Save;
        private System.Windows.Forms.Button button_Properties_RS485_2_Read;
        private System.Windows.Forms.ComboBox comboBox_RS485_2_StopBits;
        private System.Windows.Forms.ComboBox comboBox_RS485_2_Parity;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox_RS485_2_BaudRate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton radioButton_RS485_2_TextProtocol;
        private System.Windows.Forms.RadioButton radioButton_RS485_2_ModbusSlave;
        private System.Windows.Forms.RadioButton radioButton_RS485_2_SNTMaster;
        private System.Windows.Forms.RadioButton radioButton_RS485_2_SNTSlave;
        private System.Windows.Forms.GroupBox groupBox_Access;
        private System.Windows.Forms.Label label_SNTPWChange;
        private System.Windows.Forms.Label label_DevicePWChange;
        private System.Windows.Forms.Button button_PropertiesZenvetroChange;
        private System.Windows.Forms.Button button_PropertiesZenvetroLock;
        private System.Windows.Forms.Button button_PropertiesLockChange;
        private System.Windows.Forms.Button button_PropertiesLock;
        private System.Windows.Forms.TextBox textBox_PropertiesZenvetroPasswordUpdate;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox textBox_PropertiesZenvetroPassword;
        private System.Windows.Forms.TextBox textBox_PropertiesLockPasswordUpdate;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox textBox_PropertiesLockPassword;
        private System.Windows.Forms.GroupBox groupBox_Info;
        private System.Windows.Forms.TextBox textBox_PropertiesFirmware;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel_Measurement;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Panel panel_MeasurementControl;
        private System.Windows.Forms.Button button_AverageToClipBoard;
        private System.Windows.Forms.Button button_Measurement_Y_to_mA;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label_GraphScale;
        private System.Windows.Forms.Label label_AverageValue;
        private System.Windows.Forms.Label label_CurrentValue;
        private System.Windows.Forms.Label label_CursorTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button_Measurement_ResetX;
        private System.Windows.Forms.Button button_Measurement_ResetY;
        private System.Windows.Forms.Label label_CursorValue;
        private System.Windows.Forms.Panel panel_TabButtons;
        private System.Windows.Forms.Button button_Measurement;
        private System.Windows.Forms.Button button_Calibration;
        private System.Windows.Forms.Button button_Commands;
        private System.Windows.Forms.Button button_Properties;
        private System.Windows.Forms.Button button_Network;
        private System.Windows.Forms.Button button_Parameters;
        private System.Windows.Forms.Panel panel_Alarm;
        private System.Windows.Forms.Label label_Warning_AutoSetup;
        private System.Windows.Forms.Label label_Warning_ZeroSpan;
        private System.Windows.Forms.Label label_Warning_NoConnection;
        private System.Windows.Forms.Panel panel_InfoBox;
        private System.Windows.Forms.Label label_FamilyName;
        private System.Windows.Forms.Label label_SecureLink;
        private System.Windows.Forms.Label label_SerialNumberLabel;
        private System.Windows.Forms.PictureBox pictureBox_DeviceImage;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mainToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveDeviceParametersToFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importDeviceParametersFromFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CheckForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip_Info;
    }
}
