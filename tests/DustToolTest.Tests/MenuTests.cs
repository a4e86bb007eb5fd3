/*
 * Drives the main window's menus through FormHost against a simulated instrument line and checks
 * the files, dialogs, settings and ports that result. The parameter-file tests first wait until
 * discovery and a measurement have filled the selected Device. They then save a file through the
 * file dialog, edit lines by their key, import it, and read the import dialog's ticked check boxes
 * by reflection before confirming it. Import records whether the warning row was visible in the
 * static _warningShown, which the caller reads right after the call. The update test starts a
 * local Python server over a temporary folder, swaps the program's server setting for the server's
 * address, and restores the setting in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Instrument;
using Xunit;
using static DustToolTest.Tests.FormHost;

namespace DustToolTest.Tests
{
    /// <summary>The menus: save and import a parameter file, info, manual, check for updates, close.</summary>
    public class MenuTests
    {
        /// <summary>
        /// Reflection flags for instance members of either visibility, so Import can list every
        /// CheckBox field of DeviceSettingsForm, private ones included.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>An instrument of the multipoint family (AppId 6300..6499), so every row of the import dialog is filled.</summary>
        private static Line Instrument() => Line.Single(d => { d.AppId = 6400; d.Name = "Stack 2"; });

        /// <summary>The instrument once discovery has read it and a measurement has brought its mA mode.</summary>
        private static Device ReadInstrument(FormHost host)
        {
            // Polls the form's _selectedDevice field for up to 60 s until it is Ready and one of
            // its two mA flags is set. It then reads the field again, so the caller gets the
            // object the form holds at that moment.
            Wait.Until(() => host.Get<Device>("_selectedDevice") is Device d && d.Ready && (d.mAMeasurement || d.mAFixed), 60000, "the instrument to be read");
            return host.Get<Device>("_selectedDevice");
        }

        /// <summary>Answers Mono's file dialog as a user does: types the path and presses Save/Open.</summary>
        private static void ChooseFile(FormHost host, string path)
        {
            // Picks the open dialog whose type name contains CommonDialog; the controls a user
            // would fill are reached from it by reflection.
            Form form = host.Dialog(d => d.GetType().FullName.Contains("CommonDialog"));
            host.Ui(f =>
            {
                // The shown form is not the FileDialog itself: its owner field holds it, and the
                // file name box and the Save/Open button are fields of that object.
                var dialog = Field<FileDialog>(form, "owner");
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        /// <summary>
        /// Saves the selected instrument's parameters through the menu and the file dialog, and
        /// returns the path of the new .dtds file.
        /// </summary>
        private static string SaveFile(FormHost host)
        {
            // A fresh name in the temp folder on each call, so a file left by an earlier run
            // cannot satisfy the File.Exists wait below.
            string path = Path.Combine(Path.GetTempPath(), "menu-test-" + Guid.NewGuid().ToString("N") + ".dtds");
            host.ClickMenu("saveDeviceParametersToFileToolStripMenuItem");
            ChooseFile(host, path);
            // The file is polled for up to 10 s rather than read at once, because it appears only
            // after the dialog has been answered.
            Wait.Until(() => File.Exists(path), 10000, "the parameter file");
            return path;
        }

        /// <summary>
        /// Set by Import to the visibility of the import dialog's warning row, captured while that
        /// dialog is open. It is static, so each test must read it right after its own Import call.
        /// </summary>
        private static bool _warningShown;

        /// <summary>Saves the instrument's file, changes the given lines, imports it and returns the ticked rows
        /// (and whether the warning row shows) before pressing "Save Values to Device".</summary>
        private static string[] Import(FormHost host, params string[] lines)
        {
            // Starts from the instrument's own saved file, so every line not named in lines keeps
            // the instrument's value.
            string path = SaveFile(host);
            var text = File.ReadAllLines(path).ToList();
            // Each given line replaces the first file line with the same key before the colon;
            // e.g. "Name: Stack 3" replaces the line starting "Name:". A key missing from the file
            // gives FindIndex -1, and the list indexer then throws.
            foreach (string line in lines)
                text[text.FindIndex(l => l.StartsWith(line.Split(':')[0] + ":"))] = line;
            File.WriteAllLines(path, text);

            host.ClickMenu("importDeviceParametersFromFileToolStripMenuItem");
            ChooseFile(host, path);
            var dsf = (DeviceSettingsForm)host.Dialog(d => d is DeviceSettingsForm);
            // Collects, on the UI thread, the names of the dialog's checked CheckBox fields. They
            // are sorted as strings so tests can compare them against an ordered array; that puts
            // checkBox_10_Relay1 before checkBox_4_CalibrationValues.
            string[] ticked = host.Ui(f => typeof(DeviceSettingsForm).GetFields(Any).Where(x => x.FieldType == typeof(CheckBox))
                .Where(x => ((CheckBox)x.GetValue(dsf)).Checked).Select(x => x.Name).OrderBy(n => n).ToArray());
            // Captured before the confirm click, while the dialog is still shown.
            _warningShown = host.Ui(f => Field<TextBox>(dsf, "textBox_14_Warning").Visible);
            host.Ui(f => Field<Button>(dsf, "button1").PerformClick());
            return ticked;
        }

        [Fact]
        public void SaveWritesTheSelectedInstrumentsValues()
        {
            using (var host = new FormHost())
            {
                // With no instrument on the line yet, the save is refused with a message box,
                // which is answered before the instrument is created.
                host.ClickMenu("saveDeviceParametersToFileToolStripMenuItem");
                Form box = host.Dialog();
                Assert.Equal("No device selected", FormHost.MessageText(box));
                host.Answer(box, DialogResult.OK);

                using (var line = Instrument())
                {
                    ReadInstrument(host);
                    // Waiting for the read first ensures the file holds the instrument's values.
                    // Only the AppID is checked by position, on the first line; the other keys are
                    // only checked to be present.
                    string[] file = File.ReadAllLines(SaveFile(host));
                    Assert.Equal("AppID: 6400", file[0]);
                    Assert.Contains("Name: Stack 2", file);
                    Assert.Contains("RegressionA: 1.5", file);
                    Assert.Contains("FlowSpeedAt20mA: 12.5", file);
                    Assert.Contains("MultiPointYValues: 0-50-100-0-0-0-0-0-0-0", file);
                }
            }
        }

        [Fact]
        public void ImportWritesTheTickedRowAndReadsItBack()
        {
            using (var line = Instrument())
            using (var host = new FormHost())
            {
                // dev is the form's Device object, checked later to see the new name read back
                // after the write.
                Device dev = ReadInstrument(host);
                // Only the Name line differs from the instrument, so only its row is ticked; in
                // this calibration mode the warning row is visible.
                Assert.Equal(new[] { "checkBox_8_Name" }, Import(host, "Name: Stack 3"));
                Assert.True(_warningShown);
                SimDevice sim = line.Sim.Instruments[0];
                // The new name is seen first at the simulated instrument and then in the form's
                // Device; a nonzero FlashSaveCount shows that a flash save was counted at the
                // instrument.
                Wait.Until(() => sim.Name == "Stack 3", 20000, "the name on the instrument");
                Wait.Until(() => dev.Name == "Stack 3", 20000, "the name read back");
                Assert.True(sim.FlashSaveCount > 0);
                // A file of the other calibration mode hides the warning row; an averaging time that is no number shows as written.
                Assert.Equal(new[] { "checkBox_2_CalibrationEnabled", "checkBox_9_AveragingTime" }, Import(host, "MultiCalibration: False", "AveragingTime: ten"));
                Assert.False(_warningShown);
            }
        }

        // The 20 mA row shows the instrument's 20 mA flow speed, so its own file ticks no row.
        [Fact]
        public void ImportOfTheInstrumentsOwnFileTicksNothing()
        {
            using (var line = Instrument())
            using (var host = new FormHost())
            {
                ReadInstrument(host);
                // With no lines given, Import writes back the unchanged file, so any ticked row
                // would be a false difference.
                Assert.Empty(Import(host));
            }
        }

        // The file's regression A goes to A's parameter and B to B's.
        [Fact]
        public void ImportWritesRegressionAToAAndBToB()
        {
            using (var line = Instrument())
            using (var host = new FormHost())
            {
                ReadInstrument(host);
                // Two changed lines fall into the single regression row.
                Assert.Equal(new[] { "checkBox_5_Regression" }, Import(host, "RegressionA: 2.25", "RegressionB: 0.75"));
                SimDevice sim = line.Sim.Instruments[0];
                // The wait ends once B is no longer 2.5, so both values are asserted only after
                // the write has arrived.
                Wait.Until(() => sim.RegressionB != 2.5f, 20000, "the regression");
                Assert.Equal(new[] { 2.25f, 0.75f }, new[] { sim.RegressionA, sim.RegressionB });
            }
        }

        // A file value is rounded where it is scaled back: 2.3 s is 23 tenths, 4.6 mA 460 hundredths.
        [Fact]
        public void ImportRoundsScaledValues()
        {
            using (var line = Instrument())
            using (var host = new FormHost())
            {
                ReadInstrument(host);
                Import(host, "AveragingTime: 2.3", "mAYValues: 4.6-20-0-0-0-0-0-0-0-0");
                SimDevice sim = line.Sim.Instruments[0];
                // Each wait ends when the value leaves its pre-import value (400 for the first mA
                // point, 100 tenths for the averaging time), and the assertion then checks the
                // exact rounded result.
                Wait.Until(() => sim.MAYX100[0] != 400, 20000, "the mA points");
                Assert.Equal(460, sim.MAYX100[0]);
                Wait.Until(() => sim.AveragingTimeTenths != 100, 20000, "the averaging time");
                Assert.Equal(23, sim.AveragingTimeTenths);
            }
        }

        // One ticked row of a group (relays and mA mode, warning and alarm levels, flow, the calibration flag
        // and points) writes the group, the other rows with the instrument's values; 65.57 goes out as 6557.
        [Fact]
        public void ImportWritesOneChangedRowOfAGroup()
        {
            using (var line = Instrument())
            using (var host = new FormHost())
            {
                ReadInstrument(host);
                string[] ticked = Import(host, "Relay1Status: 1", "AlarmBLevel: 65.57", "AlarmBCalib: 65.57", "FlowSpeedAt20mA: 30",
                    "MultiPointYValues: 0-60-100-0-0-0-0-0-0-0");
                // Five changed lines tick four rows, because AlarmBLevel and AlarmBCalib both
                // belong to the alarm row.
                Assert.Equal(new[] { "checkBox_10_Relay1", "checkBox_15_Alarm", "checkBox_18_Flow20mA", "checkBox_4_CalibrationValues" }, ticked);
                SimDevice sim = line.Sim.Instruments[0];
                Wait.Until(() => sim.FlowAt20mA == 30f, 20000, "the 20 mA flow speed");
                Wait.Until(() => sim.RelayOutput[0], 20000, "relay 1 on");
                // The unchanged members of each group are written with the instrument's values:
                // relay 2 stays manual, warning level A stays 5000, the 4 mA flow stays 3.14, and
                // multi-calibration and mA measurement remain on.
                Assert.True(sim.RelayManual(0));
                Assert.True(sim.RelayManual(1));
                Assert.Equal(new[] { 5000, 6557 }, new[] { sim.AlarmLevelA, sim.AlarmLevelB });
                Assert.Equal(3.14f, sim.FlowAt4mA);
                Assert.Equal(new[] { 0, 6000, 10000 }, sim.MultipointYX100.Take(3));
                Assert.True(sim.MultiCalibration);
                Assert.True(sim.MAMeasurement);
            }
        }

        [Fact]
        public void InfoShowsVersionAndBuildDate()
        {
            using (var host = new FormHost())
            {
                host.ClickMenu("infoToolStripMenuItem");
                Form box = host.Dialog();
                string[] text = FormHost.MessageText(box).Split('\n');
                host.Answer(box, DialogResult.OK);
                Assert.Equal("Version: " + typeof(MainWindowForm).Assembly.GetName().Version, text[0]);
                // The build time is parsed in the fixed dd.MM.yyyy HH:mm:ss form. It must lie
                // between ten minutes before and one minute after the assembly file's last write
                // time.
                DateTime built = DateTime.ParseExact(text[2], "'Built on: 'dd.MM.yyyy HH:mm:ss", null);
                DateTime written = File.GetLastWriteTime(typeof(MainWindowForm).Assembly.Location);
                Assert.InRange((written - built).TotalMinutes, -1, 10);
            }
        }

        [Fact]
        public void ManualShowsWhereTheMissingManualIsLookedFor()
        {
            using (var host = new FormHost())
            {
                host.ClickMenu("manualToolStripMenuItem");
                Form box = host.Dialog();
                string text = FormHost.MessageText(box);
                host.Answer(box, DialogResult.OK);
                Assert.StartsWith("Couldn't open user manual.", text);
                // The message ends with the full path that was looked for: User Manual.pdf in the
                // executable's folder.
                Assert.EndsWith(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "User Manual.pdf"), text);
            }
        }

        [Fact]
        public void CheckForUpdatesTellsOfANewerAndOfTheMostRecentVersion()
        {
            // Walks up from the test output folder until a folder containing stubs is found, since
            // the server script path is relative to it. TrimEnd('/') is needed because
            // GetDirectoryName of a path with a trailing slash returns that same folder, and the
            // loop would not move up.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "updates-" + Guid.NewGuid().ToString("N"))).FullName;
            File.Create(Path.Combine(folder, "DT2-9_0_0_0.zip")).Dispose();
            // The server's standard output is redirected so its first line can be read below; the
            // last space-separated word of that line becomes the server setting.
            var server = Process.Start(new ProcessStartInfo("python3", $"stubs/UpdateServer/update_server.py --port 0 --dir {folder}")
                { WorkingDirectory = root, UseShellExecute = false, RedirectStandardOutput = true });
            // Reaches the program's Settings.Default by reflection, since the settings class lives
            // in the program assembly. The old server value is kept so finally can restore it.
            var settings = (System.Configuration.SettingsBase)typeof(MainWindowForm).Assembly.GetType("DustToolTest.Properties.Settings").GetProperty("Default").GetValue(null);
            object savedServer = settings["ZenvetroServer"];
            try
            {
                // ReadLine waits until the server prints its first line, so the setting changes
                // only once the server has answered with its address.
                settings["ZenvetroServer"] = server.StandardOutput.ReadLine().Split(' ').Last();
                using (var host = new FormHost())
                {
                    host.ClickMenu("CheckForUpdatesToolStripMenuItem");
                    Form box = host.Dialog();
                    Assert.StartsWith("New version available", FormHost.MessageText(box));
                    host.Answer(box, DialogResult.No);

                    File.Move(Path.Combine(folder, "DT2-9_0_0_0.zip"), Path.Combine(folder, "DT2-1_4_7_0.zip"));
                    host.ClickMenu("CheckForUpdatesToolStripMenuItem");
                    box = host.Dialog();
                    Assert.Equal("Most recent version installed already.", FormHost.MessageText(box));
                    host.Answer(box, DialogResult.OK);
                }
            }
            finally
            {
                // Restores the setting and stops the server even when an assertion above fails.
                settings["ZenvetroServer"] = savedServer;
                server.Kill();
            }
        }

        [Fact]
        public void CloseEndsTheProgramAndClosesItsPorts()
        {
            using (var line = Instrument())
            using (var host = new FormHost())
            {
                // Only a selected device is needed here, not a full read, because the test is
                // about the port.
                Wait.Until(() => host.Get<Device>("_selectedDevice") != null, 60000, "the instrument");
                var handler = host.Get<ConnectionHandler>("_connectionHandler");
                // The serial ports come from the connection handler's dictionary of connections;
                // the single-instrument line must give exactly one, and it must be open.
                var ports = Field<Dictionary<string, Connection>>(handler, "zenvetroDeviceDictionary").Values
                    .Select(c => Field<System.IO.Ports.SerialPort>(c, "port")).ToList();
                Assert.True(ports.Count == 1 && ports[0].IsOpen);

                // Answered No, the window keeps its connection: a command still reaches the instrument.
                host.ClickMenu("closeToolStripMenuItem");
                Form box = host.Dialog();
                Assert.Equal("Are you sure you want to close DustTool?", FormHost.MessageText(box));
                host.Answer(box, DialogResult.No);
                host.Click("button_Commands");
                host.Click("button_Commands_Identify");
                Wait.Until(() => line.Sim.Instruments[0].IdentifyCount == 1, 15000, "3C 32 at the instrument");
                Assert.True(ports[0].IsOpen);

                host.ClickMenu("closeToolStripMenuItem");
                // Answering Yes disposes the main window, after which the port captured above must
                // be closed.
                host.Answer(host.Dialog(), DialogResult.Yes);
                Wait.Until(() => host.Form.IsDisposed, 10000, "the main window to close");
                Assert.False(ports[0].IsOpen);
            }
        }
    }
}
