using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Instrument;
using Xunit;

// The serial line, the instrument and the form are shared resources of the machine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DustToolTest.Tests
{
    /// <summary>
    /// A socat pseudo-terminal pair (near end a port name the program lists) with the instrument stand-in
    /// on the far end, and Mono's SerialPort patched as the launcher patches it.
    /// </summary>
    public sealed class Line : IDisposable
    {
        private static int _next;
        private readonly Process _socat;
        public readonly string Port;
        public readonly Simulator Sim;

        public Line(SimOptions options)
        {
            SerialPatch.MonoSerialPort.Apply();
            int n = Interlocked.Increment(ref _next);
            Port = "/dev/ttyUSB" + (40 + n);
            string far = Path.Combine(Path.GetTempPath(), "dusttool-test-" + Process.GetCurrentProcess().Id + "-" + n + ".pty");
            _socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Port} pty,raw,echo=0,link={far}") { UseShellExecute = false });
            Wait.Until(() => File.Exists(Port) && File.Exists(far), 5000, "socat pair");
            options.PortPath = far;
            Sim = new Simulator(options);
            Sim.Start();
        }

        public static Line Single(Action<DeviceSpec> spec = null)
        {
            var options = SimOptions.Default(SimMode.Single);
            spec?.Invoke(options.Instruments[0]);
            return new Line(options);
        }

        public static Line Router(int instruments = 2, params int[] emptyRows)
        {
            var options = SimOptions.Default(SimMode.Router, instruments);
            options.EmptyRows.AddRange(emptyRows);
            return new Line(options);
        }

        public void Dispose()
        {
            Sim.Stop();
            try { _socat.Kill(); _socat.WaitForExit(2000); } catch { }
            // Killed, socat leaves its link behind; a later test's program would probe it (its pty number reused).
            try { File.Delete(Port); } catch { }
        }
    }

    public static class Wait
    {
        public static void Until(Func<bool> condition, int ms, string what)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                try { if (condition()) return; } catch { }
                Thread.Sleep(50);
            }
            Assert.True(condition(), "timed out waiting for " + what);
        }
    }

    /// <summary>
    /// The main window, created and shown as Program.Main shows it, so Load and Shown start the
    /// ConnectionHandler. Mono's Windows Forms keeps one UI thread per process, so every form of the
    /// tests lives on one shared message loop; members are read and called on that thread.
    /// </summary>
    public sealed class FormHost : IDisposable
    {
        private static Control _invoker;
        private static Exception _crash;
        public Exception Crash => _crash;
        public MainWindowForm Form { get; private set; }

        private static void StartUiThread()
        {
            if (_invoker != null) return;
            var ready = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                Application.ThreadException += (s, e) => _crash = _crash ?? e.Exception;
                _invoker = new Control();
                _invoker.CreateControl();
                ready.Set();
                Application.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ready.WaitOne(30000), "the UI thread did not start");
        }

        public FormHost()
        {
            StartUiThread();
            _crash = null;
            var shown = new ManualResetEvent(false);
            _invoker.Invoke(new Action(() =>
            {
                Form = new MainWindowForm();
                Form.Shown += (s, e) => shown.Set();
                Form.Show();
            }));
            Assert.True(shown.WaitOne(30000), "main window not shown");
            Assert.Null(Crash);
        }

        /// <summary>
        /// Runs f on the UI thread. A call that a dialog (or a stuck handler) keeps from returning fails the test
        /// with the dialog's text, and the dialog is closed, instead of hanging the run.
        /// </summary>
        public T Ui<T>(Func<MainWindowForm, T> f)
        {
            if (!Form.InvokeRequired)
                return f(Form);
            IAsyncResult call = Form.BeginInvoke(new Func<T>(() => f(Form)));
            if (!call.AsyncWaitHandle.WaitOne(60000))
            {
                var open = Application.OpenForms.Cast<Form>().Where(d => d != Form).ToList();
                foreach (Form d in open)
                    d.BeginInvoke(new Action(() => d.DialogResult = DialogResult.Cancel));
                Assert.Fail("the UI thread did not answer within 60 s; open: " + string.Join(" | ", open.Select(d => MessageText(d) ?? d.Text)));
            }
            return (T)Form.EndInvoke(call);
        }
        public void Ui(Action<MainWindowForm> f) => Ui(g => { f(g); return 0; });

        /// <summary>A private member of the form (a control or a field).</summary>
        public T Get<T>(string name) => Ui(f => (T)typeof(MainWindowForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));

        /// <summary>Clicks a button of the form as a user does.</summary>
        public void Click(string button) => Ui(f => ((Button)typeof(MainWindowForm).GetField(button, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).PerformClick());

        /// <summary>The text of a control of the form, and typing into it.</summary>
        public string Text(string control) => Ui(f => Get<Control>(control).Text);
        public void Set(string control, string text) => Ui(f => Get<Control>(control).Text = text);

        /// <summary>Runs a in a culture, as Program.Main sets one from the Language setting; the UI calls made in a carry it.</summary>
        public static void InCulture(string name, Action a) { var was = CultureInfo.CurrentCulture; CultureInfo.CurrentCulture = new CultureInfo(name); try { a(); } finally { CultureInfo.CurrentCulture = was; } }

        public bool Shown(string control) => Ui(f => Get<Control>(control).Visible);

        /// <summary>Ticks or clears a check box, or picks a radio button, as a user does.</summary>
        public void Check(string control, bool on) => Ui(f => { var c = Get<Control>(control); if (c is CheckBox b) b.Checked = on; else ((RadioButton)c).Checked = on; });

        /// <summary>Clicks any control (a device row, a network node, a label) as a user does: its Click event.</summary>
        public void ClickControl(Control c) => Ui(f => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty }));

        /// <summary>Clicks a menu item later on the UI thread, so a test can answer the dialogs it opens.</summary>
        public void ClickMenu(string item) => Ui(f => f.BeginInvoke(new Action(() => ((ToolStripItem)typeof(MainWindowForm).GetField(item, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).PerformClick())));

        /// <summary>Waits for an open form other than the main window (a MessageBox, a file dialog, a dialog form).</summary>
        public Form Dialog(Func<Form, bool> match = null, int ms = 15000)
        {
            Form found = null;
            Wait.Until(() => (found = Ui(f => Application.OpenForms.Cast<Form>().FirstOrDefault(d => d != f && d.Visible && (match == null || match(d))))) != null, ms, "a dialog");
            return found;
        }

        /// <summary>A private field of any object (a dialog's control, the handler's connections), looked up through its base types.</summary>
        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
                if (t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) is FieldInfo f) return (T)f.GetValue(o);
        }

        /// <summary>The text of a MessageBox (Mono draws it; it is no control).</summary>
        public static string MessageText(Form box) => (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box);

        /// <summary>Closes a dialog with the result its button gives, and waits until it is gone.</summary>
        public void Answer(Form dialog, DialogResult result)
        {
            dialog.Invoke(new Action(() => dialog.DialogResult = result));
            Wait.Until(() => dialog.IsDisposed || !dialog.IsHandleCreated || !(bool)dialog.Invoke(new Func<bool>(() => dialog.Visible)), 10000, "the dialog to close");
        }

        /// <summary>Waits until the UI thread has run everything queued before now.</summary>
        public void Settle() { for (int i = 0; i < 3; i++) Ui(f => 0); }

        public void Dispose()
        {
            try
            {
                Ui(f =>
                {
                    ((ConnectionHandler)typeof(MainWindowForm).GetField("_connectionHandler", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f))?.Exit();
                    f.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), f, "MainWindowForm_FormClosing");
                    f.Close();
                });
            }
            catch { }
        }
    }
}
