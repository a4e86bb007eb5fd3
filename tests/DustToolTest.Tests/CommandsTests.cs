/*
 * Tests the Commands tab, and the Properties tab's Disconnect, by clicking through FormHost
 * against simulated instruments on a Line. Each test checks both what reached the instrument
 * (counters, CommandLog, stored values) and what the form then shows. OpenCommands waits until the
 * form has selected a Device, opens the tab and returns that Device, so later checks can read its
 * fields. Replies arrive asynchronously, so every expectation is polled with Wait.Until. Simulator
 * values are set directly between steps, sometimes under line.Sim.Sync. The last test uses a
 * router line with several devices, to check that results of a check nobody started from the form
 * reach the device that ran it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Instrument;
using Xunit;

namespace DustToolTest.Tests
{
    /// <summary>The Commands tab (and the Properties tab's Disconnect) against the instrument stand-in.</summary>
    public class CommandsTests
    {
        // Waits for the instrument to be selected and opens the Commands tab as a user does.
        private static Device OpenCommands(FormHost host)
        {
            // Selection comes only after the form has found the instrument, so this wait is longer
            // than the others.
            Wait.Until(() => host.Get<Device>("_selectedDevice") != null, 40000, "the instrument to be selected");
            host.Click("button_Commands");
            host.Settle();
            return host.Get<Device>("_selectedDevice");
        }

        /// <summary>
        /// The Enabled state is read inside host.Ui, like the other control reads.
        /// </summary>
        private static bool Enabled(FormHost host, string control) => host.Ui(f => host.Get<Control>(control).Enabled);
        /// <summary>
        /// Counts exact matches in the instrument's CommandLog under line.Sim.Sync, the same lock
        /// the tests hold when they change simulator state.
        /// </summary>
        private static int Logged(Line line, string what) { lock (line.Sim.Sync) return line.Sim.Instruments[0].CommandLog.Count(c => c == what); }

        [Fact]
        public void IdentifyMakesTheInstrumentIdentifyItself()
        {
            using (var line = Line.Single())
            using (var host = new FormHost())
            {
                OpenCommands(host);
                host.Click("button_Commands_Identify");
                // Exactly one identify request must arrive for one click.
                Wait.Until(() => line.Sim.Instruments[0].IdentifyCount == 1, 10000, "3C 32 at the instrument");
            }
        }

        [Fact]
        public void FactoryResetRunsOnlyAfterYesAndEveryPageIsReadAgain()
        {
            using (var line = Line.Single(d => d.AppId = 6300))
            {
                var sim = line.Sim.Instruments[0];
                // These are set before the form connects, so its first reads differ from the
                // defaults: 250 tenths give an AveragingTime of 25, and the 0xCA pair gives factor
                // A 7.
                sim.AveragingTimeTenths = 250;
                sim.SetF32Pair(0xCA, 7f, 30f);
                var seen = new List<string>();
                // Records every request as its frame type in hex followed by Be.Hex of its
                // payload, so the test can later check that each page was requested again, e.g.
                // "15 00 07".
                line.Sim.RequestReceived += (d, f, r) => { lock (seen) seen.Add($"{f.Type:X2} {Be.Hex(f.Payload, 2)}"); };
                using (var host = new FormHost())
                {
                    Device dev = OpenCommands(host);
                    Wait.Until(() => dev.AveragingTime == 25 && dev.AutoSetupFactorA == 7f, 20000, "the changed values read");
                    // Changed after the first read, so only the reset can bring the form back to
                    // the default of 24.
                    sim.ZeroSpanIntervalHours = 48;
                    // The click is posted with BeginInvoke, so the modal confirmation box does not
                    // block this thread and host.Dialog can find and answer it.
                    Action clickReset = () => host.Ui(f => f.BeginInvoke(new Action(() => host.Get<Button>("button_Commands_Reset").PerformClick())));

                    clickReset();
                    host.Answer(host.Dialog(), DialogResult.No);
                    // Gives a reset sent by mistake time to arrive before asserting that none was
                    // counted.
                    System.Threading.Thread.Sleep(1500);
                    Assert.Equal(0, sim.ResetCount);

                    clickReset();
                    Form box = host.Dialog();
                    Assert.Contains("factory defaults", FormHost.MessageText(box));
                    // Cleared just before Yes, so the page checks below see only the reads made
                    // after the reset.
                    lock (seen) seen.Clear();
                    host.Answer(box, DialogResult.Yes);
                    Wait.Until(() => host.Text("textBox_Commands_ZeroSpanTime") == "24" && host.Text("textBox_Commands_FactorLimitA") == 5f.ToString("N2"), 30000, "the defaults shown");
                    Assert.Equal(3, sim.ResetCount);
                    Assert.Equal(10.0, dev.AveragingTime);
                    lock (seen)
                        foreach (string page in new[] { "15 00 07", "15 00 0C", "1A 00 00", "1A 13 00", "15 00 A3", "1A 1F 01", "15 01 CA" })
                            Assert.Contains(page, seen);
                }
            }
        }

        [Fact]
        public void DisconnectFromTheCommandsAndThePropertiesTab()
        {
            using (var line = Line.Single(d => d.Locked2 = false))
            using (var host = new FormHost())
            {
                Device dev = OpenCommands(host);
                host.Click("button_Commands_Disconnect");
                Wait.Until(() => Logged(line, "disconnect") == 1, 10000, "3C FD at the instrument");
                Assert.True(line.Sim.Instruments[0].Disconnected);
                // After the disconnect the form's Device holds address 0xFF.
                Assert.Equal(0xFF, dev.Address);

                host.Click("button_Properties");
                Wait.Until(() => host.Shown("button_PropertiesDisconnectDevice"), 10000, "the Properties tab's Disconnect");
                host.Click("button_PropertiesDisconnectDevice");
                // The Properties tab's button must send a second disconnect of its own.
                Wait.Until(() => Logged(line, "disconnect") == 2, 10000, "the second 3C FD");
            }
        }

        [Fact]
        public void ZeroSpanIntervalCheckResultsAndFailure()
        {
            // AppId 6300 shows the zero/span group, and a 3-second check keeps each run within the
            // waits.
            using (var line = Line.Single(d => { d.AppId = 6300; d.ZeroSpanSeconds = 3; }))
            using (var host = new FormHost())
            {
                var sim = line.Sim.Instruments[0];
                OpenCommands(host);
                Assert.True(host.Shown("groupBox_ZeroSpan"));

                // The empty save must not reach the instrument; only the save of 36 below may
                // count.
                host.Set("textBox_Commands_ZeroSpanTime", "");            // an empty interval saves nothing
                host.Click("button_Commands_ZeroSpanSave");
                host.Set("textBox_Commands_ZeroSpanTime", "36");
                host.Click("button_Commands_ZeroSpanSave");
                Wait.Until(() => sim.ZeroSpanIntervalHours == 36 && sim.FlashSaveCount == 2, 10000, "the interval stored and saved");
                // 36 hours are shown as 1 d 12 h.
                Assert.Equal("Zero/span check run every 36 hours (1 d 12 h).", host.Text("label_ZeroSpanIntervalInfo"));
                // Changed at the instrument only, so the form shows 12 only after Read.
                sim.ZeroSpanIntervalHours = 12;
                host.Click("button_Commands_ZeroSpanRead");
                Wait.Until(() => host.Text("textBox_Commands_ZeroSpanTime") == "12", 10000, "the interval read");

                host.Click("button_Commands_ZeroSpanStart");
                Wait.Until(() => host.Text("label_Commands_ZeroSpanRunning") == "Test Running"
                    && !Enabled(host, "button_Commands_ZeroSpanStart") && host.Shown("label_Warning_ZeroSpan"), 10000, "the check shown running");
                uint[] r = null;
                // The results are kept in r for the asserts below: r[0] and r[1] are the zero
                // pair, r[2] and r[3] the span pair.
                Wait.Until(() => !sim.ZeroSpanRunning && (r = sim.ZeroSpanResults) != null
                    && host.Text("textBox_Commands_SpanResult") == r[3].ToString() && Enabled(host, "button_Commands_ZeroSpanStart"), 15000, "the results read at the end");
                Assert.Equal((r[1] - r[0]).ToString(), host.Text("textBox_Commands_ZeroDifference"));
                Assert.Equal((r[3] - r[2]).ToString(), host.Text("textBox_Commands_SpanDifference"));
                Assert.False(host.Shown("label_Warning_ZeroSpan"));

                // The form should show the zero difference 950000 − 900000 = 50000 and the span
                // difference 3900000 − 4000000 = −100000.
                sim.ZeroSpanResults = new uint[] { 900000, 950000, 4000000, 3900000 };
                host.Click("button_ReadZSResults");
                Wait.Until(() => host.Text("textBox_Commands_SpanDifference") == "-100000", 10000, "the results read");
                Assert.Equal("900000", host.Text("textBox_Commands_ZeroReference"));
                Assert.Equal("50000", host.Text("textBox_Commands_ZeroDifference"));

                // The next run fails at the instrument, and the form must show "Failed" with the
                // E2 warning.
                sim.ZeroSpanFails = true;
                host.Click("button_Commands_ZeroSpanStart");
                Wait.Until(() => sim.ZeroSpanFailed && host.Text("label_Commands_ZeroSpanRunning") == "Failed" && host.Shown("label_Warning_E2"), 15000, "the check shown failed");
                Assert.Equal("E2: Zero/Span error", host.Text("label_Warning_E2"));
            }
        }

        [Fact]
        public void AutoSetupRunStopSaveAndReadFactors()
        {
            // A 5-second auto-setup keeps the first run within the wait at 486.
            using (var line = Line.Single(d => { d.AutoSetupSeconds = 5; d.Pattern = "constant"; }))
            using (var host = new FormHost())
            {
                var sim = line.Sim.Instruments[0];
                Device dev = OpenCommands(host);
                // The run changes alarm A at the instrument, so a changed value shows that its
                // results were produced.
                int alarmA = sim.AlarmLevelA;

                host.Click("button_Commands_AutoSetupRun");
                Wait.Until(() => !Enabled(host, "button_Commands_AutoSetupRun") && Enabled(host, "button_Commands_AutoSetupStop")
                    && host.Text("label_Commands_AutoSetupRunning") == "AutoSetup running" && host.Shown("label_Warning_AutoSetup")
                    && host.Ui(f => host.Get<ProgressBar>("progressBar1").Value) > 0 && host.Text("label_Commands_AutoSetupPercentage").EndsWith("%")
                    && host.Text("label_AutoSetupTime").StartsWith("~ "), 10000, "the run shown with its progress");
                // The form stores alarm A as the instrument's level divided by 100.
                Wait.Until(() => Enabled(host, "button_Commands_AutoSetupRun") && !host.Shown("label_Warning_AutoSetup")
                    && sim.AlarmLevelA != alarmA && dev.AlarmALevel == sim.AlarmLevelA / 100f, 20000, "the end and its results read");

                // A 60-second run is still going when Stop is clicked.
                sim.AutoSetupDurationSeconds = 60;
                host.Click("button_Commands_AutoSetupRun");
                Wait.Until(() => dev.AutoSetupRunning, 10000, "the second run");
                host.Click("button_Commands_AutoSetupStop");
                Wait.Until(() => Logged(line, "auto-setup stopped") == 1 && !sim.AutoSetupRunning && Enabled(host, "button_Commands_AutoSetupRun"), 10000, "the run stopped");

                FormHost.InCulture("de-DE", () =>                     // a decimal-comma Language: the fields still hold a point
                {
                    host.Set("textBox_Commands_FactorLimitA", "6.5");
                    host.Set("textBox_Commands_FactorLimitB", "22");
                    host.Set("textBox_Commands_FactormA", "18.25");
                    host.Click("button_Commands_AutoSetupSave");
                });
                Wait.Until(() => sim.AutoSetupFactorA == 6.5f && sim.AutoSetupFactorB == 22f && sim.AutoSetupMAHigh == 18.25f, 10000, "the factors stored");

                // After Read, factor A and factor B show the two 0xCA values, and the mA field
                // shows the second 0xCB value (17.5), each formatted "N2" in the current culture.
                sim.SetF32Pair(0xCA, 4f, 16f);
                sim.SetF32Pair(0xCB, 4.5f, 17.5f);
                host.Click("button_Commands_AutoSetupRead");
                Wait.Until(() => host.Text("textBox_Commands_FactorLimitA") == 4f.ToString("N2") && host.Text("textBox_Commands_FactorLimitB") == 16f.ToString("N2")
                    && host.Text("textBox_Commands_FactormA") == 17.5f.ToString("N2"), 10000, "the factors read");
            }
        }

        [Fact]
        public void ReadsAfterACheckEndGoToTheInstrumentThatRanIt()
        {
            // An automatic zero/span check on instrument 2 behind the router while another device is selected.
            using (var line = Line.Router(2))
            using (var host = new FormHost())
            {
                var sim = line.Sim.Instruments[0];
                Device pc = null;
                // Waits until the form's dictionary for this port holds three devices.
                Wait.Until(() => host.Ui(f => host.Get<Dictionary<string, SortedDictionary<int, Device>>>("_rootDictionary")[line.Port].Count) == 3, 60000, "the network found");
                pc = host.Ui(f => host.Get<Dictionary<string, SortedDictionary<int, Device>>>("_rootDictionary")[line.Port][2]);
                // The device that runs the check is not the selected one, so its results must be
                // routed to it and not to the selection.
                Assert.NotEqual(pc, host.Get<Device>("_selectedDevice"));
                // The duration and the start are set together under the lock, so the check runs
                // for 3 seconds.
                lock (line.Sim.Sync) { sim.ZeroSpanDurationSeconds = 3; sim.StartZeroSpan(); }
                Wait.Until(() => pc.ZeroSpanRunning, 10000, "the check seen running");
                // The form's Device must end up with the instrument's new zero and span values.
                Wait.Until(() => !sim.ZeroSpanRunning && pc.ZeroSpanResults[1] == sim.ZeroSpanResults[1] && pc.ZeroSpanResults[3] == sim.ZeroSpanResults[3], 15000, "instrument 2's new results read");
            }
        }
    }
}
