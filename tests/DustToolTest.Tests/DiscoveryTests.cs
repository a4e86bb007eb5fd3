using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DustToolTest.Tests
{
    public class DiscoveryTests
    {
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
                string text = host.Ui(f => string.Join(" ", rows.Controls[0].Controls.Cast<Control>().Select(c => c.Text)));
                Assert.Contains("Kiln east", text);
                Assert.Contains("SN-4711", text);
                Assert.True(host.Ui(f => host.Get<Button>("button_Measurement").Visible));
            }
        }
    }
}
