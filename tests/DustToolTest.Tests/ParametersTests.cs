/*
 * Exercises each row of the Parameters tab through the form against a single simulated instrument
 * polled every 100 ms. Most tests type into a row, press its Save button and wait until the
 * simulator holds the value. They then wait for the read queued after the save to clear the yellow
 * changed mark, change the value at the simulator under its Sync lock, and press Read to see it
 * shown. Emptied fields and a warning level not below the alarm are checked to leave the
 * instrument's values untouched. The last test checks which rows one instrument family shows and
 * how the fields filter typed text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Instrument;
using Xunit;

namespace DustToolTest.Tests
{
    /// <summary>
    /// The Parameters tab: each row is typed, saved (the stand-in must then hold it), changed at the
    /// instrument and read back into the form, through the form and Connection.
    /// </summary>
    public class ParametersTests
    {
        /// <summary>
        /// Internal so other test classes can build the same line; spec edits the single instrument
        /// before the Line is created, e.g. to set a different AppId.
        /// </summary>
        internal static Line Instrument(Action<DeviceSpec> spec = null)
        {
            var options = SimOptions.Default(SimMode.Single);
            options.PollMs = 100;
            spec?.Invoke(options.Instruments[0]);
            return new Line(options);
        }

        /// <summary>Waits for the selected instrument and opens a tab as a user does.</summary>
        internal static Device Open(FormHost host, string tab)
        {
            // Allows up to 40 s for discovery to select the instrument before the tab button is
            // clicked.
            Wait.Until(() => host.Get<Device>("_selectedDevice") != null, 40000, "a selected device");
            host.Click("button_" + tab);
            host.Settle();
            return host.Get<Device>("_selectedDevice");
        }

        /// <summary>
        /// Works for either a CheckBox or a RadioButton; any other control type makes the cast
        /// throw.
        /// </summary>
        private static bool Checked(FormHost host, string control) { var c = host.Get<Control>(control); return host.Ui(f => c is CheckBox b ? b.Checked : ((RadioButton)c).Checked); }
        /// <summary>
        /// Changes the first instrument while holding the simulator's Sync object, so the change is
        /// made under the lock the simulator shares.
        /// </summary>
        private static void AtInstrument(Line line, Action<SimDevice> change) { lock (line.Sim.Sync) change(line.Sim.Instruments[0]); }

        /// <summary>Types text into a box, saves it, waits for the instrument to hold it, changes the
        /// instrument, reads, and waits for the form to show the instrument's new value.</summary>
        private static void SaveAndRead(Line line, FormHost host, string box, string text, string row, Func<SimDevice, bool> stored, Action<SimDevice> change, string shown)
        {
            var sim = line.Sim.Instruments[0];
            host.Set(box, text);
            host.Click("button_" + row + "Save");
            // stored is checked against the simulator, not the form, so the save is proven to have
            // reached the instrument.
            Wait.Until(() => stored(sim), 15000, row + " stored at the instrument");
            // The read queued after the save clears the yellow "changed" mark.
            Wait.Until(() => host.Ui(f => host.Get<TextBox>(box).BackColor) != Color.Yellow, 15000, row + " read after the save");
            // The instrument is changed only after the read that follows the save has finished.
            // Otherwise that read could pick up the new value, and the Read click would prove
            // nothing.
            AtInstrument(line, change);
            host.Click("button_" + row + "Read");
            // shown is the form's formatting of the changed value, e.g. 303 tenths shown as
            // "30.3".
            Wait.Until(() => host.Text(box) == shown, 15000, row + " read back");
        }

        [Fact]
        public void NameIsSavedAndReadBack()
        {
            using (var line = Instrument())
            using (var host = new FormHost())
            {
                Open(host, "Parameters");
                SaveAndRead(line, host, "textBox_DeviceName", "Kiln west", "Name", s => s.Name == "Kiln west", s => s.Name = "Kiln east", "Kiln east");
            }
        }

        [Fact]
        public void AveragingTimeIsSavedInTenthsAndReadBack()
        {
            using (var line = Instrument())
            using (var host = new FormHost())
            {
                Open(host, "Parameters");
                // 12.5 s is stored as 125 tenths, and 303 tenths set at the instrument reads back
                // as "30.3".
                SaveAndRead(line, host, "textBox_AveragingTime", "12.5", "AveragingTime", s => s.AveragingTimeTenths == 125, s => s.AveragingTimeTenths = 303, "30.3");
                host.Set("textBox_AveragingTime", "30.4");
                host.Set("textBox_AveragingTime", "30.3");              // the instrument's value again: not marked
                Assert.NotEqual(Color.Yellow, host.Ui(f => host.Get<TextBox>("textBox_AveragingTime").BackColor));
            }
        }

        [Fact]
        public void AlarmDelayIsSavedForBothAlarmsAndReadBack()
        {
            using (var line = Instrument())
            using (var host = new FormHost())
            {
                Open(host, "Parameters");
                // Both the AlarmDelay property and the 16-bit value at 0x15 must hold 8, because
                // the delay is saved for both alarms.
                SaveAndRead(line, host, "textBox_AlarmDelay", "8", "AlarmDelay", s => s.AlarmDelay == 8 && s.U16(0x15) == 8, s => s.AlarmDelay = 12, "12");
            }
        }

        [Fact]
        public void RelaysAndFixedMAOutputAreSavedAndReadBack()
        {
            using (var line = Instrument())
            using (var host = new FormHost())
            {
                Open(host, "Parameters");
                var sim = line.Sim.Instruments[0];
                // Relay 1 manual on, relay 2 automatic and a fixed 4.1 mA are all written by the
                // single relays Save.
                host.Check("radioButton_Relay1On", true);
                host.Check("radioButton_Relay2Auto", true);
                host.Check("radioButton_mAFixed", true);
                host.Set("textBox_mAFixedValue", "4.1");
                host.Click("button_RelaysSave");
                // 4.10 mA goes out as 410 hundredths.
                Wait.Until(() => sim.MAFixed && sim.MAFixedX100 == 410 && sim.RelayManual(0) && sim.RelayOutput[0] && !sim.RelayManual(1), 15000, "relays and mA at the instrument");
                // The read after the save formats 410 hundredths as "4.10", and relay 1's text
                // colour returns to white from the changed colour.
                Wait.Until(() => host.Text("textBox_mAFixedValue") == "4.10" && host.Ui(f => host.Get<RadioButton>("radioButton_Relay1On").ForeColor) == Color.White, 15000, "the relay read queued after the save");

                // With relay 1 off and 12.34 mA set at the instrument, a read must bring both back
                // while relay 2 and the mA mode stay as saved.
                AtInstrument(line, s => { s.RelayOutput[0] = false; s.MAFixedX100 = 1234; });
                host.Click("button_RelaysRead");
                Wait.Until(() => Checked(host, "radioButton_Relay1Off") && host.Text("textBox_mAFixedValue") == "12.34", 15000, "relay 1 off and 12.34 mA read back");
                Assert.True(Checked(host, "radioButton_Relay2Auto"));
                Assert.True(Checked(host, "radioButton_mAFixed"));

                // An emptied level is left as the instrument has it, in the row's save and in save all.
                host.Set("textBox_mAFixedValue", "");
                host.Click("button_RelaysSave");
                host.Click("button_ParametersSaveAll");
                host.Set("textBox_DeviceName", "Kiln end");          // a save queued behind them
                host.Click("button_NameSave");
                // Waiting on the later name save orders the check after both earlier saves in the
                // queue have been handled.
                Wait.Until(() => sim.Name == "Kiln end", 20000, "the saves done");
                Assert.Equal(1234, sim.MAFixedX100);
            }
        }

        [Fact]
        public void WarningLevelNotBelowAlarmIsNotSentAndValidLevelsAreSavedReadAndDrawn()
        {
            using (var line = Instrument())
            using (var host = new FormHost())
            {
                Device dev = Open(host, "Parameters");
                var sim = line.Sim.Instruments[0];
                int writes = 0;
                // Counts frames of type 0x14 whose first payload byte is 0x0B, the level write
                // this test expects to see exactly once.
                line.Sim.RequestReceived += (d, f, r) => { if (f.Type == 0x14 && f.Payload[0] == 0x0B) writes++; };

                host.Set("textBox_AlarmA", "90");          // the alarm level is 80: the warning must be below it
                host.Click("button_AlarmsSave");
                host.Set("textBox_AlarmA", "2.3");
                host.Set("textBox_AlarmB", "4.1");
                host.Click("button_AlarmsSave");
                Wait.Until(() => sim.AlarmLevelA == 230 && sim.AlarmLevelB == 410, 15000, "the levels in hundredths at the instrument");
                // The first save, with 90 not below the alarm level 80, sends no write. Only the
                // second sends 2.3 and 4.1, as 230 and 410 hundredths, so writes is 1.
                Assert.Equal(1, writes);
                // dev.AlarmALevel shows that the value also reached the form's Device model
                // through the read.
                Wait.Until(() => dev.AlarmALevel == 2.3 && host.Text("textBox_AlarmA") == "2.3" && host.Text("textBox_AlarmB") == "4.1", 15000, "the levels read back");

                AtInstrument(line, s => s.AlarmLevelA = 1550);
                host.Click("button_AlarmsRead");
                Wait.Until(() => host.Text("textBox_AlarmA") == "15.5", 15000, "the warning level read back");
                host.Click("button_Measurement");
                host.Settle();
                var strips = host.Ui(f => host.Get<Chart>("chart1").ChartAreas[0].AxisY.StripLines.Take(2).Select(s => s.IntervalOffset).ToArray());
                // After 1550 hundredths reads back as 15.5, the Measurement chart's first two
                // strip lines sit at the warning level 15.5 and the alarm level 4.1.
                Assert.Equal(new[] { 15.5, 4.1 }, strips);
            }
        }

        [Fact]
        public void FlowCompensationIsSavedAndReadBack()
        {
            using (var line = Instrument())
            using (var host = new FormHost())
            {
                Open(host, "Parameters");
                var sim = line.Sim.Instruments[0];
                host.Check("checkBox_FlowEnabled", false);
                host.Set("textBox_FlowSpeed4mA", "4.25");
                host.Set("textBox_FlowSpeed20", "15.5");
                host.Click("button_FlowSave");
                // Flow compensation off shows as flag 0x35 cleared at the instrument; both flow
                // speeds are floats and are compared exactly.
                Wait.Until(() => !sim.GetFlag(0x35) && sim.FlowAt4mA == 4.25f && sim.FlowAt20mA == 15.5f, 15000, "flow settings at the instrument");
                Wait.Until(() => host.Ui(f => host.Get<TextBox>("textBox_FlowSpeed20").BackColor) != Color.Yellow, 15000, "the read after the save");

                // Setting the flag and an 18 m/s 20 mA speed at the instrument and then reading
                // must tick the box and show "18", while the 4 mA speed stays "4.25".
                AtInstrument(line, s => { s.SetFlag(0x35, true); s.FlowAt20mA = 18f; });
                host.Click("button_FlowRead");
                Wait.Until(() => Checked(host, "checkBox_FlowEnabled") && host.Text("textBox_FlowSpeed20") == "18", 15000, "flow settings read back");
                Assert.Equal("4.25", host.Text("textBox_FlowSpeed4mA"));
            }
        }

        [Fact]
        public void SaveAllWritesEveryChangedRowAndReadAllBringsEveryRowBack()
        {
            using (var line = Instrument())
            using (var host = new FormHost())
            {
                Open(host, "Parameters");
                var sim = line.Sim.Instruments[0];
                host.Set("textBox_DeviceName", "Kiln north");
                host.Set("textBox_AveragingTime", "20");
                host.Check("radioButton_Relay2On", true);
                host.Set("textBox_AlarmDelay", "3");
                host.Set("textBox_AlarmA", "30");
                host.Set("textBox_AlarmB", "60");
                host.Set("textBox_FlowSpeed20", "18");
                host.Click("button_ParametersSaveAll");
                // Every changed row must arrive from one Save all: 20 s as 200 tenths, and levels
                // 30 and 60 as 3000 and 6000 hundredths.
                Wait.Until(() => sim.Name == "Kiln north" && sim.AveragingTimeTenths == 200 && sim.RelayManual(1) && sim.RelayOutput[1] && sim.AlarmDelay == 3
                    && sim.AlarmLevelA == 3000 && sim.AlarmLevelB == 6000 && sim.FlowAt20mA == 18f, 20000, "every changed row at the instrument");
                Wait.Until(() => host.Ui(f => host.Get<TextBox>("textBox_FlowSpeed20").BackColor) != Color.Yellow, 15000, "the read after the save");

                // Read all must bring back each value changed at the instrument, e.g. 50 tenths
                // shown as "5.0" and 7000 hundredths as "70".
                AtInstrument(line, s => { s.Name = "Kiln south"; s.AveragingTimeTenths = 50; s.AlarmDelay = 9; s.AlarmLevelB = 7000; s.FlowAt4mA = 2f; });
                host.Click("button_ParametersReadAll");
                Wait.Until(() => host.Text("textBox_DeviceName") == "Kiln south" && host.Text("textBox_AveragingTime") == "5.0" && host.Text("textBox_AlarmDelay") == "9"
                    && host.Text("textBox_AlarmB") == "70" && host.Text("textBox_FlowSpeed4mA") == "2", 20000, "every row read back");
                // Relay 2 was not changed at the instrument, so it reads back as it was saved.
                Assert.True(Checked(host, "radioButton_Relay2On"));

                // Emptied fields are left out of each save and of save all, not sent as 0.
                foreach (string box in new[] { "textBox_AveragingTime", "textBox_AlarmDelay", "textBox_AlarmA", "textBox_FlowSpeed4mA" })
                    host.Set(box, "");
                foreach (string button in new[] { "button_AveragingTimeSave", "button_AlarmDelaySave", "button_AlarmsSave", "button_FlowSave", "button_ParametersSaveAll" })
                    host.Click(button);
                host.Set("textBox_DeviceName", "Kiln end");          // a save queued behind them
                host.Click("button_NameSave");
                // Waiting on the later name save orders the check after every earlier save in the
                // queue.
                Wait.Until(() => sim.Name == "Kiln end", 20000, "the saves done");
                // The instrument keeps its values from before the empty saves: 50 tenths, a delay
                // of 9, level A 3000 and a 4 mA speed of 2.
                Assert.Equal(new[] { 50, 9, 3000 }, new[] { sim.AveragingTimeTenths, sim.AlarmDelay, sim.AlarmLevelA });
                Assert.Equal(2f, sim.FlowAt4mA);
            }
        }

        [Fact]
        public void RowsFollowTheFamilyAndFieldsFilterInputAndMarkChanges()
        {
            using (var line = Instrument(d => d.AppId = 3550))      // S100 family below 3600: relays, no mA output, no flow
            using (var host = new FormHost())
            {
                Open(host, "Parameters");
                Func<string, bool> shown = name => { var c = host.Get<Control>(name); return host.Ui(f => c.Visible); };
                Assert.True(shown("groupBox_Relay1") && shown("button_RelaysSave") && shown("textBox_AlarmA"));
                Assert.False(shown("groupBox_mA") || shown("checkBox_FlowEnabled") || shown("textBox_FlowSpeed20"));
                var heights = host.Ui(f => host.Get<TableLayoutPanel>("tableLayoutPanel_Parameters").RowStyles.Cast<RowStyle>().Select(r => r.Height).ToArray());
                // Rows of hidden controls collapse to height 0, while rows 5 and 19 keep a height
                // for this family.
                Assert.All(new[] { 8, 9, 15, 16, 17, 18 }, i => Assert.Equal(0f, heights[i]));
                Assert.True(heights[5] > 0 && heights[19] > 0);

                host.Set("textBox_AlarmDelay", "1a-2");
                // The alarm delay box keeps digits only, so "1a-2" becomes "12". That differs from
                // the instrument's 5, so the box is marked yellow.
                Assert.Equal("12", host.Text("textBox_AlarmDelay"));
                Assert.Equal(Color.Yellow, host.Ui(f => host.Get<TextBox>("textBox_AlarmDelay").BackColor));
                host.Set("textBox_AlarmDelay", "5");               // the instrument's value again
                Assert.Equal(SystemColors.Window, host.Ui(f => host.Get<TextBox>("textBox_AlarmDelay").BackColor));
                host.Set("textBox_AveragingTime", "3a.x5");
                // The averaging time box keeps digits and the point, so "3a.x5" becomes "3.5".
                Assert.Equal("3.5", host.Text("textBox_AveragingTime"));
                host.Check("radioButton_Relay2On", true);
                // A radio button marks a change by its text colour instead of its background.
                Assert.Equal(Color.Yellow, host.Ui(f => host.Get<RadioButton>("radioButton_Relay2On").ForeColor));
            }
        }
    }
}
