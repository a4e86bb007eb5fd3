/*
 * Runs the main window against a simulated router line and checks the device list, the Network tab
 * and the network commands. RouterLine builds that line: the instrument at index 2 answers only a
 * network search, row 3 is empty, and each instrument's Locked2 is cleared. An optional callback
 * edits the options before the Line is created. Labels reads each cell's single Label text on the
 * UI thread, and WaitForRows and the assertions compare against it. Tests reach the form's
 * connection handler by reflection to read its Network model or to send commands directly, and
 * hook the simulator's RequestReceived event to count frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Instrument;
using Xunit;

namespace DustToolTest.Tests
{
    public class NetworkTests
    {
        /// <summary>
        /// A router with instruments 2 and 3 in rows 2 and 4; row 3 is empty and answered FF [07] alone.
        /// Instrument 4 is heard only by a network search. The instruments' SNT level is open, so they obey 3C FD.
        /// </summary>
        private static Line RouterLine(Action<SimOptions> more = null)
        {
            var o = SimOptions.Default(SimMode.Router, 3);
            // Index 2 is the instrument listed as address 4; the simulator indexes instruments
            // from address 2 upward, e.g. index 1 is instrument 3.
            o.Instruments[2].HeardLater = true;
            o.EmptyRows.Add(3);
            o.EmptyRowReply = "ff07only";
            foreach (var i in o.Instruments) i.Locked2 = false;
            // more runs after the defaults, so a test can override any of them, e.g. unlocking the
            // router itself.
            more?.Invoke(o);
            return new Line(o);
        }

        /// <summary>
        /// Each cell of the table holds exactly one Label; Single throws if a cell has none or
        /// several.
        /// </summary>
        private static List<string> Labels(FormHost host, string table) =>
            host.Ui(f => host.Get<TableLayoutPanel>(table).Controls.Cast<Control>().Select(c => c.Controls.OfType<Label>().Single().Text).ToList());

        /// <summary>
        /// Allows 60 s because the list fills only as discovery reaches the router and each
        /// instrument row.
        /// </summary>
        private static void WaitForRows(FormHost host, int n) =>
            Wait.Until(() => Labels(host, "tableLayoutPanel_Devices").Count == n, 60000, n + " rows in the device list");

        /// <summary>Shows the router's Network tab and clicks its node whose label starts with the given text.</summary>
        private static void ClickNode(FormHost host, string start)
        {
            host.Click("button_Network");
            var net = host.Get<TableLayoutPanel>("tableLayoutPanel_Network");
            Label node = null;
            // Polls for up to 10 s because the tab's nodes are built after the click. node is
            // assigned inside the condition, so the label that was found is the one clicked.
            Wait.Until(() => (node = host.Ui(f => net.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Label>()).FirstOrDefault(l => l.Text.StartsWith(start)))) != null, 10000, "node " + start);
            host.ClickControl(node);
        }

        [Fact]
        public void NetworkTabShowsTheTreeByRouteAndThePanelOfTheClickedNode()
        {
            using (var line = RouterLine())
            using (var host = new FormHost())
            {
                WaitForRows(host, 3);
                host.Click("button_Network");
                var net = host.Get<TableLayoutPanel>("tableLayoutPanel_Network");
                Wait.Until(() => host.Ui(f => net.Controls.Count) == 3, 10000, "three nodes");
                var nodes = host.Ui(f => net.Controls.Cast<Control>().Select(c => (c.Controls.OfType<Label>().Single().Text, net.GetColumn(c))).ToList());
                // Nodes are placed by route: the router in column 1 and both instruments it
                // reaches in column 2. The empty row 3 adds no node, which makes three in all.
                Assert.Equal(new[] { ("1: Stand-in Router (SIM9000-1)", 1), ("2: Stand-in 7100 (SIM7100-2)", 2), ("3: Stand-in 6100 (SIM6100-3)", 2) }, nodes);
                // Built again, the tab lets go of the old nodes.
                Control old = host.Ui(f => net.Controls[0]);
                host.Click("button_Network");
                // The first node of the previous build is captured before the rebuild, and the
                // test waits for it to be disposed.
                Wait.Until(() => old.IsDisposed, 10000, "the old node to be disposed");

                // Clicking instrument 3 shows the device panel and hides the router panel;
                // clicking the router does the reverse.
                ClickNode(host, "3:");
                Assert.True(host.Ui(f => host.Get<Panel>("panel_Network_Device").Visible && !host.Get<Panel>("panel_Network_Router").Visible));
                ClickNode(host, "1:");
                Assert.True(host.Ui(f => host.Get<Panel>("panel_Network_Router").Visible && !host.Get<Panel>("panel_Network_Device").Visible));
            }
        }

        [Fact]
        public void ScanListsTheInstrumentTheRouterNowHearsAndItCanBeSelected()
        {
            using (var line = RouterLine())
            using (var host = new FormHost())
            {
                WaitForRows(host, 3);
                ClickNode(host, "1:");
                // The scan makes the router hear instrument 4, which must appear both as a fourth
                // row in the device list and as a node.
                host.Click("button_Network_ScanNetwork");
                WaitForRows(host, 4);
                Assert.Equal("4: Stand-in 7100 (SIM7100-4)", Labels(host, "tableLayoutPanel_Devices")[3]);
                Wait.Until(() => Labels(host, "tableLayoutPanel_Network").Contains("4: Stand-in 7100 (SIM7100-4)"), 10000, "node 4");

                // The form follows the network of the new search, so the new row selects its instrument.
                host.ClickControl(host.Ui(f => host.Get<TableLayoutPanel>("tableLayoutPanel_Devices").Controls[3].Controls.OfType<Label>().Single()));
                Wait.Until(() => host.Get<Device>("_selectedDevice").Address == 4, 10000, "instrument 4 to be selected");
                Assert.Null(host.Crash);
            }
        }

        [Fact]
        public void ClearingTheRoutingTableLeavesTheRouterAlone()
        {
            using (var line = RouterLine())
            using (var host = new FormHost())
            {
                WaitForRows(host, 3);
                ClickNode(host, "1:");
                host.Click("button_Network_ClearRoutingTable");
                // Clearing the table empties the router's rows at the simulator; the device list
                // then shrinks to the router's row, and the tab to its node alone.
                Wait.Until(() => line.Sim.RowsInUse == 0, 10000, "the router to empty its table");
                WaitForRows(host, 1);
                Wait.Until(() => Labels(host, "tableLayoutPanel_Network").SequenceEqual(new[] { "1: Stand-in Router (SIM9000-1)" }), 10000, "the router alone on the Network tab");
            }
        }

        [Fact]
        public void RemovingAnInstrumentDisconnectsItNotTheRouter()
        {
            using (var line = RouterLine())
            using (var host = new FormHost())
            {
                WaitForRows(host, 3);
                ClickNode(host, "3:");
                // The disconnect goes to instrument 3, simulator index 1; the router must stay
                // connected.
                host.Click("button_Network_Disconnect");
                Wait.Until(() => line.Sim.Instruments[1].Disconnected, 10000, "instrument 3 to leave the network");
                Assert.False(line.Sim.Router.Disconnected);
                Network network = host.Get<ConnectionHandler>("_connectionHandler").GetNetwork(line.Port);
                // In the form's Network model the removed row 3 is reset to address 0xFF, while
                // row 1 keeps the router at address 1.
                Assert.Equal(0xFF, network.DeviceArray[3].Address);
                Assert.Equal(1, network.DeviceArray[1].Address);
            }
        }

        [Fact]
        public void DisconnectAnsweredNotSupportedIsNotSentAgain()
        {
            // The router's Locked2 is cleared as well, so the disconnect is not refused by the
            // lock and the router gives its not-supported answer instead.
            using (var line = RouterLine(o => o.RouterSpec.Locked2 = false))
            using (var host = new FormHost())
            {
                WaitForRows(host, 3);
                int disconnects = 0; bool addressRead = false;
                // Counts disconnect frames (type 0x3C with first payload byte 0xFD) and notes the
                // frame of type 0x1A with first byte 0x15 that follows in the queue.
                line.Sim.RequestReceived += (d, f, r) => { if (f.Type == 0x3C && f.Payload[0] == 0xFD) disconnects++; if (f.Type == 0x1A && f.Payload[0] == 0x15) addressRead = true; };
                Device router = host.Get<ConnectionHandler>("_connectionHandler").GetNetwork(line.Port).FirstDevice;
                // Sends the disconnect straight through the handler to the network's FirstDevice,
                // the router, named by its ID string.
                host.Get<ConnectionHandler>("_connectionHandler").SendCommand(line.Port, new Command(router.ID.ToString(), CommandType.Disconnect));
                // The router answers FF [05]; the queue then moves on to the address read.
                Wait.Until(() => addressRead, 15000, "the address read after the disconnect");
                // Once the next queued request has arrived, exactly one disconnect must have been
                // counted, so the command was not repeated.
                Assert.Equal(1, disconnects);
            }
        }
    }
}
