using System;
using System.Diagnostics;
using System.IO;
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

        public StandIn(int relayPort = 0)
        {
            // xunit runs a test under its own context; the program's status window runs its worker
            // under the Windows Forms one, so its reports and its closing reach the window's thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Directory.CreateDirectory(Dir);
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "bin", "DeviceStandIn.exe");
            Environment.SetEnvironmentVariable("PTYMODEM_LOG", DtrLog);
            _process = Process.Start(new ProcessStartInfo("mono",
                $"\"{exe}\" --gsm \"{Gsm}\" --rs485 \"{Rs485}\" --relay-port {relayPort} --dtr-log \"{DtrLog}\"")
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
}
