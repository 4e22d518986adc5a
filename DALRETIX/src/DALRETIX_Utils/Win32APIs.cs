using System;
using System.Runtime.InteropServices;

namespace DALRETIX_Utils
{
    public static class Win32APIs
    {
        /// <summary>
        /// Failures show only in the return value, because SetLastError is not set on these
        /// imports.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
    }
}
