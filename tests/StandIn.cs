using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace ZalviRa.Tests
{
    /// <summary>
    /// Starts stubs/DeviceStandIn.exe (GSM terminal, device and relay) in a fresh folder; Gsm and
    /// Rs485 are its pty links, which the program's classes take as port names.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public const string DevicePhone = "+79001110001";
        public const string OwnPhone = "+79002220002";

        private readonly Process _process;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
        public string Gsm => Path.Combine(Dir, "gsm");
        public string Rs485 => Path.Combine(Dir, "rs485");
        public string DtrLog => Path.Combine(Dir, "dtr.log");
        public string Log => File.ReadAllText(Path.Combine(Dir, "standin.log"));

        public StandIn(int relayPort = 0, string options = "")
        {
            Directory.CreateDirectory(Dir);
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "bin", "DeviceStandIn.exe");
            Environment.SetEnvironmentVariable("PTYMODEM_LOG", DtrLog);
            _process = Process.Start(new ProcessStartInfo("mono",
                $"\"{exe}\" --gsm \"{Gsm}\" --rs485 \"{Rs485}\" --relay-port {relayPort} --dtr-log \"{DtrLog}\" {options}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            _process.ErrorDataReceived += (s, e) => { if (e.Data != null) File.AppendAllText(Path.Combine(Dir, "standin.log"), e.Data + "\n"); };
            _process.BeginErrorReadLine();
            if (_process.StandardOutput.ReadLine() != "ready")
                throw new InvalidOperationException("the stand-in did not start");
        }

        public void Dispose()
        {
            try { _process.Kill(); } catch (InvalidOperationException) { }
            _process.WaitForExit(5000);
            ModemSettingsForm.Modbus.Disconnect();
        }
    }

    /// <summary>
    /// Answers every message box (worker-thread ones too): Yes or No to a question as Yes says, OK
    /// to the rest; keeps their texts. A save dialog is answered Save, with the file name the test
    /// chose.
    /// </summary>
    public sealed class Boxes : IDisposable
    {
        private readonly List<string> _texts = new List<string>();
        private readonly System.Threading.Timer _timer;
        public Func<string, bool> Yes = text => true;

        public Boxes() => _timer = new System.Threading.Timer(_ => Answer(), null, 200, 200);

        public string[] Texts { get { lock (_texts) return _texts.ToArray(); } }

        public bool Saw(string text) => Texts.Any(t => t.Contains(text));

        private void Answer()
        {
            Form[] forms;
            try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return; }
            foreach (Form f in forms)
            {
                string type = f.GetType().Name;
                if (f.Tag != null || !f.Visible || !f.IsHandleCreated || type == "ModemStatusForm" || type == "ModemSettingsForm")
                    continue;
                // Mono shows the same save dialog form again for the next save.
                f.Tag = true;
                f.VisibleChanged += (s, e) => f.Tag = f.Visible ? f.Tag : null;
                if (type != "MessageBoxForm")
                {
                    f.BeginInvoke((Action)(() => All(f).OfType<Button>().First(b => b.Text == "Save").PerformClick()));
                    continue;
                }
                string text = (string)Field(f, "msgbox_text");
                lock (_texts)
                    _texts.Add(text);
                string click = (MessageBoxButtons)Field(f, "msgbox_buttons") == MessageBoxButtons.YesNo ? (Yes(text) ? "YesClick" : "NoClick") : "OkClick";
                MethodInfo handler = f.GetType().GetMethod(click, BindingFlags.NonPublic | BindingFlags.Instance);
                f.BeginInvoke((MethodInvoker)(() => handler.Invoke(f, new object[] { f, EventArgs.Empty })));
            }
        }

        private static object Field(Form f, string name) =>
            f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);

        private static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        public void Dispose() => _timer.Dispose();
    }

    /// <summary>
    /// Runs a test's forms on one thread for the whole run: Mono's Windows Forms context posts the
    /// status window's worker reports to the thread that first made that context, so every form
    /// and its workers must live there.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() =>
            {
                foreach (Action action in Queue.GetConsumingEnumerable())
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    action();
                }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Queue.Add(() =>
                {
                    try { body(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
