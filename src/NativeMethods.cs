/*
 * Win32 imports: wininet's connection check, and user32 calls to restore a window and bring it to
 * the front.
 */
using System;
using System.Runtime.InteropServices;

namespace Melretro.WebHelp
{
    internal static class NativeMethods
    {
        /// <summary>
        /// ShowWindow command that restores a minimized window.
        /// </summary>
        internal const int SW_RESTORE = 9;

        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool InternetCheckConnection(string url, int flags, int reserved);

        [DllImport("user32.dll")]
        internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
