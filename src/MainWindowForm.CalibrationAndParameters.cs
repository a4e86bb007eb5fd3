/*
 * Handles the form events that select a network node, edit two lists of calibration points, plot
 * those points and send calibration and parameter commands to the selected device. Each point is
 * kept as a formatted string in two list boxes, one per axis, at the same index.
 * CalibrationAddPoint and CalibrationRemovePoint change these lists and then refresh the
 * point-number label and the chart. UpdateCalibrationGraph parses the strings again, with spaces
 * removed, to set the axes and to draw a second "Neville" series. The save handlers read the same
 * lists, scale the values to integers and send Command objects through _connectionHandler to
 * _selectedDevice.Root.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using System.Drawing;

namespace DustToolTest
{
    public partial class MainWindowForm : Form
    {
        /// <summary>
        /// Shared click handler for a network entry's panel, label or picture box. Any sender other
        /// than a Label or PictureBox is cast to Panel, so the handler must only be wired to those
        /// three control types.
        /// </summary>
        private void Panel_Click(object sender, EventArgs e)
        {
            String selectedDeviceID;
            if (sender.GetType() == typeof(Label))
                selectedDeviceID = ((Label)sender).Name;
            else if (sender.GetType() == typeof(global::System.Windows.Forms.PictureBox))
                selectedDeviceID = ((PictureBox)sender).Name;
            else
                selectedDeviceID = ((Panel)sender).Name;
            // The device ID is the part of the control name before the first underscore, so a name
            // such as "12_panel" gives "12".
            selectedDeviceID = selectedDeviceID.Split('_').First();
            Console.WriteLine("Name: " + selectedDeviceID);

            // Stores the clicked ID for other handlers. The highlight loop below compares names
            // against this same ID.
            _networkSelectedDeviceID = selectedDeviceID;

            // Only controls whose names end in "_panel" are recoloured. The prefix test includes
            // the underscore, so ID "1" does not highlight "12_panel".
            foreach (Control c in this.tableLayoutPanel_Network.Controls)
                if (c.Name.EndsWith("_panel"))
                    c.BackColor = (c.Name.StartsWith(selectedDeviceID + "_")) ? Color.LightBlue : SystemColors.Window;

            // Clicking the entry whose ID matches _selectedDevice shows the router panel. Clicking
            // any other entry shows the device panel, and exactly one of the two is left visible.
            if (_selectedDevice.ID.ToString().Equals(selectedDeviceID))
            {
                panel_Network_Device.Visible = false;
                panel_Network_Router.Visible = true;
            }
            else
            {
                panel_Network_Router.Visible = false;
                panel_Network_Device.Visible = true;
            }
        }

        /// <summary>
        /// Every collapse is cancelled, so the device tree always stays fully expanded.
        /// </summary>
        private void treeView_Devices_BeforeCollapse(object sender, TreeViewCancelEventArgs e) => e.Cancel = true;
        private void calibration_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box darkens the multipoint panel; unchecking makes its background
            // transparent again.
            if (((CheckBox)sender).Checked) panel_Multipoint.BackColor = Color.DimGray;
            else panel_Multipoint.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Adds one point from a pair of text boxes to the multipoint (IEU/mg) list or to the mA
        /// list, chosen by which button raised the event. Both fields must be non-empty and parse
        /// as numbers with the invariant culture; otherwise the handler returns and leaves the
        /// boxes unchanged.
        /// </summary>
        private void button_ListAdd_Click(object sender, EventArgs e)
        {
            bool multiPoint = ((Button)sender).Name == "button_MultipointAdd";

            TextBox textBoxX, textBoxY;

            // On the mA side, the mA value box supplies X and the measurement box supplies Y.
            // CalibrationAddPoint then puts X into the mA list and keeps that list sorted.
            if (multiPoint) { textBoxX = this.textBox_Calibration_MultipointValue; textBoxY = this.textBox_Calibration_MultipointMg; }
            else { textBoxY = this.textBox_Calibration_mAMeasurement; textBoxX = this.textBox_Calibration_mAValue; }
            string x = textBoxX.Text;
            string y = textBoxY.Text;

            if (x.Length == 0 || y.Length == 0)
                return;

            Console.WriteLine("first: " + x + " second: " + y);
            // Nothing is added either unless both fields hold a number; a field such as "-" holds none.
            double newX, newY;
            if (!Double.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out newX) || !Double.TryParse(y, NumberStyles.Float, CultureInfo.InvariantCulture, out newY))
                return;
            Console.WriteLine("newX: " + newX.ToString() + " newY: " + newY.ToString());
            // The signs are recorded before formatting so that a negative value can be rebuilt
            // with a single leading "-" below.
            bool xPos = newX >= 0;
            bool yPos = newY >= 0;
            // The custom formats put literal spaces between digit groups, and TrimStart removes
            // the spaces left from unused leading placeholders. For example, 1234.56 with the
            // two-decimal format gives "1 234.56" under a culture that uses '.' as the decimal
            // separator. Multipoint X (IEU) is shown as a whole number.
            string xVal = (multiPoint ? newX.ToString("# ### ### ### ### ### ### ##0") : newX.ToString("# ### ### ### ### ##0.00")).TrimStart(' ');
            // Any "-" that formatting placed among the group spaces is removed, and one is put at
            // the front, so the string parses again once its spaces are removed.
            xVal = xPos ? xVal : "-" + xVal.Replace("-", "").Trim(' ');
            // Multipoint Y (mg) always has two decimals. Y on the mA side has two decimals when
            // the device uses MultiCalibration and is a whole number otherwise.
            string yVal = (multiPoint ? newY.ToString("# ### ### ### ### ##0.00") : (_selectedDevice.MultiCalibration ? newY.ToString("# ### ### ### ### ##0.00") : newY.ToString("# ### ### ### ### ### ### ##0"))).TrimStart(' ');
            yVal = yPos ? yVal : "-" + yVal.Replace("-", "").Trim(' ');
            CalibrationAddPoint(multiPoint, xVal, yVal);

            // The inputs are cleared only after a point has been passed on; the early returns
            // above keep what was typed.
            textBoxX.Text = "";
            textBoxY.Text = "";
        }

        /// <summary>
        /// Removes the row selected in the X-side list. With no selection the index is -1, and
        /// CalibrationRemovePoint then removes nothing but still refreshes the label and chart.
        /// </summary>
        private void button_ListRemove_Click(object sender, EventArgs e)
        {
            ListBox list;
            bool multiPoint = ((Button)sender).Name == "button_Multipoint_Remove";
            if (multiPoint) list = this.listBox_CalibrationIEU;
            else list = this.listBox_mACalibrationMeasurement;
            int index = list.SelectedIndex;
            CalibrationRemovePoint(multiPoint, index);
        }

        /// <summary>
        /// Removes the point at index from both lists of a pair, which keeps them aligned by index,
        /// and clears both input boxes. An index out of range skips only the removal.
        /// </summary>
        private void CalibrationRemovePoint(bool multiPoint, int index)
        {
            TextBox X, Y;
            ListBox xList, yList;
            if (multiPoint) { xList = this.listBox_CalibrationIEU; yList = this.listBox_CalibrationMG; X = this.textBox_Calibration_MultipointValue; Y = this.textBox_Calibration_MultipointMg; }
            else { xList = this.listBox_mACalibrationMeasurement; yList = this.listBox_mACalibrationMA; X = this.textBox_Calibration_mAMeasurement; Y = this.textBox_Calibration_mAValue; }
            X.Text = ""; Y.Text = "";
            if (index >= 0 && index < xList.Items.Count)
            {
                xList.Items.RemoveAt(index);
                yList.Items.RemoveAt(index);

            }
            // The label and graph are refreshed even when nothing was removed.
            UpdateCalibrationLabel(multiPoint, xList.Items.Count);
            UpdateCalibrationGraph(multiPoint);
        }

        /// <summary>
        /// Writes the numbers "1:" to "count:" one per line, so that each number sits beside a row
        /// of the lists. For count 3 the text is "1:\n2:\n3:" after the trailing newline is
        /// removed. A count of zero or less gives an empty label.
        /// </summary>
        private void UpdateCalibrationLabel(bool multiPoint, int count)
        {
            Label labelPointCount = multiPoint ? this.label_Calibration_mgPointCount : this.label_Calibration_mAPointCount;
            string labelPointCountText = "";
            if (count > 0)
            {
                for (int i = 1; i <= count; i++) labelPointCountText += i.ToString() + ":\n";
                labelPointCountText = labelPointCountText.Remove(labelPointCountText.Length - 1);
            }
            labelPointCount.Text = labelPointCountText;
        }

        /// <summary>
        /// Inserts a formatted point so that the X list stays in ascending numeric order. If the
        /// same X string already exists, it asks whether to replace that row's Y. Both arguments
        /// must be strings that parse with the current culture once their spaces are removed.
        /// </summary>
        private void CalibrationAddPoint(bool multiPoint, string x, string y)
        {
            Console.WriteLine("X: " + x + "\nY: " + y);
            ListBox xList, yList;
            // For the mA pair, X goes into the mA list and Y into the measurement list. The mA
            // list is therefore the one kept sorted.
            if (multiPoint) { xList = this.listBox_CalibrationIEU; yList = this.listBox_CalibrationMG; }
            else { yList = this.listBox_mACalibrationMeasurement; xList = this.listBox_mACalibrationMA; }

            String[] xItems = new String[xList.Items.Count]; String[] yItems = new String[yList.Items.Count];
            xList.Items.CopyTo(xItems, 0); yList.Items.CopyTo(yItems, 0);

            // Duplicates are found by comparing the formatted strings. Values that format the
            // same, such as 5 and 5.001 shown with two decimals, count as the same point.
            if (xItems.Contains(x))
            {
                for (int i = 0; i < xItems.Length; i++)
                    if (xItems[i].Equals(x))
                    {
                        // The dialog shows the 1-based row number and the old and new Y. Answering
                        // No leaves the lists as they were.
                        if (MessageBox.Show("Point already exists. \n\nUpdate point " + (i + 1) + " value from " + yItems[i].ToString() + " to " + y + "?", "Update point " + (i + 1).ToString() + "?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        { yList.Items[i] = y; xList.SelectedIndex = -1; }
                        break;
                    }
            }
            else
            {
                // Spaces are removed before parsing because the stored strings contain group
                // spaces.
                double numX = Double.Parse(x.Replace(" ", ""));
                // Empty list, value below the first row and value above the last row are checked
                // in that order. Only after these does the loop look for the gap between two
                // neighbouring rows where the strictly greater and strictly smaller tests both
                // hold.
                if (xItems.Length == 0) { xList.Items.Add(x); yList.Items.Add(y); } //No points
                else if (numX < Double.Parse(xItems[0].Replace(" ", ""))) { xList.Items.Insert(0, x); yList.Items.Insert(0, y); } //new lowest point
                else if (numX > Double.Parse(xItems.Last().Replace(" ", ""))) { xList.Items.Add(x); yList.Items.Add(y); } //new highest point
                else for (int i = 1; i < xItems.Length; i++)
                        if (numX > Double.Parse(xItems[i - 1].Replace(" ", "")) && numX < Double.Parse(xItems[i].Replace(" ", ""))) //new middle point
                        {
                            // The new point is inserted at the same index in both lists, which
                            // keeps each X beside its Y.
                            xList.Items.Insert(i, x); yList.Items.Insert(i, y); xList.SelectedIndex = -1;
                            break;
                        }
            }
            // The label and graph are refreshed after every add attempt, including a declined
            // update.
            UpdateCalibrationLabel(multiPoint, xList.Items.Count);
            UpdateCalibrationGraph(multiPoint);
        }

        /// <summary>
        /// Rebuilds one calibration chart from its pair of list boxes. "mobile" and "analyzer" map
        /// to different lists depending on multiPoint. The multipoint chart plots IEU on X against
        /// mg on Y. The mA chart plots the measurement list on X against the mA list on Y.
        /// </summary>
        private void UpdateCalibrationGraph(bool multiPoint)
        {
            int debugStep = 0;
            ListBox mobile, analyzer;
            Chart chart;
            if (multiPoint) { mobile = this.listBox_CalibrationIEU; analyzer = this.listBox_CalibrationMG; chart = this.chart_mgCalibration; }
            else { analyzer = this.listBox_mACalibrationMeasurement; mobile = this.listBox_mACalibrationMA; chart = this.chart_mACalibration; }

            // Every call first clears series 0 and resets both axes to 0..1 with interval 0.5. An
            // empty list therefore leaves an empty chart with that default range and keeps
            // whatever strip lines and second series a previous call added.
            try //Reset points and axes
            {
                chart.Series[0].Points.Clear();
                chart.ChartAreas[0].AxisX.Maximum = 1;
                chart.ChartAreas[0].AxisX.Minimum = 0;
                chart.ChartAreas[0].AxisX.Interval = 0.5;

                chart.ChartAreas[0].AxisY.Maximum = 1;
                chart.ChartAreas[0].AxisY.Minimum = 0;
                chart.ChartAreas[0].AxisY.Interval = 0.5;
            }
            catch (Exception e) { Console.WriteLine(e.Message); }

            if (mobile.Items.Count > 0) //set Axis to point values
            {
                double max = Double.MinValue, min = Double.MaxValue;
                Axis yAxis = chart.ChartAreas[0].AxisY;
                double[] xArray = new double[mobile.Items.Count];
                double[] yArray = new double[mobile.Items.Count];

                Console.WriteLine(debugStep++);
                // One point: the axes are set around that single point and no trend series is
                // drawn.
                if (mobile.Items.Count == 1) //one point calibration
                {
                    // Removes any trend series left from an earlier call with more points.
                    if (chart.Series.Count > 1) chart.Series.RemoveAt(1);
                    Console.WriteLine(debugStep++);
                    double y = Double.Parse(multiPoint ? analyzer.Items[0].ToString().Replace(" ", "") : mobile.Items[0].ToString().Replace(" ", ""));
                    double x = Double.Parse(multiPoint ? mobile.Items[0].ToString().Replace(" ", "") : analyzer.Items[0].ToString().Replace(" ", ""));
                    Axis xAxis = chart.ChartAreas[0].AxisX;
                    Console.WriteLine(debugStep++);


                    xAxis.Minimum = Double.NaN;
                    // The X axis runs from 0 to x + 1, or from x - 1 to x + 1 when x is negative.
                    // For example, x = 5 gives 0 to 6.
                    xAxis.Maximum = x + 1;
                    xAxis.Minimum = x < 0 ? x - 1 : 0;
                    Console.WriteLine(debugStep++);
                    if (!multiPoint) //analyzer y axis values
                    {
                        yAxis.Minimum = Double.NaN;
                        // The mA Y axis always spans at least 4 to 20. It grows to 1.1·y above 20
                        // and drops to floor(0.9·y) below 4. For example, y = 12 keeps 4 to 20.
                        yAxis.Maximum = y > 20 ? ((1.1f) * y) : 20;
                        yAxis.Minimum = y < 4 ? Math.Floor(y * 0.9f) : 4;
                    }
                    else //Mobile y axis values
                    {
                        yAxis.Minimum = Double.NaN;
                        Console.WriteLine(debugStep++);
                        yAxis.Maximum = y + 1;
                        yAxis.Minimum = y < 0 ? y - 1 : 0;
                        Console.WriteLine(debugStep++);
                    }
                    // Picks a tick step from the span's leading digits. The span is scaled into
                    // the range 1–10 by its power of ten, and a factor of 2, 1, 0.5 or 0.2 is
                    // applied. For example, a span of 6 scales to 6, takes factor 1 and gives an
                    // interval of 1. A span of 16 scales to 1.6, takes factor 0.2 and gives 2.
                    double xSpan = xAxis.Maximum - xAxis.Minimum;
                    double xSpanScaled = xSpan / Math.Pow(10, Math.Floor(Math.Log10(xSpan)));
                    double xStepFactor = xSpanScaled >= 8 ? 2 : xSpanScaled >= 5 ? 1 : xSpanScaled >= 2 ? 0.5 : 0.2;
                    Console.WriteLine(debugStep++);
                    xAxis.Interval = Math.Pow(10, Math.Floor(Math.Log10(xSpan))) * xStepFactor;
                    xAxis.IntervalOffset = xAxis.Minimum < 0 ? -Math.Ceiling(0 - xAxis.Minimum / xAxis.Interval) : 0;

                    double ySpan = yAxis.Maximum - yAxis.Minimum;
                    double ySpanScaled = ySpan / Math.Pow(10, Math.Floor(Math.Log10(ySpan)));
                    double yStepFactor = ySpanScaled >= 8 ? 2 : ySpanScaled >= 5 ? 1 : ySpanScaled >= 2 ? 0.5 : 0.2;
                    yAxis.Interval = Math.Pow(10, Math.Floor(Math.Log10(ySpan))) * yStepFactor;
                    yAxis.MajorGrid.Interval = yAxis.Interval;
                    // For a negative minimum, the offset is the negated distance from the minimum
                    // down to the next whole multiple of the interval. For example, a minimum of
                    // -2.5 with interval 1 gives ceil(2.5) - 2.5 = 0.5, so the offset is -0.5.
                    yAxis.IntervalOffset = yAxis.Minimum < 0 ? -(Math.Ceiling(0 - yAxis.Minimum / yAxis.Interval) - (0 - yAxis.Minimum) / yAxis.Interval) * yAxis.Interval : 0;
                    yAxis.MajorGrid.IntervalOffset = yAxis.IntervalOffset;

                    // When either coordinate is exactly zero, the comment-stated axis offset is
                    // applied by shifting both coordinates by 0.000001.
                    if (x == 0 || y == 0) //add offset if there is 0 in axix
                    {
                        x += 0.000001f;
                        y += 0.000001f;
                    }

                    chart.Series[0].Points.AddXY(x, y);
                }
                else
                {
                    // Two or more points: each is parsed from the lists and plotted, and its
                    // coordinates are kept in xArray and yArray for the trend calculation below.
                    for (int i = 0; i < mobile.Items.Count; i++)
                    {
                        double y = Double.Parse(multiPoint ? analyzer.Items[i].ToString().Replace(" ", "") : mobile.Items[i].ToString().Replace(" ", ""));
                        double x = Double.Parse(multiPoint ? mobile.Items[i].ToString().Replace(" ", "") : analyzer.Items[i].ToString().Replace(" ", ""));
                        // yAxis.Maximum is set only when a new largest Y appears, so after the
                        // loop it reflects the overall maximum. Multipoint uses 1.1·max rounded to
                        // two decimals. The mA chart keeps at least 20 and otherwise uses
                        // ceil(max).
                        if (max < y)
                        {
                            max = y;
                            if (multiPoint)
                                yAxis.Maximum = Math.Round(max * 1.1f, 2);
                            else
                                yAxis.Maximum = y > 20 ? Math.Ceiling(max) : 20;
                        }
                        // The minimum works the same way: multipoint stays at 0 unless some Y is
                        // negative, and the mA chart stays at 4 unless some Y is below 4.
                        if (min > y)
                        {
                            min = y;
                            if (multiPoint)
                                yAxis.Minimum = min < 0 ? Math.Round(min * 1.1f, 2) : 0;
                            else
                                yAxis.Minimum = y < 4 ? Math.Floor(Math.Round(min, 2)) : 4;
                        }
                        chart.Series[0].Points.AddXY(x, y);
                        xArray[i] = x; yArray[i] = y;
                    }

                    Axis xAxis = chart.ChartAreas[0].AxisX;
                    // The X range comes from the first and last plotted points. Only the
                    // multipoint X list is kept sorted, so there these are also the smallest and
                    // largest X. Multipoint also adds 10% beyond the last X.
                    xAxis.Minimum = chart.Series[0].Points.First().XValue < 0 ? Math.Round(chart.Series[0].Points.First().XValue * 1.1f, 2) : 0;
                    xAxis.Maximum = multiPoint ? chart.Series[0].Points[mobile.Items.Count - 1].XValue * 1.1f : chart.Series[0].Points[mobile.Items.Count - 1].XValue;

                    // Same interval choice as above. For example, a span of 45 scales to 4.5,
                    // takes factor 0.5 and gives an interval of 5.
                    double xSpan = xAxis.Maximum - xAxis.Minimum;
                    double xSpanScaled = xSpan / Math.Pow(10, Math.Floor(Math.Log10(xSpan)));
                    double xStepFactor = xSpanScaled >= 8 ? 2 : xSpanScaled >= 5 ? 1 : xSpanScaled >= 2 ? 0.5 : 0.2;
                    xAxis.Interval = Math.Pow(10, Math.Floor(Math.Log10(xSpan))) * xStepFactor;
                    xAxis.IntervalOffset = xAxis.Minimum < 0 ? -Math.Ceiling(0 - xAxis.Minimum / xAxis.Interval) : 0;

                    double ySpan = yAxis.Maximum - yAxis.Minimum;
                    double ySpanScaled = ySpan / Math.Pow(10, Math.Floor(Math.Log10(ySpan)));
                    double yStepFactor = ySpanScaled >= 8 ? 2 : ySpanScaled >= 5 ? 1 : ySpanScaled >= 2 ? 0.5 : 0.2;
                    yAxis.Interval = Math.Pow(10, Math.Floor(Math.Log10(ySpan))) * yStepFactor;
                    yAxis.MajorGrid.Interval = yAxis.Interval;
                    // On the mA chart, the offset is 1 when the rounded Y minimum is odd and 0
                    // when it is even. For example, a minimum of 3 gives 1 and a minimum of 4
                    // gives 0. This value is copied to both grids.
                    yAxis.IntervalOffset = (multiPoint) ? 0 : 1 * (Math.Round(chart.ChartAreas[0].AxisY.Minimum, 0) % 2 == 0 ? 0 : 1);
                    yAxis.MajorGrid.IntervalOffset = chart.ChartAreas[0].AxisY.IntervalOffset;
                    yAxis.MinorGrid.IntervalOffset = chart.ChartAreas[0].AxisY.IntervalOffset;

                    // The trend series is created only once, as series 1, and the data points
                    // switch to marker-only display. Later calls reuse it after clearing its
                    // points.
                    if (chart.Series.Count == 1) //add NEVILLES trendline if there are 2 or more points
                    {
                        chart.Series[0].ChartType = SeriesChartType.Point;
                        Series newSeries = new Series("Neville");
                        newSeries.ChartType = SeriesChartType.FastLine;
                        newSeries.Color = Color.DarkGreen;
                        chart.Series.Add(newSeries);
                    }
                    chart.Series[1].Points.Clear();
                    // The trend is sampled at 101 evenly spaced X values across the whole X axis,
                    // from Minimum to Maximum inclusive.
                    double xTrendlineInterval = (xAxis.Maximum - xAxis.Minimum) / 100; //Neville interval (limits Y values inbetween received points). 100 lines
                    for (int i = 0; i <= 100; i++)
                    {
                        double xValue = xAxis.Minimum + i * xTrendlineInterval; //current x value for Neville interval
                        // Each Y comes from Neville.Neville_ evaluated at xValue with the arrays
                        // of plotted points.
                        double yValue = Neville.Neville_(xArray, yArray, xValue);
                        // A sample outside the current Y range widens the axis. Multipoint rounds
                        // outward by about 10%, using factor 0.9 or 1.1 depending on the sign. The
                        // mA chart uses the rounded value.
                        if (yValue > yAxis.Maximum)
                            yAxis.Maximum = multiPoint ? Math.Ceiling((yValue < 0 ? 0.9f : 1.1f) * yValue) : Math.Round(yValue, 0);
                        if (yValue < yAxis.Minimum)
                            yAxis.Minimum = multiPoint ? Math.Floor((yValue < 0 ? 1.1f : 0.9f) * yValue) : Math.Round(yValue, 0);
                        chart.Series[1].Points.AddXY(xValue, yValue);

                        // The Y interval and its offset are recomputed after every sample, because
                        // the axis range may just have changed.
                        double curveYSpanScaled = (yAxis.Maximum - yAxis.Minimum) / Math.Pow(10, Math.Floor(Math.Log10(yAxis.Maximum - yAxis.Minimum)));
                        double curveYStepFactor = curveYSpanScaled >= 8 ? 2 : curveYSpanScaled >= 5 ? 1 : curveYSpanScaled >= 2 ? 0.5 : 0.2;
                        yAxis.Interval = Math.Pow(10, Math.Floor(Math.Log10(yAxis.Maximum - yAxis.Minimum))) * curveYStepFactor;
                        yAxis.MajorGrid.Interval = yAxis.Interval;
                        yAxis.IntervalOffset = yAxis.Minimum < 0 ? -(Math.Ceiling(0 - yAxis.Minimum / yAxis.Interval) - (0 - yAxis.Minimum) / yAxis.Interval) * yAxis.Interval : 0;
                        yAxis.MajorGrid.IntervalOffset = yAxis.IntervalOffset;
                    }
                }

                // The mA chart gets dashed reference lines at 4 mA and 20 mA. Each line is drawn
                // only when the Y range reaches it. The strips are cleared first so repeated calls
                // do not stack them.
                if (!multiPoint) //add min and max strips to analog
                {
                    yAxis.StripLines.Clear();
                    if (yAxis.Minimum <= 4)
                    {
                        StripLine Strip = new StripLine();
                        Strip.IntervalOffset = 4;
                        Strip.Text = "4mA";
                        Strip.TextAlignment = StringAlignment.Near;
                        Strip.TextLineAlignment = StringAlignment.Far;
                        Strip.Font = new Font(Strip.Font, FontStyle.Bold);
                        Strip.BackColor = Color.Black;
                        Strip.ForeColor = Color.Black;
                        Strip.BorderColor = Color.Black;
                        // A zero width with a two-pixel dashed border makes each strip a single
                        // horizontal line with its label beside it.
                        Strip.StripWidth = 0;
                        Strip.BorderDashStyle = ChartDashStyle.Dash;
                        Strip.BorderWidth = 2;
                        yAxis.StripLines.Add(Strip);
                    }
                    if (yAxis.Maximum >= 20)
                    {
                        StripLine Strip = new StripLine();
                        Strip.IntervalOffset = 20;
                        Strip.Text = "20mA";
                        Strip.TextAlignment = StringAlignment.Near;
                        Strip.TextLineAlignment = StringAlignment.Near;
                        Strip.Font = new Font(Strip.Font, FontStyle.Bold);
                        Strip.BackColor = Color.Black;
                        Strip.ForeColor = Color.Black;
                        Strip.BorderColor = Color.Black;
                        Strip.StripWidth = 0;
                        Strip.BorderDashStyle = ChartDashStyle.Dash;
                        Strip.BorderWidth = 2;
                        yAxis.StripLines.Add(Strip);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the multipoint list as integer arrays with the checkbox state. Every row must
        /// parse: IEU as an Int32 after spaces are removed, so "1 234" becomes 1234.
        /// </summary>
        private void button_SaveCalibration_Click(object sender, EventArgs e)
        {
            bool multiPoint = this.cb_Calibration_Multipoint.Checked;
            int length = this.listBox_CalibrationIEU.Items.Count;
            // IEU values are sent as integers. The mg values are sent as hundredths, so 1.23
            // becomes 123, rounded to the nearest hundredth.
            int[] IEUpoints = new int[length];
            int[] mgPoints = new int[length];
            for (int i = 0; i < length; i++)
            {
                Console.WriteLine(this.listBox_CalibrationIEU.Items[i].ToString().Trim(' '));
                IEUpoints[i] = Int32.Parse(this.listBox_CalibrationIEU.Items[i].ToString().Replace(" ", ""));
                // The mg values become hundredths, rounded, so "12.34" becomes 1234.
                mgPoints[i] = (int)Math.Round(Double.Parse(this.listBox_CalibrationMG.Items[i].ToString().Replace(" ", "")) * 100);
            }
            CalibParameters parameters = new CalibParameters(multiPoint, length, IEUpoints, mgPoints);
            object[] para = { parameters };
            // The command is addressed by the device ID and sent through the device's Root.
            Command newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.SaveCalibration, para, true);
            _connectionHandler.SendCommand(_selectedDevice.Root, newCommand);
            // When the measurement graph is not on the mA scale, it is switched to auto scale.
            if (!_graphAtmAScale) { _graphAtAutoScale = true; _graphAtmAScale = false; }
            // The mA-scale button is shown only for devices with at least two mA entries.
            // BeginInvoke queues the change on the form's UI thread.
            if (_selectedDevice.mACount >= 2)
                this.BeginInvoke((Action)(() => this.button_Measurement_Y_to_mA.Visible = !_graphAtmAScale));
        }

        /// <summary>
        /// Read handlers send a parameterless command; any reply is handled elsewhere through
        /// _connectionHandler.
        /// </summary>
        private void button_ReadCalibration_Click(object sender, EventArgs e)
        {
            Command newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.ReadCalibration, null, false);
            _connectionHandler.SendCommand(_selectedDevice.Root, newCommand);
        }

        private void button_ReadmAOutput_Click(object sender, EventArgs e)
        {
            Command newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.ReadmACalibration, null, false);
            _connectionHandler.SendCommand(_selectedDevice.Root, newCommand);
        }

        /// <summary>
        /// Sends the mA point lists as integers, with each row paired by index.
        /// </summary>
        private void button_SavemAOutput_Click(object sender, EventArgs e)
        {
            int length = this.listBox_mACalibrationMeasurement.Items.Count;
            int[] Measurement = new int[length];
            int[] mobileResults = new int[length];
            for (int i = 0; i < length; i++)
            {
                // Measurements are multiplied by 100 only for MultiCalibration devices. For
                // example, 5.25 becomes 525 in that case and rounds to 5 otherwise.
                Measurement[i] = (int)Math.Round(Double.Parse(this.listBox_mACalibrationMeasurement.Items[i].ToString().Replace(" ", "")) * (_selectedDevice.MultiCalibration ? 100 : 1));
                // mA values are always sent in hundredths, so 12.34 becomes 1234.
                mobileResults[i] = (int)Math.Round(Double.Parse(this.listBox_mACalibrationMA.Items[i].ToString().Replace(" ", "")) * 100);
            }
            mAParameters newPara = new mAParameters(length, Measurement, mobileResults);
            object[] para = { newPara };
            Command newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.SavemACalibration, para, true);
            _connectionHandler.SendCommand(_selectedDevice.Root, newCommand);
            if (!_graphAtmAScale) { _graphAtAutoScale = true; _graphAtmAScale = false; }
            if (_selectedDevice.mACount >= 2)
                this.BeginInvoke((Action)(() => this.button_Measurement_Y_to_mA.Visible = !_graphAtmAScale));
        }

        /// <summary>
        /// One handler for all parameter buttons. Every input field is parsed first, whichever
        /// button was pressed, and a field that does not parse is marked with MinValue.
        /// </summary>
        private void button_Parameter_Click(object sender, EventArgs e)
        {
            // Drops the first seven characters of the button name, so "button_NameSave" becomes
            // "NameSave", which selects the case below.
            string buttonName = ((Button)sender).Name.Substring(7);
            double avgTime = Double.MinValue;
            if (!Double.TryParse(this.textBox_AveragingTime.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out avgTime)) avgTime = Double.MinValue;

            // Relay modes are encoded as Auto = 2, On = 1 and Off = 0. int.MinValue means no radio
            // button is checked.
            int relay_1 = this.radioButton_Relay1Auto.Checked ? 2 : this.radioButton_Relay1On.Checked ? 1 : this.radioButton_Relay1Off.Checked ? 0 : int.MinValue;
            int relay_2 = this.radioButton_Relay2Auto.Checked ? 2 : this.radioButton_Relay2On.Checked ? 1 : this.radioButton_Relay2Off.Checked ? 0 : int.MinValue;
            // The mA output mode has only Auto = 2 and Fixed = 0.
            int ma = this.radioButton_mAAuto.Checked ? 2 : this.radioButton_mAFixed.Checked ? 0 : int.MinValue;
            double mA_level = Double.MinValue;
            if (!Double.TryParse(this.textBox_mAFixedValue.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out mA_level)) mA_level = Double.MinValue;
            Console.WriteLine("Relay1: " + relay_1 + "Relay2: " + relay_2 + " mA:" + ma + " mAValue: " + mA_level);
            int alarmDelay = Int32.MinValue;
            // Unlike the double fields, the alarm delay is parsed with the current culture.
            if (!Int32.TryParse(this.textBox_AlarmDelay.Text, out alarmDelay)) alarmDelay = Int32.MinValue;
            double alarm_A = Double.MinValue;
            double alarm_B = Double.MinValue;
            if (!Double.TryParse(this.textBox_AlarmA.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out alarm_A)) alarm_A = Double.MinValue;
            if (!Double.TryParse(this.textBox_AlarmB.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out alarm_B)) alarm_B = Double.MinValue;
            //Flow
            bool flowEnabled = this.checkBox_FlowEnabled.Checked;
            double flowSpeedAt4mA = Double.MinValue;
            double flowSpeedAt20mA = Double.MinValue;
            if (!Double.TryParse(this.textBox_FlowSpeed4mA.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out flowSpeedAt4mA)) flowSpeedAt4mA = Double.MinValue;
            if (!Double.TryParse(this.textBox_FlowSpeed20.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out flowSpeedAt20mA)) flowSpeedAt20mA = Double.MinValue;

            Command newCommand = null;
            object[] parameters = null;
            // A case that breaks without setting newCommand sends nothing. Save cases break this
            // way on unparsed input or on values equal to those already stored for the device.
            switch (buttonName)
            {
                case ("NameRead"): newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.ReadName, null, false); break;
                case ("NameSave"):
                    if (_selectedDevice.Name.Equals(this.textBox_DeviceName.Text)) break;
                    parameters = new object[] { this.textBox_DeviceName.Text };
                    newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.SaveName, parameters, false); break;
                case ("AveragingTimeRead"): newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.ReadAveragingTime, null, false); break;
                case ("AveragingTimeSave"):
                    if (avgTime == Double.MinValue || avgTime == _selectedDevice.AveragingTime) break;
                    parameters = new object[] { avgTime };
                    newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.SaveAveragingTime, parameters, true); break;
                case ("RelaysRead"): newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.ReadRelays, null, false); break;
                case ("RelaysSave"):
                    // Relay settings are sent as typed, sentinels included, and without comparison
                    // to stored values.
                    parameters = new object[] { relay_1, relay_2, ma, mA_level };
                    newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.SaveRelays, parameters, true); break;
                case ("AlarmDelayRead"): newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.ReadAlarmDelay, null, false); break;
                case ("AlarmDelaySave"):
                    if (alarmDelay == Int32.MinValue || alarmDelay == _selectedDevice.AlarmDelay) break;
                    parameters = new object[] { alarmDelay };
                    newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.SaveAlarmDelay, parameters, true); break;
                case ("AlarmsRead"): newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.ReadAlarmLevels, null, false); break;
                case ("AlarmsSave"):
                    // Both levels must parse, at least one must differ from the stored levels, and
                    // A must be strictly less than B.
                    if (alarm_A == Double.MinValue || alarm_B == Double.MinValue || ((alarm_A == _selectedDevice.AlarmALevel) && (alarm_B == _selectedDevice.AlarmBLevel)) || !(alarm_A < alarm_B))
                        break;
                    // Levels are sent in hundredths for MultiCalibration devices, so 1.5 becomes
                    // 150; otherwise they are rounded to whole numbers.
                    int alarmALevel = (int)Math.Round(alarm_A * (_selectedDevice.MultiCalibration ? 100 : 1));
                    int alarmBLevel = (int)Math.Round(alarm_B * (_selectedDevice.MultiCalibration ? 100 : 1));
                    parameters = new object[] { alarmALevel, alarmBLevel };
                    newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.SaveAlarmLevels, parameters, true);
                    break;
                case ("FlowRead"):
                    // The flow cases set _checkFlow before any early break, so it is set even when
                    // nothing is sent.
                    _checkFlow = true;
                    newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.ReadFlowInfo, null, false); break;
                case ("FlowSave"):
                    _checkFlow = true;
                    if (flowSpeedAt4mA == Double.MinValue || flowSpeedAt20mA == Double.MinValue || ((flowEnabled == _selectedDevice.FlowEnabled) && (flowSpeedAt4mA == _selectedDevice.FlowSpeedAt4mA) && (flowSpeedAt20mA == _selectedDevice.FlowSpeedAt20mA)))
                        break;
                    // Only changed flow fields carry values. -1 marks the enabled flag as
                    // unchanged, and NaN marks a speed as unchanged.
                    FlowParameters flowParameters = new FlowParameters(
                        flowEnabled == _selectedDevice.FlowEnabled ? -1 : (flowEnabled ? 1 : 0),
                        flowSpeedAt4mA == _selectedDevice.FlowSpeedAt4mA ? float.NaN : (float)flowSpeedAt4mA,
                        flowSpeedAt20mA == _selectedDevice.FlowSpeedAt20mA ? float.NaN : (float)flowSpeedAt20mA);
                    Console.WriteLine("Form: Flow enabled: " + flowEnabled + " 4mA: " + flowSpeedAt4mA + " 20mA: " + flowSpeedAt20mA);
                    parameters = new object[] { flowParameters };
                    newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.SaveFlowInfo, parameters, true);
                    break;
                case ("ParametersReadAll"): Console.WriteLine("ReadParameters"); _checkFlow = true; newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.ReadParameters, null, false); break;
                // Builds one six-slot command. Each slot holds a marker meaning "leave as is" when
                // its input is unchanged or unparsed: null for the name, NaN for the averaging
                // time, Int32.MinValue for the alarm delay, null for the relay and alarm objects,
                // and -1 or NaN inside the flow object.
                case ("ParametersSaveAll"):
                    _checkFlow = true;
                    parameters = new object[6];
                    parameters[0] = this.textBox_DeviceName.Text.Equals(_selectedDevice.Name) ? null : this.textBox_DeviceName.Text;
                    parameters[1] = avgTime == Double.MinValue || avgTime == _selectedDevice.AveragingTime ? Double.NaN : avgTime;
                    // Each relay slot stays null unless its control gave a value. The whole array
                    // is attached only if at least one slot is set.
                    object[] relaySettings = new object[4];
                    if (relay_1 != Int32.MinValue)
                        relaySettings[0] = relay_1;
                    if (relay_2 != Int32.MinValue)
                        relaySettings[1] = relay_2;
                    if (ma != Int32.MinValue)
                        relaySettings[2] = ma;
                    if (mA_level != Double.MinValue)
                        relaySettings[3] = mA_level;
                    if (relaySettings[0] != null || relaySettings[1] != null || relaySettings[2] != null || relaySettings[3] != null)
                        parameters[2] = relaySettings;
                    parameters[3] = alarmDelay == Int32.MinValue || alarmDelay == _selectedDevice.AlarmDelay ? Int32.MinValue : alarmDelay;
                    // Alarms are included when both levels parse and either differs from the
                    // stored level; they are scaled as in AlarmsSave. Otherwise the slot is null.
                    Alarms alarms = new Alarms(new int[2]);
                    if (alarm_A != Double.MinValue && alarm_B != Double.MinValue && (alarm_A != _selectedDevice.AlarmALevel || alarm_B != _selectedDevice.AlarmBLevel))
                    {
                        alarms.Alarm[0] = (int)Math.Round(alarm_A * (_selectedDevice.MultiCalibration ? 100 : 1));
                        alarms.Alarm[1] = (int)Math.Round(alarm_B * (_selectedDevice.MultiCalibration ? 100 : 1));
                    }
                    else alarms = null;
                    parameters[4] = alarms;
                    // Unlike FlowSave, an unparsed speed here is marked unchanged with NaN, and
                    // the command is still sent.
                    FlowParameters flowOptions = new FlowParameters(
                        flowEnabled == _selectedDevice.FlowEnabled ? -1 : (flowEnabled ? 1 : 0),
                        flowSpeedAt4mA == Double.MinValue || flowSpeedAt4mA == _selectedDevice.FlowSpeedAt4mA ? float.NaN : (float)flowSpeedAt4mA,
                        flowSpeedAt20mA == Double.MinValue || flowSpeedAt20mA == _selectedDevice.FlowSpeedAt20mA ? float.NaN : (float)flowSpeedAt20mA);
                    parameters[5] = flowOptions;
                    newCommand = new Command(_selectedDevice.ID.ToString(), CommandType.SaveParameters, parameters, true);
                    break;
                default: break;
            }

            // Unknown button names and skipped saves leave newCommand null, so no command is sent.
            if (newCommand != null)
                _connectionHandler.SendCommand(_selectedDevice.Root, newCommand);
        }
    }
}
