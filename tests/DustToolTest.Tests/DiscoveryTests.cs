/*
 * Drives the main window through FormHost against serial lines from Line, each carrying one
 * simulated instrument or a router with instruments, and checks how the device list, the
 * selection, the tabs, the info box and the warning labels follow what the line reports. Most
 * tests open the line before the form, then wait with Wait.Until for the asynchronous discovery.
 * Private controls and fields are read by name with host.Get, host.Ui and FormHost.Field on the UI
 * thread. The simulator is stopped, made to announce again or given new alarm bits to drive the
 * form's reactions. The last test patches process start with Harmony to capture what the serial
 * label opens.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using HarmonyLib;
using Instrument;
using Xunit;

namespace DustToolTest.Tests
{
    public class DiscoveryTests
    {
        /// <summary>
        /// The device list: it holds one child control per listed device, in list order, so its
        /// control count is the number of listed devices.
        /// </summary>
        private static TableLayoutPanel Rows(FormHost host) => host.Get<TableLayoutPanel>("tableLayoutPanel_Devices");


        /// <summary>
        /// The six warning labels E1..E6. The status test expects all of them shown when its four
        /// alarm bits and two status bits are set, and all hidden once they are cleared.
        /// </summary>
        private static readonly string[] Warnings = { "label_Warning_E1", "label_Warning_E2", "label_Warning_E3", "label_Warning_E4", "label_Warning_E5", "label_Warning_E6" };

        /// <summary>
        /// With one instrument on the line, the form selects it without a click. Its Root is the
        /// port name the line created, and the list has exactly one row.
        /// </summary>
        [Fact]
        public void SingleInstrumentIsListedAndSelected()
        {
            using (var line = Line.Single(d => { d.Name = "Kiln east"; d.Serial = "SN-4711"; }))
            using (var host = new FormHost())
            {
                Wait.Until(() => host.Get<Device>("_selectedDevice") != null, 30000, "the instrument to be selected");
                Device dev = host.Get<Device>("_selectedDevice");
                Assert.Equal("Kiln east", dev.Name);
                Assert.Equal(line.Port, dev.Root);
                var rows = host.Get<TableLayoutPanel>("tableLayoutPanel_Devices");
                Assert.Equal(1, host.Ui(f => rows.Controls.Count));
                // Joins the texts of all the row's child controls, so the assertions only need the
                // name and the serial to appear somewhere in the row.
                string text = host.Ui(f => string.Join(" ", rows.Controls[0].Controls.Cast<Control>().Select(c => c.Text)));
                Assert.Contains("Kiln east", text);
                Assert.Contains("SN-4711", text);
                // The Measurement tab button becomes visible once an instrument is selected.
                Assert.True(host.Ui(f => host.Get<Button>("button_Measurement").Visible));
            }
        }

        [Fact]
        public void RouterIsListedWithItsInstrumentsIndentedUnderIt()
        {
            using (var line = Line.Router(2))
            using (var host = new FormHost())
            {
                var rows = Rows(host);
                // Router discovery reads the router first and then each instrument, so the count
                // settles at 3 for a router with two instruments.
                Wait.Until(() => host.Ui(f => rows.Controls.Count) == 3, 60000, "the router and two instruments to be listed");
                // Reduces each row to (label text, column, column span), so position and indent
                // are checked in one comparison.
                var cells = host.Ui(f => rows.Controls.Cast<Control>()
                    .Select(c => (c.Controls.OfType<Label>().Single().Text, rows.GetColumn(c), rows.GetColumnSpan(c))).ToList());
                // The router row starts in column 0 and spans both columns; instruments sit in
                // column 1 with span 1, which is the indent. Their texts begin with bus addresses
                // 2 and 3.
                Assert.Equal((line.Port + ": Stand-in Router (SIM9000-1)", 0, 2), cells[0]);
                Assert.Equal(("2: Stand-in 7100 (SIM7100-2)", 1, 1), cells[1]);
                Assert.Equal(("3: Stand-in 6100 (SIM6100-3)", 1, 1), cells[2]);
            }
        }

        [Fact]
        public void RouterThatAnnouncesAgainKeepsItsInstruments()
        {
            using (var line = Line.Router(2))
            using (var host = new FormHost())
            {
                var rows = Rows(host);
                Wait.Until(() => host.Ui(f => rows.Controls.Count) == 3, 60000, "the router and two instruments to be listed");
                // Reaches this port's Connection through the handler's private dictionary, so the
                // test can wait for its State to return to Ready.
                var handler = host.Get<ConnectionHandler>("_connectionHandler");
                var connection = FormHost.Field<Dictionary<string, Connection>>(handler, "zenvetroDeviceDictionary")[line.Port];
                // A different FirstDevice object after the reannounce shows the router was read
                // again, rather than the old network being kept.
                Device before = handler.GetNetwork(line.Port).FirstDevice;
                // Clicks the label of the third row, instrument 3, to move the selection off the
                // default.
                host.ClickControl(host.Ui(f => rows.Controls[2].Controls.OfType<Label>().Single()));
                Wait.Until(() => host.Get<Device>("_selectedDevice").Address == 3, 10000, "instrument 3 to be selected");
                line.Sim.Reannounce();
                // The same network reads its router again and reports it as the port's root once more.
                Wait.Until(() => handler.GetNetwork(line.Port).FirstDevice != before && connection.State == State.Ready, 60000, "the router to be read again");
                // Lets the list rebuild queued on the UI thread finish before the rows are
                // counted.
                host.Settle();
                Assert.Equal(3, host.Ui(f => rows.Controls.Count));
                // The list was built again and instrument 3 is still the selection, highlighted.
                Assert.Equal(3, host.Get<Device>("_selectedDevice").Address);
                // The highlighted panel's name is "panel_" + port + ":" + address, for example
                // "panel_/dev/ttyUSB41:3" for instrument 3 on the first line.
                Assert.Equal("panel_" + line.Port + ":3", host.Get<Panel>("_selectedPanel").Name);
                host.Click("button_Measurement");
                var chart = host.Get<Chart>("chart1");
                // Points arriving in Series[1] show the kept selection still gets live measurement
                // after the rebuild.
                Wait.Until(() => host.Ui(f => chart.Series[1].Points.Count) >= 2, 20000, "its live measurement");
            }
        }

        [Fact]
        public void SilentInstrumentIsDroppedAndTabsInfoBoxAndWarningsHide()
        {
            using (var line = Line.Single(d => d.Alarms = AlarmBits.Fan))
            using (var host = new FormHost())
            {
                // The Fan alarm bit raises E6 and the info box, so both visibly go away later.
                Wait.Until(() => host.Shown("label_Warning_E6") && host.Shown("panel_InfoBox"), 30000, "the instrument with its fan warning");
                line.Sim.Stop();    // the instrument falls silent; its port stays
                // Once the simulator stops, the port stays open under socat but nothing answers,
                // and the row must go.
                Wait.Until(() => host.Ui(f => Rows(host).Controls.Count) == 0, 15000, "its row to go");
                host.Settle();
                // Every tab button, the info box and all six warnings must be hidden with no
                // instrument left.
                foreach (string c in new[] { "button_Parameters", "button_Measurement", "button_Calibration", "button_Commands", "button_Properties", "panel_InfoBox" }.Concat(Warnings))
                    Assert.False(host.Shown(c), c + " still shown");
                Assert.Null(host.Get<Device>("_selectedDevice"));
            }
        }

        [Fact]
        public void InstrumentWhosePortVanishesIsDropped()
        {
            using (var host = new FormHost())
            {
                // A port still being probed (nothing answers on it) that vanishes is closed.
                var probing = FormHost.Field<Dictionary<string, Connection>>(host.Get<ConnectionHandler>("_connectionHandler"), "portDictionary");
                // A line whose simulator is stopped at once, so nothing ever answers the probe.
                var silent = Line.Single();
                silent.Sim.Stop();
                Wait.Until(() => host.Ui(f => probing.ContainsKey(silent.Port)), 10000, "the silent port probed");
                // Keeps the probing connection's SerialPort before the port disappears, to check
                // afterwards that it was closed.
                var port = host.Ui(f => FormHost.Field<System.IO.Ports.SerialPort>(probing[silent.Port], "port"));
                // Dispose kills socat and deletes the link, so the port name itself vanishes.
                silent.Dispose();
                Wait.Until(() => host.Ui(f => !probing.ContainsKey(silent.Port)), 5000, "the port dropped");
                Assert.False(port.IsOpen);
            }
            // Second case: an instrument that was found and selected loses its port rather than
            // falling silent.
            using (var line = Line.Single())
            using (var host = new FormHost())
            {
                Wait.Until(() => host.Get<Device>("_selectedDevice") != null, 30000, "the instrument to be selected");
                line.Dispose();     // socat ends: the port name is gone
                Wait.Until(() => host.Ui(f => Rows(host).Controls.Count) == 0, 15000, "its row to go");
                Assert.False(host.Shown("button_Measurement"));
            }
        }

        [Fact]
        public void ClickedInstrumentIsHighlightedWithItsTabsDefaultTabAndInfoBox()
        {
            using (var line = Line.Router(2))
            using (var host = new FormHost())
            {
                var rows = Rows(host);
                Wait.Until(() => host.Ui(f => rows.Controls.Count) == 3, 60000, "the router and two instruments to be listed");
                host.Click("button_Network");   // the router's tab, which an instrument lacks: it gets its default tab
                Control row = host.Ui(f => rows.Controls[1]);
                host.ClickControl(row.Controls.OfType<Label>().Single());
                Wait.Until(() => host.Get<Device>("_selectedDevice").Address == 2, 10000, "instrument 2 to be selected");
                host.Settle();
                // The clicked row takes the form's own blue colour field; the router row stays
                // LightGray.
                Assert.Equal(host.Get<Color>("_zenvetroBlue"), host.Ui(f => row.BackColor));
                Assert.Equal(Color.LightGray, host.Ui(f => rows.Controls[0].BackColor));
                foreach (string b in new[] { "button_Parameters", "button_Calibration", "button_Properties", "button_Commands", "button_Measurement" })
                    Assert.True(host.Shown(b), b);
                // Network is a router tab only, so it hides and the selection falls back to the
                // Measurement tab, as the next two checks confirm.
                Assert.False(host.Shown("button_Network"));
                Assert.Equal("Measurement", host.Get<string>("_selectedTab"));
                Assert.True(host.Shown("panel_Measurement"));
                Assert.True(host.Shown("panel_InfoBox"));
                // The info box shows the instrument's family, an image and its serial text, the
                // same string the row showed.
                Assert.Equal("S203", host.Ui(f => host.Get<Label>("label_FamilyName").Text));
                Assert.NotNull(host.Ui(f => host.Get<PictureBox>("pictureBox_DeviceImage").Image));
                Assert.Equal("SIM7100-2", host.Ui(f => host.Get<Label>("label_SecureLink").Text));
            }
        }

        [Fact]
        public void StatusBitsShowAsWarningsAndClearAgain()
        {
            using (var line = Line.Single())
            using (var host = new FormHost())
            {
                Wait.Until(() => host.Get<Device>("_selectedDevice") != null, 30000, "the instrument to be selected");
                SimDevice d = line.Sim.Instruments[0];
                // Both bit sets change under the simulator's Sync lock, in one step.
                lock (line.Sim.Sync) { d.Alarms = AlarmBits.ADC | AlarmBits.Zero | AlarmBits.GasFlow | AlarmBits.Fan; d.Status = StatusBits.AutoSetupAlarm | StatusBits.BootCheck; }
                Wait.Until(() => Warnings.All(w => host.Shown(w)), 15000, "E1..E6 to show");
                lock (line.Sim.Sync) { d.Alarms = AlarmBits.None; d.Status = StatusBits.None; }
                Wait.Until(() => Warnings.All(w => !host.Shown(w)), 15000, "E1..E6 to clear");
            }
        }

        private static string _started;
        /// <summary>
        /// A Harmony prefix: returning false skips the patched method, and __result becomes its
        /// return value, so no process starts and only the file name is recorded.
        /// </summary>
        private static bool NoShell(ProcessStartInfo startInfo, ref bool __result) { _started = startInfo.FileName; __result = false; return false; }

        [Fact]
        public void SerialLinkOpensTheDevicePageThroughProcessStart()
        {
            // No browser here: Mono's shell start is replaced, so the test sees what would be opened.
            var harmony = new Harmony("DiscoveryTests.SerialLink");
            // Patches Process's private shell-execute start, the path a UseShellExecute start
            // takes.
            harmony.Patch(AccessTools.Method(typeof(Process), "StartWithShellExecuteEx"), prefix: new HarmonyMethod(typeof(DiscoveryTests), nameof(NoShell)));
            // The finally block unpatches even when an assertion fails, so later tests start
            // processes normally.
            try
            {
                using (var line = Line.Single(d => d.Serial = "SN-4711"))
                using (var host = new FormHost())
                {
                    Wait.Until(() => host.Ui(f => host.Get<Label>("label_SecureLink").Text) == "SN-4711", 30000, "the serial link");
                    // Clears the field so the value checked below can only come from this click.
                    _started = null;
                    host.ClickControl(host.Get<Label>("label_SecureLink"));
                    // The captured file name is the device page address, with the serial carried
                    // in its query.
                    Assert.Equal("https://secure.zenvetro.example/index.php?p=SN-4711&id=7100", _started);
                }
            }
            finally { harmony.UnpatchAll("DiscoveryTests.SerialLink"); }
        }
    }
}
