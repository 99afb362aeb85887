using System.Threading;

namespace ZalviRa
{
    static class Program
    {
        /// <summary>
        /// Set when the user cancels an operation; every transport wait polls it. The forms
        /// replace it with a fresh unsignalled instance instead of resetting it.
        /// </summary>
        public static ManualResetEvent AbortingOperation = new ManualResetEvent(false);
    }
}
