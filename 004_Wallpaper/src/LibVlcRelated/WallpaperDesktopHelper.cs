using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Wallpaper.LibVlcRelated.Struct;
using Wallpaper.LibVlcRelated.WinAPIEnum;
using WindowsScreen = System.Windows.Forms.Screen;

namespace Wallpaper.LibVlcRelated
{
    /// <summary>
    /// Puts a window behind the desktop icons: Progman is asked to create the WorkerW that lies
    /// between the wallpaper and the icon view, and the window becomes its child. One instance per
    /// custom screen name, cached in _cacheInstances; VideoRender drops entries when it cleans up.
    /// </summary>
    public class WallpaperDesktopHelper
    {
        /// <summary>
        /// Undocumented Progman message that spawns the WorkerW behind the desktop icons.
        /// </summary>
        private const uint WM_SPAWN_WORKER = 0x052C;

        public static readonly Dictionary<string, WallpaperDesktopHelper> _cacheInstances = new Dictionary<string, WallpaperDesktopHelper>();

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessageTimeout(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam, SendMessageTimeoutFlags fuFlags, uint uTimeout, out IntPtr lpdwResult);

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        private static extern int MapWindowPoints(IntPtr hWndFrom, IntPtr hWndTo, ref Point lpPoints, uint cPoints);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, SetWindowPosFlags uFlags);

        /// <summary>
        /// The window sent to the background and its new parent; zero until SendToBackground ran.
        /// </summary>
        private IntPtr _handle;
        private IntPtr _parent;

        public static WallpaperDesktopHelper GetInstance(string screenName)
        {
            if (!_cacheInstances.TryGetValue(screenName, out var helper))
            {
                helper = new WallpaperDesktopHelper();
                _cacheInstances[screenName] = helper;
            }
            return helper;
        }

        /// <summary>
        /// Name of screen screenIndex in Screen.AllScreens order.
        /// </summary>
        public static string GetCustomScreenName(int screenIndex)
        {
            return GetScreenNameAt(WindowsScreen.AllScreens.Select(s => s.DeviceName).ToArray(), screenIndex);
        }

        public static string GetCustomScreenName(WindowsScreen screen)
        {
            return screen == null ? null : GetScreenNameOfDevice(screen.DeviceName);
        }

        /// <summary>
        /// deviceNames lists the screens' device names in Screen.AllScreens order. An index below 0
        /// or past the last screen throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetScreenNameAt(string[] deviceNames, int screenIndex)
        {
            if (deviceNames == null || screenIndex < 0 || screenIndex >= deviceNames.Length)
                throw new ArgumentOutOfRangeException(nameof(screenIndex), screenIndex, "No screen has this index.");
            return GetScreenNameOfDevice(deviceNames[screenIndex]);
        }

        /// <summary>
        /// The device name without its \\.\ prefix, in upper case, so a screen gets the same name
        /// however its device name is cased: \\.\DISPLAY2 and \\.\display2 both give DISPLAY2.
        /// Blank gives null.
        /// </summary>
        public static string GetScreenNameOfDevice(string deviceName)
        {
            if (string.IsNullOrWhiteSpace(deviceName)) return null;
            return deviceName.Trim().TrimStart('\\', '.').ToUpperInvariant();
        }

        /// <summary>
        /// Makes handle a child of the WorkerW behind the icons and keeps it where it was on
        /// screen. Does nothing when the handle is zero or no WorkerW is found.
        /// </summary>
        public void SendToBackground(IntPtr handle)
        {
            if (handle == IntPtr.Zero) return;
            var workerW = GetDesktopWorkerW();
            if (workerW == IntPtr.Zero) return;

            GetWindowRect(handle, out RECT rect);
            SetParent(handle, workerW);
            _handle = handle;
            _parent = workerW;
            MoveInParent(rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top);
        }

        /// <summary>
        /// bounds are screen coordinates in pixels; width and height are multiplied by scale. Does
        /// nothing before SendToBackground.
        /// </summary>
        public void UpdatePosition(Rectangle bounds, double scale)
        {
            if (_handle == IntPtr.Zero) return;
            MoveInParent(bounds.Left, bounds.Top, (int)Math.Round(bounds.Width * scale), (int)Math.Round(bounds.Height * scale));
        }

        /// <summary>
        /// The WorkerW spans the virtual screen from its top-left corner, which is negative when a
        /// screen lies left of or above the primary one, so screen coordinates are mapped into it.
        /// </summary>
        private void MoveInParent(int left, int top, int width, int height)
        {
            var topLeft = new Point(left, top);
            MapWindowPoints(IntPtr.Zero, _parent, ref topLeft, 1);
            SetWindowPos(_handle, IntPtr.Zero, topLeft.X, topLeft.Y, width, height,
                SetWindowPosFlags.NoZOrder | SetWindowPosFlags.NoActivate | SetWindowPosFlags.ShowWindow);
        }

        private static IntPtr GetDesktopWorkerW()
        {
            var progman = FindWindow("Progman", null);
            if (progman == IntPtr.Zero) return IntPtr.Zero;
            SendMessageTimeout(progman, WM_SPAWN_WORKER, IntPtr.Zero, IntPtr.Zero, SendMessageTimeoutFlags.SMTO_NORMAL, 1000, out _);

            // The top-level window holding SHELLDLL_DefView (the icons) is followed by the WorkerW
            // to draw on.
            var workerW = IntPtr.Zero;
            EnumWindows((hwnd, lParam) =>
            {
                if (FindWindowEx(hwnd, IntPtr.Zero, "SHELLDLL_DefView", null) != IntPtr.Zero)
                {
                    workerW = FindWindowEx(IntPtr.Zero, hwnd, "WorkerW", null);
                }
                return true;
            }, IntPtr.Zero);

            // Newer Windows 11 builds keep that WorkerW as a child of Progman.
            if (workerW == IntPtr.Zero)
                workerW = FindWindowEx(progman, IntPtr.Zero, "WorkerW", null);
            return workerW;
        }
    }
}
