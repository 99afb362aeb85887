using System;
using System.Threading;
using System.Windows.Forms;

namespace ZalviRa
{
    static class Program
    {
        /// <summary>
        /// Set when the user cancels an operation; every transport wait polls it. The forms
        /// replace it with a fresh unsignalled instance instead of resetting it.
        /// </summary>
        public static ManualResetEvent AbortingOperation = new ManualResetEvent(false);

        /// <summary>
        /// Opens the main window; started with the one argument "adjuster" it opens the service
        /// (adjuster) window instead.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(args.Length == 1 && args[0] == "adjuster"
                ? new ModemSettingsForm(true)
                : new ModemSettingsForm());
        }
    }
}
