/*
 * Draws the selected device's measurements on the main chart and marks settings controls whose
 * contents differ from the device's current values. GetGraphValues copies the rows in and around
 * the visible time window into the chart's bound table, thinning them by a point spacing. It then
 * rebinds the chart and calls GetAverage, which queues its own pass to average the visible rows
 * and show the result as a strip line and a label. The axis reset and mA-scale buttons move the
 * axes and trigger a reload or rescale, and the Paint handlers keep every axis range non-empty.
 * The text, numeric and radio button handlers compare control contents with properties of
 * _selectedDevice and colour differences yellow; the text handler also strips characters a box
 * does not accept, and most handlers expect a device to be selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms.DataVisualization.Charting;

namespace DustToolTest
{
    /// <summary>
    /// Main window.
    /// </summary>
    public partial class MainWindowForm : Form
    {
        /// <summary>
        /// Averages the rows whose time lies in the visible x range and places the result on the y
        /// axis. Everything runs in a delegate queued with BeginInvoke, so the axes are read and
        /// the controls written on the UI thread after the current message finishes. When called
        /// from GetGraphValues' own queued delegate, it therefore runs one message later.
        /// </summary>
        private void GetAverage()
        {
            Device dev = _selectedDevice;
            if (dev != null)
            {
                this.BeginInvoke((Action)delegate
                {
                    Axis xAxis = this.chart1.ChartAreas[0].AxisX;
                    Axis yAxis = this.chart1.ChartAreas[0].AxisY;
                    DateTime graph_Date_low;
                    List<DataRow> rowList;
                    // Measurement is locked only while it is queried, the same lock GetGraphValues
                    // takes; the row list taken here is a snapshot, so the averaging below runs
                    // without the lock.
                    lock (dev.Measurement)
                    {
                        // Axis values are OLE Automation dates, so FromOADate converts them. The
                        // window includes the minimum and stops one second before the maximum,
                        // e.g. a range from 10:00:00 to 10:05:00 takes rows from 10:00:00 through
                        // 10:04:59. Returning here leaves the strip line and label showing
                        // whatever they showed before.
                        if (dev.Measurement.AsEnumerable().Where(row => row.Field<DateTime>("time") >= DateTime.FromOADate(xAxis.Minimum) && row.Field<DateTime>("time") <= DateTime.FromOADate(xAxis.Maximum).AddSeconds(-1)).Count() == 0)
                        {
                            return;
                        }
                        rowList = dev.Measurement.AsEnumerable().Where(row => row.Field<DateTime>("time") >= DateTime.FromOADate(xAxis.Minimum) && row.Field<DateTime>("time") <= DateTime.FromOADate(xAxis.Maximum).AddSeconds(-1)).ToList();
                    }

                    int count_xScaleValues = rowList.Count();
                    if (count_xScaleValues == 0)
                    {
                        graph_Date_low = DateTime.MaxValue;
                    }
                    else
                    {
                        // Column 0 of a measurement row is read as the time of the first row in
                        // the list.
                        graph_Date_low = (DateTime)rowList[0][0];
                    }

                    double value;
                    // -1 marks that there is no average; it is used below to hide the strip line
                    // and clear the label.
                    if (count_xScaleValues == 0 || DateTime.FromOADate(xAxis.Maximum) < graph_Date_low)
                    {
                        value = -1;
                    }
                    else if (dev.MultiCalibration)
                    {
                        // With multi-calibration the calib column is averaged with NaN entries
                        // skipped, and if every calib value is NaN there is nothing to average.
                        // Example: calib values 1.2, NaN and 1.6 give (1.2 + 1.6) / 2 = 1.4.
                        if (rowList.Where(row => !double.IsNaN(row.Field<double>("calib"))).Count() > 0)
                        {
                            value = rowList.Where(row => !double.IsNaN(row.Field<double>("calib"))).Average(row => row.Field<double>("calib"));
                        }
                        else
                        {
                            value = -1;
                        }
                    }
                    else
                    {
                        // Without multi-calibration the tc column of every row is averaged, e.g.
                        // 100, 102 and 105 give 102.33, shown as "102 IEU" by the N0 format.
                        value = rowList.Average(row => row.Field<double>("tc"));
                    }

                    if (value == -1)
                    {
                        // StripLines[4] is the strip line used as the average marker, and its
                        // IntervalOffset sets its y position; for no average it is moved to -1
                        // with empty text and tooltip.
                        yAxis.StripLines[4].IntervalOffset = -1;
                        yAxis.StripLines[4].Text = "";
                        yAxis.StripLines[4].ToolTip = "";
                        label_AverageValue.Text = "";
                    }
                    else
                    {
                        if (dev != null)
                        {
                            yAxis.StripLines[4].IntervalOffset = value;
                            // With multi-calibration the value gets three decimals followed by a
                            // space and mg, otherwise a whole number and IEU; the same string is
                            // used as tooltip and copied to label_AverageValue.
                            yAxis.StripLines[4].Text = "Average: " + value.ToString(dev.MultiCalibration ? "N3" : "N0") + (dev.MultiCalibration ? " " + mg : " IEU");
                            yAxis.StripLines[4].ToolTip = yAxis.StripLines[4].Text;

                            label_AverageValue.Text = value.ToString(dev.MultiCalibration ? "N3" : "N0") + (dev.MultiCalibration ? " " + mg : " IEU");
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Rebuilds the chart's bound table from the measurements in the visible x range widened by
        /// _graphScale minutes on each side, so the table also holds points just past both edges.
        /// Rows are thinned so that a new point is kept only after more than _graphPointSpacing
        /// seconds, the chart is rebound, and then GetAverage is called.
        /// </summary>
        private void GetGraphValues()
        {
            // Copied to a local once, as in GetAverage, so the queued delegate locks and reads the
            // device that passed the null check.
            Device dev = _selectedDevice;
            if (dev != null)
            {
                this.BeginInvoke((Action)delegate
                {
                    // startTime is only used for the duration written to the console at the end.
                    DateTime startTime = DateTime.Now;
                    // Locks are taken in the order device, chart, Measurement, table; other code
                    // that takes the same locks in another order could deadlock with this
                    // delegate.
                    lock (dev)
                    {
                        lock (chart1)
                        {
                            Axis xAxis = this.chart1.ChartAreas[0].AxisX;
                            List<DataRow> rowList;
                            // Example: with _graphScale at 5 and a visible range from 10:00 to
                            // 10:30, rows from 9:55 through 10:35 are taken.
                            DateTime start = DateTime.FromOADate(xAxis.Minimum).AddMinutes(-_graphScale);
                            DateTime end = DateTime.FromOADate(xAxis.Maximum).AddMinutes(_graphScale);

                            lock (dev.Measurement)
                            {
                                // Returning here leaves the old table and chart content in place
                                // and also skips GetAverage.
                                if (dev.Measurement.AsEnumerable().Where(row => row.Field<DateTime>("time") >= start && row.Field<DateTime>("time") <= end).Count() == 0)
                                {
                                    return;
                                }
                                rowList = dev.Measurement.AsEnumerable().Where(row => row.Field<DateTime>("time") >= start && row.Field<DateTime>("time") <= end).ToList();
                            }

                            lock (table)
                            {
                                // The table is emptied and refilled in time order, so rowPos
                                // always equals the row count and each InsertAt appends.
                                table.Rows.Clear();
                                Console.WriteLine("Rows count " + rowList.Count().ToString());
                                // prevTime is the time of the last point written to the table;
                                // prevRowTime and prevValue belong to the last source row read,
                                // whether it was kept or not.
                                DateTime prevTime = DateTime.MinValue;
                                double prevValue = 0.0;
                                DateTime prevRowTime = DateTime.MinValue;
                                int rowPos = 0;
                                for (int i = 0; i < rowList.Count(); i++)
                                {
                                    DateTime rowTime = rowList[i].Field<DateTime>("time");
                                    // The plotted value comes from the calib column with
                                    // multi-calibration, otherwise from tc.
                                    double value = rowList[i].Field<double>(dev.MultiCalibration ? "calib" : "tc");

                                    // The first source row is kept as the starting point of the
                                    // thinning.
                                    if (i == 0)
                                    {
                                        // Rows.Contains looks the time up in the table's primary
                                        // key, so the same timestamp is never added twice.
                                        if (!table.Rows.Contains(rowTime))
                                        {
                                            DataRow newRow = table.NewRow();
                                            newRow[0] = rowTime;
                                            newRow[1] = value;
                                            table.Rows.InsertAt(newRow, rowPos);
                                            rowPos++;
                                            prevTime = rowTime;
                                        }
                                    }
                                    else if (rowTime > prevTime.AddSeconds(_graphPointSpacing))
                                    {
                                        // little bit dirty, adding extra points to generate red (and black) lines when there is a gap in data
                                        if (rowTime > prevRowTime.AddSeconds(_graphPointSpacing))
                                        {
                                            // This runs when two neighbouring source rows are more
                                            // than _graphPointSpacing apart, that is, when the
                                            // data has a gap. The last row before the gap is
                                            // inserted first, so the segment across the gap starts
                                            // at that row's own value instead of at the last
                                            // thinned point. Example: with a spacing of 10 s and
                                            // rows at 0, 2, 4 and 30 s, row 4 is added just before
                                            // row 30.
                                            if (!table.Rows.Contains(prevRowTime))
                                            {
                                                DataRow newRow = table.NewRow();
                                                newRow[0] = prevRowTime;
                                                newRow[1] = prevValue;
                                                table.Rows.InsertAt(newRow, rowPos);
                                                rowPos++;
                                            }
                                        }

                                        // add new row and add info that data has changed
                                        DataRow newRow2 = table.NewRow();
                                        // A row is kept once it is more than _graphPointSpacing
                                        // seconds after the last kept point. Example: spacing 10 s
                                        // and rows every 2 s from 0: row 0 is kept, rows 2 to 10
                                        // are skipped because 10 is not later than 0 + 10, row 12
                                        // is kept, then row 24, and so on.
                                        newRow2[0] = rowTime;
                                        newRow2[1] = value;
                                        table.Rows.InsertAt(newRow2, rowPos);
                                        rowPos++;
                                        prevTime = rowTime;
                                    }
                                    // These update for every source row, kept or skipped, so the
                                    // gap test above always compares neighbouring source rows.
                                    prevValue = value;
                                    prevRowTime = rowTime;
                                }
                            }
                            try
                            {
                                lock (table)
                                {
                                    // DataBind reads the table, so it runs under the same lock as
                                    // the rebuild.
                                    this.chart1.DataBind();
                                }
                                this.chart1.Invalidate();
                            }
                            catch (Exception ex)
                            {
                                // A failed bind is only logged, and returning here also skips
                                // GetAverage.
                                Console.WriteLine("Databind exception: " + ex.ToString());
                                return;
                            }
                        }
                    }
                    // Runs after all locks are released; GetAverage queues its own delegate, so
                    // the average is computed in a later UI message.
                    GetAverage();
                    Console.WriteLine("GetValues took " + (DateTime.Now - startTime).TotalMilliseconds.ToString());
                });
            }
        }

        /// <summary>
        /// Moves the x window so it ends one second after the current time while keeping its width.
        /// Example: a 10-minute window gets maximum now + 1 s and a minimum ten minutes before
        /// that. _graphAtRealTime is set, the button is hidden in a queued delegate, and
        /// GetGraphValues reloads the table for the new range.
        /// </summary>
        private void button_Measurement_ResetX_Click(object sender, EventArgs e)
        {
            Axis xAxis = this.chart1.ChartAreas[0].AxisX;

            double min;
            double max;
            double diff;

            max = DateTime.Now.AddSeconds(1).ToOADate();

            diff = xAxis.Maximum - xAxis.Minimum;
            min = max - diff;
            xAxis.Minimum = min;
            xAxis.Maximum = max;
            _graphAtRealTime = true;
            this.BeginInvoke((Action)delegate
            {
                button_Measurement_ResetX.Visible = false;
            });
            this.GetGraphValues();
        }

        /// <summary>
        /// Returns the y axis to automatic scaling: a Maximum of NaN lets the chart choose it, and
        /// Interval is set to 1. The flags switch from mA scale to auto scale, and the queued
        /// delegate hides the reset button and shows the mA button again only when
        /// _selectedDevice.mACount is at least 2.
        /// </summary>
        private void button_Measurement_ResetY_Click(object sender, EventArgs e)
        {
            Axis yAxis = this.chart1.ChartAreas[0].AxisY;
            yAxis.Interval = 1;
            yAxis.Maximum = Double.NaN;
            _graphAtAutoScale = true;
            _graphAtmAScale = false;
            this.BeginInvoke((Action)delegate
            {
                button_Measurement_ResetY.Visible = false;
                if (_selectedDevice.mACount >= 2)
                {
                    button_Measurement_Y_to_mA.Visible = true;
                }
            });
        }

        /// <summary>
        /// The mA scale needs an mACount of at least 2; below that the click does nothing and the
        /// flags stay as they are.
        /// </summary>
        private void button_Measurement_Y_to_mA_Click(object sender, EventArgs e)
        {
            if (_selectedDevice.mACount < 2)
            {
                return;
            }
            _graphAtAutoScale = false;
            _graphAtmAScale = true;
            ScaleChartTomA();
        }

        /// <summary>
        /// Sets the y maximum to 110% of the measurement the device gives for 20 mA, e.g. 500 gives
        /// 550. Only a connected device is scaled; with mACount below 2 the mA button is hidden and
        /// the mA flag cleared instead. The button swap and ScaleChartYAxes run in a queued
        /// delegate after the maximum is set.
        /// </summary>
        private void ScaleChartTomA()
        {
            if (_selectedDevice.Connected)
            {
                if (_selectedDevice.mACount < 2)
                {
                    button_Measurement_Y_to_mA.Visible = false;
                    _graphAtmAScale = false;
                    return;
                }
                Axis yAxis = this.chart1.ChartAreas[0].AxisY;
                double measurementAt20mA = _selectedDevice.GetMeasurementAt_mA_value(20);

                yAxis.Maximum = measurementAt20mA * 1.1f;

                this.BeginInvoke((Action)delegate
                {
                    button_Measurement_ResetY.Visible = true;
                    button_Measurement_Y_to_mA.Visible = false;
                    this.ScaleChartYAxes();
                });
            }
        }

        /// <summary>
        /// Runs on every paint of the main chart and keeps each axis range non-empty. A fixed
        /// Maximum that is not above Minimum is raised to Minimum + 1, e.g. 5 and 5 become 5 and 6.
        /// NaN means the chart picks the value itself, so it is left alone.
        /// </summary>
        private void chart1_Paint(object sender, PaintEventArgs e)
        {
            Axis xAxis = this.chart1.ChartAreas[0].AxisX;
            Axis yAxis = this.chart1.ChartAreas[0].AxisY;
            Axis yAxis2 = this.chart1.ChartAreas[0].AxisY2;

            if (!Double.IsNaN(xAxis.Maximum) && xAxis.Maximum <= xAxis.Minimum)
            {
                xAxis.Maximum = xAxis.Minimum + 1;
            }

            if (!Double.IsNaN(yAxis.Maximum) && yAxis.Maximum <= yAxis.Minimum)
            {
                yAxis.Maximum = yAxis.Minimum + 1;
            }

            // The secondary y axis is shown only when mACount is at least 2, and only then is its
            // range checked.
            if (_selectedDevice.mACount < 2)
            {
                yAxis2.Enabled = AxisEnabled.False;
            }
            else
            {
                yAxis2.Enabled = AxisEnabled.True;

                if (!Double.IsNaN(yAxis2.Maximum) && yAxis2.Maximum <= yAxis2.Minimum)
                {
                    yAxis2.Maximum = yAxis2.Minimum + 1;
                }
            }
            // _chartReady is set on the first paint and then stays set.
            if (!_chartReady)
            {
                _chartReady = true;
            }
        }

        /// <summary>
        /// Same range guard as chart1_Paint, for the mA calibration chart: a fixed Maximum not
        /// above Minimum is raised to Minimum + 1.
        /// </summary>
        private void chart_mACalibration_Paint(object sender, PaintEventArgs e)
        {
            Axis xAxis = this.chart_mACalibration.ChartAreas[0].AxisX;
            Axis yAxis = this.chart_mACalibration.ChartAreas[0].AxisY;

            if (!Double.IsNaN(xAxis.Maximum) && xAxis.Maximum <= xAxis.Minimum)
            {
                xAxis.Maximum = xAxis.Minimum + 1;
            }

            if (!Double.IsNaN(yAxis.Maximum) && yAxis.Maximum <= yAxis.Minimum)
            {
                yAxis.Maximum = yAxis.Minimum + 1;
            }
        }

        /// <summary>
        /// Same range guard, for the mg calibration chart.
        /// </summary>
        private void chart_mgCalibration_Paint(object sender, PaintEventArgs e)
        {
            Axis xAxis = this.chart_mgCalibration.ChartAreas[0].AxisX;
            Axis yAxis = this.chart_mgCalibration.ChartAreas[0].AxisY;

            if (!Double.IsNaN(xAxis.Maximum) && xAxis.Maximum <= xAxis.Minimum)
            {
                xAxis.Maximum = xAxis.Minimum + 1;
            }

            if (!Double.IsNaN(yAxis.Maximum) && yAxis.Maximum <= yAxis.Minimum)
            {
                yAxis.Maximum = yAxis.Minimum + 1;
            }
        }

        /// <summary>
        /// Copies the sender's value into both slave ID controls. Each write happens only when the
        /// values differ, so a ValueChanged raised by such a write that comes back here finds the
        /// values equal and writes nothing. The sender turns yellow when its value, cast to int,
        /// differs from the device's ModbusSlaveID.
        /// </summary>
        private void numericUpDown_ModbusSlaveID_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown numericUpDown = (NumericUpDown)sender;

            if (numericUpDown_ModbusSlaveId1.Value != numericUpDown.Value)
            {
                numericUpDown_ModbusSlaveId1.Value = numericUpDown.Value;
            }

            if (numericUpDown_ModbusSlaveId2.Value != numericUpDown.Value)
            {
                numericUpDown_ModbusSlaveId2.Value = numericUpDown.Value;
            }

            numericUpDown.BackColor = (int)numericUpDown.Value != _selectedDevice.ModbusSlaveID ? Color.Yellow : System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Owner-draws each calibration list item: a white background, light blue over it when the
        /// item is selected, and the text in black aligned to the right edge.
        /// </summary>
        private void listBox_Calibration_DrawItem(object sender, DrawItemEventArgs e)
        {
            ListBox listBox = (ListBox)sender;
            Graphics g = e.Graphics;
            SolidBrush backgroundBrush;
            string itemText;

            StringFormat rightAlignment = new StringFormat();
            rightAlignment.Alignment = StringAlignment.Far;

            // e.Index can be -1, for example when the list is empty, and indexing then throws; the
            // item is then drawn with empty text instead.
            try
            {
                itemText = listBox.Items[e.Index].ToString();
            }
            catch (Exception)
            {
                itemText = "";
            }

            // draw background
            backgroundBrush = new SolidBrush(Color.White);
            g.FillRectangle(backgroundBrush, e.Bounds);

            if ((e.State & DrawItemState.Selected) > 0)
            {
                g.FillRectangle(Brushes.LightBlue, e.Bounds);
            }

            // Draw text
            g.DrawString(itemText, listBox.Font, Brushes.Black, e.Bounds, rightAlignment);

            // The brush and string format are created on each call and disposed here;
            // Brushes.LightBlue and Brushes.Black are shared system brushes and are not disposed.
            backgroundBrush.Dispose();
            rightAlignment.Dispose();
        }

        /// <summary>
        /// Checks that only alowed characters are inserted to text box, and stops if settings are changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // Two passes, each in its own try so that an exception is only logged. The first
            // filters characters by the box's rules, and the second compares the text with the
            // device and colours the box.
            try
            {
                // check characters in textbox
                TextBox tb = (TextBox)sender;
                bool allowDecimalValues = false;
                bool allowNegativeValues = false;
                bool boxChecked = true;

                // The box name selects its rules, and a box not listed is not filtered but still
                // goes through the change check below. For example,
                // textBox_Calibration_MultipointValue takes whole numbers that may be negative,
                // textBox_AveragingTime takes positive decimals, and the alarm boxes take decimals
                // only when the device uses multi-calibration.
                switch (tb.Name)
                {
                    case "textBox_AveragingTime":
                        allowDecimalValues = true;
                        allowNegativeValues = false;
                        break;
                    case "textBox_Calibration_MultipointValue":
                        allowDecimalValues = false;
                        allowNegativeValues = true;
                        break;
                    case "textBox_Calibration_MultipointMg":
                        allowDecimalValues = true;
                        allowNegativeValues = true;
                        break;
                    case "textBox_Calibration_mAMeasurement":
                        allowDecimalValues = _selectedDevice.MultiCalibration ? true : false;
                        allowNegativeValues = true;
                        break;
                    case "textBox_Calibration_mAValue":
                        allowDecimalValues = true;
                        allowNegativeValues = true;
                        break;
                    case "textBox_Calibration_RegressionA":
                        allowDecimalValues = true;
                        allowNegativeValues = true;
                        break;
                    case "textBox_Calibration_RegressionB":
                        allowDecimalValues = true;
                        allowNegativeValues = false;
                        break;
                    case "textBox_AlarmA":
                        allowDecimalValues = _selectedDevice != null && _selectedDevice.MultiCalibration ? true : false;
                        allowNegativeValues = false;
                        break;
                    case "textBox_AlarmB":
                        allowDecimalValues = _selectedDevice != null && _selectedDevice.MultiCalibration ? true : false;
                        allowNegativeValues = false;
                        break;
                    case "textBox_FlowSpeed4mA":
                        allowDecimalValues = true;
                        allowNegativeValues = false;
                        break;
                    case "textBox_FlowSpeed20":
                        allowDecimalValues = true;
                        allowNegativeValues = false;
                        break;
                    case "textBox_Commands_ZeroSpanTime":
                        allowDecimalValues = false;
                        allowNegativeValues = false;
                        break;
                    case "textBox_PropertiesSensitivityFactor":
                        allowDecimalValues = false;
                        allowNegativeValues = false;
                        break;
                    case "textBox_PropertiesID":
                        allowDecimalValues = false;
                        allowNegativeValues = false;
                        break;
                    case "textBox_AlarmDelay":
                        allowDecimalValues = false;
                        allowNegativeValues = false;
                        break;
                    case "textBox_Commands_FactorLimitA":
                        allowDecimalValues = true;
                        allowNegativeValues = false;
                        break;
                    case "textBox_Commands_FactorLimitB":
                        allowDecimalValues = true;
                        allowNegativeValues = false;
                        break;
                    case "textBox_Commands_FactormA":
                        allowDecimalValues = true;
                        allowNegativeValues = false;
                        break;
                    case "textBox_mAFixedValue":
                        allowDecimalValues = true;
                        allowNegativeValues = false;
                        break;
                    default:
                        boxChecked = false;
                        break;
                }

                if (boxChecked)
                {
                    // has text changed at least one char did not match allowed char
                    string newValue;
                    int pos;

                    // NO '.'
                    if (!allowDecimalValues)
                    {
                        // Integer mode scans from the end, so removing a character does not shift
                        // the ones still to be checked. A character stays only if it parses as a
                        // digit, except a '-' in the first position, which stays when negatives
                        // are allowed. Each removal moves the caret back one. Example: "12a3" with
                        // the caret at 4 becomes "123" with the caret at 3.
                        newValue = tb.Text;
                        pos = tb.SelectionStart;

                        for (int i = newValue.Length - 1; i >= 0; i--)
                        {
                            bool remove = false;
                            if (i == 0 && newValue[i] == '-')
                            {
                                remove = !allowNegativeValues;
                            }
                            else
                            {
                                remove = !Int32.TryParse(newValue[i].ToString(), out _);
                            }

                            if (remove)
                            {
                                newValue = newValue.Remove(i, 1);
                                pos--;
                            }
                        }
                    }
                    // ALLOW '.'
                    else
                    {
                        bool remove = false;
                        // Decimal mode first turns commas into points and splits on them; the part
                        // before the first point is then filtered like an integer, including the
                        // rule for a leading '-'.
                        newValue = tb.Text;
                        pos = tb.SelectionStart;
                        newValue = newValue.Replace(',', '.');

                        string[] parts = newValue.Split('.');
                        newValue = parts[0];

                        for (int i = newValue.Length - 1; i >= 0; i--)
                        {
                            if (i == 0 && newValue[i] == '-')
                            {
                                remove = !allowNegativeValues;
                            }
                            else
                            {
                                remove = !Int32.TryParse(newValue[i].ToString(), out _);
                            }

                            if (remove)
                            {
                                newValue = newValue.Remove(i, 1);
                                pos--;
                            }
                        }
                        // If there was at least one point, a single point is written and every
                        // later part follows with its non-digits removed, so extra points merge
                        // their digits into one fraction. Example: "1,2.5x" becomes "1.2.5x",
                        // splits into "1", "2" and "5x", and ends as "1.25". The caret only moves
                        // for removals before the first point.
                        if (parts.Length > 1)
                        {
                            newValue += ".";
                            for (int i = 1; i < parts.Length; i++)
                            {
                                string add = parts[i];

                                for (int j = add.Length - 1; j >= 0; --j)
                                {
                                    if (!Int32.TryParse(add[j].ToString(), out _))
                                    {
                                        add = add.Remove(j, 1);
                                    }
                                }
                                newValue += add;
                            }
                        }
                    }

                    // set filtered text
                    if (!tb.Text.Equals("N/A"))
                    {
                        // Text reading "N/A" is never rewritten. Setting Text raises TextChanged
                        // again, and that nested call sends the filtered text, which filters to
                        // itself, on to the change check; this call therefore returns instead of
                        // checking the old text. The caret is clamped at 0 when more characters
                        // were removed than stood before it.
                        if (!tb.Text.Equals(newValue))
                        {
                            tb.Text = newValue;
                            tb.SelectionStart = pos < 0 ? 0 : pos;
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
            }

            // Check if some setting are changed..

            try
            {
                // The second pass colours the box yellow when its text differs from the device
                // property it edits, and resets it to the window colour otherwise. Text that does
                // not parse as the type used for that property counts as changed, and a box not
                // listed here is always reset.
                TextBox tb = (TextBox)sender;
                string text = tb.Text;
                double doubleValue = 0;
                int intValue = 0;
                float floatValue = 0;
                ushort ushortValue = 0;
                bool changed = false;
                switch (tb.Name)
                {
                    case "textBox_DeviceName":
                        changed = !text.Equals(_selectedDevice.Name);
                        break;
                    case "textBox_AveragingTime":
                        if (Double.TryParse(text, out doubleValue))
                        {
                            changed = doubleValue != _selectedDevice.AveragingTime ? true : false;
                        }
                        else
                        {
                            changed = true;
                        }
                        break;
                    case "textBox_AlarmDelay":
                        if (Int32.TryParse(text, out intValue))
                        {
                            changed = intValue != _selectedDevice.AlarmDelay ? true : false;
                        }
                        else
                        {
                            changed = true;
                        }
                        break;
                    case "textBox_AlarmA":
                        if (Double.TryParse(text, out doubleValue))
                        {
                            changed = doubleValue != _selectedDevice.AlarmALevel ? true : false;
                        }
                        else
                        {
                            changed = true;
                        }
                        break;
                    case "textBox_AlarmB":
                        if (Double.TryParse(text, out doubleValue))
                        {
                            changed = doubleValue != _selectedDevice.AlarmBLevel ? true : false;
                        }
                        else
                        {
                            changed = true;
                        }
                        break;
                    case "textBox_FlowSpeed4mA":
                        if (Double.TryParse(text, out doubleValue))
                        {
                            changed = doubleValue != _selectedDevice.FlowSpeedAt4mA ? true : false;
                        }
                        else
                        {
                            changed = true;
                        }
                        break;
                    case "textBox_FlowSpeed20":
                        if (Double.TryParse(text, out doubleValue))
                        {
                            changed = doubleValue != _selectedDevice.FlowSpeedAt20mA ? true : false;
                        }
                        else
                        {
                            changed = true;
                        }
                        break;
                    case "textBox_Commands_FactorLimitA":
                        if (Single.TryParse(text, out floatValue))
                        {
                            changed = (floatValue != _selectedDevice.AutoSetupFactorA) ? true : false;
                        }
                        else
                        {
                            changed = true;
                        }
                        break;
                    case "textBox_Commands_FactorLimitB":
                        if (Single.TryParse(text, out floatValue))
                        {
                            changed = (floatValue != _selectedDevice.AutoSetupFactorB) ? true : false;
                        }
                        else
                        {
                            changed = true;
                        }
                        break;
                    case "textBox_Commands_FactormA":
                        if (Single.TryParse(text, out floatValue))
                        {
                            changed = (floatValue != _selectedDevice.AutoSetupFactor_mAH) ? true : false;
                        }
                        else
                        {
                            changed = true;
                        }
                        break;
                    case "textBox_Commands_ZeroSpanTime":
                        // set here also help info
                        if (UInt16.TryParse(text, out ushortValue))
                        {
                            changed = ushortValue != _selectedDevice.ZeroSpanTime ? true : false;

                            this.BeginInvoke((Action)delegate
                            {
                                // The help text is built from the hour count. 0 gives the
                                // manual-only text, 1 gives "every hour.", 2 to 23 give "every N
                                // hours.", and 24 or more add whole days and leftover hours.
                                // Examples: 30 gives "every 30 hours (1 d 6 h).", and 48 gives
                                // "every 48 hours (2 d).". Text that does not parse as a ushort,
                                // such as a value above 65535, clears the label instead.
                                label_ZeroSpanIntervalInfo.Text = ushortValue > 0 ? ("Zero/span check run every " + (ushortValue > 1 ? ushortValue.ToString() + " hours" + (ushortValue < 24 ? "" : " (" + Math.Floor(ushortValue / 24.0).ToString() + " d" + (ushortValue % 24 > 0 ? " " + (ushortValue % 24).ToString() + " h" : "") + ")") + "." : "hour.")) : "Zero/span checks are run only manually.";
                            });
                        }
                        else
                        {
                            changed = true;
                            this.BeginInvoke((Action)delegate
                            {
                                label_ZeroSpanIntervalInfo.Text = "";
                            });
                        }
                        break;
                    case "textBox_PropertiesID":
                        if (Int32.TryParse(text, out intValue))
                        {
                            changed = intValue != _selectedDevice.AppId ? true : false;
                        }
                        else
                        {
                            changed = true;
                        }
                        break;
                    case "textBox_PropertiesDeviceAddress":
                        if (Int32.TryParse(text, out intValue))
                        {
                            changed = intValue != _selectedDevice.Address ? true : false;
                        }
                        else
                        {
                            changed = true;
                        }
                        break;
                    case "textBox_PropertiesSerialNumber":
                        changed = !text.Equals(_selectedDevice.Serial) ? true : false;
                        break;
                    case "textBox_PropertiesSensitivityFactor":
                        if (Int32.TryParse(text, out intValue))
                        {
                            changed = intValue != _selectedDevice.SensitivityFactor ? true : false;
                        }
                        else
                        {
                            changed = true;
                        }
                        break;
                    case "textBox_PropertiesFirmware":
                        changed = !text.Equals(_selectedDevice.Firmware) ? true : false;
                        break;
                    case "textBox_mAFixedValue":
                        if (Double.TryParse(text, out doubleValue))
                        {
                            changed = doubleValue != _selectedDevice.mAValue ? true : false;
                        }
                        else
                        {
                            changed = true;
                        }
                        break;
                }
                if (changed)
                {
                    tb.BackColor = Color.Yellow;
                }
                else
                {
                    tb.BackColor = SystemColors.Window;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Handles the relay, mA mode and protocol radio buttons. A checked button turns its text
        /// yellow when its option differs from the device's current setting, and an unchecked one
        /// goes back to white. Relay status values as compared here are 2 for auto, 1 for on and 0
        /// for off.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            bool changed = false;

            if (radioButton.Checked)
            {
                switch (radioButton.Name)
                {
                    case "radioButton_Relay1Auto":
                        changed = _selectedDevice.Relay1Status != 2;
                        break;
                    case "radioButton_Relay1On":
                        changed = _selectedDevice.Relay1Status != 1;
                        break;
                    case "radioButton_Relay1Off":
                        changed = _selectedDevice.Relay1Status != 0;
                        break;
                    case "radioButton_Relay2Auto":
                        changed = _selectedDevice.Relay2Status != 2;
                        break;
                    case "radioButton_Relay2On":
                        Console.WriteLine("Relay2ON: " + _selectedDevice.Relay2On.ToString());
                        changed = _selectedDevice.Relay2Status != 1;
                        break;
                    case "radioButton_Relay2Off":
                        Console.WriteLine("Relay2ON: " + _selectedDevice.Relay2On.ToString());
                        changed = _selectedDevice.Relay2Status != 0;
                        break;
                    case "radioButton_mAFixed":
                        changed = !_selectedDevice.mAFixed;
                        break;
                    case "radioButton_mAAuto":
                        changed = _selectedDevice.mAFixed;
                        break;
                    case "radioButton_USB_SNTNetwork":
                        // The protocol flags are nullable; a null flag counts as false, so
                        // checking that option shows as a change.
                        changed = !(_selectedDevice.USB.SNT != null ? (bool)_selectedDevice.USB.SNT : false);
                        break;
                    case "radioButton_USB_TextProtocol":
                        changed = !(_selectedDevice.USB.Text != null ? (bool)_selectedDevice.USB.Text : false);
                        break;
                    case "radioButton_RS485_0_SNTProtocol":
                        changed = !(_selectedDevice.Usart0.SNT != null ? (bool)_selectedDevice.Usart0.SNT : false);
                        break;
                    case "radioButton_RS485_0_TextProtocol":
                        changed = !(_selectedDevice.Usart0.Text != null ? (bool)_selectedDevice.Usart0.Text : false);
                        break;
                    default:
                        break;
                }

                radioButton.ForeColor = changed ? System.Drawing.Color.Yellow : System.Drawing.Color.White;
            }
            else
            {
                radioButton.ForeColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Handles the mode buttons of RS485 port 1. The device's current mode is taken from
        /// Usart1's nullable flags, checked in the order Text, Modbus, Master, with 3 left when
        /// none is set; it is worked out when the event fires, before the delegate is queued.
        /// </summary>
        private void radioButton_RS485_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            bool changed = false;
            // 0 = Text, 1 = modbus, 2 = SntMaster, 3 = SntSlave
            int type = (_selectedDevice.Usart1.Text != null ? (bool)_selectedDevice.Usart1.Text : false) ? 0 : (_selectedDevice.Usart1.Modbus != null ? (bool)_selectedDevice.Usart1.Modbus : false) ? 1 : (_selectedDevice.Usart1.Master != null ? (bool)_selectedDevice.Usart1.Master : false) ? 2 : 3;

            if (radioButton.Checked)
            {
                // The mode comes from the part of the button name after the last '_', e.g. a name
                // ending in "_ModbusSlave" selects the ModbusSlave case.
                string name = radioButton.Name.Split('_').Last();
                // The switch runs later in a queued delegate that reads Checked again; if the
                // button has been unchecked by then, changed stays false, no settings are touched
                // and the text is set to white.
                this.BeginInvoke((Action)delegate
                {
                    switch (name)
                    {
                        case "SNTSlave":
                            changed = type != 3 ? radioButton.Checked : false;
                            // Both SNT modes lock the port to Baud.b38400, Parity.none and
                            // StopBits.one and hide the slave ID. These enum values are used as
                            // SelectedIndex, so each combo box's item order has to follow its
                            // enum.
                            if (radioButton.Checked)
                            {
                                comboBox_RS485_1_BaudRate.Enabled = false;
                                comboBox_RS485_1_BaudRate.SelectedIndex = (int)Baud.b38400;
                                comboBox_RS485_1_Parity.Enabled = false;
                                comboBox_RS485_1_Parity.SelectedIndex = (int)Parity.none;
                                comboBox_RS485_1_StopBits.Enabled = false;
                                comboBox_RS485_1_StopBits.SelectedIndex = (int)StopBits.one;
                                label_ModbusSlaveId.Visible = false;
                                numericUpDown_ModbusSlaveId1.Visible = false;
                            }
                            break;
                        case "SNTMaster":
                            changed = type != 2 ? radioButton.Checked : false;
                            if (radioButton.Checked)
                            {
                                comboBox_RS485_1_BaudRate.Enabled = false;
                                comboBox_RS485_1_BaudRate.SelectedIndex = (int)Baud.b38400;
                                comboBox_RS485_1_Parity.Enabled = false;
                                comboBox_RS485_1_Parity.SelectedIndex = (int)Parity.none;
                                comboBox_RS485_1_StopBits.Enabled = false;
                                comboBox_RS485_1_StopBits.SelectedIndex = (int)StopBits.one;
                                label_ModbusSlaveId.Visible = false;
                                numericUpDown_ModbusSlaveId1.Visible = false;
                            }
                            break;
                        case "ModbusSlave":
                            changed = type != 1 ? radioButton.Checked : false;
                            if (radioButton.Checked)
                            {
                                // Modbus re-enables the port settings, loads the device's stored
                                // baud rate, parity, stop bits and slave ID, and shows the slave
                                // ID control.
                                comboBox_RS485_1_BaudRate.Enabled = true;
                                comboBox_RS485_1_BaudRate.SelectedIndex = (int)_selectedDevice.Usart1.BaudRate;
                                comboBox_RS485_1_Parity.Enabled = true;
                                comboBox_RS485_1_Parity.SelectedIndex = (int)_selectedDevice.Usart1.Parity;
                                comboBox_RS485_1_StopBits.Enabled = true;
                                comboBox_RS485_1_StopBits.SelectedIndex = (int)_selectedDevice.Usart1.StopBits;
                                numericUpDown_ModbusSlaveId1.Value = _selectedDevice.ModbusSlaveID;
                                label_ModbusSlaveId.Visible = true;
                                numericUpDown_ModbusSlaveId1.Visible = true;
                            }
                            break;
                        case "TextProtocol":
                            changed = type != 0 ? radioButton.Checked : false;
                            if (radioButton.Checked)
                            {
                                // The text protocol re-enables the settings but resets them to the
                                // same fixed values the SNT modes use, and hides the slave ID.
                                comboBox_RS485_1_BaudRate.Enabled = true;
                                comboBox_RS485_1_BaudRate.SelectedIndex = (int)Baud.b38400;
                                comboBox_RS485_1_Parity.Enabled = true;
                                comboBox_RS485_1_Parity.SelectedIndex = (int)Parity.none;
                                comboBox_RS485_1_StopBits.Enabled = true;
                                comboBox_RS485_1_StopBits.SelectedIndex = (int)StopBits.one;
                                label_ModbusSlaveId.Visible = false;
                                numericUpDown_ModbusSlaveId1.Visible = false;
                            }
                            break;
                        default:
                            break;
                    }

                    radioButton.ForeColor = changed ? System.Drawing.Color.Yellow : System.Drawing.Color.White;
                });
            }
            else
            {
                // An unchecked mode button always goes back to white, without waiting for the
                // queued delegate.
                radioButton.ForeColor = System.Drawing.Color.White;
            }
        }
    }
}
