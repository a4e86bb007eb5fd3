/*
 * Compares the settings read from a connected device with the settings loaded from a parameter
 * file, and lets the user choose which file values to send back. The constructor walks every entry
 * of the file dictionary and fills a device box and a file box for each key it knows. It compares
 * their display strings and, where they differ, enables and ticks that row's checkbox and tints
 * the file side light green. The CheckedChanged handlers recolour a row when its tick changes; the
 * checkBox_2 handler also sets DifCalib, which the alarm rows read while the constructor is still
 * running. The button handler copies the raw file values of every ticked group into
 * ParametersToReadDictionary, sets DialogResult to OK and closes the form.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DustToolTest
{
    /// <summary>
    /// Each row of the dialog pairs a read-only device box in column 1 with a read-only file box in
    /// column 2, and the checkbox in column 0 decides whether that group of file keys is passed on.
    /// Several keys can share one checkbox, so one tick may carry two or three file entries.
    /// </summary>
    public class DeviceSettingsForm : Form
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Each checkbox gates one group of file keys in button1_Click. For example,
        /// checkBox_5_Regression carries both RegressionA and RegressionB, and checkBox_10_Relay1
        /// carries Relay1Auto, Relay1On and Relay1Status.
        /// </summary>
        private CheckBox checkBox_5_Regression;
        private CheckBox checkBox_2_CalibrationEnabled;
        private CheckBox checkBox_7_mAValues;
        private CheckBox checkBox_8_Name;
        private CheckBox checkBox_9_AveragingTime;
        private CheckBox checkBox_10_Relay1;
        private CheckBox checkBox_11_Relay2;
        private CheckBox checkBox_12_mAOutput;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Text boxes come in pairs: the name without a File suffix holds the device's value and
        /// the name with File holds the file's value. Each pair is compared as display strings with
        /// string.Equals, which is ordinal and case-sensitive.
        /// </summary>
        private TextBox textBox_14_Warning;
        private TextBox textBox_12_mAOutput;
        private TextBox textBox_11_Relay2;
        private TextBox textBox_10_Relay1;
        private TextBox textBox_9_AveragingTime;
        private TextBox textBox_8_Name;
        private TextBox textBox_7_mAYValues;
        private TextBox textBox_7_mAXValues;
        private TextBox textBox_6_mAPointCount;
        private TextBox textBox_5_RegressionA;
        private TextBox textBox_4_MultipointYValues;
        private TextBox textBox_4_MultipointXValues;
        private TextBox textBox_3_MultipointCount;
        /// <summary>
        /// Holds the device's MultiCalibration flag in lower case, or an empty string when the
        /// device has no multipoint rows. The AlarmALevel and AlarmBLevel cases read this text to
        /// choose two or zero decimals for the file value, so it must be filled before those cases
        /// run.
        /// </summary>
        private TextBox textBox_2_MultipointEnabled;
        private TextBox textBox_1_DevType;
        private TextBox textBox_0_AppID;
        private Label label1;
        private Label label2;
        private Label label4;
        private CheckBox checkBox_13_AlarmDelay;
        private CheckBox checkBox_14_Warning;
        private CheckBox checkBox_15_Alarm;
        private Label label5;
        private TextBox textBox_13_AlarmDelay;
        private TextBox textBox_15_Alarm;
        private TextBox textBox_16_FlowEnabled;
        private TextBox textBox_17_Flow4mA;
        private TextBox textBox_18_Flow20mA;
        private CheckBox checkBox_16_FlowEnabled;
        private CheckBox checkBox_17_Flow4mA;
        private CheckBox checkBox_18_Flow20mA;
        private Label label6;
        /// <summary>
        /// Multi-line box whose text is built up across four dictionary entries, one line per
        /// factor, in a row 90 pixels high.
        /// </summary>
        private TextBox textBox_19_AutoSetupFactors;
        private CheckBox checkBox_19_AutoSetupFactors;
        private TextBox textBox_5_RegressionB;
        private Label label3;
        private Label label7;
        private Label label8;
        private TextBox textBox_0_AppIDFile;
        private TextBox textBox_1_DevTypeFile;
        private TextBox textBox_2_MultipointEnabledFile;
        private TextBox textBox_3_MultipointCountFile;
        private TextBox textBox_4_MultipointXValuesFile;
        private TextBox textBox_16_FlowEnabledFile;
        private TextBox textBox_17_Flow4mAFile;
        private TextBox textBox_18_Flow20mAFile;
        private TextBox textBox_19_AutoSetupFactorsFile;
        private TextBox textBox_15_AlarmFile;
        private TextBox textBox_14_WarningFile;
        private TextBox textBox_13_AlarmDelayFile;
        private TextBox textBox_12_mAOutputFile;
        private TextBox textBox_11_Relay2File;
        private TextBox textBox_10_Relay1File;
        private TextBox textBox_9_AveragingTimeFile;
        private TextBox textBox_8_NameFile;
        private TextBox textBox_5_RegressionBFile;
        private TextBox textBox_7_mAYValuesFile;
        private TextBox textBox_7_mAXValuesFile;
        private TextBox textBox_6_mAPointCountFile;
        private TextBox textBox_5_RegressionAFile;
        private TextBox textBox_4_MultipointYValuesFile;
        private Label label9;
        private Button button1;
        private Panel panel1;
        private Label label10;
        private Label label11;
        /// <summary>
        /// Gates MultiPointCount, MultiPointXValues and MultiPointYValues together, although only
        /// the X and Y strings decide whether it starts ticked.
        /// </summary>
        private CheckBox checkBox_4_CalibrationValues;
        private Label label12;
        private Label label13;


        /// <summary>
        /// Filled only by button1_Click, with the raw file values of the ticked groups. It starts
        /// empty, so it stays empty if the form closes any other way.
        /// </summary>
        public Dictionary<string, string> ParametersToReadDictionary { get; set; }
        /// <summary>
        /// The dictionary passed to the constructor, held by reference. button1_Click walks this
        /// same instance again, so any change the caller makes to it before the click is seen
        /// there.
        /// </summary>
        public Dictionary<string, string> ValuesFromFile { get; set; }

        /// <summary>
        /// Set by the checkBox_2 handler: true when the device and file multipoint flags differ
        /// ignoring case, false when they agree. It hides the warning and alarm rows only if it is
        /// already set when the AlarmALevel and AlarmBLevel cases run.
        /// </summary>
        public bool DifCalib { get; set; }

        /// <summary>
        /// Fills every row from dev and valuesFromFile in one pass over the dictionary. Some cases
        /// read boxes filled by earlier cases, so the order in which the dictionary yields its keys
        /// matters: MultiCalibration before the alarm levels, RegressionA before RegressionB, the X
        /// values before the Y values, mAFixed before mAMeasurement, and AutoSetupFactorA before
        /// the other factors. Keys the switch doesn't list are skipped, and a row whose key is
        /// absent keeps the state the designer gave it.
        /// </summary>
        public DeviceSettingsForm(Device dev, Dictionary<string, string> valuesFromFile)
        {
            // Must run first, because every case below writes to the controls it creates.
            InitializeComponent();
            ValuesFromFile = valuesFromFile;

            // Created empty here so button1_Click can call Clear and Add without a null check, and
            // so the property is empty rather than null if the button is never clicked.
            ParametersToReadDictionary = new Dictionary<string, string>();

            // hasMultiPoint accepts either the "DumoPro" family name or an AppId from 6300 to 6499,
            // while isDumoPro looks only at the AppId. A device named "DumoPro" with AppId 6500
            // therefore shows the multipoint rows but not the flow rows. Both name checks are
            // exact, case-sensitive matches.
            bool hasMultiPoint = (dev.FamilyName == "DumoPro" || (dev.AppId >= 6300 && dev.AppId < 6500));
            // AppId 6300 and 6499 fall inside the range; 6299 and 6500 fall outside. This flag
            // gates only the three flow rows.
            bool isDumoPro = (dev.AppId >= 6300 && dev.AppId < 6500);
            // For a Router, most rows from AveragingTime onward are blanked or skipped and their
            // checkboxes stay disabled. The relay boxes are still filled but never flagged.
            bool isRouter = (dev.FamilyName == "Router");


            foreach (var kvp in valuesFromFile)
            {
                // Reset for every entry; cases that make no comparison leave it false and never
                // read it.
                bool greenBackground = false;

                switch (kvp.Key)
                {
                    case "AppID":
                        // AppID and DevType have no checkbox and never reach button1_Click's
                        // output. They are only shown: red when the strings differ, light green
                        // when they match.
                        textBox_0_AppID.Text = dev.AppId.ToString();
                        textBox_0_AppIDFile.Text = kvp.Value;

                        textBox_0_AppID.BackColor = (textBox_0_AppID.Text.Equals(textBox_0_AppIDFile.Text) ? Color.LightGreen : Color.Red);
                        textBox_0_AppIDFile.BackColor = (textBox_0_AppID.Text.Equals(textBox_0_AppIDFile.Text) ? Color.LightGreen : Color.Red);

                        break;

                    case "DevType":
                        textBox_1_DevType.Text = dev.Type.ToString();
                        textBox_1_DevTypeFile.Text = kvp.Value;

                        textBox_1_DevType.BackColor = (textBox_1_DevType.Text.Equals(textBox_1_DevTypeFile.Text) ? Color.LightGreen : Color.Red);
                        textBox_1_DevTypeFile.BackColor = (textBox_1_DevType.Text.Equals(textBox_1_DevTypeFile.Text) ? Color.LightGreen : Color.Red);
                        break;


                    case "RegressionA":
                        // Without multipoint support both regression rows are hidden and blanked.
                        // The blanks compare equal, so the checkbox ends disabled.
                        textBox_5_RegressionA.Visible = hasMultiPoint;
                        textBox_5_RegressionAFile.Visible = hasMultiPoint;
                        if (hasMultiPoint)
                        {
                            // This tick is provisional, because the RegressionB case recomputes it
                            // from both A and B. If the file has no RegressionB entry, the box
                            // stays ticked whenever the device has multipoint rows.
                            checkBox_5_Regression.Checked = true;
                            // The device value uses its default ToString while the file value is
                            // shown raw, so both must render the same text to match. The "A: "
                            // prefix is on both sides and doesn't affect the result.
                            textBox_5_RegressionA.Text = "A: " + dev.RegressionA;
                            textBox_5_RegressionAFile.Text = "A: " + kvp.Value;
                        }
                        else
                        {
                            checkBox_5_Regression.Checked = false;
                            textBox_5_RegressionA.Text = "";
                            textBox_5_RegressionAFile.Text = "";
                        }
                        
                        break;
                    case "RegressionB":
                        textBox_5_RegressionB.Visible = hasMultiPoint;
                        textBox_5_RegressionBFile.Visible = hasMultiPoint;
                        if (hasMultiPoint)
                        {
                            textBox_5_RegressionB.Text = "B: " + dev.RegressionB;
                            textBox_5_RegressionBFile.Text = "B: " + kvp.Value;
                        }
                        else
                        {
                            textBox_5_RegressionB.Text = "";
                            textBox_5_RegressionBFile.Text = "";
                        }

                        // One flag covers both coefficients: a difference in either A or B ticks
                        // the shared checkbox, and button1_Click then sends both RegressionA and
                        // RegressionB. The A boxes are recoloured here too, so their colour
                        // depends on this case running after RegressionA.
                        greenBackground = hasMultiPoint && (!textBox_5_RegressionA.Text.Equals(textBox_5_RegressionAFile.Text) || !textBox_5_RegressionB.Text.Equals(textBox_5_RegressionBFile.Text));
                        // Enabled is set before Checked so that the CheckedChanged handler, which
                        // a change of Checked fires, sees the final Enabled state. The colour
                        // lines after it then set the final tints.
                        checkBox_5_Regression.Enabled = greenBackground;
                        checkBox_5_Regression.Checked = greenBackground;

                        // Colour rule used by every compared row: when the values differ, the file
                        // side, which is the value that would be written, turns light green and
                        // the device side white. When they match, the device side turns light
                        // green and the file side white.
                        textBox_5_RegressionAFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;
                        textBox_5_RegressionA.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;

                        textBox_5_RegressionBFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;
                        textBox_5_RegressionB.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;

                        break;

                    case "MultiCalibration":

                        textBox_2_MultipointEnabled.Visible = hasMultiPoint;
                        textBox_2_MultipointEnabledFile.Visible = hasMultiPoint;
                        if (hasMultiPoint)
                        {
                            // Both sides are lowercased because bool.ToString gives "True" or
                            // "False" while the file may spell it differently. Example: device
                            // true and file "TRUE" both show "true" and match.
                            textBox_2_MultipointEnabled.Text = dev.MultiCalibration.ToString().ToLower();
                            textBox_2_MultipointEnabledFile.Text = kvp.Value.ToLower();
                        }
                        else
                        {
                            textBox_2_MultipointEnabled.Text = "";
                            textBox_2_MultipointEnabledFile.Text = "";
                        }

                        // Ticking checkBox_2 here fires its handler, which sets DifCalib before
                        // any later alarm-level case reads it.
                        greenBackground = hasMultiPoint && !textBox_2_MultipointEnabled.Text.Equals(textBox_2_MultipointEnabledFile.Text);
                        checkBox_2_CalibrationEnabled.Enabled = greenBackground;
                        checkBox_2_CalibrationEnabled.Checked = greenBackground;
                        textBox_2_MultipointEnabled.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_2_MultipointEnabledFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;

                        break;

                    case "MultiPointCount":

                        textBox_3_MultipointCount.Visible = hasMultiPoint;
                        textBox_3_MultipointCountFile.Visible = hasMultiPoint;
                        if (hasMultiPoint)
                        {
                            // The count is shown but not compared; it travels with the X and Y
                            // values under checkBox_4_CalibrationValues.
                            textBox_3_MultipointCount.Text = dev.MultipointCount.ToString();
                            textBox_3_MultipointCountFile.Text = kvp.Value;
                        }
                        else
                        {
                            textBox_3_MultipointCount.Text = "";
                            textBox_3_MultipointCountFile.Text = "";
                        }
                        break;

                    case "MultiPointXValues":

                        textBox_4_MultipointXValues.Visible = hasMultiPoint;
                        textBox_4_MultipointXValuesFile.Visible = hasMultiPoint;
                        if (hasMultiPoint)
                        {
                            // The device array is joined with "-" between elements, so 0, 50, 100
                            // become "0-50-100". The file string must have exactly that form, with
                            // each element as its ToString renders it, to count as equal.
                            textBox_4_MultipointXValues.Text = string.Join("-", dev.MultipointXValues);
                            textBox_4_MultipointXValuesFile.Text = kvp.Value;
                        }
                        else
                        {
                            textBox_4_MultipointXValues.Text = "";
                            textBox_4_MultipointXValuesFile.Text = "";
                        }
                        break;

                    case "MultiPointYValues":

                        textBox_4_MultipointYValues.Visible = hasMultiPoint;
                        textBox_4_MultipointYValuesFile.Visible = hasMultiPoint;
                        if (hasMultiPoint)
                        {
                            textBox_4_MultipointYValues.Text = string.Join("-", dev.MultipointYValues);
                            textBox_4_MultipointYValuesFile.Text = kvp.Value;
                        }
                        else
                        {
                            textBox_4_MultipointYValues.Text = "";
                            textBox_4_MultipointYValuesFile.Text = "";
                        }

                        // X and Y are checked together. This case also recolours the X boxes, so
                        // it relies on MultiPointXValues having been handled first.
                        greenBackground = hasMultiPoint && 
                            (!textBox_4_MultipointXValues.Text.Equals(textBox_4_MultipointXValuesFile.Text) ||
                            !textBox_4_MultipointYValues.Text.Equals(textBox_4_MultipointYValuesFile.Text));

                        checkBox_4_CalibrationValues.Enabled = greenBackground;
                        checkBox_4_CalibrationValues.Checked = greenBackground;

                        textBox_4_MultipointXValues.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_4_MultipointXValuesFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;

                        textBox_4_MultipointYValues.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_4_MultipointYValuesFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;

                        break;

                    case "mACount":
                        // The mA rows are filled for every device type, with no multipoint or
                        // Router check. The count is shown but not compared, and it is sent with
                        // the X and Y values under checkBox_7_mAValues.
                        textBox_6_mAPointCount.Text = dev.mACount.ToString();
                        textBox_6_mAPointCountFile.Text = kvp.Value;
                        break;

                    case "mAXValues":
                        textBox_7_mAXValues.Text  = string.Join("-", dev.mAXValues);
                        textBox_7_mAXValuesFile.Text = kvp.Value;
                        break;

                    case "mAYValues":
                        textBox_7_mAYValues.Text = string.Join("-", dev.mAYValues);
                        textBox_7_mAYValuesFile.Text = kvp.Value;

                        System.Console.WriteLine("X: " + textBox_7_mAXValues.Text.Equals(textBox_7_mAXValuesFile) + 
                            " Y: " + textBox_7_mAYValues.Text.Equals(textBox_7_mAYValuesFile.Text));
                        // As with the multipoint values, a difference in either joined string
                        // flags the whole mA group. This case recolours the X boxes too, so
                        // mAXValues must be handled before mAYValues.
                        greenBackground = !textBox_7_mAXValues.Text.Equals(textBox_7_mAXValuesFile.Text) ||
                            !textBox_7_mAYValues.Text.Equals(textBox_7_mAYValuesFile.Text);

                        checkBox_7_mAValues.Enabled = greenBackground;
                        checkBox_7_mAValues.Checked = greenBackground;

                        textBox_7_mAXValues.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_7_mAXValuesFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;

                        textBox_7_mAYValues.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_7_mAYValuesFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;
                        break;

                    case "Name":
                        textBox_8_Name.Text = dev.Name;
                        textBox_8_NameFile.Text = kvp.Value;

                        // Names are compared exactly, so a difference only in letter case or
                        // trailing spaces still ticks the row.
                        greenBackground = !textBox_8_Name.Text.Equals(textBox_8_NameFile.Text);
                        checkBox_8_Name.Enabled = greenBackground;
                        checkBox_8_Name.Checked = greenBackground;

                        textBox_8_Name.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_8_NameFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;

                        break;

                    case "AveragingTime":

                        // For a Router both boxes are hidden and keep their current text, and
                        // greenBackground is forced to false below.
                        textBox_9_AveragingTime.Visible = !isRouter;
                        textBox_9_AveragingTimeFile.Visible = !isRouter;
                        if (!isRouter)
                        {
                            textBox_9_AveragingTime.Text = (dev.AveragingTime < 0) ? "N/A" : dev.AveragingTime.ToString("N0");
                            // A negative value on either side shows as "N/A", so any two negative
                            // values compare equal. Both sides are rounded with "N0" before
                            // comparing, so differences below one unit are not flagged: device 60
                            // and file "60.4" both show "60". double.TryParse follows the current
                            // culture; text that is not a number is shown as it stands, so the row
                            // differs.
                            textBox_9_AveragingTimeFile.Text = (kvp.Value.StartsWith("-")) ? "N/A" : double.TryParse(kvp.Value, out double averagingTime) ? averagingTime.ToString("N0") : kvp.Value;
                        }

                        greenBackground = !isRouter && !textBox_9_AveragingTime.Text.Equals(textBox_9_AveragingTimeFile.Text);
                        checkBox_9_AveragingTime.Enabled = greenBackground;
                        checkBox_9_AveragingTime.Checked = greenBackground;

                        textBox_9_AveragingTime.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_9_AveragingTimeFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;

                        break;

                    case "Relay1Status":
                        // Both sides map 2 to Auto, 1 to On and 0 to Off. Any other value, such as
                        // a file value of "3" or " 1", gives an empty string, so two unknown
                        // values both show "" and compare equal.
                        string state;
                        
                        state = "";
                        if (kvp.Value == "2")
                            state = "Auto";
                        else if (kvp.Value == "1")
                            state = "On";
                        else if (kvp.Value == "0")
                            state = "Off";
                        textBox_10_Relay1File.Text = state;

                        state = "";
                        // The device value is an integer mapped the same way: Relay1Status 1 shows
                        // "On" and matches a file value of "1".
                        if (dev.Relay1Status == 2)
                            state = "Auto";
                        else if (dev.Relay1Status == 1)
                            state = "On";
                        else if (dev.Relay1Status == 0)
                            state = "Off";
                        textBox_10_Relay1.Text = state;

                        // The boxes are filled even for a Router, but the !isRouter term keeps the
                        // row unticked and its device side light green.
                        greenBackground = !isRouter && !textBox_10_Relay1.Text.Equals(textBox_10_Relay1File.Text);
                        checkBox_10_Relay1.Enabled = greenBackground;
                        checkBox_10_Relay1.Checked = greenBackground;

                        textBox_10_Relay1.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_10_Relay1File.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;
                        break;

                    case "Relay2Status":
                        
                        // Same mapping and rule as Relay1Status. It reuses the state variable
                        // declared in that case, which the shared scope of the switch block
                        // allows.
                        state = "";
                        if (kvp.Value == "2")
                            state = "Auto";
                        else if (kvp.Value == "1")
                            state = "On";
                        else if (kvp.Value == "0")
                            state = "Off";
                        textBox_11_Relay2File.Text = state;

                        state = "";
                        if (dev.Relay2Status == 2)
                            state = "Auto";
                        else if (dev.Relay2Status == 1)
                            state = "On";
                        else if (dev.Relay2Status == 0)
                            state = "Off";
                        textBox_11_Relay2.Text = state;

                        greenBackground = !isRouter && !textBox_11_Relay2.Text.Equals(textBox_11_Relay2File.Text);
                        checkBox_11_Relay2.Enabled = greenBackground;
                        checkBox_11_Relay2.Checked = greenBackground;

                        textBox_11_Relay2.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_11_Relay2File.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;

                        break;

                    // mAFixed and mAMeasurement share one pair of boxes. This case resets the file
                    // text and writes "Fixed" when the file value is "true" in any letter case;
                    // the comparison waits for the mAMeasurement case.
                    case "mAFixed":
                        textBox_12_mAOutputFile.Text = "";
                        if (!isRouter && kvp.Value.ToLower().Equals("true"))
                        {
                            textBox_12_mAOutputFile.Text = "Fixed";
                        }
                        break;
                    // Completes the file text: "Measurement" replaces it when mAMeasurement is
                    // true, otherwise the mAFixed result stands. Example: file mAFixed "False" and
                    // mAMeasurement "True", with device mAFixed false, gives "Measurement" on both
                    // sides, a match. If both file flags are false, the file box stays empty and
                    // the row is flagged.
                    case "mAMeasurement":
                        textBox_12_mAOutput.Text = "";
                        if (!isRouter)
                        {
                            if (kvp.Value.ToLower().Equals("true"))
                            {
                                textBox_12_mAOutputFile.Text = "Measurement";
                            }

                            // The device side has only two outcomes, taken from dev.mAFixed alone.
                            textBox_12_mAOutput.Text = dev.mAFixed ? "Fixed" : "Measurement";
                        }

                        greenBackground = !isRouter && !textBox_12_mAOutput.Text.Equals(textBox_12_mAOutputFile.Text);
                        checkBox_12_mAOutput.Enabled = greenBackground;
                        checkBox_12_mAOutput.Checked = greenBackground;

                        textBox_12_mAOutput.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_12_mAOutputFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;
                        break;

                    case "AlarmDelay":
                        textBox_13_AlarmDelay.Text = "";
                        textBox_13_AlarmDelayFile.Text = "";
                        if (!isRouter)
                        {
                            // Same handling as AveragingTime: negative values become "N/A", and
                            // both sides are rounded with "N0" before comparing.
                            textBox_13_AlarmDelay.Text = (dev.AlarmDelay < 0) ? "N/A" : dev.AlarmDelay.ToString("N0");
                            textBox_13_AlarmDelayFile.Text = (kvp.Value.StartsWith("-")) ? "N/A" : double.TryParse(kvp.Value, out double alarmDelay) ? alarmDelay.ToString("N0") : kvp.Value;
                        }

                        greenBackground = !isRouter && !textBox_13_AlarmDelay.Text.Equals(textBox_13_AlarmDelayFile.Text);
                        checkBox_13_AlarmDelay.Enabled = greenBackground;
                        checkBox_13_AlarmDelay.Checked = greenBackground;

                        textBox_13_AlarmDelay.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_13_AlarmDelayFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;
                        break;

                    case "AlarmALevel":

                        textBox_14_Warning.Text = "";
                        textBox_14_WarningFile.Text = "";
                        if (!isRouter)
                        {
                            // Visibility follows DifCalib as it stands when this case runs. It
                            // isn't updated if the user later changes the calibration tick.
                            textBox_14_Warning.Visible = !DifCalib;
                            textBox_14_WarningFile.Visible = !DifCalib;
                            // The device level gets two decimals when the device's
                            // MultiCalibration is on and none otherwise. The file level takes its
                            // format from textBox_2_MultipointEnabled, which holds that flag only
                            // when the device has multipoint rows. Example: 12.345 becomes "12.35"
                            // with N2 and "12" with N0. Unlike the file side, a negative device
                            // level is formatted as a number, not as "N/A".
                            textBox_14_Warning.Text = dev.AlarmALevel.ToString(dev.MultiCalibration ? "N2" : "N0");
                            textBox_14_WarningFile.Text = (kvp.Value.StartsWith("-")) ? "N/A" : double.TryParse(kvp.Value, out double warning) ? warning.ToString(textBox_2_MultipointEnabled.Text.ToLower().Equals("true") ? "N2" : "N0") : kvp.Value;

                            checkBox_14_Warning.Enabled = (!DifCalib && !textBox_14_Warning.Text.Equals(textBox_14_WarningFile.Text));
                            checkBox_14_Warning.Checked = checkBox_14_Warning.Enabled;
                        }

                        // The final Enabled and Checked state comes from this comparison of the
                        // texts and isRouter alone; DifCalib affects only the visibility of the
                        // boxes.
                        greenBackground = !isRouter && !textBox_14_Warning.Text.Equals(textBox_14_WarningFile.Text);
                        checkBox_14_Warning.Enabled = greenBackground;
                        checkBox_14_Warning.Checked = greenBackground;

                        textBox_14_Warning.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_14_WarningFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;

                        break;

                    case "AlarmBLevel":

                        textBox_15_Alarm.Text = "";
                        textBox_15_AlarmFile.Text = "";
                        if (!isRouter)
                        {
                            // Same format rule and DifCalib handling as AlarmALevel, applied to
                            // the alarm level.
                            textBox_15_Alarm.Visible = !DifCalib;
                            textBox_15_AlarmFile.Visible = !DifCalib;
                            textBox_15_Alarm.Text = dev.AlarmBLevel.ToString(dev.MultiCalibration ? "N2" : "N0");
                            textBox_15_AlarmFile.Text = (kvp.Value.StartsWith("-")) ? "N/A" : 
                                double.TryParse(kvp.Value, out double alarm) ? alarm.ToString(textBox_2_MultipointEnabled.Text.ToLower().Equals("true") ? "N2" : "N0") : kvp.Value;

                            checkBox_15_Alarm.Enabled = (!DifCalib && !textBox_15_Alarm.Text.Equals(textBox_15_AlarmFile.Text));
                            checkBox_15_Alarm.Checked = checkBox_15_Alarm.Enabled;
                        }

                        greenBackground = !isRouter && !textBox_15_Alarm.Text.Equals(textBox_15_AlarmFile.Text);
                        checkBox_15_Alarm.Enabled = greenBackground;
                        checkBox_15_Alarm.Checked = greenBackground;

                        textBox_15_Alarm.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_15_AlarmFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;
                        break;

                    case "FlowEnabled":

                        textBox_16_FlowEnabled.Text = "";
                        textBox_16_FlowEnabledFile.Text = "";
                        // Flow rows need both a non-Router device and an AppId in the 6300 to 6499
                        // range. Otherwise both boxes are blanked and the blanks compare equal.
                        if (!isRouter && isDumoPro)
                        {
                            // The device side is "True" or "False" and the file value is shown
                            // raw, and the comparison is ordinal, so a file value of "true" counts
                            // as a difference.
                            textBox_16_FlowEnabled.Text = dev.FlowEnabled ? "True" : "False";
                            textBox_16_FlowEnabledFile.Text = kvp.Value;
                        }

                        greenBackground = !isRouter && isDumoPro && !textBox_16_FlowEnabled.Text.Equals(textBox_16_FlowEnabledFile.Text);
                        checkBox_16_FlowEnabled.Enabled = greenBackground;
                        checkBox_16_FlowEnabled.Checked = greenBackground;

                        textBox_16_FlowEnabled.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_16_FlowEnabledFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;
                        break;

                    case "FlowSpeedAt4mA":

                        textBox_17_Flow4mA.Text = "";
                        textBox_17_Flow4mAFile.Text = "";
                        if (!isRouter && isDumoPro)
                        {
                            // Negative speeds show "N/A". Rounding with N0 hides small
                            // differences: a file value of "2.6" shows "3" and matches a device
                            // value of 3.
                            textBox_17_Flow4mA.Text = (dev.FlowSpeedAt4mA < 0) ? "N/A" : dev.FlowSpeedAt4mA.ToString("N0");
                            textBox_17_Flow4mAFile.Text = (kvp.Value.StartsWith("-")) ? "N/A" : 
                                double.TryParse(kvp.Value, out double flow4mA) ? flow4mA.ToString("N0") : kvp.Value;
                        }

                        greenBackground = !isRouter && isDumoPro && !textBox_17_Flow4mA.Text.Equals(textBox_17_Flow4mAFile.Text);
                        checkBox_17_Flow4mA.Enabled = greenBackground;
                        checkBox_17_Flow4mA.Checked = greenBackground;

                        textBox_17_Flow4mA.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_17_Flow4mAFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;
                        break;

                    case "FlowSpeedAt20mA":

                        textBox_18_Flow20mA.Text = "";
                        textBox_18_Flow20mAFile.Text = "";
                        if (!isRouter && isDumoPro)
                        {
                            textBox_18_Flow20mA.Text = (dev.FlowSpeedAt20mA < 0) ? "N/A" : dev.FlowSpeedAt20mA.ToString("N0");
                            textBox_18_Flow20mAFile.Text = (kvp.Value.StartsWith("-")) ? "N/A" :
                                double.TryParse(kvp.Value, out double flow20mA) ? flow20mA.ToString("N0") : kvp.Value;
                        }

                        greenBackground = !isRouter && isDumoPro && !textBox_18_Flow20mA.Text.Equals(textBox_18_Flow20mAFile.Text);
                        checkBox_18_Flow20mA.Enabled = greenBackground;
                        checkBox_18_Flow20mA.Checked = greenBackground;

                        textBox_18_Flow20mA.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_18_Flow20mAFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;
                        break;

                    case "AutoSetupFactorA":

                        // Starts the factor text by clearing both boxes. For a Router it leaves
                        // them empty and stops, and the later factor cases stop too.
                        textBox_19_AutoSetupFactors.Text = "";
                        textBox_19_AutoSetupFactorsFile.Text = "";

                        if (isRouter)
                            break;

                        textBox_19_AutoSetupFactors.Text = "Warning Factor: " + dev.AutoSetupFactorA.ToString();
                        textBox_19_AutoSetupFactorsFile.Text = "Warning Factor: " + kvp.Value;
                        break;

                    case "AutoSetupFactorB":

                        if (isRouter)
                            break;

                        // Appends with CRLF so each factor sits on its own line of the multi-line
                        // box.
                        textBox_19_AutoSetupFactors.Text += "\r\nAlarm Factor: " + dev.AutoSetupFactorB.ToString();
                        textBox_19_AutoSetupFactorsFile.Text += "\r\nAlarm Factor: " + kvp.Value;
                        break;

                    case "AutoSetupFactor_mAH":
                        if (isRouter)
                            break;

                        textBox_19_AutoSetupFactors.Text += "\r\nmA Hi Factor: " + dev.AutoSetupFactor_mAH.ToString();
                        textBox_19_AutoSetupFactorsFile.Text += "\r\nmA Hi Factor: " + kvp.Value;
                        break;

                    case "AutoSetupFactor_mAL":

                        if (!isRouter)
                        {
                            textBox_19_AutoSetupFactors.Text += "\r\nmA Lo Factor: " + dev.AutoSetupFactor_mAL.ToString();
                            textBox_19_AutoSetupFactorsFile.Text += "\r\nmA Lo Factor: " + kvp.Value;
                        }

                        // The four auto-setup lines are built up across the AutoSetupFactorA, B,
                        // _mAH and _mAL cases and are compared only here, as whole multi-line
                        // strings. Only the A case clears the boxes. The other three append, so
                        // each of them needs A to come first. Both sides show the factors as the
                        // file writes them, so a device's own file matches.
                        greenBackground = !isRouter && !textBox_19_AutoSetupFactors.Text.Equals(textBox_19_AutoSetupFactorsFile.Text);
                        checkBox_19_AutoSetupFactors.Enabled = greenBackground;
                        checkBox_19_AutoSetupFactors.Checked = greenBackground;

                        textBox_19_AutoSetupFactors.BackColor = greenBackground ? SystemColors.Window : Color.LightGreen;
                        textBox_19_AutoSetupFactorsFile.BackColor = greenBackground ? Color.LightGreen : SystemColors.Window;
                        break;
                }
            }

            // Runs after all rows are filled. If the file has no AppID entry, both boxes are still
            // empty and equal, so no warning appears. After a warning the form is still built and
            // the AppID row stays red.
            if (!textBox_0_AppID.Text.Equals(textBox_0_AppIDFile.Text))
            {
                // The form is passed as owner. The constructor shows the message box before the
                // form itself is shown.
                MessageBox.Show(this, "This parameter file is for a different device type.", "Warning", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Rebuilds ParametersToReadDictionary from the raw file strings, not from the formatted
        /// texts in the boxes, so rounding such as N0 never changes what is sent. Keys not listed
        /// below, including AppID and DevType, are never added.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Cleared first so that a second click starts from an empty dictionary; Add would
            // throw on a key left over from an earlier click.
            ParametersToReadDictionary.Clear();

            // Keys are unique in the source dictionary, so within one pass each Add gets a new
            // key.
            foreach (var kvp in ValuesFromFile)
            {
                switch (kvp.Key)
                {
                    case "RegressionA":
                        if (checkBox_5_Regression.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "RegressionB":
                        if (checkBox_5_Regression.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "MultiCalibration":
                        if (checkBox_2_CalibrationEnabled.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "MultiPointCount":
                        if (checkBox_4_CalibrationValues.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "MultiPointXValues":
                        if (checkBox_4_CalibrationValues.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "MultiPointYValues":
                        if (checkBox_4_CalibrationValues.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "mACount":
                        if (checkBox_7_mAValues.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "mAXValues":
                        if (checkBox_7_mAValues.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "mAYValues":
                        if (checkBox_7_mAValues.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;

                    case "Name":
                        if (checkBox_8_Name.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "AveragingTime":
                        if (checkBox_9_AveragingTime.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    // Relay1Auto and Relay1On aren't shown in any row. They are sent together with
                    // Relay1Status when the Relay 1 row is ticked.
                    case "Relay1Auto":
                        if (checkBox_10_Relay1.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "Relay1On":
                        if (checkBox_10_Relay1.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "Relay1Status":
                        if (checkBox_10_Relay1.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "Relay2Auto":
                        if (checkBox_11_Relay2.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "Relay2On":
                        if (checkBox_11_Relay2.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "Relay2Status":
                        if (checkBox_11_Relay2.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    // Both mA output flags go under the one tick, matching the shared row in which
                    // the constructor combined them.
                    case "mAFixed":
                        if (checkBox_12_mAOutput.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "mAMeasurement":
                        if (checkBox_12_mAOutput.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "AlarmDelay":
                        if (checkBox_13_AlarmDelay.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "AlarmALevel":
                        if (checkBox_14_Warning.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    // AlarmACalib and AlarmAIEU have no box of their own and follow the warning
                    // tick.
                    case "AlarmACalib":
                        if (checkBox_14_Warning.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "AlarmAIEU":
                        if (checkBox_14_Warning.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "AlarmBLevel":
                        if (checkBox_15_Alarm.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    // AlarmBCalib and AlarmBIEU likewise follow the alarm tick.
                    case "AlarmBCalib":
                        if (checkBox_15_Alarm.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "AlarmBIEU":
                        if (checkBox_15_Alarm.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "FlowEnabled":
                        if (checkBox_16_FlowEnabled.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "FlowSpeedAt4mA":
                        if (checkBox_17_Flow4mA.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "FlowSpeedAt20mA":
                         if (checkBox_18_Flow20mA.Checked)
                             ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;

                    // All four factor entries go together under one tick, matching the single
                    // combined comparison in the constructor.
                    case "AutoSetupFactorA":
                        if (checkBox_19_AutoSetupFactors.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "AutoSetupFactorB":
                        if (checkBox_19_AutoSetupFactors.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "AutoSetupFactor_mAH":
                        if (checkBox_19_AutoSetupFactors.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                    case "AutoSetupFactor_mAL":
                        if (checkBox_19_AutoSetupFactors.Checked)
                            ParametersToReadDictionary.Add(kvp.Key, kvp.Value);
                        break;
                }
            }

            // Marks the outcome as OK for code that shows the form as a dialog, which can then
            // read ParametersToReadDictionary.
            DialogResult = DialogResult.OK;

            Close();
        }

        /// <summary>
        /// Runs both when the user clicks the box and when the constructor sets Checked. When
        /// ticked, the file side turns light green and DifCalib records whether the device and file
        /// flags differ after lowercasing. When unticked, the device side is light green only if
        /// the box is enabled, meaning the values differ and the user opted out. DifCalib keeps its
        /// last value on untick.
        /// </summary>
        private void checkBox_2_CalibrationEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_2_CalibrationEnabled.Checked)
            {
                if (!textBox_2_MultipointEnabled.Text.ToLower().Equals(textBox_2_MultipointEnabledFile.Text.ToLower()))
                {
                    DifCalib = true;
                }
                else
                {
                    DifCalib = false;
                }
                textBox_2_MultipointEnabled.BackColor = SystemColors.Window;
                textBox_2_MultipointEnabledFile.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_2_MultipointEnabled.BackColor = (checkBox_2_CalibrationEnabled.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_2_MultipointEnabledFile.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Also recolours the point-count row, which the constructor never compares, so the count's
        /// colour follows the X and Y tick once it changes.
        /// </summary>
        private void checkBox_4_CalibrationValues_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_4_CalibrationValues.Checked)
            {
                textBox_4_MultipointXValues.BackColor = SystemColors.Window;
                textBox_4_MultipointYValues.BackColor = SystemColors.Window;
                textBox_3_MultipointCount.BackColor = SystemColors.Window;

                textBox_4_MultipointXValuesFile.BackColor = Color.LightGreen;
                textBox_4_MultipointYValuesFile.BackColor = Color.LightGreen;
                textBox_3_MultipointCountFile.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_4_MultipointXValues.BackColor = (checkBox_4_CalibrationValues.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_4_MultipointYValues.BackColor = (checkBox_4_CalibrationValues.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_3_MultipointCount.BackColor = (checkBox_4_CalibrationValues.Enabled) ? Color.LightGreen : SystemColors.Window;

                textBox_4_MultipointXValuesFile.BackColor = SystemColors.Window;
                textBox_4_MultipointYValuesFile.BackColor = SystemColors.Window;
                textBox_3_MultipointCountFile.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Same colour rule, applied to both regression coefficient rows at once.
        /// </summary>
        private void checkBox_5_Regression_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_5_Regression.Checked)
            {
                textBox_5_RegressionA.BackColor = SystemColors.Window;
                textBox_5_RegressionB.BackColor = SystemColors.Window;

                textBox_5_RegressionAFile.BackColor = Color.LightGreen;
                textBox_5_RegressionBFile.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_5_RegressionA.BackColor = (checkBox_5_Regression.Enabled) ? Color.LightGreen : SystemColors.Window; 
                textBox_5_RegressionB.BackColor = (checkBox_5_Regression.Enabled) ? Color.LightGreen : SystemColors.Window;

                textBox_5_RegressionAFile.BackColor = SystemColors.Window;
                textBox_5_RegressionBFile.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Same colour rule for the mA rows, including the mA point count.
        /// </summary>
        private void checkBox_7_mAValues_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_7_mAValues.Checked)
            {
                textBox_7_mAXValues.BackColor = SystemColors.Window;
                textBox_7_mAYValues.BackColor = SystemColors.Window;
                textBox_6_mAPointCount.BackColor = SystemColors.Window;

                textBox_7_mAXValuesFile.BackColor = Color.LightGreen;
                textBox_7_mAYValuesFile.BackColor = Color.LightGreen;
                textBox_6_mAPointCountFile.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_7_mAXValues.BackColor = (checkBox_7_mAValues.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_7_mAYValues.BackColor = (checkBox_7_mAValues.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_6_mAPointCount.BackColor = (checkBox_7_mAValues.Enabled) ? Color.LightGreen : SystemColors.Window;

                textBox_7_mAXValuesFile.BackColor = SystemColors.Window;
                textBox_7_mAYValuesFile.BackColor = SystemColors.Window;
                textBox_6_mAPointCountFile.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Single-row form of the same colour rule; each handler below differs only in the row it
        /// recolours.
        /// </summary>
        private void checkBox_8_Name_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_8_Name.Checked)
            {
                textBox_8_Name.BackColor = SystemColors.Window;
                textBox_8_NameFile.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_8_Name.BackColor = (checkBox_8_Name.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_8_NameFile.BackColor = SystemColors.Window;
            }
        }

        private void checkBox_9_AveragingTime_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_9_AveragingTime.Checked)
            {
                textBox_9_AveragingTime.BackColor = SystemColors.Window;
                textBox_9_AveragingTimeFile.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_9_AveragingTime.BackColor = (checkBox_9_AveragingTime.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_9_AveragingTimeFile.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Only colours change here; the relay text stays as the constructor mapped it.
        /// </summary>
        private void checkBox_10_Relay1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_10_Relay1.Checked)
            {
                textBox_10_Relay1.BackColor = SystemColors.Window;
                textBox_10_Relay1File.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_10_Relay1.BackColor = (checkBox_10_Relay1.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_10_Relay1File.BackColor = SystemColors.Window;
            }
        }

        private void checkBox_11_Relay2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_11_Relay2.Checked)
            {
                textBox_11_Relay2.BackColor = SystemColors.Window;
                textBox_11_Relay2File.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_11_Relay2.BackColor = (checkBox_11_Relay2.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_11_Relay2File.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Recolours the shared mA output row, whose tick sends both mAFixed and mAMeasurement.
        /// </summary>
        private void checkBox_12_mAOutput_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_12_mAOutput.Checked)
            {
                textBox_12_mAOutput.BackColor = SystemColors.Window;
                textBox_12_mAOutputFile.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_12_mAOutput.BackColor = (checkBox_12_mAOutput.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_12_mAOutputFile.BackColor = SystemColors.Window;
            }
        }

        private void checkBox_13_AlarmDelay_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_13_AlarmDelay.Checked)
            {
                textBox_13_AlarmDelay.BackColor = SystemColors.Window;
                textBox_13_AlarmDelayFile.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_13_AlarmDelay.BackColor = (checkBox_13_AlarmDelay.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_13_AlarmDelayFile.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Recolours the warning row whether or not DifCalib has hidden its boxes.
        /// </summary>
        private void checkBox_14_Warning_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_14_Warning.Checked)
            {
                textBox_14_Warning.BackColor = SystemColors.Window;
                textBox_14_WarningFile.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_14_Warning.BackColor = (checkBox_14_Warning.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_14_WarningFile.BackColor = SystemColors.Window;
            }
        }

        private void checkBox_15_Alarm_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_15_Alarm.Checked)
            {
                textBox_15_Alarm.BackColor = SystemColors.Window;
                textBox_15_AlarmFile.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_15_Alarm.BackColor = (checkBox_15_Alarm.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_15_AlarmFile.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Recolours only the enabled-flag row; the two speed rows have their own ticks.
        /// </summary>
        private void checkBox_16_FlowEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_16_FlowEnabled.Checked)
            {
                textBox_16_FlowEnabled.BackColor = SystemColors.Window;
                textBox_16_FlowEnabledFile.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_16_FlowEnabled.BackColor = (checkBox_16_FlowEnabled.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_16_FlowEnabledFile.BackColor = SystemColors.Window;
            }
        }

        private void checkBox_17_Flow4mA_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_17_Flow4mA.Checked)
            {
                textBox_17_Flow4mA.BackColor = SystemColors.Window;
                textBox_17_Flow4mAFile.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_17_Flow4mA.BackColor = (checkBox_17_Flow4mA.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_17_Flow4mAFile.BackColor = SystemColors.Window;
            }
        }

        private void checkBox_18_Flow20mA_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_18_Flow20mA.Checked)
            {
                textBox_18_Flow20mA.BackColor = SystemColors.Window;
                textBox_18_Flow20mAFile.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_18_Flow20mA.BackColor = (checkBox_18_Flow20mA.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_18_Flow20mAFile.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Recolours both multi-line factor boxes as one unit.
        /// </summary>
        private void checkBox_19_AutoSetupFactors_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_19_AutoSetupFactors.Checked)
            {
                textBox_19_AutoSetupFactors.BackColor = SystemColors.Window;
                textBox_19_AutoSetupFactorsFile.BackColor = Color.LightGreen;
            }
            else
            {
                textBox_19_AutoSetupFactors.BackColor = (checkBox_19_AutoSetupFactors.Enabled) ? Color.LightGreen : SystemColors.Window;
                textBox_19_AutoSetupFactorsFile.BackColor = SystemColors.Window;
            }
        }



        /// <summary>
        /// Disposes the designer container when called with disposing true, then lets Form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed layout: a 38-row, three-column table with a 237-pixel label column and
        /// two equal value columns, inside a panel that scrolls once the window is smaller than 860
        /// by 1100. Each row checkbox gets its CheckedChanged handler here and the button gets its
        /// Click handler, which is why setting Checked in the constructor already runs the
        /// handlers. Every value box is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceSettingsForm));
            this.checkBox_5_Regression = new System.Windows.Forms.CheckBox();
            this.checkBox_2_CalibrationEnabled = new System.Windows.Forms.CheckBox();
            this.checkBox_7_mAValues = new System.Windows.Forms.CheckBox();
            this.checkBox_8_Name = new System.Windows.Forms.CheckBox();
            this.checkBox_9_AveragingTime = new System.Windows.Forms.CheckBox();
            this.checkBox_10_Relay1 = new System.Windows.Forms.CheckBox();
            this.checkBox_11_Relay2 = new System.Windows.Forms.CheckBox();
            this.checkBox_12_mAOutput = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox_12_mAOutput = new System.Windows.Forms.TextBox();
            this.textBox_11_Relay2 = new System.Windows.Forms.TextBox();
            this.textBox_10_Relay1 = new System.Windows.Forms.TextBox();
            this.textBox_9_AveragingTime = new System.Windows.Forms.TextBox();
            this.textBox_8_Name = new System.Windows.Forms.TextBox();
            this.textBox_7_mAYValues = new System.Windows.Forms.TextBox();
            this.textBox_7_mAXValues = new System.Windows.Forms.TextBox();
            this.textBox_6_mAPointCount = new System.Windows.Forms.TextBox();
            this.textBox_5_RegressionA = new System.Windows.Forms.TextBox();
            this.textBox_4_MultipointYValues = new System.Windows.Forms.TextBox();
            this.textBox_4_MultipointXValues = new System.Windows.Forms.TextBox();
            this.textBox_3_MultipointCount = new System.Windows.Forms.TextBox();
            this.textBox_2_MultipointEnabled = new System.Windows.Forms.TextBox();
            this.textBox_1_DevType = new System.Windows.Forms.TextBox();
            this.textBox_0_AppID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBox_13_AlarmDelay = new System.Windows.Forms.CheckBox();
            this.checkBox_14_Warning = new System.Windows.Forms.CheckBox();
            this.checkBox_15_Alarm = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_13_AlarmDelay = new System.Windows.Forms.TextBox();
            this.textBox_14_Warning = new System.Windows.Forms.TextBox();
            this.textBox_15_Alarm = new System.Windows.Forms.TextBox();
            this.textBox_16_FlowEnabled = new System.Windows.Forms.TextBox();
            this.textBox_17_Flow4mA = new System.Windows.Forms.TextBox();
            this.textBox_18_Flow20mA = new System.Windows.Forms.TextBox();
            this.textBox_19_AutoSetupFactors = new System.Windows.Forms.TextBox();
            this.checkBox_16_FlowEnabled = new System.Windows.Forms.CheckBox();
            this.checkBox_17_Flow4mA = new System.Windows.Forms.CheckBox();
            this.checkBox_18_Flow20mA = new System.Windows.Forms.CheckBox();
            this.checkBox_19_AutoSetupFactors = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBox_4_CalibrationValues = new System.Windows.Forms.CheckBox();
            this.textBox_5_RegressionB = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_0_AppIDFile = new System.Windows.Forms.TextBox();
            this.textBox_1_DevTypeFile = new System.Windows.Forms.TextBox();
            this.textBox_2_MultipointEnabledFile = new System.Windows.Forms.TextBox();
            this.textBox_3_MultipointCountFile = new System.Windows.Forms.TextBox();
            this.textBox_4_MultipointXValuesFile = new System.Windows.Forms.TextBox();
            this.textBox_16_FlowEnabledFile = new System.Windows.Forms.TextBox();
            this.textBox_17_Flow4mAFile = new System.Windows.Forms.TextBox();
            this.textBox_18_Flow20mAFile = new System.Windows.Forms.TextBox();
            this.textBox_19_AutoSetupFactorsFile = new System.Windows.Forms.TextBox();
            this.textBox_15_AlarmFile = new System.Windows.Forms.TextBox();
            this.textBox_14_WarningFile = new System.Windows.Forms.TextBox();
            this.textBox_13_AlarmDelayFile = new System.Windows.Forms.TextBox();
            this.textBox_12_mAOutputFile = new System.Windows.Forms.TextBox();
            this.textBox_11_Relay2File = new System.Windows.Forms.TextBox();
            this.textBox_10_Relay1File = new System.Windows.Forms.TextBox();
            this.textBox_9_AveragingTimeFile = new System.Windows.Forms.TextBox();
            this.textBox_8_NameFile = new System.Windows.Forms.TextBox();
            this.textBox_5_RegressionBFile = new System.Windows.Forms.TextBox();
            this.textBox_7_mAYValuesFile = new System.Windows.Forms.TextBox();
            this.textBox_7_mAXValuesFile = new System.Windows.Forms.TextBox();
            this.textBox_6_mAPointCountFile = new System.Windows.Forms.TextBox();
            this.textBox_5_RegressionAFile = new System.Windows.Forms.TextBox();
            this.textBox_4_MultipointYValuesFile = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox_5_Regression
            // 
            this.checkBox_5_Regression.AutoSize = true;
            this.checkBox_5_Regression.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_5_Regression.Location = new System.Drawing.Point(20, 333);
            this.checkBox_5_Regression.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBox_5_Regression.Name = "checkBox_5_Regression";
            this.checkBox_5_Regression.Size = new System.Drawing.Size(214, 24);
            this.checkBox_5_Regression.TabIndex = 4;
            this.checkBox_5_Regression.Text = "Regression";
            this.checkBox_5_Regression.UseVisualStyleBackColor = true;
            this.checkBox_5_Regression.CheckedChanged += new System.EventHandler(this.checkBox_5_Regression_CheckedChanged);
            // 
            // checkBox_2_CalibrationEnabled
            // 
            this.checkBox_2_CalibrationEnabled.AutoSize = true;
            this.checkBox_2_CalibrationEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_2_CalibrationEnabled.Location = new System.Drawing.Point(20, 213);
            this.checkBox_2_CalibrationEnabled.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBox_2_CalibrationEnabled.Name = "checkBox_2_CalibrationEnabled";
            this.checkBox_2_CalibrationEnabled.Size = new System.Drawing.Size(214, 24);
            this.checkBox_2_CalibrationEnabled.TabIndex = 8;
            this.checkBox_2_CalibrationEnabled.Text = "mg Calibration enabled";
            this.checkBox_2_CalibrationEnabled.UseVisualStyleBackColor = true;
            this.checkBox_2_CalibrationEnabled.CheckedChanged += new System.EventHandler(this.checkBox_2_CalibrationEnabled_CheckedChanged);
            // 
            // checkBox_7_mAValues
            // 
            this.checkBox_7_mAValues.AutoSize = true;
            this.checkBox_7_mAValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_7_mAValues.Location = new System.Drawing.Point(20, 463);
            this.checkBox_7_mAValues.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBox_7_mAValues.Name = "checkBox_7_mAValues";
            this.checkBox_7_mAValues.Size = new System.Drawing.Size(214, 24);
            this.checkBox_7_mAValues.TabIndex = 18;
            this.checkBox_7_mAValues.Text = "mA values";
            this.checkBox_7_mAValues.UseVisualStyleBackColor = true;
            this.checkBox_7_mAValues.CheckedChanged += new System.EventHandler(this.checkBox_7_mAValues_CheckedChanged);
            // 
            // checkBox_8_Name
            // 
            this.checkBox_8_Name.AutoSize = true;
            this.checkBox_8_Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_8_Name.Location = new System.Drawing.Point(3, 533);
            this.checkBox_8_Name.Name = "checkBox_8_Name";
            this.checkBox_8_Name.Size = new System.Drawing.Size(231, 24);
            this.checkBox_8_Name.TabIndex = 22;
            this.checkBox_8_Name.Text = "Name";
            this.checkBox_8_Name.UseVisualStyleBackColor = true;
            this.checkBox_8_Name.CheckedChanged += new System.EventHandler(this.checkBox_8_Name_CheckedChanged);
            // 
            // checkBox_9_AveragingTime
            // 
            this.checkBox_9_AveragingTime.AutoSize = true;
            this.checkBox_9_AveragingTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_9_AveragingTime.Location = new System.Drawing.Point(3, 563);
            this.checkBox_9_AveragingTime.Name = "checkBox_9_AveragingTime";
            this.checkBox_9_AveragingTime.Size = new System.Drawing.Size(231, 24);
            this.checkBox_9_AveragingTime.TabIndex = 24;
            this.checkBox_9_AveragingTime.Text = "Averaging time";
            this.checkBox_9_AveragingTime.UseVisualStyleBackColor = true;
            this.checkBox_9_AveragingTime.CheckedChanged += new System.EventHandler(this.checkBox_9_AveragingTime_CheckedChanged);
            // 
            // checkBox_10_Relay1
            // 
            this.checkBox_10_Relay1.AutoSize = true;
            this.checkBox_10_Relay1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_10_Relay1.Location = new System.Drawing.Point(20, 643);
            this.checkBox_10_Relay1.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBox_10_Relay1.Name = "checkBox_10_Relay1";
            this.checkBox_10_Relay1.Size = new System.Drawing.Size(214, 24);
            this.checkBox_10_Relay1.TabIndex = 28;
            this.checkBox_10_Relay1.Text = "Relay 1";
            this.checkBox_10_Relay1.UseVisualStyleBackColor = true;
            this.checkBox_10_Relay1.CheckedChanged += new System.EventHandler(this.checkBox_10_Relay1_CheckedChanged);
            // 
            // checkBox_11_Relay2
            // 
            this.checkBox_11_Relay2.AutoSize = true;
            this.checkBox_11_Relay2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_11_Relay2.Location = new System.Drawing.Point(20, 673);
            this.checkBox_11_Relay2.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBox_11_Relay2.Name = "checkBox_11_Relay2";
            this.checkBox_11_Relay2.Size = new System.Drawing.Size(214, 24);
            this.checkBox_11_Relay2.TabIndex = 30;
            this.checkBox_11_Relay2.Text = "Relay 2";
            this.checkBox_11_Relay2.UseVisualStyleBackColor = true;
            this.checkBox_11_Relay2.CheckedChanged += new System.EventHandler(this.checkBox_11_Relay2_CheckedChanged);
            // 
            // checkBox_12_mAOutput
            // 
            this.checkBox_12_mAOutput.AutoSize = true;
            this.checkBox_12_mAOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_12_mAOutput.Location = new System.Drawing.Point(20, 703);
            this.checkBox_12_mAOutput.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBox_12_mAOutput.Name = "checkBox_12_mAOutput";
            this.checkBox_12_mAOutput.Size = new System.Drawing.Size(214, 24);
            this.checkBox_12_mAOutput.TabIndex = 32;
            this.checkBox_12_mAOutput.Text = "mA Output";
            this.checkBox_12_mAOutput.UseVisualStyleBackColor = true;
            this.checkBox_12_mAOutput.CheckedChanged += new System.EventHandler(this.checkBox_12_mAOutput_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 237F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.textBox_12_mAOutput, 1, 24);
            this.tableLayoutPanel1.Controls.Add(this.textBox_11_Relay2, 1, 23);
            this.tableLayoutPanel1.Controls.Add(this.textBox_10_Relay1, 1, 22);
            this.tableLayoutPanel1.Controls.Add(this.textBox_9_AveragingTime, 1, 19);
            this.tableLayoutPanel1.Controls.Add(this.textBox_8_Name, 1, 18);
            this.tableLayoutPanel1.Controls.Add(this.textBox_7_mAYValues, 1, 16);
            this.tableLayoutPanel1.Controls.Add(this.textBox_7_mAXValues, 1, 15);
            this.tableLayoutPanel1.Controls.Add(this.textBox_6_mAPointCount, 1, 14);
            this.tableLayoutPanel1.Controls.Add(this.textBox_5_RegressionA, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.textBox_4_MultipointYValues, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.textBox_4_MultipointXValues, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.textBox_3_MultipointCount, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.textBox_2_MultipointEnabled, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.textBox_1_DevType, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_12_mAOutput, 0, 24);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_11_Relay2, 0, 23);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_10_Relay1, 0, 22);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_9_AveragingTime, 0, 19);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_8_Name, 0, 18);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_7_mAValues, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.textBox_0_AppID, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 21);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_13_AlarmDelay, 0, 27);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_14_Warning, 0, 28);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_15_Alarm, 0, 29);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 26);
            this.tableLayoutPanel1.Controls.Add(this.textBox_13_AlarmDelay, 1, 27);
            this.tableLayoutPanel1.Controls.Add(this.textBox_14_Warning, 1, 28);
            this.tableLayoutPanel1.Controls.Add(this.textBox_15_Alarm, 1, 29);
            this.tableLayoutPanel1.Controls.Add(this.textBox_16_FlowEnabled, 1, 32);
            this.tableLayoutPanel1.Controls.Add(this.textBox_17_Flow4mA, 1, 33);
            this.tableLayoutPanel1.Controls.Add(this.textBox_18_Flow20mA, 1, 34);
            this.tableLayoutPanel1.Controls.Add(this.textBox_19_AutoSetupFactors, 1, 36);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_16_FlowEnabled, 0, 32);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_17_Flow4mA, 0, 33);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_18_Flow20mA, 0, 34);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_19_AutoSetupFactors, 0, 36);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 31);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_5_Regression, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_2_CalibrationEnabled, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_4_CalibrationValues, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.textBox_5_RegressionB, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label7, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label8, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBox_0_AppIDFile, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBox_1_DevTypeFile, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBox_2_MultipointEnabledFile, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.textBox_3_MultipointCountFile, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.textBox_4_MultipointXValuesFile, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.textBox_16_FlowEnabledFile, 2, 32);
            this.tableLayoutPanel1.Controls.Add(this.textBox_17_Flow4mAFile, 2, 33);
            this.tableLayoutPanel1.Controls.Add(this.textBox_18_Flow20mAFile, 2, 34);
            this.tableLayoutPanel1.Controls.Add(this.textBox_19_AutoSetupFactorsFile, 2, 36);
            this.tableLayoutPanel1.Controls.Add(this.textBox_15_AlarmFile, 2, 29);
            this.tableLayoutPanel1.Controls.Add(this.textBox_14_WarningFile, 2, 28);
            this.tableLayoutPanel1.Controls.Add(this.textBox_13_AlarmDelayFile, 2, 27);
            this.tableLayoutPanel1.Controls.Add(this.textBox_12_mAOutputFile, 2, 24);
            this.tableLayoutPanel1.Controls.Add(this.textBox_11_Relay2File, 2, 23);
            this.tableLayoutPanel1.Controls.Add(this.textBox_10_Relay1File, 2, 22);
            this.tableLayoutPanel1.Controls.Add(this.textBox_9_AveragingTimeFile, 2, 19);
            this.tableLayoutPanel1.Controls.Add(this.textBox_8_NameFile, 2, 18);
            this.tableLayoutPanel1.Controls.Add(this.textBox_5_RegressionBFile, 2, 11);
            this.tableLayoutPanel1.Controls.Add(this.textBox_7_mAYValuesFile, 2, 16);
            this.tableLayoutPanel1.Controls.Add(this.textBox_7_mAXValuesFile, 2, 15);
            this.tableLayoutPanel1.Controls.Add(this.textBox_6_mAPointCountFile, 2, 14);
            this.tableLayoutPanel1.Controls.Add(this.textBox_5_RegressionAFile, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.textBox_4_MultipointYValuesFile, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.button1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label10, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label11, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label12, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.label13, 0, 14);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 38;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(884, 1103);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // textBox_12_mAOutput
            // 
            this.textBox_12_mAOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_12_mAOutput.Location = new System.Drawing.Point(240, 703);
            this.textBox_12_mAOutput.Multiline = true;
            this.textBox_12_mAOutput.Name = "textBox_12_mAOutput";
            this.textBox_12_mAOutput.ReadOnly = true;
            this.textBox_12_mAOutput.Size = new System.Drawing.Size(317, 24);
            this.textBox_12_mAOutput.TabIndex = 51;
            // 
            // textBox_11_Relay2
            // 
            this.textBox_11_Relay2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_11_Relay2.Location = new System.Drawing.Point(240, 673);
            this.textBox_11_Relay2.Multiline = true;
            this.textBox_11_Relay2.Name = "textBox_11_Relay2";
            this.textBox_11_Relay2.ReadOnly = true;
            this.textBox_11_Relay2.Size = new System.Drawing.Size(317, 24);
            this.textBox_11_Relay2.TabIndex = 50;
            // 
            // textBox_10_Relay1
            // 
            this.textBox_10_Relay1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_10_Relay1.Location = new System.Drawing.Point(240, 643);
            this.textBox_10_Relay1.Multiline = true;
            this.textBox_10_Relay1.Name = "textBox_10_Relay1";
            this.textBox_10_Relay1.ReadOnly = true;
            this.textBox_10_Relay1.Size = new System.Drawing.Size(317, 24);
            this.textBox_10_Relay1.TabIndex = 49;
            // 
            // textBox_9_AveragingTime
            // 
            this.textBox_9_AveragingTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_9_AveragingTime.Location = new System.Drawing.Point(240, 563);
            this.textBox_9_AveragingTime.Multiline = true;
            this.textBox_9_AveragingTime.Name = "textBox_9_AveragingTime";
            this.textBox_9_AveragingTime.ReadOnly = true;
            this.textBox_9_AveragingTime.Size = new System.Drawing.Size(317, 24);
            this.textBox_9_AveragingTime.TabIndex = 47;
            // 
            // textBox_8_Name
            // 
            this.textBox_8_Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_8_Name.Location = new System.Drawing.Point(240, 533);
            this.textBox_8_Name.Multiline = true;
            this.textBox_8_Name.Name = "textBox_8_Name";
            this.textBox_8_Name.ReadOnly = true;
            this.textBox_8_Name.Size = new System.Drawing.Size(317, 24);
            this.textBox_8_Name.TabIndex = 46;
            // 
            // textBox_7_mAYValues
            // 
            this.textBox_7_mAYValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_7_mAYValues.Location = new System.Drawing.Point(240, 493);
            this.textBox_7_mAYValues.Multiline = true;
            this.textBox_7_mAYValues.Name = "textBox_7_mAYValues";
            this.textBox_7_mAYValues.ReadOnly = true;
            this.textBox_7_mAYValues.Size = new System.Drawing.Size(317, 24);
            this.textBox_7_mAYValues.TabIndex = 45;
            // 
            // textBox_7_mAXValues
            // 
            this.textBox_7_mAXValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_7_mAXValues.Location = new System.Drawing.Point(240, 463);
            this.textBox_7_mAXValues.Multiline = true;
            this.textBox_7_mAXValues.Name = "textBox_7_mAXValues";
            this.textBox_7_mAXValues.ReadOnly = true;
            this.textBox_7_mAXValues.Size = new System.Drawing.Size(317, 24);
            this.textBox_7_mAXValues.TabIndex = 44;
            // 
            // textBox_6_mAPointCount
            // 
            this.textBox_6_mAPointCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_6_mAPointCount.Location = new System.Drawing.Point(240, 433);
            this.textBox_6_mAPointCount.Multiline = true;
            this.textBox_6_mAPointCount.Name = "textBox_6_mAPointCount";
            this.textBox_6_mAPointCount.ReadOnly = true;
            this.textBox_6_mAPointCount.Size = new System.Drawing.Size(317, 24);
            this.textBox_6_mAPointCount.TabIndex = 43;
            // 
            // textBox_5_RegressionA
            // 
            this.textBox_5_RegressionA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_5_RegressionA.Location = new System.Drawing.Point(240, 333);
            this.textBox_5_RegressionA.Multiline = true;
            this.textBox_5_RegressionA.Name = "textBox_5_RegressionA";
            this.textBox_5_RegressionA.ReadOnly = true;
            this.textBox_5_RegressionA.Size = new System.Drawing.Size(317, 24);
            this.textBox_5_RegressionA.TabIndex = 42;
            // 
            // textBox_4_MultipointYValues
            // 
            this.textBox_4_MultipointYValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_4_MultipointYValues.Location = new System.Drawing.Point(240, 303);
            this.textBox_4_MultipointYValues.Multiline = true;
            this.textBox_4_MultipointYValues.Name = "textBox_4_MultipointYValues";
            this.textBox_4_MultipointYValues.ReadOnly = true;
            this.textBox_4_MultipointYValues.Size = new System.Drawing.Size(317, 24);
            this.textBox_4_MultipointYValues.TabIndex = 41;
            // 
            // textBox_4_MultipointXValues
            // 
            this.textBox_4_MultipointXValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_4_MultipointXValues.Location = new System.Drawing.Point(240, 273);
            this.textBox_4_MultipointXValues.Multiline = true;
            this.textBox_4_MultipointXValues.Name = "textBox_4_MultipointXValues";
            this.textBox_4_MultipointXValues.ReadOnly = true;
            this.textBox_4_MultipointXValues.Size = new System.Drawing.Size(317, 24);
            this.textBox_4_MultipointXValues.TabIndex = 40;
            // 
            // textBox_3_MultipointCount
            // 
            this.textBox_3_MultipointCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_3_MultipointCount.Location = new System.Drawing.Point(240, 243);
            this.textBox_3_MultipointCount.Multiline = true;
            this.textBox_3_MultipointCount.Name = "textBox_3_MultipointCount";
            this.textBox_3_MultipointCount.ReadOnly = true;
            this.textBox_3_MultipointCount.Size = new System.Drawing.Size(317, 24);
            this.textBox_3_MultipointCount.TabIndex = 39;
            // 
            // textBox_2_MultipointEnabled
            // 
            this.textBox_2_MultipointEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_2_MultipointEnabled.Location = new System.Drawing.Point(240, 213);
            this.textBox_2_MultipointEnabled.Multiline = true;
            this.textBox_2_MultipointEnabled.Name = "textBox_2_MultipointEnabled";
            this.textBox_2_MultipointEnabled.ReadOnly = true;
            this.textBox_2_MultipointEnabled.Size = new System.Drawing.Size(317, 24);
            this.textBox_2_MultipointEnabled.TabIndex = 37;
            // 
            // textBox_1_DevType
            // 
            this.textBox_1_DevType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_1_DevType.Location = new System.Drawing.Point(240, 143);
            this.textBox_1_DevType.Multiline = true;
            this.textBox_1_DevType.Name = "textBox_1_DevType";
            this.textBox_1_DevType.ReadOnly = true;
            this.textBox_1_DevType.Size = new System.Drawing.Size(317, 24);
            this.textBox_1_DevType.TabIndex = 36;
            // 
            // textBox_0_AppID
            // 
            this.textBox_0_AppID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_0_AppID.Location = new System.Drawing.Point(240, 113);
            this.textBox_0_AppID.Multiline = true;
            this.textBox_0_AppID.Name = "textBox_0_AppID";
            this.textBox_0_AppID.ReadOnly = true;
            this.textBox_0_AppID.Size = new System.Drawing.Size(317, 24);
            this.textBox_0_AppID.TabIndex = 35;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 180);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(231, 30);
            this.label1.TabIndex = 53;
            this.label1.Text = "mg Calibration";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 400);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(231, 30);
            this.label2.TabIndex = 54;
            this.label2.Text = "mA Output Calibration";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(3, 610);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(231, 30);
            this.label4.TabIndex = 56;
            this.label4.Text = "Output settings";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox_13_AlarmDelay
            // 
            this.checkBox_13_AlarmDelay.AutoSize = true;
            this.checkBox_13_AlarmDelay.Location = new System.Drawing.Point(20, 773);
            this.checkBox_13_AlarmDelay.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBox_13_AlarmDelay.Name = "checkBox_13_AlarmDelay";
            this.checkBox_13_AlarmDelay.Size = new System.Drawing.Size(110, 23);
            this.checkBox_13_AlarmDelay.TabIndex = 57;
            this.checkBox_13_AlarmDelay.Text = "Alarm delay";
            this.checkBox_13_AlarmDelay.UseVisualStyleBackColor = true;
            this.checkBox_13_AlarmDelay.CheckedChanged += new System.EventHandler(this.checkBox_13_AlarmDelay_CheckedChanged);
            // 
            // checkBox_14_Warning
            // 
            this.checkBox_14_Warning.AutoSize = true;
            this.checkBox_14_Warning.Location = new System.Drawing.Point(20, 803);
            this.checkBox_14_Warning.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBox_14_Warning.Name = "checkBox_14_Warning";
            this.checkBox_14_Warning.Size = new System.Drawing.Size(86, 23);
            this.checkBox_14_Warning.TabIndex = 58;
            this.checkBox_14_Warning.Text = "Warning";
            this.checkBox_14_Warning.UseVisualStyleBackColor = true;
            this.checkBox_14_Warning.CheckedChanged += new System.EventHandler(this.checkBox_14_Warning_CheckedChanged);
            // 
            // checkBox_15_Alarm
            // 
            this.checkBox_15_Alarm.AutoSize = true;
            this.checkBox_15_Alarm.Location = new System.Drawing.Point(20, 833);
            this.checkBox_15_Alarm.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBox_15_Alarm.Name = "checkBox_15_Alarm";
            this.checkBox_15_Alarm.Size = new System.Drawing.Size(69, 23);
            this.checkBox_15_Alarm.TabIndex = 59;
            this.checkBox_15_Alarm.Text = "Alarm";
            this.checkBox_15_Alarm.UseVisualStyleBackColor = true;
            this.checkBox_15_Alarm.CheckedChanged += new System.EventHandler(this.checkBox_15_Alarm_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(3, 740);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(231, 30);
            this.label5.TabIndex = 60;
            this.label5.Text = "Alarm Settings";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_13_AlarmDelay
            // 
            this.textBox_13_AlarmDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_13_AlarmDelay.Location = new System.Drawing.Point(240, 773);
            this.textBox_13_AlarmDelay.Multiline = true;
            this.textBox_13_AlarmDelay.Name = "textBox_13_AlarmDelay";
            this.textBox_13_AlarmDelay.ReadOnly = true;
            this.textBox_13_AlarmDelay.Size = new System.Drawing.Size(317, 24);
            this.textBox_13_AlarmDelay.TabIndex = 61;
            // 
            // textBox_14_Warning
            // 
            this.textBox_14_Warning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_14_Warning.Location = new System.Drawing.Point(240, 803);
            this.textBox_14_Warning.Multiline = true;
            this.textBox_14_Warning.Name = "textBox_14_Warning";
            this.textBox_14_Warning.ReadOnly = true;
            this.textBox_14_Warning.Size = new System.Drawing.Size(317, 24);
            this.textBox_14_Warning.TabIndex = 52;
            // 
            // textBox_15_Alarm
            // 
            this.textBox_15_Alarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_15_Alarm.Location = new System.Drawing.Point(240, 833);
            this.textBox_15_Alarm.Multiline = true;
            this.textBox_15_Alarm.Name = "textBox_15_Alarm";
            this.textBox_15_Alarm.ReadOnly = true;
            this.textBox_15_Alarm.Size = new System.Drawing.Size(317, 24);
            this.textBox_15_Alarm.TabIndex = 62;
            // 
            // textBox_16_FlowEnabled
            // 
            this.textBox_16_FlowEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_16_FlowEnabled.Location = new System.Drawing.Point(240, 903);
            this.textBox_16_FlowEnabled.Multiline = true;
            this.textBox_16_FlowEnabled.Name = "textBox_16_FlowEnabled";
            this.textBox_16_FlowEnabled.ReadOnly = true;
            this.textBox_16_FlowEnabled.Size = new System.Drawing.Size(317, 24);
            this.textBox_16_FlowEnabled.TabIndex = 63;
            // 
            // textBox_17_Flow4mA
            // 
            this.textBox_17_Flow4mA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_17_Flow4mA.Location = new System.Drawing.Point(240, 933);
            this.textBox_17_Flow4mA.Multiline = true;
            this.textBox_17_Flow4mA.Name = "textBox_17_Flow4mA";
            this.textBox_17_Flow4mA.ReadOnly = true;
            this.textBox_17_Flow4mA.Size = new System.Drawing.Size(317, 24);
            this.textBox_17_Flow4mA.TabIndex = 64;
            // 
            // textBox_18_Flow20mA
            // 
            this.textBox_18_Flow20mA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_18_Flow20mA.Location = new System.Drawing.Point(240, 963);
            this.textBox_18_Flow20mA.Multiline = true;
            this.textBox_18_Flow20mA.Name = "textBox_18_Flow20mA";
            this.textBox_18_Flow20mA.ReadOnly = true;
            this.textBox_18_Flow20mA.Size = new System.Drawing.Size(317, 24);
            this.textBox_18_Flow20mA.TabIndex = 65;
            // 
            // textBox_19_AutoSetupFactors
            // 
            this.textBox_19_AutoSetupFactors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_19_AutoSetupFactors.Location = new System.Drawing.Point(240, 1003);
            this.textBox_19_AutoSetupFactors.Multiline = true;
            this.textBox_19_AutoSetupFactors.Name = "textBox_19_AutoSetupFactors";
            this.textBox_19_AutoSetupFactors.ReadOnly = true;
            this.textBox_19_AutoSetupFactors.Size = new System.Drawing.Size(317, 84);
            this.textBox_19_AutoSetupFactors.TabIndex = 66;
            this.textBox_19_AutoSetupFactors.Text = "a\r\nb\r\nc\r\nd";
            // 
            // checkBox_16_FlowEnabled
            // 
            this.checkBox_16_FlowEnabled.AutoSize = true;
            this.checkBox_16_FlowEnabled.Location = new System.Drawing.Point(20, 903);
            this.checkBox_16_FlowEnabled.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBox_16_FlowEnabled.Name = "checkBox_16_FlowEnabled";
            this.checkBox_16_FlowEnabled.Size = new System.Drawing.Size(83, 23);
            this.checkBox_16_FlowEnabled.TabIndex = 67;
            this.checkBox_16_FlowEnabled.Text = "Enabled";
            this.checkBox_16_FlowEnabled.UseVisualStyleBackColor = true;
            this.checkBox_16_FlowEnabled.CheckedChanged += new System.EventHandler(this.checkBox_16_FlowEnabled_CheckedChanged);
            // 
            // checkBox_17_Flow4mA
            // 
            this.checkBox_17_Flow4mA.AutoSize = true;
            this.checkBox_17_Flow4mA.Location = new System.Drawing.Point(20, 933);
            this.checkBox_17_Flow4mA.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBox_17_Flow4mA.Name = "checkBox_17_Flow4mA";
            this.checkBox_17_Flow4mA.Size = new System.Drawing.Size(113, 23);
            this.checkBox_17_Flow4mA.TabIndex = 68;
            this.checkBox_17_Flow4mA.Text = "Flow at 4mA";
            this.checkBox_17_Flow4mA.UseVisualStyleBackColor = true;
            this.checkBox_17_Flow4mA.CheckedChanged += new System.EventHandler(this.checkBox_17_Flow4mA_CheckedChanged);
            // 
            // checkBox_18_Flow20mA
            // 
            this.checkBox_18_Flow20mA.AutoSize = true;
            this.checkBox_18_Flow20mA.Location = new System.Drawing.Point(20, 963);
            this.checkBox_18_Flow20mA.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBox_18_Flow20mA.Name = "checkBox_18_Flow20mA";
            this.checkBox_18_Flow20mA.Size = new System.Drawing.Size(121, 23);
            this.checkBox_18_Flow20mA.TabIndex = 69;
            this.checkBox_18_Flow20mA.Text = "Flow at 20mA";
            this.checkBox_18_Flow20mA.UseVisualStyleBackColor = true;
            this.checkBox_18_Flow20mA.CheckedChanged += new System.EventHandler(this.checkBox_18_Flow20mA_CheckedChanged);
            // 
            // checkBox_19_AutoSetupFactors
            // 
            this.checkBox_19_AutoSetupFactors.AutoSize = true;
            this.checkBox_19_AutoSetupFactors.Location = new System.Drawing.Point(3, 1003);
            this.checkBox_19_AutoSetupFactors.Name = "checkBox_19_AutoSetupFactors";
            this.checkBox_19_AutoSetupFactors.Size = new System.Drawing.Size(151, 23);
            this.checkBox_19_AutoSetupFactors.TabIndex = 70;
            this.checkBox_19_AutoSetupFactors.Text = "Autosetup factors";
            this.checkBox_19_AutoSetupFactors.UseVisualStyleBackColor = true;
            this.checkBox_19_AutoSetupFactors.CheckedChanged += new System.EventHandler(this.checkBox_19_AutoSetupFactors_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(3, 870);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(231, 30);
            this.label6.TabIndex = 71;
            this.label6.Text = "Flow compensation";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox_4_CalibrationValues
            // 
            this.checkBox_4_CalibrationValues.AutoSize = true;
            this.checkBox_4_CalibrationValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_4_CalibrationValues.Location = new System.Drawing.Point(20, 273);
            this.checkBox_4_CalibrationValues.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBox_4_CalibrationValues.Name = "checkBox_4_CalibrationValues";
            this.checkBox_4_CalibrationValues.Size = new System.Drawing.Size(214, 24);
            this.checkBox_4_CalibrationValues.TabIndex = 12;
            this.checkBox_4_CalibrationValues.Text = "mg Calibration values";
            this.checkBox_4_CalibrationValues.UseVisualStyleBackColor = true;
            this.checkBox_4_CalibrationValues.CheckedChanged += new System.EventHandler(this.checkBox_4_CalibrationValues_CheckedChanged);
            // 
            // textBox_5_RegressionB
            // 
            this.textBox_5_RegressionB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_5_RegressionB.Location = new System.Drawing.Point(240, 363);
            this.textBox_5_RegressionB.Multiline = true;
            this.textBox_5_RegressionB.Name = "textBox_5_RegressionB";
            this.textBox_5_RegressionB.ReadOnly = true;
            this.textBox_5_RegressionB.Size = new System.Drawing.Size(317, 24);
            this.textBox_5_RegressionB.TabIndex = 72;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Calibri", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(231, 30);
            this.label3.TabIndex = 73;
            this.label3.Text = "Parameter/Setting";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Font = new System.Drawing.Font("Calibri", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(240, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(317, 30);
            this.label7.TabIndex = 74;
            this.label7.Text = "Current Value";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Font = new System.Drawing.Font("Calibri", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(563, 80);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(318, 30);
            this.label8.TabIndex = 75;
            this.label8.Text = "From File";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_0_AppIDFile
            // 
            this.textBox_0_AppIDFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_0_AppIDFile.Location = new System.Drawing.Point(563, 113);
            this.textBox_0_AppIDFile.Multiline = true;
            this.textBox_0_AppIDFile.Name = "textBox_0_AppIDFile";
            this.textBox_0_AppIDFile.ReadOnly = true;
            this.textBox_0_AppIDFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_0_AppIDFile.TabIndex = 76;
            // 
            // textBox_1_DevTypeFile
            // 
            this.textBox_1_DevTypeFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_1_DevTypeFile.Location = new System.Drawing.Point(563, 143);
            this.textBox_1_DevTypeFile.Multiline = true;
            this.textBox_1_DevTypeFile.Name = "textBox_1_DevTypeFile";
            this.textBox_1_DevTypeFile.ReadOnly = true;
            this.textBox_1_DevTypeFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_1_DevTypeFile.TabIndex = 77;
            // 
            // textBox_2_MultipointEnabledFile
            // 
            this.textBox_2_MultipointEnabledFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_2_MultipointEnabledFile.Location = new System.Drawing.Point(563, 213);
            this.textBox_2_MultipointEnabledFile.Multiline = true;
            this.textBox_2_MultipointEnabledFile.Name = "textBox_2_MultipointEnabledFile";
            this.textBox_2_MultipointEnabledFile.ReadOnly = true;
            this.textBox_2_MultipointEnabledFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_2_MultipointEnabledFile.TabIndex = 79;
            // 
            // textBox_3_MultipointCountFile
            // 
            this.textBox_3_MultipointCountFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_3_MultipointCountFile.Location = new System.Drawing.Point(563, 243);
            this.textBox_3_MultipointCountFile.Multiline = true;
            this.textBox_3_MultipointCountFile.Name = "textBox_3_MultipointCountFile";
            this.textBox_3_MultipointCountFile.ReadOnly = true;
            this.textBox_3_MultipointCountFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_3_MultipointCountFile.TabIndex = 78;
            // 
            // textBox_4_MultipointXValuesFile
            // 
            this.textBox_4_MultipointXValuesFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_4_MultipointXValuesFile.Location = new System.Drawing.Point(563, 273);
            this.textBox_4_MultipointXValuesFile.Multiline = true;
            this.textBox_4_MultipointXValuesFile.Name = "textBox_4_MultipointXValuesFile";
            this.textBox_4_MultipointXValuesFile.ReadOnly = true;
            this.textBox_4_MultipointXValuesFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_4_MultipointXValuesFile.TabIndex = 80;
            // 
            // textBox_16_FlowEnabledFile
            // 
            this.textBox_16_FlowEnabledFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_16_FlowEnabledFile.Location = new System.Drawing.Point(563, 903);
            this.textBox_16_FlowEnabledFile.Multiline = true;
            this.textBox_16_FlowEnabledFile.Name = "textBox_16_FlowEnabledFile";
            this.textBox_16_FlowEnabledFile.ReadOnly = true;
            this.textBox_16_FlowEnabledFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_16_FlowEnabledFile.TabIndex = 81;
            // 
            // textBox_17_Flow4mAFile
            // 
            this.textBox_17_Flow4mAFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_17_Flow4mAFile.Location = new System.Drawing.Point(563, 933);
            this.textBox_17_Flow4mAFile.Multiline = true;
            this.textBox_17_Flow4mAFile.Name = "textBox_17_Flow4mAFile";
            this.textBox_17_Flow4mAFile.ReadOnly = true;
            this.textBox_17_Flow4mAFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_17_Flow4mAFile.TabIndex = 82;
            // 
            // textBox_18_Flow20mAFile
            // 
            this.textBox_18_Flow20mAFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_18_Flow20mAFile.Location = new System.Drawing.Point(563, 963);
            this.textBox_18_Flow20mAFile.Multiline = true;
            this.textBox_18_Flow20mAFile.Name = "textBox_18_Flow20mAFile";
            this.textBox_18_Flow20mAFile.ReadOnly = true;
            this.textBox_18_Flow20mAFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_18_Flow20mAFile.TabIndex = 83;
            // 
            // textBox_19_AutoSetupFactorsFile
            // 
            this.textBox_19_AutoSetupFactorsFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_19_AutoSetupFactorsFile.Location = new System.Drawing.Point(563, 1003);
            this.textBox_19_AutoSetupFactorsFile.Multiline = true;
            this.textBox_19_AutoSetupFactorsFile.Name = "textBox_19_AutoSetupFactorsFile";
            this.textBox_19_AutoSetupFactorsFile.ReadOnly = true;
            this.textBox_19_AutoSetupFactorsFile.Size = new System.Drawing.Size(318, 84);
            this.textBox_19_AutoSetupFactorsFile.TabIndex = 84;
            // 
            // textBox_15_AlarmFile
            // 
            this.textBox_15_AlarmFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_15_AlarmFile.Location = new System.Drawing.Point(563, 833);
            this.textBox_15_AlarmFile.Multiline = true;
            this.textBox_15_AlarmFile.Name = "textBox_15_AlarmFile";
            this.textBox_15_AlarmFile.ReadOnly = true;
            this.textBox_15_AlarmFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_15_AlarmFile.TabIndex = 85;
            // 
            // textBox_14_WarningFile
            // 
            this.textBox_14_WarningFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_14_WarningFile.Location = new System.Drawing.Point(563, 803);
            this.textBox_14_WarningFile.Multiline = true;
            this.textBox_14_WarningFile.Name = "textBox_14_WarningFile";
            this.textBox_14_WarningFile.ReadOnly = true;
            this.textBox_14_WarningFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_14_WarningFile.TabIndex = 86;
            // 
            // textBox_13_AlarmDelayFile
            // 
            this.textBox_13_AlarmDelayFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_13_AlarmDelayFile.Location = new System.Drawing.Point(563, 773);
            this.textBox_13_AlarmDelayFile.Multiline = true;
            this.textBox_13_AlarmDelayFile.Name = "textBox_13_AlarmDelayFile";
            this.textBox_13_AlarmDelayFile.ReadOnly = true;
            this.textBox_13_AlarmDelayFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_13_AlarmDelayFile.TabIndex = 87;
            // 
            // textBox_12_mAOutputFile
            // 
            this.textBox_12_mAOutputFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_12_mAOutputFile.Location = new System.Drawing.Point(563, 703);
            this.textBox_12_mAOutputFile.Multiline = true;
            this.textBox_12_mAOutputFile.Name = "textBox_12_mAOutputFile";
            this.textBox_12_mAOutputFile.ReadOnly = true;
            this.textBox_12_mAOutputFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_12_mAOutputFile.TabIndex = 88;
            // 
            // textBox_11_Relay2File
            // 
            this.textBox_11_Relay2File.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_11_Relay2File.Location = new System.Drawing.Point(563, 673);
            this.textBox_11_Relay2File.Multiline = true;
            this.textBox_11_Relay2File.Name = "textBox_11_Relay2File";
            this.textBox_11_Relay2File.ReadOnly = true;
            this.textBox_11_Relay2File.Size = new System.Drawing.Size(318, 24);
            this.textBox_11_Relay2File.TabIndex = 89;
            // 
            // textBox_10_Relay1File
            // 
            this.textBox_10_Relay1File.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_10_Relay1File.Location = new System.Drawing.Point(563, 643);
            this.textBox_10_Relay1File.Multiline = true;
            this.textBox_10_Relay1File.Name = "textBox_10_Relay1File";
            this.textBox_10_Relay1File.ReadOnly = true;
            this.textBox_10_Relay1File.Size = new System.Drawing.Size(318, 24);
            this.textBox_10_Relay1File.TabIndex = 90;
            // 
            // textBox_9_AveragingTimeFile
            // 
            this.textBox_9_AveragingTimeFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_9_AveragingTimeFile.Location = new System.Drawing.Point(563, 563);
            this.textBox_9_AveragingTimeFile.Multiline = true;
            this.textBox_9_AveragingTimeFile.Name = "textBox_9_AveragingTimeFile";
            this.textBox_9_AveragingTimeFile.ReadOnly = true;
            this.textBox_9_AveragingTimeFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_9_AveragingTimeFile.TabIndex = 91;
            // 
            // textBox_8_NameFile
            // 
            this.textBox_8_NameFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_8_NameFile.Location = new System.Drawing.Point(563, 533);
            this.textBox_8_NameFile.Multiline = true;
            this.textBox_8_NameFile.Name = "textBox_8_NameFile";
            this.textBox_8_NameFile.ReadOnly = true;
            this.textBox_8_NameFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_8_NameFile.TabIndex = 92;
            // 
            // textBox_5_RegressionBFile
            // 
            this.textBox_5_RegressionBFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_5_RegressionBFile.Location = new System.Drawing.Point(563, 363);
            this.textBox_5_RegressionBFile.Multiline = true;
            this.textBox_5_RegressionBFile.Name = "textBox_5_RegressionBFile";
            this.textBox_5_RegressionBFile.ReadOnly = true;
            this.textBox_5_RegressionBFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_5_RegressionBFile.TabIndex = 93;
            // 
            // textBox_7_mAYValuesFile
            // 
            this.textBox_7_mAYValuesFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_7_mAYValuesFile.Location = new System.Drawing.Point(563, 493);
            this.textBox_7_mAYValuesFile.Multiline = true;
            this.textBox_7_mAYValuesFile.Name = "textBox_7_mAYValuesFile";
            this.textBox_7_mAYValuesFile.ReadOnly = true;
            this.textBox_7_mAYValuesFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_7_mAYValuesFile.TabIndex = 96;
            // 
            // textBox_7_mAXValuesFile
            // 
            this.textBox_7_mAXValuesFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_7_mAXValuesFile.Location = new System.Drawing.Point(563, 463);
            this.textBox_7_mAXValuesFile.Multiline = true;
            this.textBox_7_mAXValuesFile.Name = "textBox_7_mAXValuesFile";
            this.textBox_7_mAXValuesFile.ReadOnly = true;
            this.textBox_7_mAXValuesFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_7_mAXValuesFile.TabIndex = 95;
            // 
            // textBox_6_mAPointCountFile
            // 
            this.textBox_6_mAPointCountFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_6_mAPointCountFile.Location = new System.Drawing.Point(563, 433);
            this.textBox_6_mAPointCountFile.Multiline = true;
            this.textBox_6_mAPointCountFile.Name = "textBox_6_mAPointCountFile";
            this.textBox_6_mAPointCountFile.ReadOnly = true;
            this.textBox_6_mAPointCountFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_6_mAPointCountFile.TabIndex = 94;
            // 
            // textBox_5_RegressionAFile
            // 
            this.textBox_5_RegressionAFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_5_RegressionAFile.Location = new System.Drawing.Point(563, 333);
            this.textBox_5_RegressionAFile.Multiline = true;
            this.textBox_5_RegressionAFile.Name = "textBox_5_RegressionAFile";
            this.textBox_5_RegressionAFile.ReadOnly = true;
            this.textBox_5_RegressionAFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_5_RegressionAFile.TabIndex = 97;
            // 
            // textBox_4_MultipointYValuesFile
            // 
            this.textBox_4_MultipointYValuesFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_4_MultipointYValuesFile.Location = new System.Drawing.Point(563, 303);
            this.textBox_4_MultipointYValuesFile.Multiline = true;
            this.textBox_4_MultipointYValuesFile.Name = "textBox_4_MultipointYValuesFile";
            this.textBox_4_MultipointYValuesFile.ReadOnly = true;
            this.textBox_4_MultipointYValuesFile.Size = new System.Drawing.Size(318, 24);
            this.textBox_4_MultipointYValuesFile.TabIndex = 98;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label9, 2);
            this.label9.Location = new System.Drawing.Point(3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(404, 57);
            this.label9.TabIndex = 100;
            this.label9.Text = "Select parameters/settings to read from file to the device.\r\n\r\nParameters might be" +
    " restricted based on the device type.";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(660, 20);
            this.button1.Margin = new System.Windows.Forms.Padding(100, 20, 3, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(112, 50);
            this.button1.TabIndex = 99;
            this.button1.Text = "Save Values to Device";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Location = new System.Drawing.Point(3, 110);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(231, 30);
            this.label10.TabIndex = 101;
            this.label10.Text = "AppID";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Location = new System.Drawing.Point(3, 140);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(231, 30);
            this.label11.TabIndex = 102;
            this.label11.Text = "Board Type";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Location = new System.Drawing.Point(3, 240);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(231, 30);
            this.label12.TabIndex = 103;
            this.label12.Text = "    Point count";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.Location = new System.Drawing.Point(3, 430);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(231, 30);
            this.label13.TabIndex = 104;
            this.label13.Text = "    Point count";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMinSize = new System.Drawing.Size(860, 1100);
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(884, 1103);
            this.panel1.TabIndex = 2;
            // 
            // DeviceSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 1103);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(900, 450);
            this.Name = "DeviceSettingsForm";
            this.Text = "Upload settings from file";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
