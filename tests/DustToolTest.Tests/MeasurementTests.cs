/*
 * Exercises the Measurement tab against a simulated instrument: the live chart and its X window,
 * the time span combo box, Y zoom and the milliamp axis, panning, the cursor, right-click markers
 * with their statistics box, and the average of the visible window. Tests shape the data through
 * the simulator's head (constant or ramp patterns, measurements paused) and at times through the
 * device's Measurement table itself. They drive the chart by invoking its protected mouse handlers
 * by reflection and read axes, strip lines and labels on the UI thread. The last test checks the
 * device's milliamp mapping without a form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Instrument;
using Xunit;

namespace DustToolTest.Tests
{
    /// <summary>The Measurement tab: live chart, time span, Y axis, pan, cursor, markers and the average.</summary>
    public class MeasurementTests
    {
        /// <summary>
        /// Reaches protected and private members, such as Control.OnMouseDown, Axis's Labels field
        /// and the form's GetAverage.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>The chart once the selected instrument has drawn at least the given number of samples.</summary>
        private static Chart Live(FormHost host, int points)
        {
            // Series[1] is the live measurement series; waiting for its point count also proves an
            // instrument was selected and is sending. The wait is 40 s.
            var chart = host.Get<Chart>("chart1");
            Wait.Until(() => host.Ui(f => chart.Series[1].Points.Count) >= points, 40000, points + " samples on the chart");
            return chart;
        }

        /// <summary>Raises a mouse event on the chart as Windows Forms does (OnMouseDown, OnMouseMove, OnMouseUp, OnMouseWheel).</summary>
        private static void Mouse(FormHost host, string on, MouseButtons button, int x, int delta = 0) => host.Ui(f =>
            typeof(Control).GetMethod(on, Any).Invoke(host.Get<Chart>("chart1"), new object[] { new MouseEventArgs(button, 1, x, 200, delta) }));

        /// <summary>
        /// A down and an up at the same x, with no move between, so the chart treats it as a marker
        /// click rather than a drag.
        /// </summary>
        private static void RightClick(FormHost host, int x)
        {
            Mouse(host, "OnMouseDown", MouseButtons.Right, x);
            Mouse(host, "OnMouseUp", MouseButtons.Right, x);
        }

        private static Axis X(Chart chart) => chart.ChartAreas[0].AxisX;
        private static Axis Y(Chart chart) => chart.ChartAreas[0].AxisY;
        private static Axis Y2(Chart chart) => chart.ChartAreas[0].AxisY2;
        /// <summary>
        /// X values are OLE Automation dates in days, so "now" is in the same unit as the axis.
        /// </summary>
        private static double Now => DateTime.Now.ToOADate();
        /// <summary>
        /// One second in days, for example 0.3 * Second allows 0.3 s of slack in an X comparison.
        /// </summary>
        private const double Second = 1.0 / 86400;

        [Fact]
        public void CurrentValueInIeuAndTheChartFollowTheClock()
        {
            using (var line = Line.Single(d => d.Pattern = "constant"))
            {
                // With multi-calibration off, the test expects the chart and label to show the raw
                // count in IEU.
                line.Sim.Head.MultiCalibration = false;
                int raw = (int)Math.Round(line.Sim.Head.BaseRaw);
                using (var host = new FormHost())
                {
                    Chart chart = Live(host, 2);
                    Assert.Equal(raw, host.Ui(f => chart.Series[1].Points.Last().YValues[0]));
                    // The label holds the value with group separators and " IEU", a line break,
                    // then the time as hh:mm:ss.
                    Assert.Matches("^" + Regex.Escape(raw.ToString("N0") + " IEU\n") + @"\d\d:\d\d:\d\d$", host.Get<Label>("label_CurrentValue").Text);

                    // The width is kept so the test can check that the window slides without
                    // stretching.
                    double width = host.Ui(f => X(chart).Maximum - X(chart).Minimum);
                    Thread.Sleep(1500);
                    host.Settle();
                    // After 1.5 s the right edge still sits about one second ahead of now, within
                    // 0.3 s.
                    Assert.InRange(host.Ui(f => X(chart).Maximum) - (Now + Second), -0.3 * Second, 0.3 * Second);
                    Assert.Equal(width, host.Ui(f => X(chart).Maximum - X(chart).Minimum), 9);
                }
            }
        }

        [Fact]
        public void EachTimeSpanSetsTheWindowAndThePointDensity()
        {
            var options = SimOptions.Default(SimMode.Single);
            // A 200 ms sample period gives five samples a second; 40 samples arrive in about 8 s.
            options.MeasurementMs = 200;
            using (var line = new Line(options))
            using (var host = new FormHost())
            {
                Chart chart = Live(host, 40);
                var box = host.Get<ComboBox>("comboBox1");
                // At 5 min every sample is a point (0.2 s apart).
                Assert.Contains(Gaps(host), g => g < 0.5);
                // The count is read each pass on the UI thread, because the combo box belongs to
                // the form.
                for (int i = 0; i < host.Ui(f => box.Items.Count); i++)
                {
                    // Selects entry i and splits its text into number and unit, for example "5
                    // min" or "1 h".
                    string[] entry = host.Ui(f => { box.SelectedIndex = i; return box.Items[i].ToString(); }).Split(' ');
                    host.Settle();
                    // The window is the span plus one second: "5 min" gives 5 + 1/60 ≈ 5.0167
                    // minutes, which is about 0.003484 days after dividing by 1440.
                    double minutes = int.Parse(entry[0]) * (entry[1] == "h" ? 60 : 1) + 1.0 / 60;
                    Assert.Equal(minutes / 1440, host.Ui(f => X(chart).Maximum - X(chart).Minimum), 7);
                }
                // At 20 min the chart is refilled with points more than one second apart (the last two may be live ones).
                host.Ui(f => box.SelectedIndex = 3);
                host.Settle();
                List<double> gaps = Gaps(host);
                // The last two gaps are left out because live samples may already have been
                // appended at 0.2 s apart.
                Assert.All(gaps.Take(gaps.Count - 2), g => Assert.True(g > 1, g + " s between points"));
                // Needs at least four gaps so the check above cannot pass on an almost empty
                // table.
                Assert.True(gaps.Count >= 4);
            }
        }

        /// <summary>Seconds between neighbouring rows of the table the chart is bound to.</summary>
        private static List<double> Gaps(FormHost host)
        {
            var table = host.Get<DataTable>("table");
            // Reads column 0 of the form's private table under its lock; times 0.0, 0.2 and 0.4 s
            // give [0.2, 0.2]. An empty or single-row table gives an empty list.
            return host.Ui(f => { lock (table) { var t = table.Rows.Cast<DataRow>().Select(r => (DateTime)r[0]).ToList(); return t.Skip(1).Select((x, i) => (x - t[i]).TotalSeconds).ToList(); } });
        }

        [Fact]
        public void WheelZoomResetYAndYToMilliampWithTheMilliampAxis()
        {
            using (var line = Line.Single(d => { d.Pattern = "constant"; d.Value = 20; }))
            using (var host = new FormHost())
            {
                Chart chart = Live(host, 1);
                Device dev = host.Get<Device>("_selectedDevice");
                // The axis covers the value (20 mg/m³), scaled by the program or by the chart itself, whichever came
                // first; the zoom steps below start from 22, the program's own scale for 20.
                Wait.Until(() => host.Ui(f => Y(chart).Maximum) >= 20, 10000, "the Y axis to cover the value");
                // Fixes the maximum at 22 so the zoom steps below start from a known value.
                host.Ui(f => Y(chart).Maximum = 22);

                // A wheel step of -120 takes 22 down to 20 with an interval of 5; +120 then takes
                // 20 up to 24.
                Mouse(host, "OnMouseWheel", MouseButtons.None, 300, -120);
                host.Settle();
                Assert.Equal(20, host.Ui(f => Y(chart).Maximum), 9);
                Assert.Equal(5, host.Ui(f => Y(chart).Interval), 9);
                // The milliamp axis is enabled and tracks Y at both ends through GetmAValue.
                Assert.Equal(AxisEnabled.True, host.Ui(f => Y2(chart).Enabled));
                Assert.Equal(dev.GetmAValue(20), host.Ui(f => Y2(chart).Maximum), 9);
                Assert.Equal(dev.GetmAValue(host.Ui(f => Y(chart).Minimum)), host.Ui(f => Y2(chart).Minimum), 9);
                Assert.True(host.Shown("button_Measurement_ResetY") && host.Shown("button_Measurement_Y_to_mA"));
                Mouse(host, "OnMouseWheel", MouseButtons.None, 300, 120);
                Assert.Equal(24, host.Ui(f => Y(chart).Maximum), 9);

                // The maximum is read in the same UI call as the click. NaN is the chart's
                // automatic setting, and a later read could see a value the chart computed.
                Assert.True(host.Ui(f => { host.Click("button_Measurement_ResetY"); return double.IsNaN(Y(chart).Maximum); }));
                host.Settle();
                Assert.False(host.Shown("button_Measurement_ResetY"));

                host.Click("button_Measurement_Y_to_mA");
                host.Settle();
                // "Y to mA" sets the maximum to 1.1 times the value that maps to 20 mA, and the
                // milliamp axis follows that maximum.
                Assert.Equal(dev.GetMeasurementAt_mA_value(20) * 1.1f, host.Ui(f => Y(chart).Maximum), 9);
                Assert.Equal(dev.GetmAValue(Y(chart).Maximum), host.Ui(f => Y2(chart).Maximum), 9);
                Assert.True(host.Shown("button_Measurement_ResetY"));
                Assert.False(host.Shown("button_Measurement_Y_to_mA"));
                // Zoomed out to 150 the mA axis reaches 28 mA; chart1_FormatNumber (picked by the axis' "mAAxis" format)
                // leaves the labels above 20 mA blank.
                Mouse(host, "OnMouseWheel", MouseButtons.None, 300, 120);
                // Refresh makes the chart build its axis labels again before the private list is
                // read.
                host.Ui(f => chart.Refresh());
                var labels = host.Ui(f => ((List<KeyValuePair<double, string>>)typeof(Axis).GetField("Labels", Any).GetValue(Y2(chart))).Select(l => l.Value).ToList());
                // Five labels; the one above 20 mA is left blank.
                Assert.Equal(new[] { "5", "10", "15", "20", "" }, labels);
            }
        }

        [Fact]
        public void DragPansAwayFromNowAndNowReturns()
        {
            using (var line = Line.Single())
            {
                // A drag before the first sample leaves the view where it is, with the way back to now.
                line.Sim.Head.SendMeasurements = false;
                using (var host = new FormHost())
                {
                    Wait.Until(() => host.Get<Device>("_selectedDevice") != null, 60000, "the instrument to be selected");
                    // A press and release with no move still leaves real time, showing the reset
                    // button.
                    Mouse(host, "OnMouseDown", MouseButtons.Left, 300);
                    Mouse(host, "OnMouseUp", MouseButtons.Left, 300);
                    host.Settle();
                    Assert.True(host.Shown("button_Measurement_ResetX"));
                    host.Click("button_Measurement_ResetX");
                    // Measurements start only after the reset, so the drag below happens on a live
                    // chart.
                    line.Sim.Head.SendMeasurements = true;
                    Chart chart = Live(host, 2);
                    // Records min, max and the time span of 200 pixels, which is the drag distance
                    // used next.
                    double[] before = host.Ui(f => new[] { X(chart).Minimum, X(chart).Maximum, X(chart).PixelPositionToValue(500) - X(chart).PixelPositionToValue(300) });
                    Mouse(host, "OnMouseDown", MouseButtons.Left, 300);
                    Mouse(host, "OnMouseMove", MouseButtons.Left, 500);
                    // Dragging right by 200 pixels moves the window back by before[2], keeping its
                    // width.
                    Mouse(host, "OnMouseUp", MouseButtons.Left, 500);
                    host.Settle();
                    double max = host.Ui(f => X(chart).Maximum);
                    // The tick may have moved the window by up to 0.1 s before the mouse-down.
                    Assert.InRange(max - (before[1] - before[2]), -0.01 * Second, 0.5 * Second);
                    Assert.Equal(before[1] - before[0], max - host.Ui(f => X(chart).Minimum), 9);
                    Assert.True(host.Shown("button_Measurement_ResetX"));
                    Thread.Sleep(500);
                    // Half a second later the maximum has not moved: a panned window no longer
                    // follows the clock.
                    Assert.Equal(max, host.Ui(f => X(chart).Maximum));

                    host.Click("button_Measurement_ResetX");
                    host.Settle();
                    // The reset puts the right edge back one second ahead of now, at the earlier
                    // width.
                    Assert.InRange(host.Ui(f => X(chart).Maximum) - (Now + Second), -0.3 * Second, 0.3 * Second);
                    Assert.Equal(before[1] - before[0], host.Ui(f => X(chart).Maximum - X(chart).Minimum), 9);
                    Assert.False(host.Shown("button_Measurement_ResetX"));
                }
            }
        }

        [Fact]
        public void CursorShowsTimeAndValueAndHidesOnLeave()
        {
            using (var line = Line.Single(d => { d.Pattern = "constant"; d.Value = 20; }))
            using (var host = new FormHost())
            {
                Chart chart = Live(host, 3);
                // Waits for the first paint, since the pixel conversions below need the chart laid
                // out.
                Wait.Until(() => host.Get<bool>("_chartReady"), 5000, "the first paint");
                double time = host.Ui(f => chart.Series[1].Points[1].XValue);
                // Pixel column of the second point, so the cursor lands on a known sample.
                int x = host.Ui(f => (int)Math.Round(X(chart).ValueToPixelPosition(time)));
                Mouse(host, "OnMouseMove", MouseButtons.None, x);
                host.Settle();
                Assert.True(host.Shown("label_CursorTitle"));
                // The value label reads the time, fourteen spaces, then the value to two decimals.
                Assert.Matches(@"^\d\d:\d\d:\d\d {14}" + Regex.Escape(20.0.ToString("N2")) + "$", host.Get<Label>("label_CursorValue").Text);
                Assert.InRange(host.Ui(f => X(chart).StripLines[0].IntervalOffset), time - 2 * Second, time + 2 * Second);

                host.Ui(f => typeof(Control).GetMethod("OnMouseLeave", Any).Invoke(chart, new object[] { EventArgs.Empty }));
                Assert.False(host.Shown("label_CursorTitle"));
                Assert.Equal("", host.Get<Label>("label_CursorValue").Text);
                // On leave, the cursor line is parked at DateTime.MinValue rather than removed.
                Assert.Equal(DateTime.MinValue.ToOADate(), host.Ui(f => X(chart).StripLines[0].IntervalOffset));
            }
        }

        [Fact]
        public void TwoRightClicksGiveTheStatisticsBetweenTheMarkers()
        {
            using (var line = Line.Single(d => { d.Pattern = "ramp"; d.Value = 20; d.Amplitude = 10; d.PeriodSeconds = 7; }))
            using (var host = new FormHost())
            {
                Chart chart = Live(host, 6);
                Device dev = host.Get<Device>("_selectedDevice");
                int last = host.Ui(f => (int)X(chart).ValueToPixelPosition(chart.Series[1].Points.Last().XValue));
                // Right-clicks at the last point and then at x = 20, placing two markers that open
                // the statistics box.
                foreach (int x in new[] { last, 20 })
                    RightClick(host, x);
                Form box = host.Dialog(d => FormHost.MessageText(d)?.StartsWith("Striplines") == true);
                // Three strip lines: the cursor and the two markers.
                Assert.Equal(3, host.Ui(f => X(chart).StripLines.Count));
                // Index 2 holds the marker from the second click, at x = 20, which is the earlier
                // time.
                DateTime lower = DateTime.FromOADate(host.Ui(f => X(chart).StripLines[2].IntervalOffset));
                DateTime higher = DateTime.FromOADate(host.Ui(f => X(chart).StripLines[1].IntervalOffset));
                List<double> values;
                lock (dev.Measurement)
                    values = dev.Measurement.AsEnumerable().Where(r => r.Field<DateTime>("time") >= lower && r.Field<DateTime>("time") <= higher).Select(r => r.Field<double>("calib")).ToList();
                // Numbers in the box use a space as the group separator.
                var nfi = new NumberFormatInfo { NumberGroupSeparator = " " };
                string text = FormHost.MessageText(box);
                Assert.Contains("\n" + values.Count + " measurement point(s). \nmax: " + values.Max().ToString("N3", nfi) + "\navg: " + values.Average().ToString("N3", nfi) + "\nmin: " + values.Min().ToString("N3", nfi), text);
                Assert.True(values.Count >= 4 && values.Max() > values.Min());
                // The average is copied to the clipboard, formatted to three decimals.
                Assert.Equal(values.Average().ToString("N3"), host.Ui(f => Clipboard.GetText()));

                // The box runs on a thread of its own; it is answered there.
                box.Invoke(new Action(() => box.DialogResult = DialogResult.OK));
                // Answering the box removes both markers, leaving only the cursor line.
                Wait.Until(() => host.Ui(f => X(chart).StripLines.Count) == 1, 5000, "the markers to be removed");

                // Markers placed anew while the box is open stay when it closes.
                foreach (int x in new[] { last, 20 })
                    RightClick(host, x);
                box = host.Dialog(d => FormHost.MessageText(d)?.StartsWith("Striplines") == true);
                // Three more right-clicks while the first box is still open; the test expects them
                // to open a second box.
                foreach (int x in new[] { 20, last, 20 })
                    RightClick(host, x);
                Form second = host.Dialog(d => d != box && FormHost.MessageText(d)?.StartsWith("Striplines") == true);
                box.Invoke(new Action(() => box.DialogResult = DialogResult.OK));
                Thread.Sleep(500);
                host.Settle();
                // Closing the first box leaves the newer markers, so three strip lines remain.
                Assert.Equal(3, host.Ui(f => X(chart).StripLines.Count));
                second.Invoke(new Action(() => second.DialogResult = DialogResult.OK));
                // Closing the second box removes its markers.
                Wait.Until(() => host.Ui(f => X(chart).StripLines.Count) == 1, 5000, "the new markers to be removed");
            }
        }

        [Fact]
        public void AverageOfTheVisibleWindowFollowsTheLiveChartAndIsCopied()
        {
            using (var line = Line.Single(d => { d.Pattern = "ramp"; d.Value = 20; d.Amplitude = 10; d.PeriodSeconds = 7; }))
            using (var host = new FormHost())
            {
                Chart chart = Live(host, 1);
                Device dev = host.Get<Device>("_selectedDevice");
                var label = host.Get<Label>("label_AverageValue");
                // Nothing but the incoming samples refreshes it here.
                Wait.Until(() => host.Ui(f => label.Text) != "", 10000, "the average");
                string first = host.Ui(f => label.Text);
                // The label changes as new samples come in.
                Wait.Until(() => host.Ui(f => label.Text) != first, 10000, "the average to follow the samples");

                // Samples stop, and the wait lets the last ones land, so the table stays fixed
                // from here on.
                line.Sim.Head.SendMeasurements = false;
                Thread.Sleep(1500);
                host.Ui(f => host.Get<ComboBox>("comboBox1").SelectedIndex = 1);
                host.Settle();
                double average;
                lock (dev.Measurement)
                    average = dev.Measurement.AsEnumerable().Average(r => r.Field<double>("calib"));
                Assert.Equal(average.ToString("N3") + " mg/m³", host.Ui(f => label.Text));
                Assert.Equal(average, host.Ui(f => Y(chart).StripLines[4].IntervalOffset), 9);
                Assert.Equal("Average: " + label.Text, host.Ui(f => Y(chart).StripLines[4].Text));

                host.Click("button_AverageToClipBoard");
                // The copy button puts exactly the label text on the clipboard.
                Assert.Equal(host.Ui(f => label.Text), host.Ui(f => Clipboard.GetText()));
            }
        }

        [Fact]
        public void AverageTakesTheWindowFromItsStartToOneSecondBeforeItsEndAndSkipsMissingValues()
        {
            using (var line = Line.Single())
            using (var host = new FormHost())
            {
                Chart chart = Live(host, 1);
                Device dev = host.Get<Device>("_selectedDevice");
                line.Sim.Head.SendMeasurements = false;
                // An hour ago, cut to whole seconds, so every row offset is exact.
                DateTime start = DateTime.Today.AddSeconds((int)DateTime.Now.TimeOfDay.TotalSeconds).AddHours(-1);
                lock (dev.Measurement)
                    foreach (var row in new[] { (-1.0, 1000.0), (0, 10), (20, double.NaN), (40, 20), (59, 30), (59.5, 1000), (61, 1000) })
                        dev.Measurement.Rows.Add(start.AddSeconds(row.Item1), 0, row.Item2);
                host.Ui(f =>
                {
                    // Real time is switched off so the window set here is the one averaged; the
                    // private GetAverage is then called directly.
                    typeof(MainWindowForm).GetField("_graphAtRealTime", Any).SetValue(f, false);
                    X(chart).Minimum = start.ToOADate();
                    X(chart).Maximum = start.AddSeconds(60).ToOADate();
                    typeof(MainWindowForm).GetMethod("GetAverage", Any).Invoke(f, null);
                });
                host.Settle();
                Assert.Equal(20.ToString("N3") + " mg/m³", host.Get<Label>("label_AverageValue").Text);
            }
        }

        [Fact]
        public void MilliampMappingUsesTheSegmentOfTheValueBothWays()
        {
            var dev = new Device { mACount = 3 };
            // Three points: (0, 4 mA), (50, 10 mA) and (100, 20 mA).
            new double[] { 0, 50, 100 }.CopyTo(dev.mAXValues, 0);
            new double[] { 4, 10, 20 }.CopyTo(dev.mAYValues, 0);
            // Each value uses the line of its segment: 25 → 4 + 0.5·6 = 7, 75 → 10 + 0.5·10 = 15.
            // Outside the points the end segments extend, so 110 → 22 and -10 → 2.8. Each pair
            // must also map back the other way.
            foreach (var (value, mA) in new[] { (25.0, 7.0), (75, 15), (50, 10), (110, 22), (-10, 2.8) })
            {
                Assert.Equal(mA, dev.GetmAValue(value), 9);
                Assert.Equal(value, dev.GetMeasurementAt_mA_value(mA), 9);
            }
            dev.mACount = 1;
            // With a single point there is no segment, and the reverse mapping gives
            // double.MinValue.
            Assert.Equal(double.MinValue, dev.GetMeasurementAt_mA_value(12));
        }
    }
}
