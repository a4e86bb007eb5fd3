/*
 * Drives the form through FormHost to test the Calibration tab against a simulated instrument on a
 * Line, and also checks two plain calculations: Neville interpolation and Device.CalculateAlarms.
 * Each form test opens the tab with Open, imported from ParametersTests. It edits the paired list
 * boxes through their entry boxes and buttons, clicks a save and waits until line.Sim holds the
 * expected table. It then changes the simulator under line.Sim.Sync and clicks a read to see the
 * new values in the form. Because requests complete asynchronously, every check on the instrument
 * goes through Wait.Until with a timeout and a label for the failure message.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Instrument;
using Xunit;
using static DustToolTest.Tests.ParametersTests;

namespace DustToolTest.Tests
{
    /// <summary>
    /// The Calibration tab (an S300-family TB_MONITOR shows the multipoint table and regression):
    /// points are edited in the form, saved to the stand-in, changed there and read back.
    /// </summary>
    public class CalibrationTests
    {
        /// <summary>
        /// Reads the entries as their display strings inside host.Ui, so assertions compare the
        /// text the form shows, such as "5 000" with its group separator.
        /// </summary>
        private static string[] Items(FormHost host, string list) { var l = host.Get<ListBox>(list); return host.Ui(f => l.Items.Cast<object>().Select(o => o.ToString()).ToArray()); }
        /// <summary>
        /// An entry without a number, such as "-", adds nothing (see the third Add below).
        /// </summary>
        private static void Add(FormHost host, string xBox, string x, string yBox, string y, string button) { host.Set(xBox, x); host.Set(yBox, y); host.Click(button); }

        /// <summary>Counts the instrument's reads of a parameter from now on (to know when a save's read-back is done).</summary>
        private static Func<int> Reads(Line line, byte param)
        {
            // The counter lives in the closure and keeps counting for as long as the line lives;
            // call Reads before the click whose reads are wanted, so earlier traffic is not
            // counted.
            int n = 0;
            // Counts frames of type 0x15 whose second payload byte equals param.
            line.Sim.RequestReceived += (d, f, r) => { if (f.Type == 0x15 && f.Payload[1] == param) n++; };
            return () => n;
        }

        [Fact]
        public void MultipointTableIsEditedSavedWithoutMultipointAndReadBack()
        {
            // AppId 6100 gives an instrument whose Calibration tab shows the multipoint table and
            // the regression group (checked at 283).
            using (var line = ParametersTests.Instrument(d => d.AppId = 6100))
            using (var host = new FormHost())
            {
                Open(host, "Calibration");
                var sim = line.Sim.Instruments[0];
                // The filter keeps only digits and the point, so "1x.1a5" becomes "1.15".
                host.Set("textBox_Calibration_MultipointMg", "1x.1a5");            // the filter keeps "1.15"
                Assert.Equal("1.15", host.Text("textBox_Calibration_MultipointMg"));
                host.Set("textBox_Calibration_MultipointMg", "1,15");             // a decimal comma is taken as the point
                Assert.Equal("1.15", host.Text("textBox_Calibration_MultipointMg"));
                // The table starts as 0, 10 000 and 20 000. The two adds are inserted in order,
                // giving 0, 5 000, 10 000, 15 000 and 20 000, with mg values 0.00, 1.15, 50.00,
                // 80.00 and 100.00.
                Add(host, "textBox_Calibration_MultipointValue", "5000", "textBox_Calibration_MultipointMg", "1.15", "button_MultipointAdd");
                Add(host, "textBox_Calibration_MultipointValue", "15000", "textBox_Calibration_MultipointMg", "80", "button_MultipointAdd");
                Add(host, "textBox_Calibration_MultipointValue", "-", "textBox_Calibration_MultipointMg", "2", "button_MultipointAdd");   // no number: nothing added
                Assert.Equal(new[] { "0", "5 000", "10 000", "15 000", "20 000" }, Items(host, "listBox_CalibrationIEU"));
                // Selecting row 3 (15 000) loads its mg value into the entry box, and Remove then
                // drops that pair, leaving four points.
                host.Ui(f => host.Get<ListBox>("listBox_CalibrationIEU").SelectedIndex = 3);
                Assert.Equal("80.00", host.Text("textBox_Calibration_MultipointMg"));
                host.Click("button_Multipoint_Remove");
                Assert.Equal(new[] { "0.00", "1.15", "50.00", "100.00" }, Items(host, "listBox_CalibrationMG"));
                var chart = host.Get<Chart>("chart_mgCalibration");
                // One series has a point per table row; the other has 101 points.
                Assert.Equal(new[] { 4, 101 }, host.Ui(f => chart.Series.Select(s => s.Points.Count).ToArray()));

                // Unchecked before the save, so the table goes out with multipoint off, as the
                // first Wait checks.
                host.Ui(f => host.Get<CheckBox>("cb_Calibration_Multipoint").Checked = false);
                var alarmReads = Reads(line, 0x0B);                                 // the last read queued by the save
                host.Click("button_SaveCalibration");
                // 1.15 mg goes out as 115 hundredths.
                Wait.Until(() => !sim.MultiCalibration && sim.MultipointCount == 4 && sim.MultipointX.Take(4).SequenceEqual(new[] { 0, 5000, 10000, 20000 })
                    && sim.MultipointYX100.Take(4).SequenceEqual(new[] { 0, 115, 5000, 10000 }), 15000, "the table at the instrument");
                // The Device flag is only asserted after the save's last read has arrived, so the
                // form has finished its read-back.
                Wait.Until(() => alarmReads() == 1, 15000, "the reads after the save");
                Assert.False(host.Get<Device>("_selectedDevice").MultiCalibration);

                // The whole table is replaced under the lock so the simulator never answers from a
                // half-written table; 250 and 4275 hundredths should read back as "2.50" and
                // "42.75".
                lock (line.Sim.Sync) { sim.MultiCalibration = true; sim.MultipointCount = 2; sim.MultipointX = new[] { 100, 9000 }; sim.MultipointYX100 = new[] { 250, 4275 }; }
                host.Click("button_ReadCalibration");
                Wait.Until(() => Items(host, "listBox_CalibrationMG").SequenceEqual(new[] { "2.50", "42.75" }), 15000, "the instrument's table read back");
                Assert.Equal(new[] { "100", "9 000" }, Items(host, "listBox_CalibrationIEU"));
                Assert.True(host.Ui(f => host.Get<CheckBox>("cb_Calibration_Multipoint").Checked));
            }
        }

        [Fact]
        public void MAOutputTableIsEditedSavedAndReadBackWithTheChartsFourAndTwentyMALines()
        {
            using (var line = ParametersTests.Instrument(d => d.AppId = 6100))
            using (var host = new FormHost())
            {
                Open(host, "Calibration");
                var sim = line.Sim.Instruments[0];
                Add(host, "textBox_Calibration_mAMeasurement", "10", "textBox_Calibration_mAValue", "4.1", "button_mAOutputAdd");
                Add(host, "textBox_Calibration_mAMeasurement", "60", "textBox_Calibration_mAValue", "14", "button_mAOutputAdd");
                host.Ui(f => host.Get<ListBox>("listBox_mACalibrationMeasurement").SelectedIndex = 2);
                host.Click("button_mAOutputRemove");
                Assert.Equal(new[] { "4.00", "4.10", "20.00" }, Items(host, "listBox_mACalibrationMA"));
                var axis = host.Ui(f => host.Get<Chart>("chart_mACalibration").ChartAreas[0].AxisY);
                // The points span 4..20 mA, so both reference lines lie on the axis and are drawn.
                Assert.Equal(new[] { 4.0, 20.0 }, host.Ui(f => axis.StripLines.Select(s => s.IntervalOffset).ToArray()));

                var yReads = Reads(line, 0x0E);
                host.Click("button_SavemAOutput");
                // 4.10 mA goes out as 410 hundredths; the measurements in hundredths (multipoint on).
                Wait.Until(() => sim.MACount == 3 && sim.MAX.Take(3).SequenceEqual(new[] { 0, 1000, 10000 }) && sim.MAYX100.Take(3).SequenceEqual(new[] { 400, 410, 2000 }), 15000, "the mA table at the instrument");
                Wait.Until(() => yReads() == 1, 15000, "the read after the save");
                Assert.Equal(new[] { "0", "10", "100" }, Items(host, "listBox_mACalibrationMeasurement"));

                lock (line.Sim.Sync) { sim.MACount = 2; sim.MAX = new[] { 500, 8000 }; sim.MAYX100 = new[] { 400, 1950 }; }
                host.Click("button_ReadmAOutput");
                Wait.Until(() => Items(host, "listBox_mACalibrationMA").SequenceEqual(new[] { "4.00", "19.50" }), 15000, "the instrument's mA table read back");
                Assert.Equal(new[] { "5", "80" }, Items(host, "listBox_mACalibrationMeasurement"));
            }
        }

        [Fact]
        public void RegressionIsCalculatedFromAAndBAndReset()
        {
            using (var line = ParametersTests.Instrument(d => d.AppId = 6100))
            using (var host = new FormHost())
            {
                Open(host, "Calibration");
                var sim = line.Sim.Instruments[0];
                Assert.True(host.Ui(f => host.Get<GroupBox>("groupBox_Regression").Visible));
                // Under de-DE the form must still take "0.8" as eight tenths, not as 8.
                FormHost.InCulture("de-DE", () =>                     // a decimal-comma Language: A still reads 0.8
                {
                    host.Set("textBox_Calibration_RegressionA", "0.8");
                    host.Set("textBox_Calibration_RegressionB", "3");
                    host.Click("button_CalculateByRegression");
                });
                // The instrument must hold both coefficients and have logged the apply command.
                Wait.Until(() => sim.RegressionA == 0.8f && sim.RegressionB == 3f && sim.CommandLog.Any(c => c.StartsWith("regression applied")), 15000, "A, B and 3C 38 at the instrument");
                // The stand-in's regression table: 0 → B, the top X → A·x/1000 + B.
                Wait.Until(() => Items(host, "listBox_CalibrationMG").SequenceEqual(new[] { "3.00", "19.00" }), 15000, "the regression points read back");
                Assert.Equal(new[] { "0", "20 000" }, Items(host, "listBox_CalibrationIEU"));
                Assert.Equal("0.80", host.Text("textBox_Calibration_RegressionA"));

                // Reset zeroes A and B but must not apply the regression again; the log count
                // stays at 1 (checked at 299).
                host.Click("button_ResetRegressionParameters");
                Wait.Until(() => sim.RegressionA == 0f && sim.RegressionB == 0f, 15000, "A and B reset at the instrument");
                Wait.Until(() => host.Text("textBox_Calibration_RegressionA") == "0.00" && host.Text("textBox_Calibration_RegressionB") == "0.00", 15000, "the reset read back");
                Assert.Equal(1, sim.CommandLog.Count(c => c.StartsWith("regression applied")));
            }
        }

        [Fact]
        public void NevilleCurvePassesThroughEveryPointAndFollowsThePolynomialBetween()
        {
            double[] x = { 0, 1, 3, 4 }, y = { 1, 2, 10, 17 };      // y = x² + 1
            for (int i = 0; i < x.Length; i++)
                Assert.Equal(y[i], Neville.Neville_(x, y, x[i]), 9);
            // 2.5² + 1 = 7.25. The value 5 lies outside the table, and the cubic through the four
            // points still gives 5² + 1 = 26.
            Assert.Equal(7.25, Neville.Neville_(x, y, 2.5), 9);
            Assert.Equal(26.0, Neville.Neville_(x, y, 5), 9);
            // A table of two points is the line through them.
            Assert.Equal(10.0, new Neville().SntCalib(5, new double[] { 0, 10 }, new double[] { 0, 20 }, 2, new double[3]), 9);
        }

        [Fact]
        public void AlarmLevelsInMgAreTurnedIntoIEUThroughTheLineOfTheFirstAndLastPoint()
        {
            // The line runs through the first point (1000, 2) and the last point (21000, 102), so
            // the slope is 100/20000 = 0.005 and the intercept is 2 − 0.005·1000 = −3. On that
            // line the middle point would be 22, not 40.
            var dev = new Device { MultiCalibration = true, MultipointCount = 3, AlarmALevel = 47, AlarmBLevel = 97 };
            dev.MultipointXValues = new[] { 1000, 5000, 21000, 0, 0, 0, 0, 0, 0, 0 };
            dev.MultipointYValues = new[] { 2, 40, 102.0, 0, 0, 0, 0, 0, 0, 0 };   // the middle point is off the line
            dev.CalculateAlarms();
            Assert.Equal(0.005, dev.Slope, 12);
            Assert.Equal(-3, dev.Intercept, 9);
            // Alarm A: (47 + 3) / 0.005 = 10000 IEU. Alarm B: (97 + 3) / 0.005 = 20000 IEU.
            Assert.Equal(10000, dev.AlarmAIEU, 6);
            Assert.Equal(20000, dev.AlarmBIEU, 6);
            Assert.Equal(47, dev.AlarmACalib);

            // Without multipoint the IEU levels equal the mg levels, and the slope and the
            // calibrated level become NaN.
            dev.MultiCalibration = false;
            dev.CalculateAlarms();
            Assert.Equal(47, dev.AlarmAIEU);
            Assert.True(double.IsNaN(dev.AlarmACalib) && double.IsNaN(dev.Slope));
        }
    }
}
