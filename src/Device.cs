/*
 * Holds the state of one connected unit: its communication channels, calibration and mA tables,
 * relay, alarm and auto-setup settings, chart series and a measurement table. The constructor
 * seeds placeholder values (MinValue, -1, NaN) and a base list of property names, and the role
 * methods Router, MeasurementDevice and MonitorParameters append more names to that list.
 * SaveDeviceParametersToFile writes the settings as "Key: value" text.
 * ReadDeviceParametersFromFile parses that text, lets DeviceSettingsForm choose which pairs to
 * apply, and returns a 34-slot array in which null means "leave unchanged". GetmAValue and
 * GetMeasurementAt_mA_value interpolate piecewise-linearly between the mA tables in opposite
 * directions, and CalculateAlarms needs CalculateSlope, which it calls first.
 */
using System;
using System.Collections.Generic;
using Timer = System.Timers.Timer;

using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DustToolTest {
    /// <summary>
    /// One instance per unit. Most members are plain settable properties, so nothing here keeps
    /// them consistent with each other: counts, arrays and flags must be kept in step by whoever
    /// assigns them.
    /// </summary>
    public class Device {
        public bool Connected { get; set; }
        
        public DateTime LastMessage { get; set; }
        
        /// <summary>
        /// Starts with eight base names in the constructor. Router and MeasurementDevice both
        /// append "AlarmsStatus", "Statistics2b", "Channels" and "ModbusSlaveId", so calling both
        /// leaves those names in the list twice, because a List keeps duplicates.
        /// </summary>
        public List<string> PropertiesToSearch { get; set; }
        public string ParentDevice { get; set; }
        public string Root { get; set; }
        public int Address { get; set; }
        public string Route { get; set; }
        public Channel ComChannel { get; set; }
        public RFPowerControlValue RFTXPower { get; set; }
        public ComChannel Usart0 { get; set; }
        public ComChannel Usart1 { get; set; }
        public ComChannel Usart2 { get; set; }
        public ComChannel USB { get; set; }
        public ComChannel RF { get; set; }
        public BigInteger ID { get; set; }
        public string Serial { get; set; }
        public int AppId { get; set; }
        /// <summary>
        /// Backing field for Measurement. The constructor gives it three columns, "time"
        /// (DateTime), "tc" and "calib" (Double), so rows added elsewhere must match that shape.
        /// </summary>
        private DataTable _measurement;
        public DataTable Measurement {
            get { return _measurement; }
            set { _measurement = value; }
        }
        public DevType Type { get; set; }
        public double RegressionA { get; set; }
        public double RegressionB { get; set; }
        public bool MultiCalibration { get; set; }
        /// <summary>
        /// Number of entries in MultipointXValues and MultipointYValues that count. The arrays
        /// always have ten slots, and CalculateSlope reads only index 0 and index MultipointCount -
        /// 1.
        /// </summary>
        public int MultipointCount { get; set; }
        public int[] MultipointXValues { get; set; }
        public double[] MultipointYValues { get; set; }
        /// <summary>
        /// Number of valid points in mAXValues and mAYValues. Both interpolation methods return
        /// double.MinValue while this is below 2, and they index mACount - 1 and mACount - 2, so it
        /// must not exceed 10.
        /// </summary>
        public int mACount { get; set; }
        public double[] mAXValues { get; set; }
        public double[] mAYValues { get; set; }
        public bool Ready { get; set; }
        public string Name { get; set; }
        public double AveragingTime { get; set; }
        public int ReadRelayStatus { get; set; }
        /// <summary>
        /// Stays null until something assigns it. The save method writes an empty value in that
        /// case, and the reader skips an empty value.
        /// </summary>
        public byte[] SignalControlSource { get; set; }
        public bool Relay1Auto { get; set; }
        public bool Relay1On { get; set; }
        public int Relay1Status { get; set; }
        public bool Relay2Auto { get; set; }
        public bool Relay2On { get; set; }
        public int Relay2Status { get; set; }
        public bool mAFixed { get; set; }
        public bool mAMeasurement { get; set; }
        public double mAValue { get; set; }
        public int AlarmDelay { get; set; }
        public double AlarmALevel { get; set; }
        public double AlarmACalib { get; set; }
        public double AlarmAIEU { get; set; }
        public double AlarmBCalib { get; set; }
        public double AlarmBIEU { get; set; }
        public double AlarmBLevel { get; set; }
        public bool FlowEnabled { get; set; }
        public double FlowSpeedAt4mA { get; set; }
        public double FlowSpeedAt20mA { get; set; }
        public float AutoSetupFactorA { get; set; }
        public float AutoSetupFactorB { get; set; }
        public float AutoSetupFactor_mAH { get; set; }
        public float AutoSetupFactor_mAL { get; set; }
        public bool AccessLevel1 { get; set; }
        public bool AccessLevel2 { get; set; }
        public bool mAEnabled { get; set; }
        public bool AutoSetupEnabled { get; set; }
        public bool ModbusInterfaceEnabled { get; set; }
        public int PollPeriod { get; set; }
        public int PollNumber { get; set; }
        public int ModbusSlaveID { get; set; }
        public int SensitivityFactor { get; set; }
        public Dictionary<string, bool> AlarmDictionary { get; set; }
        public string FamilyName { get; set; }
        public Series TC { get; set; }
        public Series CALIB { get; set; }
        public Series mA { get; set; }
        public Series Warning { get; set; }
        public Series Alarm { get; set; }
        public string Firmware { get; set; }
        public string[] DeviceParents { get; set; }
        public int EchoCounter { get; set; }
        public double Slope { get; set; }
        public double Intercept { get; set; }
        public string mAFunction { get; set; }
        public uint receiveCountUSB { get; set; }
        /// <summary>
        /// Backing field for AutoSetupRunning. The property setter starts and stops _autoSetupTimer
        /// only when this value actually changes.
        /// </summary>
        bool autoSetupRunning;
        public bool AutoSetupRunning
        {
            get
            {
                return autoSetupRunning;
            }
            // Turning the flag on creates a new one-second timer and sets the countdown to
            // AveragingTime * 10 ticks. For example, an AveragingTime of 30 gives 300 ticks, which
            // is about 300 seconds. Turning it off stops and disposes the timer and sets the
            // countdown back to -1.
            set
            {
                // Without this guard, setting true twice would start a second timer and leak the
                // first. Setting false while already false would also touch _autoSetupTimer while
                // it is still null, which it is before the first start.
                if (value != autoSetupRunning)
                {
                    autoSetupRunning = value;
                    if (autoSetupRunning)
                    {
                        // A System.Timers.Timer raises Elapsed on a thread-pool thread, so
                        // AutoSetupTimeRemaining changes on a thread other than the one that set
                        // the flag.
                        _autoSetupTimer = new System.Timers.Timer(1000);
                        _autoSetupTimer.Elapsed += _autoSetupTimer_Elapsed;
                        _autoSetupTimer.Start();
                        // The first Elapsed comes a full interval after Start, so assigning the
                        // countdown after Start still happens before the first decrement.
                        AutoSetupTimeRemaining = (int)(AveragingTime * 10);
                    }
                    else
                    {
                        _autoSetupTimer.Stop();
                        _autoSetupTimer.Elapsed -= _autoSetupTimer_Elapsed;
                        _autoSetupTimer.Dispose();
                        AutoSetupTimeRemaining = -1;
                    }
                }
            }
        }
        public int USBCounter { get; set; }
        public int Usart0Counter { get; set; }
        public int Usart1Counter { get; set; }
        public int Usart2Counter { get; set; }
        /// <summary>
        /// Null until AutoSetupRunning first becomes true. Each later start replaces it with a new
        /// timer.
        /// </summary>
        Timer _autoSetupTimer;
        /// <summary>
        /// Counts the remaining time down by one on each tick while the flag is set. If a tick runs
        /// while the flag is false, it tears the timer down in the same way the setter does.
        /// </summary>
        private void _autoSetupTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if(AutoSetupRunning)
            {
                // The countdown stops at 0 and does not go negative. It stays at 0 until the flag
                // is cleared, because -1 is the value used for "not running".
                if (AutoSetupTimeRemaining > 0)
                    AutoSetupTimeRemaining--;
                else
                    AutoSetupTimeRemaining = 00;
            }
            else
            {
                _autoSetupTimer.Stop();
                _autoSetupTimer.Elapsed -= _autoSetupTimer_Elapsed;
                _autoSetupTimer.Dispose();
                AutoSetupTimeRemaining = -1;
            }
        }
        public bool AutoSetupFailed { get; set; }
        /// <summary>
        /// -1 while auto setup is not running; otherwise the number of one-second ticks left.
        /// </summary>
        public int AutoSetupTimeRemaining { get; set; }
        public ushort ZeroSpanTime { get; set; }
        public bool ZeroSpanRunning { get; set; }
        public bool ZeroSpanFailed { get; set; }
        /// <summary>
        /// The constructor allocates six entries for this.
        /// </summary>
        public uint[] ZeroSpanResults { get; set; }

        /// <summary>
        /// Some properties are assigned twice here, and the later assignment wins. Relay1Status and
        /// Relay2Status end at -1, mAValue ends at 4.0, and AlarmDelay, AlarmALevel, AlarmBLevel
        /// and the flow speeds keep their MinValue placeholders.
        /// </summary>
        public Device() {
            USBCounter = 0;
            Usart0Counter = 0;
            Usart1Counter = 0;
            Usart2Counter = 0;
            EchoCounter = 0;
            Firmware = "";
            SensitivityFactor = 0;

            // The default slave ID is 255. Nothing else in this class changes it.
            ModbusSlaveID = 255;
            // A new device starts out marked as connected and as having AccessLevel2.
            Connected = true;
            AccessLevel1 = false;
            AccessLevel2 = true;
            autoSetupRunning = false;
            AutoSetupTimeRemaining = -1;

            PropertiesToSearch = new List<string>();
            ZeroSpanResults = new uint[6];
            PropertiesToSearch.Add("Statistics2a");
            PropertiesToSearch.Add("TargetBoard");
            PropertiesToSearch.Add("AppId");
            PropertiesToSearch.Add("Name");
            PropertiesToSearch.Add("Access");
            PropertiesToSearch.Add("Serial");
            PropertiesToSearch.Add("Properties");
            PropertiesToSearch.Add("Firmware");

            AlarmDictionary = new Dictionary<string, bool>();
            // InitializeDictionary uses Dictionary.Add, which throws ArgumentException on a
            // duplicate key. It must therefore run only once per instance, and that happens here.
            InitializeDictionary();
            RegressionA = 0;
            RegressionB = 0;

            MultipointCount = 0;
            MultipointXValues = new int[10];
            MultipointYValues = new double[10];

            mACount = 0;
            mAXValues = new double[10];
            mAYValues = new double[10];

            // The USB receive count starts at uint.MaxValue, not 0.
            receiveCountUSB = uint.MaxValue;

            // Each ComChannel is built for its own Channel value, so these five objects cannot be
            // swapped with one another.
            Usart0 = new ComChannel(Channel.USART0);
            Usart1 = new ComChannel(Channel.USART1);
            Usart2 = new ComChannel(Channel.USART2);
            USB = new ComChannel(Channel.USB);
            RF = new ComChannel(Channel.RF);
            
            Name = "";
            // These MinValue placeholders remain until real values are assigned. If the device is
            // saved before then, they are written to the file as ordinary numbers.
            AveragingTime = double.MinValue;
            Relay1Status = int.MinValue;
            Relay2Status = int.MinValue;
            mAFixed = false;
            mAValue = int.MinValue;
            AlarmDelay = int.MinValue;
            AlarmALevel = int.MinValue;
            AlarmBLevel = int.MinValue;
            FlowEnabled = false;
            FlowSpeedAt4mA = int.MinValue;
            FlowSpeedAt20mA = int.MinValue;
            Ready = false;
            // Each device owns its own five chart series. Their X axes are typed as DateTime, so
            // any points added must use time stamps as X values.
            TC = new Series("tc") {
                Color = Color.Blue,
                ChartType = SeriesChartType.Line,
                XValueType = ChartValueType.DateTime
            };
            CALIB = new Series("Calib") {
                Color = Color.Aqua,
                ChartType = SeriesChartType.Line,
                XValueType = ChartValueType.DateTime
            };
            mA = new Series("mA") {
                Color = Color.Lime,
                ChartType = SeriesChartType.Line,
                XValueType = ChartValueType.DateTime
            };
            Warning = new Series("Warning") {
                Color = Color.Orange,
                ChartType = SeriesChartType.Line,
                XValueType = ChartValueType.DateTime
            };
            Alarm = new Series("Alarm") {
                Color = Color.Red,
                ChartType = SeriesChartType.Line,
                XValueType = ChartValueType.DateTime
            };
            // Default auto-setup factors. A file loaded through ReadDeviceParametersFromFile can
            // replace them through slots 30 to 33.
            AutoSetupFactorA = 5.0f;
            AutoSetupFactorB = 20.0f;
            AutoSetupFactor_mAH = 20.0f;
            AutoSetupFactor_mAL = 5.0f;
            Relay1Status = -1;
            Relay1Auto = false;
            Relay2Auto = false;
            Relay2Status = -1;
            mAFixed = false;
            mAMeasurement = false;
            mAValue = 4.0;
            // Slope and Intercept stay NaN until CalculateSlope runs with MultiCalibration set.
            Slope = double.NaN;
            Intercept = double.NaN;

            _measurement = new DataTable();
            _measurement.Columns.Add("time", typeof(DateTime));
            _measurement.Columns.Add("tc", typeof(Double));
            _measurement.Columns.Add("calib", typeof(Double));
        }

        /// <summary>
        /// Registers 24 alarm keys, all set to false. Lookups elsewhere must use these exact
        /// spellings, or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public void InitializeDictionary() {
            AlarmDictionary.Add("Signal1Output", false);
            AlarmDictionary.Add("Signal2Output", false);
            AlarmDictionary.Add("Signal3Output", false);
            AlarmDictionary.Add("Relay1Output", false);
            AlarmDictionary.Add("Relay2Output", false);
            AlarmDictionary.Add("Relay3Output", false);
            AlarmDictionary.Add("mANamurLow", false);
            AlarmDictionary.Add("mANamurHigh", false);
            AlarmDictionary.Add("Input1NamurHigh", false);
            AlarmDictionary.Add("Input1NamurLow", false);
            AlarmDictionary.Add("Input2NamurHigh", false);
            AlarmDictionary.Add("Input2NamurLow", false);
            AlarmDictionary.Add("Input3NamurHigh", false);
            AlarmDictionary.Add("Input3NamurLow", false);
            AlarmDictionary.Add("PeltierTemp", false);
            AlarmDictionary.Add("BoardTemp", false);
            AlarmDictionary.Add("Fan", false);
            AlarmDictionary.Add("Humidity", false);
            AlarmDictionary.Add("ADC", false);
            AlarmDictionary.Add("Zero", false);
            AlarmDictionary.Add("Span", false);
            AlarmDictionary.Add("GasFlow", false);
            AlarmDictionary.Add("BootCheck", false);
            AlarmDictionary.Add("AutoSetup", false);
        }

        /// <summary>
        /// Adds seven router-specific names and allocates DeviceParents with 256 null entries.
        /// Calling it again appends the names a second time and replaces the array.
        /// </summary>
        public void Router() {
            PropertiesToSearch.Add("ConnectedDeviceCount");
            PropertiesToSearch.Add("AlarmsStatus");
            PropertiesToSearch.Add("Statistics2b");
            PropertiesToSearch.Add("Channels");
            PropertiesToSearch.Add("ModbusSlaveId");
            PropertiesToSearch.Add("PollPeriod");
            PropertiesToSearch.Add("PollCount");
            DeviceParents = new string[256];
        }

        /// <summary>
        /// Adds 19 names for measuring units. "AlarmsStatus", "Statistics2b", "Channels" and
        /// "ModbusSlaveId" overlap with Router.
        /// </summary>
        public void MeasurementDevice() {
            PropertiesToSearch.Add("Calibration");
            PropertiesToSearch.Add("Multipoint_Count");
            PropertiesToSearch.Add("Multipoint_X");
            PropertiesToSearch.Add("Multipoint_Y");
            PropertiesToSearch.Add("mA_Count");
            PropertiesToSearch.Add("mA_X");
            PropertiesToSearch.Add("mA_Y");
            PropertiesToSearch.Add("Route");
            PropertiesToSearch.Add("AveragingTime");
            PropertiesToSearch.Add("RelayStatus");
            PropertiesToSearch.Add("I/O Status");
            PropertiesToSearch.Add("AlarmsStatus");
            PropertiesToSearch.Add("AlarmDelay");
            PropertiesToSearch.Add("AlarmLevels");
            PropertiesToSearch.Add("Statistics2b");
            PropertiesToSearch.Add("AutoSetupmA");
            PropertiesToSearch.Add("AutoSetupAB");
            PropertiesToSearch.Add("Channels");
            PropertiesToSearch.Add("ModbusSlaveId");
        }

        public void Repeater() {

        }

        /// <summary>
        /// Adds eight regression, flow and zero/span names on top of whatever the role methods have
        /// already added.
        /// </summary>
        public void MonitorParameters() {
            PropertiesToSearch.Add("RegressionA");
            PropertiesToSearch.Add("RegressionB");
            PropertiesToSearch.Add("FlowSpeedAt4mA");
            PropertiesToSearch.Add("FlowSpeedAt20mA");
            PropertiesToSearch.Add("ZeroReference");
            PropertiesToSearch.Add("ZeroResult");
            PropertiesToSearch.Add("SpanReference");
            PropertiesToSearch.Add("SpanResult");
        }

        /// <summary>
        /// Writes "Key: value" lines. ReadDeviceParametersFromFile splits each line on the first ":
        /// " pair, so values must not contain ": ". Arrays are joined with '-', so a negative array
        /// entry would add a split point on reload. Numbers use the current culture, and the reader
        /// parses with the same culture.
        /// </summary>
        public void SaveDeviceParametersToFile() {
            // Each key written below must match the matching case label in
            // ReadDeviceParametersFromFile exactly, including its capitals. For example,
            // "MultiPointCount" here matches case "MultiPointCount" there. A renamed key would
            // still load, but the reader would ignore it.
            StringBuilder sb = new StringBuilder("");
            // This must stay the first line. The reader accepts a file only when lines[0] starts
            // with "AppID:".
            sb.AppendLine("AppID: " + AppId.ToString());
            sb.AppendLine("DevType: " + Type.ToString());
            sb.AppendLine("RegressionA: " + RegressionA);
            sb.AppendLine("RegressionB: " + RegressionB);
            sb.AppendLine("MultiCalibration: " + MultiCalibration);
            sb.AppendLine("MultiPointCount: " + MultipointCount);
            // All ten slots are written, including those beyond MultipointCount, because the
            // reader always parses exactly ten entries.
            sb.AppendLine("MultiPointXValues: " + string.Join("-", MultipointXValues));
            // These doubles come back as integer hundredths. For example, a saved 1.234 becomes
            // Math.Round(123.4) = 123 in the array the reader returns.
            sb.AppendLine("MultiPointYValues: " + string.Join("-", MultipointYValues));
            sb.AppendLine("mACount: " + mACount);
            sb.AppendLine("mAXValues: " + string.Join("-", mAXValues));
            sb.AppendLine("mAYValues: " + string.Join("-", mAYValues));
            sb.AppendLine("Name: " + Name);
            // The reader turns this into integer tenths. For example, 30.5 becomes 305.
            sb.AppendLine("AveragingTime: " + AveragingTime);
            sb.AppendLine("SignalControlSource: " + (SignalControlSource == null ? "" : string.Join("-", SignalControlSource)));
            sb.AppendLine("Relay1Auto: " + Relay1Auto);
            sb.AppendLine("Relay1On: " + Relay1On);
            sb.AppendLine("Relay1Status: " + Relay1Status);
            sb.AppendLine("Relay2Auto: " + Relay2Auto);
            sb.AppendLine("Relay2On: " + Relay2On);
            sb.AppendLine("Relay2Status: " + Relay2Status);
            sb.AppendLine("mAFixed: " + mAFixed);
            sb.AppendLine("mAMeasurement: " + mAMeasurement);
            sb.AppendLine("AlarmDelay: " + AlarmDelay);
            sb.AppendLine("AlarmALevel: " + AlarmALevel);
            sb.AppendLine("AlarmACalib: " + AlarmACalib);
            sb.AppendLine("AlarmAIEU: " + AlarmAIEU);
            sb.AppendLine("AlarmBLevel: " + AlarmBLevel);
            sb.AppendLine("AlarmBCalib: " + AlarmBCalib);
            sb.AppendLine("AlarmBIEU: " + AlarmBIEU);
            sb.AppendLine("FlowEnabled: " + FlowEnabled);
            sb.AppendLine("FlowSpeedAt4mA: " + FlowSpeedAt4mA);
            sb.AppendLine("FlowSpeedAt20mA: " + FlowSpeedAt20mA);
            sb.AppendLine("AutoSetupFactorA: " + AutoSetupFactorA);
            sb.AppendLine("AutoSetupFactorB: " + AutoSetupFactorB);
            sb.AppendLine("AutoSetupFactor_mAH: " + AutoSetupFactor_mAH);
            sb.AppendLine("AutoSetupFactor_mAL: " + AutoSetupFactor_mAL);

            // The reader drops blank lines and the dashed line because they contain no ": ". The
            // Firmware line below does contain ": ", so it is parsed, but no case in the reader's
            // switch handles it.
            sb.AppendLine("");
            sb.AppendLine("------------------------------------------------------");
            sb.AppendLine("");
            sb.AppendLine("FOLLOWING VARIABLES ARE NOT READ TO THE DEVICE");
            sb.AppendLine("");

            sb.AppendLine("Firmware: " + Firmware);
            sb.AppendLine("");

            //SaveFileDialog to ask filename and location
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "Please select location for parameter file.";
            sfd.Filter = "Dust Tool Device Settings file|*.dtds";
            sfd.ShowDialog();

            //Write to a text file.
            if (sfd.FileName != "")
                File.WriteAllText(sfd.FileName, sb.ToString());

        }

        /// <summary>
        /// The slots are fixed: 0-1 hold RegressionA/B, 2 MultiCalibration, 3 MultipointCount, 4-5
        /// the multipoint X/Y arrays, 6-8 mACount and the mA X/Y arrays, 9 Name, 10 AveragingTime
        /// in tenths, 11 SignalControlSource, 12-17 the relays, 18-19 the mA flags, 20-26 the alarm
        /// values, 27-29 the flow values and 30-33 the auto-setup factors. A slot left null was not
        /// chosen or could not be parsed.
        /// </summary>
        public object[] ReadDeviceParametersFromFile() {
            object[] values = new object[34] {
        null, null, null, null, null, null, null, null,
        null, null, null, null, null, null, null, null,
        null, null, null, null, null, null, null, null,
        null, null, null, null, null, null, null, null,
        null, null };

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Dust Tool Device Settings file|*.dtds";
            ofd.Title = "Please select device parameter text file.";
            // If the dialog is cancelled, or the file is rejected below, all 34 slots are returned
            // as null.
            if (ofd.ShowDialog() == DialogResult.OK && ofd.FileName != "") {
                //first line appId, second devtype
                string[] lines = File.ReadAllLines(ofd.FileName);
                // An empty file has no lines[0], so this indexing throws IndexOutOfRangeException
                // before the header check.
                Console.WriteLine(lines[0]);

                // Files whose first line does not start with "AppID:" are ignored without any
                // message.
                if (lines[0].StartsWith("AppID:")) {
                    Dictionary<string, string> result_dict = new Dictionary<string, string>();
                    foreach(string s in lines)
                    {
                        // Only "Key: value" lines are kept. Blank lines, the separator and the
                        // section heading are skipped.
                        if(s.Contains(": "))
                        {
                            string[] parts = s.Split(new string[] { ": " }, StringSplitOptions.None);
                            // Dictionary.Add throws ArgumentException if a key appears twice in
                            // the file.
                            result_dict.Add(parts[0], parts[1]);   
                        }
                    }

                    // The form receives this device and every parsed pair. After OK, the loop
                    // below applies only the pairs the form exposes through
                    // ParametersToReadDictionary.
                    DeviceSettingsForm dsf = new DeviceSettingsForm(this, result_dict);

                    DialogResult result = dsf.ShowDialog();

                    Console.WriteLine("Result: " + result.ToString());

                    if (result == DialogResult.OK) {
                        //Only change things that were read properly from file
                        Console.WriteLine("Values to change:");
                        // Some cases use TryParse with continue, which skips to the next pair and
                        // leaves the slot null. The others use Parse, which throws FormatException
                        // on bad text and ends the whole read without returning any slots.
                        foreach (KeyValuePair<string, string> pair in dsf.ParametersToReadDictionary) {
                            Console.WriteLine(pair.Key + ": " + pair.Value);
                            switch (pair.Key) {
                                case "AppID":
                                    int.Parse(pair.Value);
                                    break;
                                //NO SUPPORT FOR REWRITING DEVTYPE
                                case "DevType: ":
                                    break;
                                case "RegressionA":
                                    double valueA;
                                    // This continue applies to the foreach, not to the switch, so
                                    // the bad value is skipped and the loop goes on with the next
                                    // pair.
                                    if (!double.TryParse(pair.Value, out valueA)) continue;
                                    values[0] = valueA;
                                    break;
                                case "RegressionB":
                                    double valueB;
                                    if (!double.TryParse(pair.Value, out valueB)) continue;
                                    values[1] = valueB;
                                    break;
                                case "MultiCalibration":
                                    bool multival;
                                    if (!bool.TryParse(pair.Value, out multival)) continue;
                                    values[2] = multival;
                                    break;
                                case "MultiPointCount":
                                    int mpCount;
                                    if (!int.TryParse(pair.Value, out mpCount)) continue;
                                    values[3] = mpCount;
                                    break;
                                case "MultiPointXValues":
                                    // Exactly ten '-' separated entries are expected. Fewer throw
                                    // IndexOutOfRangeException, and any extra entries are ignored.
                                    var xvalsparse = pair.Value.Split('-');
                                    var xvals = new int[10];
                                    for (int i = 0; i < 10; i++)
                                        xvals[i] = int.Parse(xvalsparse[i]);
                                    values[4] = xvals;
                                    break;
                                case "MultiPointYValues":
                                    var yvalsparse = pair.Value.Split('-');
                                    // Y values are stored as integer hundredths. For example,
                                    // "12.34" gives 1234.
                                    var yvals = new int[10];
                                    for (int i = 0; i < 10; i++)
                                        yvals[i] = (int)Math.Round(100.0 * double.Parse(yvalsparse[i]));
                                    values[5] = yvals;
                                    break;
                                case "mACount":
                                    int mACount;
                                    if (!int.TryParse(pair.Value, out mACount)) continue;
                                    values[6] = mACount;
                                    break;
                                case "mAXValues":
                                    var mAxvalsparse = pair.Value.Split('-');
                                    var mAxvals = new int[10];
                                    // mA X values are scaled by 100 only when multi-calibration is
                                    // on. If the file's MultiCalibration pair was applied earlier
                                    // in this loop, slot 2 decides; otherwise the device's current
                                    // property does. For example, "4.6" gives 460 when scaled and
                                    // 5 when not.
                                    bool x100 = (values[2] == null ? MultiCalibration : (bool)values[2]);
                                    for (int i = 0; i < 10; i++)
                                        mAxvals[i] = (int)Math.Round(double.Parse(mAxvalsparse[i]) * (x100 ? 100.0 : 1));
                                    values[7] = mAxvals;
                                    break;
                                case "mAYValues":
                                    var mAyvalsparse = pair.Value.Split('-');
                                    var mAyvals = new int[10];
                                    for (int i = 0; i < 10; i++)
                                        mAyvals[i] = (int)Math.Round(double.Parse(mAyvalsparse[i]) * 100.0);
                                    values[8] = mAyvals;
                                    break;
                                case "Name":
                                    values[9] = pair.Value;
                                    break;
                                case "AveragingTime":
                                    double avTime;
                                    if (!double.TryParse(pair.Value, out avTime)) continue;
                                    // For example, 30.5 seconds becomes 305. Math.Round uses
                                    // banker's rounding, so a value of 0.25 becomes 2, not 3.
                                    values[10] = (int)Math.Round(avTime * 10);
                                    break;
                                case "SignalControlSource":
                                    if (pair.Value == "") continue;
                                    var signalsources = pair.Value.Split('-');
                                    // Unlike the fixed ten-entry arrays, this takes as many bytes
                                    // as the file lists. An empty value (saved while the source
                                    // was unknown) leaves the source unchanged.
                                    var ss = new byte[signalsources.Length];
                                    for (int i = 0; i < signalsources.Length; i++)
                                        ss[i] = byte.Parse(signalsources[i]);
                                    values[11] = ss;
                                    break;
                                case "Relay1Auto":
                                    // bool.Parse accepts "True" and "False" in any case, which
                                    // matches what bool.ToString wrote.
                                    values[12] = bool.Parse(pair.Value);
                                    break;
                                case "Relay1On":
                                    values[13] = bool.Parse(pair.Value);
                                    break;
                                case "Relay1Status":
                                    values[14] = int.Parse(pair.Value);
                                    break;
                                case "Relay2Auto":
                                    values[15] = bool.Parse(pair.Value);
                                    break;
                                case "Relay2On":
                                    values[16] = bool.Parse(pair.Value);
                                    break;
                                case "Relay2Status":
                                    values[17] = int.Parse(pair.Value);
                                    break;
                                case "mAFixed":
                                    values[18] = bool.Parse(pair.Value);
                                    break;
                                case "mAMeasurement":
                                    values[19] = bool.Parse(pair.Value);
                                    break;
                                case "AlarmDelay":
                                    values[20] = int.Parse(pair.Value);
                                    break;
                                case "AlarmALevel":
                                    values[21] = double.Parse(pair.Value);
                                    break;
                                case "AlarmACalib":
                                    values[22] = double.Parse(pair.Value);
                                    break;
                                case "AlarmAIEU":
                                    values[23] = double.Parse(pair.Value);
                                    break;
                                case "AlarmBLevel":
                                    values[24] = double.Parse(pair.Value);
                                    break;
                                case "AlarmBCalib":
                                    values[25] = double.Parse(pair.Value);
                                    break;
                                case "AlarmBIEU":
                                    values[26] = double.Parse(pair.Value);
                                    break;
                                case "FlowEnabled":
                                    values[27] = bool.Parse(pair.Value);
                                    break;
                                case "FlowSpeedAt4mA":
                                    // The flow speeds are narrowed from double to float, so they
                                    // can lose precision compared with the saved text.
                                    values[28] = (float)double.Parse(pair.Value);
                                    break;
                                case "FlowSpeedAt20mA":
                                    values[29] = (float)double.Parse(pair.Value);
                                    break;
                                case "AutoSetupFactorA":
                                    values[30] = float.Parse(pair.Value);
                                    break;
                                case "AutoSetupFactorB":
                                    values[31] = float.Parse(pair.Value);
                                    break;
                                case "AutoSetupFactor_mAH":
                                    values[32] = float.Parse(pair.Value);
                                    break;
                                case "AutoSetupFactor_mAL":
                                    values[33] = float.Parse(pair.Value);
                                    break;
                                case "ModbusSlaveID":
                                    break;
                                default:
                                    break;

                            }
                        }
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// Fits one straight line through the first and last multipoint entries, and the middle
        /// points have no effect. Example: with X {0, 100}, Y {0.0, 50.0} and a count of 2, the
        /// slope is 50 / 100 = 0.5 and the intercept is 50 - 0.5 * 100 = 0.
        /// </summary>
        public void CalculateSlope() {
            if (!MultiCalibration) {
                Slope = double.NaN;
                Intercept = double.NaN;
                return;
            }

            //y=kx+b
            Slope = (MultipointYValues[MultipointCount - 1] - MultipointYValues[0]) / (MultipointXValues[MultipointCount - 1] - MultipointXValues[0]);
            //b=y-kx
            Intercept = MultipointYValues[MultipointCount - 1] - (Slope * MultipointXValues[MultipointCount - 1]);
        }

        public void CalculateMAFunction() {
            mAFunction = "";
        }

        /// <summary>
        /// Converts a measurement to mA with piecewise-linear interpolation over the first mACount
        /// points. Example: with mAX {0, 100} and mAY {4, 20}, a measurement of 50 uses m = 16 /
        /// 100 = 0.16 and b = 20 - 16 = 4, which gives 12.
        /// </summary>
        public double GetmAValue(double measurement) {
            double m = double.MinValue; ;
            double b = double.MinValue; ;

            // With fewer than two points no line exists, so double.MinValue is returned as a
            // sentinel that callers must check.
            if (mACount < 2)
                return double.MinValue;

            // Values at or below the first X extend the first segment. In the example above, -10
            // gives 0.16 * -10 + 4 = 2.4.
            if (measurement <= mAXValues[0]) {
                //y=kx+b
                m = (mAYValues[1] - mAYValues[0]) / (mAXValues[1] - mAXValues[0]);
                b = mAYValues[1] - m * mAXValues[1];
            } else if (measurement >= mAXValues[mACount - 1]) {
                //y=kx+b
                m = (mAYValues[mACount - 1] - mAYValues[mACount - 2]) / (mAXValues[mACount - 1] - mAXValues[mACount - 2]);
                b = mAYValues[mACount - 1] - m * mAXValues[mACount - 1];
            } else {
                // This scan assumes the X values are in ascending order. At a shared boundary the
                // earlier segment wins, and both segments give the same value there.
                for (int i = 0; i < mACount - 1; i++) {
                    if (mAXValues[i] <= measurement && mAXValues[i + 1] >= measurement) {
                        m = (mAYValues[i + 1] - mAYValues[i]) / (mAXValues[i + 1] - mAXValues[i]);
                        b = mAYValues[i + 1] - m * mAXValues[i + 1];
                        break;
                    }
                }
            }


            // m keeps its MinValue start only if no segment matched, for example when X is not
            // ascending or the measurement is NaN. In that case a single line through the first
            // and last points is used.
            if (m == double.MinValue) {
                m = (mAYValues[mACount - 1] - mAYValues[0]) / (mAXValues[mACount - 1] - mAXValues[0]);
                b = mAYValues[mACount - 1] - m * mAXValues[mACount - 1];
            }

            return m * measurement + b;

        }

        /// <summary>
        /// Inverse of GetmAValue: mA back to measurement. Below 2 mA, or with fewer than two
        /// points, the result is MinValue. The exact-match scan runs over all ten slots, not just
        /// the first mACount.
        /// </summary>
        public double GetMeasurementAt_mA_value(double mA) {
            // y = mx + b
            double m = double.MinValue; ;
            double b = double.MinValue; ;

            if (mA < 2.0 || mACount < 2)
                return double.MinValue;

            // The exact-match step returns a table X value without dividing. With the
            // constructor's zeroed spare slots, the 2 mA floor above keeps unused entries from
            // matching.
            for (int i = 0; i < mAYValues.Length; i++) {
                if (mA == mAYValues[i]) {
                    return mAXValues[i];
                }
            }

            if (mA < mAYValues[0]) {
                //y=kx+b
                m = (mAYValues[1] - mAYValues[0]) / (mAXValues[1] - mAXValues[0]);
                b = mAYValues[1] - m * mAXValues[1];
            } else if (mA > mAYValues[mACount - 1]) {
                //y=kx+b
                m = (mAYValues[mACount - 1] - mAYValues[mACount - 2]) / (mAXValues[mACount - 1] - mAXValues[mACount - 2]);
                b = mAYValues[mACount - 1] - m * mAXValues[mACount - 1];
            } else {
                for (int i = 0; i < mACount - 1; i++) {
                    // Strict comparisons are used because exact matches were already handled
                    // above. Example: with mAY {4, 20} and mAX {0, 100}, 12 mA falls in segment 0,
                    // and m = 0.16 and b = 4.
                    if (mA > mAYValues[i] && mA < mAYValues[i + 1]) {
                        m = (mAYValues[i + 1] - mAYValues[i]) / (mAXValues[i + 1] - mAXValues[i]);
                        b = mAYValues[i + 1] - m * mAXValues[i + 1];
                        break;
                    }
                }
            }


            if (m == double.MinValue) {
                m = (mAYValues[mACount - 1] - mAYValues[0]) / (mAXValues[mACount - 1] - mAXValues[0]);
                b = mAYValues[mACount - 1] - m * mAXValues[mACount - 1];
            }

            // Solves y = m x + b for x. Example: (12 - 4) / 0.16 = 50. A flat segment, where m is
            // 0, gives Infinity or NaN.
            return (mA - b) / m;

        }

        /// <summary>
        /// With multi-calibration on, the alarm levels are treated as calibrated values and mapped
        /// back through the CalculateSlope line. Example: slope 0.5, intercept 0 and AlarmALevel 25
        /// give AlarmAIEU 50. With it off, the IEU values equal the levels and the calibrated
        /// values are NaN.
        /// </summary>
        public void CalculateAlarms() {
//            mA = y
//measurement = x
//y=mx+b
//so
//m = (y2-y1)/(x2-x1)
//and
//b = y2-m*x2
//and
//x = (y-b)/m

            CalculateSlope();
            if (MultiCalibration) {
                AlarmACalib = AlarmALevel;
                AlarmAIEU = (AlarmALevel - Intercept) / Slope;
                AlarmBCalib = AlarmBLevel;
                AlarmBIEU = (AlarmBLevel - Intercept) / Slope;
            } else {
                AlarmAIEU = AlarmALevel;
                AlarmACalib = double.NaN;
                AlarmBIEU = AlarmBLevel;
                AlarmBCalib = double.NaN;
            }
            Console.WriteLine("Calculate alarms");
        }

        /// <summary>
        /// Maps AppId ranges to a family label. AppId 0, 5000 to 5999 and 8000 to 8999 all leave
        /// the label empty. Any value below 3500 except 0, including negative ones, takes the first
        /// "&lt; 3500" branch. Example: 4250 passes the 4000 to 4999 test and then the &gt;= 4200
        /// test.
        /// </summary>
        public void SetFamily() {
            FamilyName = "";
            if (AppId != 0) {
                if (AppId < 4000 && AppId >= 3500) {
                    FamilyName = "S100 family";
                } else if (AppId < 3500) {
                    FamilyName = "Snifter";
                } else if (AppId >= 4000 && AppId < 5000) {
                    if (AppId >= 4200)
                        FamilyName = "DumoPro";
                    else
                        FamilyName = "Dumo";
                } else if (AppId >= 6000) {
                    // Only values of 6000 and above reach this point. These three checks split
                    // them into 6000 to 6999, 7000 to 7999 and 9000 and above.
                    if (AppId < 7000) {
                        FamilyName = "S300 family";
                    } else if (AppId < 8000) {
                        FamilyName = "S200 family";
                    } else if (AppId >= 9000) {
                        FamilyName = "Router";
                    }
                }
            }
        }
    }
}
