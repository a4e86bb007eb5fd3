using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace DustToolTest
{
    public partial class MainWindowForm : Form
    {
        /// <summary>
        /// Queues the switch on the UI thread with BeginInvoke, so callers return before it runs.
        /// The previous tab is torn down first, so an empty or unknown name leaves no tab shown. An
        /// unknown name also clears _selectedTab, while an empty name leaves it naming the now
        /// hidden tab.
        /// </summary>
        private void SelectTab(string name)
        {
            this.BeginInvoke(new Action(() =>
            {
                {
                    string prevPanelName = "panel_" + _selectedTab;
                    Panel prevPanel = (Panel)panel_TabControl.Controls.Find(prevPanelName, true).FirstOrDefault();
                    Button prevButton = (Button)panel_TabButtons.Controls.Find("button_" + _selectedTab, true).FirstOrDefault();
                    if (prevPanel != null)
                    {
                        prevPanel.Visible = false;
                        // Only the measurement panel has its docking reset to Fill on the way out;
                        // other panels keep their docking.
                        if (_selectedTab == "Measurement")
                        {
                            prevPanel.Dock = DockStyle.Fill;
                        }
                    }
                    if (prevButton != null)
                    {
                        prevButton.BackColor = Color.Gray;
                    }
                }

                if (String.IsNullOrEmpty(name))
                    return;

                // Read after the empty-name check, so clearing the selection never touches
                // _selectedDevice.
                var family = _selectedDevice.FamilyName;

                switch (name)
                {
                    case "Parameters":
                        {
                            CheckParameterVisibility(family, _selectedDevice.AppId);
                        }
                        break;
                    case "Calibration":
                        {
                            switch (family)
                            {
                                case "DumoPro":
                                    {
                                        panel_Multipoint.Visible = true;
                                    }
                                    break;
                                case "Dumo":
                                    {
                                        panel_Multipoint.Visible = true;
                                    }
                                    break;
                                case "S300 family":
                                    {
                                        Console.WriteLine("S300 family " + _selectedDevice.AppId);

                                        // AppIds 6200 to 6299 get no multipoint panel; this break
                                        // leaves only the family switch, so the tab itself is
                                        // still shown below.
                                        if ((_selectedDevice.AppId >= 6200 && _selectedDevice.AppId < 6300))
                                        {
                                            panel_Multipoint.Visible = false;
                                            break;
                                        }

                                        panel_Multipoint.Visible = true;
                                        // From 6400 up the multipoint panel is read-only: entry
                                        // boxes, labels and add/remove buttons are hidden and the
                                        // list boxes disabled. The else branch restores them all,
                                        // because these controls keep whatever state the last
                                        // switch left.
                                        if (_selectedDevice.AppId >= 6400)
                                        {
                                            button_MultipointAdd.Visible = false;
                                            button_Multipoint_Remove.Visible = false;
                                            textBox_Calibration_MultipointMg.Visible = false;
                                            textBox_Calibration_MultipointValue.Visible = false;
                                            label_CalibrationIEU.Visible= false;
                                            label_Calibrationmg.Visible = false;
                                            listBox_CalibrationIEU.Enabled = false;
                                            listBox_CalibrationMG.Enabled = false;
                                        }
                                        else
                                        {
                                            button_MultipointAdd.Visible = true;
                                            button_Multipoint_Remove.Visible = true;
                                            textBox_Calibration_MultipointMg.Visible = true;
                                            textBox_Calibration_MultipointValue.Visible = true;
                                            label_CalibrationIEU.Visible = true;
                                            label_Calibrationmg.Visible = true;
                                            listBox_CalibrationIEU.Enabled = true;
                                            listBox_CalibrationMG.Enabled = true;
                                        }
                                    }
                                    break;
                                default:
                                    panel_Multipoint.Visible = false;
                                    break;
                            }
                        }
                        break;
                    case "Commands":
                        {
                            // The zero/span group shows for AppId 4200–4299 or 6200–6499; for
                            // example 6450 shows it, while 4300 and 6500 hide it.
                            groupBox_ZeroSpan.Visible = ((_selectedDevice.AppId >= 4200 && _selectedDevice.AppId < 4300) || (_selectedDevice.AppId >= 6200 && _selectedDevice.AppId < 6500));
                        }
                        break;
                    case "Network":
                    case "Properties":
                    case "Measurement":
                        break;
                    // Any other name is rejected after the old panel was hidden, so nothing is
                    // shown or highlighted and UpdatePage is not called.
                    default:
                        _selectedTab = "";
                        return;
                }

                // Panels and buttons are found by name, panel_<tab> and button_<tab>, searched
                // recursively through child controls.
                string panelName = "panel_" + name;
                Panel panel = (Panel)panel_TabControl.Controls.Find(panelName, true).FirstOrDefault();

                if (panel != null)
                {
                    panel.Dock = DockStyle.Fill;
                    panel.Visible = true;
                }

                // The Y strip lines are rebuilt on every switch while the measurement button is
                // visible; clearing first stops repeated switches from stacking duplicate lines
                // and picks up the current device's alarm levels.
                if (button_Measurement.Visible)
                {
                    Axis ax = chart1.ChartAreas[0].AxisY;

                    ax.StripLines.Clear();

                    // Interval 0 with StripWidth 0 draws a single line at IntervalOffset using the
                    // border style; this one marks AlarmALevel, labelled with the mg field or IEU
                    // depending on MultiCalibration.
                    StripLine stripLineWarning = new StripLine();
                    stripLineWarning.Interval = 0;
                    stripLineWarning.IntervalOffset = _selectedDevice.AlarmALevel;
                    stripLineWarning.StripWidth = 0;
                    stripLineWarning.BorderDashStyle = ChartDashStyle.Dash;
                    stripLineWarning.BorderColor = Color.Orange;
                    stripLineWarning.BorderWidth = 4;
                    stripLineWarning.BackColor = Color.Orange;
                    stripLineWarning.ForeColor = Color.Orange;
                    stripLineWarning.Text = "Warning: " + _selectedDevice.AlarmALevel.ToString() + (_selectedDevice.MultiCalibration ? " " + mg : " IEU");
                    stripLineWarning.Font = new Font("Calibri", 12, FontStyle.Bold);
                    stripLineWarning.TextLineAlignment = StringAlignment.Far; //vertical
                    stripLineWarning.TextAlignment = StringAlignment.Near; //horizontal
                    ax.StripLines.Add(stripLineWarning);

                    StripLine stripLineAlarm = new StripLine();
                    stripLineAlarm.Interval = 0;
                    stripLineAlarm.IntervalOffset = _selectedDevice.AlarmBLevel;
                    stripLineAlarm.StripWidth = 0;
                    stripLineAlarm.BorderDashStyle = ChartDashStyle.Dash;
                    stripLineAlarm.BackColor = Color.Red;
                    stripLineAlarm.BorderColor = Color.Red;
                    stripLineAlarm.ForeColor = Color.Red;
                    stripLineAlarm.BorderWidth = 4;
                    stripLineAlarm.Text = "Alarm: " + _selectedDevice.AlarmBLevel.ToString() + (_selectedDevice.MultiCalibration ? " " + mg : " IEU");
                    stripLineAlarm.Font = new Font("Calibri", 12, FontStyle.Bold);
                    stripLineAlarm.TextLineAlignment = StringAlignment.Far; //vertical
                    stripLineAlarm.TextAlignment = StringAlignment.Near; //horizontal
                    ax.StripLines.Add(stripLineAlarm);

                    StripLine stripLine4mA = new StripLine();
                    stripLine4mA.Interval = 0;
                    // With an mACount above 1, the line sits at the measurement value the device
                    // maps to 4 mA; otherwise it is placed at -1.
                    stripLine4mA.IntervalOffset = _selectedDevice.mACount > 1 ? _selectedDevice.GetMeasurementAt_mA_value(4) : -1;
                    stripLine4mA.StripWidth = 0;
                    stripLine4mA.BorderDashStyle = ChartDashStyle.Dash;
                    stripLine4mA.BackColor = Color.LightBlue;
                    stripLine4mA.BorderColor = Color.LightBlue;
                    stripLine4mA.ForeColor = Color.LightBlue;
                    stripLine4mA.BorderWidth = 2;
                    stripLine4mA.Text = "4mA";
                    stripLine4mA.Font = new Font("Calibri", 12, FontStyle.Bold);
                    stripLine4mA.TextLineAlignment = StringAlignment.Far; //vertical
                    stripLine4mA.TextAlignment = StringAlignment.Far; //horizontal
                    ax.StripLines.Add(stripLine4mA);

                    StripLine stripLine20mA = new StripLine();
                    stripLine20mA.Interval = 0;
                    // Same rule as the 4 mA line, using the value for 20 mA.
                    stripLine20mA.IntervalOffset = _selectedDevice.mACount > 1 ? _selectedDevice.GetMeasurementAt_mA_value(20) : -1;
                    stripLine20mA.StripWidth = 0;
                    stripLine20mA.BorderDashStyle = ChartDashStyle.Dash;
                    stripLine20mA.BackColor = Color.LightBlue;
                    stripLine20mA.BorderColor = Color.LightBlue;
                    stripLine20mA.ForeColor = Color.LightBlue;
                    stripLine20mA.BorderWidth = 2;
                    stripLine20mA.Text = "20mA";
                    stripLine20mA.Font = new Font("Calibri", 12, FontStyle.Bold);
                    stripLine20mA.TextLineAlignment = StringAlignment.Far; //vertical
                    stripLine20mA.TextAlignment = StringAlignment.Far; //horizontal
                    ax.StripLines.Add(stripLine20mA);

                    // The average line starts at 0 with empty text; its Tag "average" is the only
                    // thing that sets it apart from the other Y strip lines.
                    StripLine sAvg = new StripLine();
                    sAvg.Interval = 0;
                    sAvg.IntervalOffset = 0;
                    sAvg.StripWidth = 0;
                    sAvg.BorderDashStyle = ChartDashStyle.Dot;
                    sAvg.BackColor = Color.Pink;
                    sAvg.BorderColor = Color.Pink;
                    sAvg.BorderWidth = 4;
                    sAvg.Text = "";
                    sAvg.ForeColor = System.Drawing.Color.Pink;
                    sAvg.Tag = "average";
                    sAvg.Font = new Font("Calibri", 14, FontStyle.Bold);
                    sAvg.Font = new Font("Calibri", 14, FontStyle.Bold);
                    sAvg.TextLineAlignment = StringAlignment.Far; //vertical
                    sAvg.TextAlignment = StringAlignment.Center; //horizontal
                    ax.StripLines.Add(sAvg);
                }

                // The button is highlighted and _selectedTab set before UpdatePage, so the page
                // update already sees the new tab.
                Button button = (Button)panel_TabButtons.Controls.Find("button_" + name, true).FirstOrDefault();
                button.BackColor = _zenvetroBlue;
                _selectedTab = name;
                UpdatePage(_selectedDevice);
                Console.WriteLine("Updatepage run");
                return;
            }));
        }

        /// <summary>
        /// Acts as a full reset on each call. It collects the controls to hide and the table rows
        /// to collapse for the family and AppId. It then makes every direct child of the parameters
        /// table visible unless listed, and sets rows 2 to 20 either to 0 or back to their
        /// rowHeights entry. Rows 0 and 1 are never touched, and rowHeights and RowStyles need at
        /// least 21 entries.
        /// </summary>
        private void CheckParameterVisibility(string family, int appId)
        {
            List<Control> controlsHide = new List<Control>();
            List<Control> transmitterControlsHide = new List<Control>()
            {
                textBox_AveragingTime,
                button_AveragingTimeRead,
                button_AveragingTimeSave,
                textBox_AveragingTimeLabel
            };
            List<Control> relayControlsHide = new List<Control>()
            {
                groupBox_Relay1,
                groupBox_Relay2
            };
            List<Control> mAControlsHide = new List<Control>()
            {
                groupBox_mA
            };
            List<Control> S100outputControlsHide = new List<Control>()
            {
                button_RelaysRead,
                button_RelaysSave,
                textBox_OutputsLabel
            };
            List<Control> transmitterAlarmsControlsHide = new List<Control>()
            {
                textBox_AlarmA,
                textBox_AlarmB,
                textBox_AlarmDelay,
                button_AlarmDelayRead,
                button_AlarmDelaySave,
                button_AlarmsRead,
                button_AlarmsSave,
                textBox_AlarmDelayLabel,
                tb_AlarmALabel,
                tb_AlarmBLabel
            };
            List<Control> transmitterScaleFlowControlsHide = new List<Control>()
            {
                checkBox_FlowEnabled,
                textBox_FlowSpeed4mA,
                textBox_FlowSpeed20,
                button_FlowRead,
                button_FlowSave,
                textBox_Flow4Label,
                textBox_Flow20Label,
            };
            List<Control> commonSaveReadAllControlsHide = new List<Control>()
            {
                button_ParametersReadAll,
                button_ParametersSaveAll
            };

            // Numbers in these lists are row indexes of tableLayoutPanel_Parameters; a row listed
            // twice does no harm, because only Contains is checked.
            List<int> zeroRowHeightList = new List<int>();
            List<int> commonFlowRowHeightList = new List<int>()
            {
                2,3
            };
            List<int> S200outputRowHeightList = new List<int>
            {
                5, 6, 7
            };
            List<int> twoOutputRowHeightList = new List<int>
            {
                8, 9
            };
            List<int> S100AOutputRowHeightList = new List<int>
            {
                10, 11, 12, 13, 14
            };
            List<int> S100commonalarmRowHeightList = new List<int>
            {
                15,16,17,18
            };
            List<int> S100AlarmRowHeightList = new List<int>
            {
                19,20
            };

            switch (family)
            {
                case "S100 family":
                    {
                        // Below AppId 3600 the mA group and rows 8–9 go; from 3600 the relay
                        // groups and rows 5–7 go. For example, 3550 hides groupBox_mA and
                        // collapses rows 8, 9, 15, 16, 17 and 18.
                        if (appId < 3600)
                        {
                            controlsHide.AddRange(mAControlsHide);
                            zeroRowHeightList.AddRange(twoOutputRowHeightList);
                        }
                        else
                        {
                            controlsHide.AddRange(relayControlsHide);
                            zeroRowHeightList.AddRange(S200outputRowHeightList);
                        }
                        controlsHide.AddRange(transmitterScaleFlowControlsHide);
                        zeroRowHeightList.AddRange(S100commonalarmRowHeightList);
                    }
                    break;
                case "Snifter":
                    {
                        controlsHide.AddRange(transmitterScaleFlowControlsHide);
                        zeroRowHeightList.AddRange(S100commonalarmRowHeightList);
                    }
                    break;
                case "DumoPro":
                    {
                        controlsHide.AddRange(transmitterScaleFlowControlsHide);
                        zeroRowHeightList.AddRange(S100commonalarmRowHeightList);
                    }
                    break;
                case "Dumo":
                    {
                        controlsHide.AddRange(transmitterScaleFlowControlsHide);
                        zeroRowHeightList.AddRange(S100commonalarmRowHeightList);
                    }
                    break;
                case "S300 family":
                    {
                        // This family hides controls only in the 6200–6299 AppId range; other
                        // AppIds show every control and row.
                        if(appId >= 6200 && appId <6300)
                        {
                            controlsHide.AddRange(transmitterScaleFlowControlsHide);
                            zeroRowHeightList.AddRange(S100commonalarmRowHeightList);
                        }
                    }
                    break;
                // Hides every listed group and collapses every row from 2 to 20 except row 4,
                // which the check after the switch adds.
                case "Router":
                    {
                        controlsHide.AddRange(transmitterControlsHide);
                        controlsHide.AddRange(relayControlsHide);
                        controlsHide.AddRange(mAControlsHide);
                        controlsHide.AddRange(transmitterAlarmsControlsHide);
                        controlsHide.AddRange(transmitterScaleFlowControlsHide);
                        controlsHide.AddRange(commonSaveReadAllControlsHide);

                        zeroRowHeightList.AddRange(commonFlowRowHeightList);
                        zeroRowHeightList.AddRange(S200outputRowHeightList);
                        zeroRowHeightList.AddRange(twoOutputRowHeightList);
                        zeroRowHeightList.AddRange(S100AOutputRowHeightList);
                        zeroRowHeightList.AddRange(S100commonalarmRowHeightList);
                        zeroRowHeightList.AddRange(S100AlarmRowHeightList);
                    }
                    break;
                // Hides nothing, so every control is shown and every row restored to its stored
                // height.
                case "S200 family":
                    break;
                default:
                    {
                        controlsHide.AddRange(transmitterScaleFlowControlsHide);
                        zeroRowHeightList.AddRange(S100commonalarmRowHeightList);
                    }
                    break;
            }

            // The shared output buttons and row 4 are hidden only when both the relay and mA
            // groups are; in the switch above, only the Router case hides both.
            if (controlsHide.Contains(groupBox_Relay1))
            {
                if (controlsHide.Contains(groupBox_mA))
                {
                    controlsHide.AddRange(S100outputControlsHide);
                    zeroRowHeightList.Add(4);
                }
            }

            foreach (var Lcontrol in tableLayoutPanel_Parameters.Controls)
            {
                if (Lcontrol is Control control)
                {
                    // Visibility is set both ways, so controls hidden for a previous device
                    // reappear.
                    control.Visible = !controlsHide.Contains(control);
                }
            }

            for (int i = 2; i < 21; i++)
            {
                tableLayoutPanel_Parameters.RowStyles[i].Height = zeroRowHeightList.Contains(i) ? 0 : rowHeights[i];
            }
        }
        /// <summary>
        /// Tab buttons are named button_&lt;tab&gt;, and Substring(7) strips that seven-character
        /// prefix; for example, button_Network gives Network.
        /// </summary>
        private void tabButton_Click(object sender, EventArgs e)
        {
            string name = ((Button)sender).Name.Substring(7);
            SelectTab(name);
        }
        private void button_Measurement_Paint(object sender, PaintEventArgs e)
        {
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            this.BeginInvoke(new Action(() =>
            {
                // MarkerStep draws a marker on every Nth point of series 1, where N is the track
                // bar value.
                chart1.Series[1].MarkerStep = ((TrackBar)sender).Value;
            }));
        }
        /// <summary>
        /// On the Measurement tab this first pans the X axis while the left button is held, then
        /// places the cursor strip line and its label. Exceptions from either step are written to
        /// the console rather than raised.
        /// </summary>
        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            if (_selectedTab != "Measurement")
            {
                return;
            }
            if (_selectedDevice == null)
            {
                return;
            }
            if (e.Button.HasFlag(System.Windows.Forms.MouseButtons.Left))
            {
                try
                {
                    Axis ax = chart1.ChartAreas[0].AxisX;
                    // The pointer is clamped to the chart width, so PixelPositionToValue gets a
                    // pixel inside the control while dragging past its edges.
                    double lx = e.Location.X < 0 ? 0 : e.Location.X >= (chart1.Width) ? chart1.Width - 1 : e.Location.X;
                    double diff = ax.Maximum - ax.Minimum;
                    double mNow = ax.PixelPositionToValue(lx);
                    // Shifting by the difference between the value now under the pointer and
                    // _mDown keeps the grabbed value under the pointer with the same span.
                    // Example: axis 100.000–100.010, _mDown 100.005, pointer now at 100.007 gives
                    // Minimum 99.998 and Maximum 100.008.
                    ax.Minimum -= mNow - _mDown;
                    ax.Maximum = ax.Minimum + diff;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Mouse drag exception: " + ex.Message);
                }
            }

            try
            {
                if (!_chartReady)
                {
                    return;
                }
                StripLine sx = chart1.ChartAreas[0].AxisX.StripLines[0];

                _mousePoint = new Point(e.X, e.Y);

                // The pointer X as a percentage of chart width, the same relative scale
                // GetPosition returns for the axis ends.
                double position = 100.0 * e.X / chart1.Width;
                var xMin = chart1.ChartAreas[0].AxisX.Minimum;
                var xMax = chart1.ChartAreas[0].AxisX.Maximum;
                var pMin = 0.0;
                var pMax = 0.0;
                try
                {
                    pMin = chart1.ChartAreas[0].AxisX.GetPosition(xMin);
                    pMax = chart1.ChartAreas[0].AxisX.GetPosition(xMax);
                }
                catch (Exception)
                {
                    return;
                }

                double calcX = 0;
                DateTime dt;
                string timeLabel;
                string extraDateLabel;
                string cursorText = "";

                try
                {
                    // A linear map from percent to axis value, an OLE date. Example: pMin 10, pMax
                    // 90, xMin 100, xMax 101 and the pointer at 50% give (50-10)*1/80+100 = 100.5.
                    calcX = (position - pMin) * (xMax - xMin) / (pMax - pMin) + xMin;
                    dt = DateTime.FromOADate(calcX);
                    // In custom formats ':' stands for the culture's time separator, so any '.' it
                    // produces is turned back into ':'.
                    timeLabel = dt.ToString("HH:mm:ss").Replace('.', ':');
                    // The date is added on a second line only when the cursor time is not today.
                    extraDateLabel = dt.Date == DateTime.Now.Date ? "" : "\n" + dt.ToString("dd.MM.yyyy");
                    cursorText = "";
                }
                catch (Exception)
                {
                    return;
                }

                int rowCount = 0;

                DateTime dbFirstTime = DateTime.MaxValue;
                DateTime dbLastTime = DateTime.MaxValue;

                DateTime time = DateTime.MaxValue;
                double dbClosest = 0;

                // The rows are taken to be in time order, with row 0 the earliest and the last row
                // the latest.
                lock (table)
                {
                    rowCount = table.Rows.Count;
                    if (rowCount > 0)
                    {
                        dbFirstTime = (DateTime)table.Rows[0][0];
                        dbLastTime = (DateTime)table.Rows[table.Rows.Count - 1][0];

                        // Reports the first row at or after the cursor time; past the end it falls
                        // back to the last row.
                        var queryOne = table.AsEnumerable().Select(n => n).Where(n => n.Field<DateTime>("time").ToOADate() >= calcX).DefaultIfEmpty(table.Rows[table.Rows.Count-1]).First();
                        time = queryOne.Field<DateTime>("time");
                        dbClosest = queryOne.Field<double>("measurement");
                    }
                }

                // With no data, or with the cursor before the first row, the line follows the
                // pointer and the value reads N/A.
                if (rowCount == 0 || ((calcX < dbFirstTime.ToOADate())))
                {
                    sx.IntervalOffset = calcX;
                    cursorText = cursorText + timeLabel + "              N/A";
                }
                else
                {
                    double dbFirst = dbFirstTime.ToOADate();
                    double dbLast = dbLastTime.ToOADate();

                    // Past the newest row, the line stops at the last data time.
                    if (calcX > dbLast)
                    {
                        sx.IntervalOffset = dbLast;
                    }
                    else
                    {
                        sx.IntervalOffset = calcX;
                    }

                    // A cursor exactly at the first row's time still reads N/A because the test is
                    // strict. Values show two decimals with multi calibration and none without.
                    if (calcX > dbFirst)
                    {
                        cursorText = cursorText + time.ToString("HH:mm:ss").Replace('.', ':') + "              " + dbClosest.ToString(_selectedDevice.MultiCalibration ? "N2" : "N0");
                    }
                    else
                    {
                        cursorText = cursorText + timeLabel + "              N/A";
                    }

                }
                cursorText += extraDateLabel;

                this.BeginInvoke(new Action(() =>
                {
                    label_CursorTitle.Visible = true;
                    label_CursorValue.Text = cursorText;
                }));
            }
            catch (Exception ex)
            {
                Console.WriteLine("cursor exception: " + ex.Message);
            }
        }

        private void chart1_MouseLeave(object sender, EventArgs e)
        {
            // Parks the cursor line at DateTime.MinValue, far outside any plotted range so it is
            // not drawn, and clears the label and stored pointer.
            StripLine stripLine = chart1.ChartAreas[0].AxisX.StripLines[0];
            stripLine.IntervalOffset = DateTime.MinValue.ToOADate();
            label_CursorValue.Text = "";
            label_CursorTitle.Visible = false;
            _mousePoint = Point.Empty;
        }

        private void chart1_MouseDown(object sender, MouseEventArgs e)
        {
            var ax = chart1.ChartAreas[0].AxisX;

            // Stored for every button, because the left-button pan in chart1_MouseMove measures
            // against it.
            _mDown = ax.PixelPositionToValue(e.Location.X);

            // A left press starts a pan, so the view stops following live data until
            // chart1_MouseUp decides otherwise.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                _graphAtRealTime = false;
                return;
            }

            if (ax.StripLines.Count < 3)
            {
                StripLine stripLine = new StripLine();
                stripLine.BackColor = Color.LightBlue;
                stripLine.ForeColor = Color.LightBlue;

                DateTime dt = DateTime.FromOADate(_mDown);
                dt = dt.AddMilliseconds(-dt.Millisecond);

                stripLine.IntervalOffset = dt.ToOADate();
                stripLine.Text = DateTime.FromOADate(_mDown).ToString("HH:mm:ss").Replace('.', ':');
                stripLine.BorderDashStyle = ChartDashStyle.Dash;
                stripLine.BorderColor = Color.LightBlue;
                stripLine.BorderWidth = 2;
                stripLine.Font = new Font("Calibri", 14, FontStyle.Bold);

                ax.StripLines.Add(stripLine);

                if (ax.StripLines.Count == 3)
                {
                    // With two markers, their order is worked out so that lower and higher bound
                    // the selection whichever was placed first.
                    var first = ax.StripLines[1].IntervalOffset < ax.StripLines[2].IntervalOffset ? 1 : 2;
                    DateTime lower, higher;

                    if (first == 1)
                    {
                        lower = DateTime.FromOADate(ax.StripLines[1].IntervalOffset);
                        higher = DateTime.FromOADate(ax.StripLines[2].IntervalOffset);
                    }
                    else
                    {
                        lower = DateTime.FromOADate(ax.StripLines[2].IntervalOffset);
                        higher = DateTime.FromOADate(ax.StripLines[1].IntervalOffset);
                    }

                    bool cal = _selectedDevice.MultiCalibration;

                    List<DataRow> selectedPoints;

                    // Rows between the markers, inclusive, are read under a lock on Measurement.
                    // The column is calib with multi calibration and tc otherwise, and NaN values
                    // are skipped so they don't affect min, avg or max.
                    lock (_selectedDevice.Measurement)
                    {
                        selectedPoints = (from row in _selectedDevice.Measurement.AsEnumerable() where ((row.Field<DateTime>("time") >= lower) && (row.Field<DateTime>("time") <= higher) && !double.IsNaN(row.Field<double>(cal ? "calib" : "tc"))) select row).ToList();
                    }

                    int count = selectedPoints.Count();

                    if (count > 0)
                    {
                        double min = selectedPoints.Min(row => row.Field<double>(cal ? "calib" : "tc"));
                        double avg = selectedPoints.Average(row => row.Field<double>(cal ? "calib" : "tc"));
                        double max = selectedPoints.Max(row => row.Field<double>(cal ? "calib" : "tc"));

                        // A new NumberFormatInfo has invariant settings; only the group separator
                        // becomes a space, so with N1, 12345.6 prints as "12 345.6".
                        NumberFormatInfo nfi = new NumberFormatInfo();
                        nfi.NumberGroupSeparator = " ";

                        var interval = higher - lower;
                        var differentDays = higher.Date != lower.Date;

                        // Copied in the current culture's format, unlike the numbers in the
                        // message text.
                        Clipboard.SetText(avg.ToString(cal ? "N3" : "N1"));
                        StripLine firstMarker = ax.StripLines[1];


                        // The summary box runs on a background thread so the UI keeps responding;
                        // the markers stay on the chart until the box is closed, then are removed
                        // on the UI thread.
                        new Thread(() =>
                       {
                           // The time period shows whole days only when there is at least one,
                           // then hh:mm:ss; for example, 1 day 2 hours gives "1 02:00:00".
                           MessageBox.Show("Striplines at \n" + lower.ToString(differentDays ? "dd.MM.yyyy HH:mm:ss" : "HH:mm:ss") + " and\n" + higher.ToString(differentDays ? "dd.MM.yyyy HH:mm:ss" : "HH:mm:ss") + "\nTime period: " + (interval.Days > 0 ? interval.ToString("%d") : "") + " " + interval.ToString(@"hh\:mm\:ss") + "\n\n" + count.ToString() + " measurement point(s). \nmax: " + max.ToString(cal ? "N3" : "N1", nfi) + "\navg: " + avg.ToString(cal ? "N3" : "N1", nfi) + "\nmin: " + min.ToString(cal ? "N3" : "N1", nfi) + "\n\nAverage value copied to clipboard.");
                           this.BeginInvoke(new Action(() =>
                           {
                               Axis axis = chart1.ChartAreas[0].AxisX;
                               // These two markers are removed by reference, so markers that a
                               // click has removed or placed anew while the box was open are safe.
                               axis.StripLines.Remove(stripLine);
                               axis.StripLines.Remove(firstMarker);
                           }));
                           return;
                       })
                        { IsBackground = true }.Start();
                    }
                    else
                    {
                        // Shown modally on the UI thread. Index 2 is removed before index 1 so
                        // that removing 1 does not shift the other marker down.
                        MessageBox.Show("No values found between selected points.");
                        ax.StripLines.RemoveAt(2);
                        ax.StripLines.RemoveAt(1);
                    }
                }
            }
            else
            {
                // A click while two markers are already shown, for example while the summary box
                // is open, clears both instead of adding a third.
                ax.StripLines.RemoveAt(2);
                ax.StripLines.RemoveAt(1);
            }
        }

        /// <summary>
        /// Runs after any button release. If the view's right edge lies past the newest data, the
        /// view is moved to end at that time with the same span and marked as following live data.
        /// Example: span 0.02, Maximum 100.05 and a last row at 100.03 give 100.01 to 100.03.
        /// GetGraphValues runs last, once the axis is final.
        /// </summary>
        private void chart1_MouseUp(object sender, MouseEventArgs e)
        {
            if (_selectedDevice == null)
            {
                return;
            }
            Axis ax = chart1.ChartAreas[0].AxisX;

            double dbMax;

            lock (_selectedDevice.Measurement)
            {
                // The time in the first column of the last Measurement row is taken as the right
                // edge of the data; with no row yet, the view's own right edge is.
                dbMax = _selectedDevice.Measurement.Rows.Count == 0 ? ax.Maximum : ((DateTime)_selectedDevice.Measurement.Rows[_selectedDevice.Measurement.Rows.Count - 1][0]).ToOADate();
            }

            var diff = ax.Maximum - ax.Minimum;

            if (ax.Maximum > dbMax)
            {
                ax.Minimum = dbMax - diff;
                ax.Maximum = dbMax;
                _graphAtRealTime = true;
            }

            this.BeginInvoke(new Action(() =>
            {
                // The reset button is visible only while the view is not following live data.
                button_Measurement_ResetX.Visible = !_graphAtRealTime;
            }));

            GetGraphValues();
        }

    }
}
