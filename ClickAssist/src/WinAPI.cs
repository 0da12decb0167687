using System;
using System.Runtime.InteropServices;

namespace ClickAssist
{
    /// <summary>
    /// Windows API calls used by Program, MouseRing, ThresholdRect and MouseHook.
    /// </summary>
    public static class WinAPI
    {
        // Index of GetWindowLong / SetWindowLong
        public enum GWL
        {
            // Extended window style
            EXSTYLE = -20,
        }

        // mouse_event flags
        public const uint MOUSEEVENTF_LEFTDOWN = 0x0002;
        public const uint MOUSEEVENTF_LEFTUP = 0x0004;
        public const uint MOUSEEVENTF_RIGHTDOWN = 0x0008;
        public const uint MOUSEEVENTF_RIGHTUP = 0x0010;
        public const uint MOUSEEVENTF_WHEEL = 0x0800;

        // One notch of the mouse wheel
        public const int WHEEL_DELTA = 120;

        // Make the process DPI aware
        [DllImport("user32.dll")]
        public static extern bool SetProcessDPIAware();

        // Device context of the whole window (IntPtr.Zero = screen)
        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hwnd);

        // Release the device context
        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

        // Device capability (88 = LOGPIXELSX, 90 = LOGPIXELSY)
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        // Post a message to a window
        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam);

        // Set the window position and Z order
        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hwnd, int hWndInsertAfter, int x, int y, int cx, int cy, int uFlags);

        // Get the window attribute
        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hwnd, GWL nIndex);

        // Set the window attribute
        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hwnd, GWL nIndex, int dwNewLong);

        // Synthesize a mouse button or wheel event at the pointer
        [DllImport("user32.dll")]
        public static extern void mouse_event(uint dwFlags, int dx, int dy, int dwData, UIntPtr dwExtraInfo);

    } // WinAPI
}
