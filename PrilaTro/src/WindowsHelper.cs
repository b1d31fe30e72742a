/*
 * Reads the taskbar height through user32. FindWindowEx looks up the top-level Shell_TrayWnd
 * window, and GetWindowRect gets its screen rectangle.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace PrilaTro {
    class WindowsHelper {
        [DllImport("user32.dll")]
        static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter,
        string lpszClass, string lpszWindow);

        [DllImport("user32.dll")]
        static extern bool GetWindowRect(IntPtr hWnd, out Rectangle lpRect);

        public static int GetTaskbarHeigh() {
            IntPtr taskbarHandle = FindWindowEx(IntPtr.Zero, IntPtr.Zero, "Shell_TrayWnd", "");

            if (taskbarHandle == IntPtr.Zero) return 0;

            Rectangle taskbarRect;
            GetWindowRect(taskbarHandle, out taskbarRect);
            // GetWindowRect writes left, top, right and bottom into X, Y, Width and Height. So
            // Height minus Y is bottom minus top, for example 1080 - 1040 = 40.
            return taskbarRect.Height - taskbarRect.Y;
        }
    }
}
