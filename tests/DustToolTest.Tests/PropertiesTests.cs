/*
 * Drives the Properties tab of the running form from end to end. Each test builds a Line from
 * SimOptions, opens the form through FormHost, waits for a selected Device and clicks the tab's
 * buttons. It then checks the instrument objects on line.Sim and the values the form reads back
 * into Device and its controls. Writes are checked by polling the instrument with Wait.Until.
 * Reads are checked by first changing the instrument directly and then waiting for the control or
 * Device field to show the new value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Instrument;
using Xunit;

namespace DustToolTest.Tests
{
    /// <summary>The Properties tab: its buttons, through the form and Connection, against the instrument stand-in.</summary>
    public class PropertiesTests
    {
        /// <summary>
        /// Only Instruments[0] is handed to the spec callback, and it is edited before the Line is
        /// built from the options, so every test gets exactly the settings it asks for plus a 100
        /// ms poll and an unlocked router spec.
        /// </summary>
        private static Line Instrument(Action<DeviceSpec> spec = null, SimMode mode = SimMode.Single)
        {
            var options = SimOptions.Default(mode, 1);
            options.PollMs = 100;
            options.RouterSpec.Locked2 = false;
            // spec defaults to null, and the null-conditional call then leaves the default
            // instrument settings as they are.
            spec?.Invoke(options.Instruments[0]);
            return new Line(options);
        }

        /// <summary>Waits for the selected device and opens the Properties tab.</summary>
        private static Device Open(FormHost host)
        {
            // The selected device is set asynchronously, so this waits up to 40 seconds for it
            // before the Properties button can be clicked.
            Wait.Until(() => host.Get<Device>("_selectedDevice") != null, 40000, "a selected device");
            host.Click("button_Properties");
            // The device is fetched again after the settle instead of reusing the one the wait
            // saw, so the caller gets the field's value once the tab is open.
            host.Settle();
            return host.Get<Device>("_selectedDevice");
        }


        /// <summary>Clicks later on the UI thread, so the test can answer the MessageBox the click opens.</summary>
        private static void ClickLater(FormHost host, string button) { var b = host.Get<Button>(button); host.Ui(f => f.BeginInvoke(new Action(b.PerformClick))); }

        /// <summary>
        /// The access levels are walked in order: a refused SNT password, the right one, an SNT
        /// password change, then closing, reopening and changing the device lock.
        /// </summary>
        [Fact]
        public void AccessLevelsLockUnlockAndChangePasswordsAndAWrongPasswordIsRefused()
        {
            // Password1 becomes dev1 so the device lock can be closed and reopened later; Locked2
            // keeps its default, which the refused attempt expects to be set.
            using (var line = Instrument(d => d.Password1 = "dev1"))
            using (var host = new FormHost())
            {
                Device dev = Open(host);
                SimDevice sim = line.Sim.Instruments[0];
                // groupBox_Features stays hidden while the SNT level is closed, and later showing
                // it is one of the signs that the level opened.
                Assert.False(host.Shown("groupBox_Features"));

                host.Set("textBox_PropertiesZenvetroPassword", "1234");
                host.Click("button_PropertiesZenvetroLock");
                // Dialog returns the message box the refused password opens; setting its
                // DialogResult through Invoke closes it on its own thread.
                Form box = host.Dialog();
                Assert.Equal("Access denied!", FormHost.MessageText(box));
                box.Invoke(new Action(() => box.DialogResult = DialogResult.OK));
                Assert.True(sim.Locked2);

                host.Set("textBox_PropertiesZenvetroPassword", "0000");
                host.Click("button_PropertiesZenvetroLock");
                // Both the Device flag and the visible group box must change, so the model and the
                // form agree before the change is tried.
                Wait.Until(() => dev.AccessLevel2 && host.Shown("groupBox_Features"), 10000, "the SNT level to open");
                Assert.False(sim.Locked2);
                Assert.Equal("LOCK", host.Text("button_PropertiesZenvetroLock"));
                // The same value goes into the password box and the update box; sim.Password2
                // turning to sn2 shows the change reached the instrument.
                host.Set("textBox_PropertiesZenvetroPassword", "sn2");
                host.Set("textBox_PropertiesZenvetroPasswordUpdate", "sn2");
                host.Click("button_PropertiesZenvetroChange");
                Wait.Until(() => sim.Password2 == "sn2", 10000, "the new SNT password");

                host.Set("textBox_PropertiesLockPassword", "dev1");
                host.Click("button_PropertiesLock");
                // With dev1 the device lock closes: AccessLevel1 drops, the button text turns to
                // UNLOCK and the change button is hidden.
                Wait.Until(() => !dev.AccessLevel1 && host.Text("button_PropertiesLock") == "UNLOCK", 10000, "the device lock");
                Assert.True(sim.Locked1);
                Assert.False(host.Shown("button_PropertiesLockChange"));
                host.Set("textBox_PropertiesLockPassword", "dev1");
                // The same button and password reopen the lock, which brings the change button
                // back.
                host.Click("button_PropertiesLock");
                Wait.Until(() => dev.AccessLevel1 && host.Shown("button_PropertiesLockChange"), 10000, "the device to open");
                host.Set("textBox_PropertiesLockPassword", "dev2");
                host.Set("textBox_PropertiesLockPasswordUpdate", "dev2");
                host.Click("button_PropertiesLockChange");
                Wait.Until(() => sim.Password1 == "dev2", 10000, "the new device password");
            }
        }

        /// <summary>
        /// The write is checked on the instrument, and the read is checked after the instrument
        /// value was changed, so it can only pass if the value came back from the instrument.
        /// </summary>
        [Fact]
        public void ApplicationIdIsSavedAndReadBack()
        {
            using (var line = Instrument(d => d.Locked2 = false))
            using (var host = new FormHost())
            {
                Device dev = Open(host);
                host.Set("textBox_PropertiesID", "7200");
                host.Click("button_PropertiesIDSave");
                Wait.Until(() => line.Sim.Instruments[0].AppId == 7200, 10000, "the AppId write");
                // After the 7200 write the instrument is set to 7300, so the read cannot be
                // satisfied by the value the form already holds.
                line.Sim.Instruments[0].AppId = 7300;
                host.Click("button_PropertiesIDRead");
                Wait.Until(() => dev.AppId == 7300 && host.Text("textBox_PropertiesID") == "7300", 10000, "the AppId read");
            }
        }

        [Fact]
        public void AddressIsReadFromTheInstrument()
        {
            using (var line = Instrument(d => d.Locked2 = false))
            using (var host = new FormHost())
            {
                Device dev = Open(host);
                // Address is set to 99 on the UI thread so the read has to replace it; the test
                // expects 16 back.
                host.Ui(f => dev.Address = 99);
                host.Click("button_PropertiesAddressRead");
                Wait.Until(() => dev.Address == 16 && host.Text("textBox_PropertiesDeviceAddress") == "16", 10000, "the address reply");
            }
        }

        [Fact]
        public void SerialNumberIsRead()
        {
            using (var line = Instrument(d => { d.Locked2 = false; d.Serial = "4711"; }))
            using (var host = new FormHost())
            {
                Open(host);
                // The serial is changed from 4711 to 4712 behind the form's back, so only a real
                // read shows 4712.
                line.Sim.Instruments[0].SerialNumber = "4712";
                host.Click("button_PropertiesSerialRead");
                Wait.Until(() => host.Text("textBox_PropertiesSerialNumber") == "4712", 10000, "the serial read");
            }
        }

        [Fact]
        public void ACommandAfterASerialSaveStillReachesTheInstrument()
        {
            using (var line = Instrument(d => { d.Locked2 = false; d.Serial = "4711"; }))
            using (var host = new FormHost())
            {
                Open(host);
                var seen = new List<Frame>();
                // RequestReceived fires away from the test thread, so every access to seen takes
                // the lock.
                line.Sim.RequestReceived += (d, f, r) => { lock (seen) seen.Add(f); };
                host.Click("button_PropertiesSerialSave");
                host.Click("button_PropertiesSensitivityRead");
                // The wait ends on the frame that follows the save, and only then is the saved
                // frame itself looked for among those received.
                Wait.Until(() => { lock (seen) return seen.Any(f => f.Type == 0x1A && f.Payload[0] == 0x0F); }, 10000, "the read after the serial save");
                lock (seen) Assert.Contains(seen, f => f.Type == 0x0F && f.Payload.SequenceEqual(new byte[] { 0x12, 0x67 }));
            }
        }

        [Fact]
        public void SensitivityIsSavedAndReadBack()
        {
            using (var line = Instrument(d => d.Locked2 = false))
            using (var host = new FormHost())
            {
                Open(host);
                host.Set("textBox_PropertiesSensitivityFactor", "200");
                host.Click("button_PropertiesSensitivitySave");
                Wait.Until(() => line.Sim.Instruments[0].Sensitivity == 200, 10000, "the sensitivity write");
                // 201 differs from the 200 just written, so the textbox only shows it after a
                // read.
                line.Sim.Instruments[0].Sensitivity = 201;
                host.Click("button_PropertiesSensitivityRead");
                Wait.Until(() => host.Text("textBox_PropertiesSensitivityFactor") == "201", 10000, "the sensitivity read");
            }
        }

        /// <summary>
        /// In router mode the selected device is the router, and its feature flags, poll period and
        /// poll count go through one save button and one read button.
        /// </summary>
        [Fact]
        public void RouterFeaturesWithPollPeriodAndCountAreSavedAndReadBack()
        {
            using (var line = Instrument(null, SimMode.Router))
            using (var host = new FormHost())
            {
                Device dev = Open(host);
                Assert.Equal(DevType.TB_WIRELESS_HOST, dev.Type);
                host.Check("checkBox_Features_mAControl", false);
                host.Check("checkBox_Features_ModbusInterface", false);
                var period = host.Get<NumericUpDown>("numericUpDown_Features_PollPeriod");
                var count = host.Get<NumericUpDown>("numericUpDown_Features_NumberOfPolls");
                // NumericUpDown values are set through Ui because they are controls owned by the
                // form's thread.
                host.Ui(f => { period.Value = 25; count.Value = 5; });
                host.Click("button_PropertiesFeaturesSave");
                SimDevice router = line.Sim.Router;
                // Only PollCount is awaited; the period and both flags are asserted right after
                // it, on the expectation that they were written by then.
                Wait.Until(() => router.PollCount == 5, 10000, "the poll count write");
                Assert.Equal(25, router.PollPeriod);
                Assert.False(router.GetFlag(0x2E));
                Assert.False(router.GetFlag(0x40));
                // Changing the period to 30 on the router before the read means the control only
                // reaches 30 through the read.
                router.PollPeriod = 30;
                host.Click("button_PropertiesFeaturesRead");
                Wait.Until(() => host.Ui(f => period.Value) == 30, 10000, "the poll period read");
                Assert.False(host.Ui(f => host.Get<CheckBox>("checkBox_Features_mAControl").Checked));
                Assert.False(dev.ModbusInterfaceEnabled);
            }
        }

        /// <summary>
        /// Three channels are saved in turn, and selecting SNT master on RS485_1 must fix its
        /// serial settings.
        /// </summary>
        [Fact]
        public void ChannelsAreSavedAndSntModesLockTheSerialSettings()
        {
            using (var line = Instrument(d => d.Locked2 = false))
            using (var host = new FormHost())
            {
                Device dev = Open(host);
                SimDevice sim = line.Sim.Instruments[0];
                var baud = host.Get<ComboBox>("comboBox_RS485_1_BaudRate");
                var parity = host.Get<ComboBox>("comboBox_RS485_1_Parity");
                host.Check("radioButton_RS485_1_SNTMaster", true);
                host.Settle();
                // SNT master forces baud 38400 and parity index 2 and disables both combo boxes.
                Assert.Equal(new object[] { "38400", false, 2, false }, host.Ui(f => new object[] { baud.Text, baud.Enabled, parity.SelectedIndex, parity.Enabled }));
                host.Click("button_Properties_RS485_1_Save");
                host.Check("radioButton_RS485_0_SNTProtocol", true);
                host.Click("button_Properties_RS485_0_Save");
                host.Check("radioButton_USB_TextProtocol", true);
                host.Click("button_Properties_USBSave");
                // The wait is on the flag set by the last save, with a 20-second limit, and the
                // two earlier saves are asserted directly after it.
                Wait.Until(() => sim.GetFlag(0x19), 20000, "the USB text protocol");
                Assert.True(sim.GetFlag(0x0B) && sim.GetFlag(0x0C) && !sim.GetFlag(0x0D));   // USART1 SNT master
                // Parity index 2 in the combo box is expected as 4 on the instrument, with stop
                // bits 0.
                Assert.Equal(new[] { 38400, 4, 0 }, new[] { sim.UsartBaud(1), sim.UsartParity(1), sim.UsartStopBits(1) });
                Assert.True(sim.GetFlag(0x03) && !sim.GetFlag(0x01));                         // USART0 SNT
                // The static Equals returns false on null, so the wait goes on until the read-back
                // sets the USB text flag to true.
                Wait.Until(() => Equals(dev.USB.Text, true), 10000, "the USB read-back");
                Assert.True(Equals(dev.Usart1.Master, true) && Equals(dev.Usart0.SNT, true));
            }
        }

        /// <summary>
        /// ReadAll is clicked right after SaveAll, so the read only completes if SaveAll leaves the
        /// command queue usable.
        /// </summary>
        [Fact]
        public void ReadAllFillsTheTabAndSaveAllLeavesTheQueueFree()
        {
            using (var line = Instrument(d => { d.Locked2 = false; d.Serial = "4711"; }))
            using (var host = new FormHost())
            {
                Device dev = Open(host);
                SimDevice sim = line.Sim.Instruments[0];
                // These values are set on the instrument before either click, and the assertion
                // after ReadAll expects them in the textboxes.
                sim.Sensitivity = 77; sim.AppId = 7400; sim.ModbusId = 9;
                host.Click("button_PropertiesSaveAll");
                host.Click("button_PropertiesReadAll");
                // ModbusSlaveID reaching 9 is taken as the last reply of read all, and Settle then
                // lets the textboxes catch up.
                Wait.Until(() => dev.ModbusSlaveID == 9, 15000, "the last reply of read all");
                host.Settle();
                // The expected texts pair with the textbox names in the same order, so sensitivity
                // 77, AppId 7400, address 16 and serial 4711.
                Assert.Equal(new[] { "77", "7400", "16", "4711" }, new[] { "textBox_PropertiesSensitivityFactor", "textBox_PropertiesID", "textBox_PropertiesDeviceAddress", "textBox_PropertiesSerialNumber" }.Select(c => host.Text(c)));
            }
        }

        [Fact]
        public void ProgramDeviceIsSentAfterTheConfirmation()
        {
            using (var line = Instrument(d => d.Locked2 = false))
            using (var host = new FormHost())
            {
                Open(host);
                // The program-device command is only expected once the confirmation box is
                // answered with Yes.
                ClickLater(host, "button_PropertiesProgramDevice");
                Form box = host.Dialog();
                Assert.StartsWith("Device will be set up for reprogramming.", FormHost.MessageText(box));
                host.Answer(box, DialogResult.Yes);
                Wait.Until(() => line.Sim.Instruments[0].ProgrammingMode, 10000, "programming mode");
            }
        }
    }
}
