/*
 * Starts the main window with no instrument line, lets the port probe run for about two and a half
 * seconds, then checks that no crash was recorded, the window is visible, the device table is
 * empty, the Parameters button is hidden and no device is selected.
 */
using System.Windows.Forms;
using Xunit;

namespace DustToolTest.Tests
{
    public class StartupTests
    {
        [Fact]
        public void MainWindowOpensWithNoDeviceAndSurvivesThePortProbe()
        {
            using (var host = new FormHost())
            {
                // ConnectionHandler probes the ports every second from Shown on.
                System.Threading.Thread.Sleep(2500);
                host.Settle();
                Assert.Null(host.Crash);
                Assert.True(host.Ui(f => f.Visible));
                Assert.Empty(host.Get<TableLayoutPanel>("tableLayoutPanel_Devices").Controls);
                Assert.False(host.Ui(f => host.Get<Button>("button_Parameters").Visible));
                Assert.Null(host.Get<Device>("_selectedDevice"));
            }
        }
    }
}
