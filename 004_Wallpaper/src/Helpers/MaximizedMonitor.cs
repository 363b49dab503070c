/*
 * Decides whether the foreground window covers a given screen, either maximised or by a window
 * rectangle that reaches every edge of the monitor. The result of the last Check is kept in one
 * shared array, and AppMaximized fires only when a new result differs from it.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Wallpaper.Events;
using Wallpaper.LibVlcRelated;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// Watches whether the foreground window fills a screen (maximised or full screen), so that a
    /// live wallpaper hidden behind it can pause.
    /// </summary>
    public static class MaximizedMonitor
    {
        /// <summary>
        /// Raised by Check when the set of covered screens has changed, on Check's thread.
        /// </summary>
        public static event EventHandler<AppMaximizedEvent> AppMaximized;

        /// <summary>
        /// Result of the last Check: that screen's device name, or empty.
        /// </summary>
        private static string[] maximizedScreens = new string[0];

        /// <summary>
        /// Checks the screen with this device name (Screen.DeviceName) against the foreground
        /// window. The desktop itself does not count.
        /// </summary>
        public static void Check(string deviceName)
        {
            var screens = IsForegroundWindowFilling(deviceName) ? new[] { deviceName } : new string[0];
            // At most one name on each side, so this is simply the same name or both empty.
            if (screens.SequenceEqual(maximizedScreens))
            {
                return;
            }
            maximizedScreens = screens;
            // Sender is null because the class is static.
            AppMaximized?.Invoke(null, new AppMaximizedEvent(screens));
        }

        private static bool IsForegroundWindowFilling(string deviceName)
        {
            IntPtr hwnd = GetForegroundWindow();
            if (hwnd == IntPtr.Zero)
            {
                return false;
            }

            var className = new StringBuilder(256);
            GetClassName(hwnd, className, className.Capacity);
            // Progman and WorkerW are the desktop windows; clicking the desktop makes them
            // foreground, which must not count as covering.
            if (className.ToString() == "Progman" || className.ToString() == "WorkerW")
            {
                return false;
            }

            // cbSize must hold the struct size so that GetMonitorInfo fills in the device name as
            // well.
            var info = new MONITORINFOEX { cbSize = Marshal.SizeOf<MONITORINFOEX>() };
            // A window counts only for the monitor it mostly lies on; a covered screen elsewhere
            // reads false here.
            if (!GetMonitorInfo(MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST), ref info) || info.szDevice != deviceName)
            {
                return false;
            }

            // A maximised window counts even though it fills only the work area and leaves the
            // taskbar visible.
            if (IsZoomed(hwnd))
            {
                return true;
            }

            // Full screen: a borderless window from 0,0 to 1920,1080 on a 1920×1080 monitor
            // reaches every edge and counts.
            return GetWindowRect(hwnd, out RECT rect)
                && rect.Left <= info.rcMonitor.Left && rect.Top <= info.rcMonitor.Top
                && rect.Right >= info.rcMonitor.Right && rect.Bottom >= info.rcMonitor.Bottom;
        }

        private const uint MONITOR_DEFAULTTONEAREST = 2;

        /// <summary>
        /// Unicode layout, so szDevice is marshalled as 32 wide characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct MONITORINFOEX
        {
            public int cbSize;
            public RECT rcMonitor;
            public RECT rcWork;
            public uint dwFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szDevice;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool IsZoomed(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromWindow(IntPtr hwnd, uint dwFlags);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFOEX lpmi);
    }
}
