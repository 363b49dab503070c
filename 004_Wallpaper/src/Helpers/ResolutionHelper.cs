using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.LibVlcRelated;
using Wallpaper.LibVlcRelated.WinAPIEnum;
using WindowsScreen = System.Windows.Forms.Screen;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// Screen sizes in physical pixels, the resolution class that picks which file of a wallpaper
    /// is set, and the video scale that fills a screen.
    /// </summary>
    public static class ResolutionHelper
    {
        [DllImport("user32.dll", EntryPoint = "GetDpiForSystem")]
        private static extern uint GetDpiForSystemNative();

        [DllImport("user32.dll")]
        private static extern uint GetDpiForWindow(IntPtr hwnd);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, SetWindowPosFlags uFlags);

        private static WindowsScreen[] allScreens;

        /// <summary>
        /// Screens as last read. WallpaperApi.RefreshScreens sets it together with its name list, so
        /// an index means the same screen in both.
        /// </summary>
        public static WindowsScreen[] AllScreens
        {
            get { return allScreens ?? (allScreens = WindowsScreen.AllScreens); }
            set { allScreens = value; }
        }

        /// <summary>
        /// 当前屏幕分辨率类型：单屏取主屏幕，多屏取分辨率最大的屏幕
        /// </summary>
        public static ResolutionType GetScreenResolution()
        {
            return GetScreenResolution(WindowsScreen.AllScreens.Select(GetPixelSize));
        }

        /// <summary>
        /// The class of the largest screen by pixel count. No screen counts as 0×0, so Lower_1080P.
        /// </summary>
        public static ResolutionType GetScreenResolution(IEnumerable<Size> screenSizes)
        {
            var largest = screenSizes.OrderByDescending(s => (long)s.Width * s.Height).FirstOrDefault();
            return GetResolutionType(largest.Width, largest.Height);
        }

        /// <summary>
        /// Long and short sides are compared, so a portrait screen counts like the same screen in
        /// landscape. At least 3840×2160 is Full_UHD, at least 2560×1440 Full_2K, exactly 1920×1080
        /// Full_1080P, other sizes of at least 1920×1080 (1920×1200, 2560×1080) Upper_1080P, and
        /// anything smaller Lower_1080P.
        /// </summary>
        public static ResolutionType GetResolutionType(int width, int height)
        {
            int longSide = Math.Max(width, height);
            int shortSide = Math.Min(width, height);
            if (longSide >= 3840 && shortSide >= 2160)
                return ResolutionType.Full_UHD;
            if (longSide >= 2560 && shortSide >= 1440)
                return ResolutionType.Full_2K;
            if (longSide == 1920 && shortSide == 1080)
                return ResolutionType.Full_1080P;
            if (longSide >= 1920 && shortSide >= 1080)
                return ResolutionType.Upper_1080P;
            return ResolutionType.Lower_1080P;
        }

        /// <summary>
        /// The screen's current mode from DisplayHelper, or its bounds when the device is not
        /// found.
        /// </summary>
        private static Size GetPixelSize(WindowsScreen screen)
        {
            var displayInfo = DisplayHelper.GetDisplayInfoByDeviceName(screen.DeviceName);
            if (displayInfo != null && displayInfo.PhysicalWidth > 0 && displayInfo.PhysicalHeight > 0)
                return new Size(displayInfo.PhysicalWidth, displayInfo.PhysicalHeight);
            return screen.Bounds.Size;
        }

        /// <summary>
        /// System DPI, 96 at 100 % scaling.
        /// </summary>
        public static int GetDpiForSystem()
        {
            return (int)GetDpiForSystemNative();
        }

        /// <summary>
        /// Resizes the window to width×height pixels and leaves its position and z-order.
        /// </summary>
        public static void ChangeWindowSize(IntPtr handle, int width, int height)
        {
            SetWindowPos(handle, IntPtr.Zero, 0, 0, width, height, SetWindowPosFlags.NoMove | SetWindowPosFlags.NoZOrder | SetWindowPosFlags.NoActivate);
        }

        /// <summary>
        /// Scale that makes a video of this size fill the primary screen.
        /// </summary>
        public static double ScaleRatio(uint videoWidth, uint videoHeight)
        {
            var size = GetPixelSize(WindowsScreen.PrimaryScreen);
            return CoverScale(videoWidth, videoHeight, size.Width, size.Height);
        }

        /// <summary>
        /// Scale that makes a video of this size fill screen. When the screen's mode cannot be
        /// read, its bounds are taken at the DPI of the window's monitor.
        /// </summary>
        public static double ScaleRatio(uint videoWidth, uint videoHeight, WindowsScreen screen, IntPtr windowHandle)
        {
            var displayInfo = DisplayHelper.GetDisplayInfoByDeviceName(screen.DeviceName);
            if (displayInfo != null)
                return CoverScale(videoWidth, videoHeight, displayInfo.PhysicalWidth, displayInfo.PhysicalHeight);

            double dpiScale = 1;
            var windowDpi = windowHandle == IntPtr.Zero ? 0 : GetDpiForWindow(windowHandle);
            if (windowDpi > 0)
                dpiScale = windowDpi / (double)GetDpiForSystem();
            return CoverScale(videoWidth, videoHeight, screen.Bounds.Width * dpiScale, screen.Bounds.Height * dpiScale);
        }

        /// <summary>
        /// The larger of the two side ratios, so the video covers the target and is cropped on the
        /// other side: 1920×1080 on 1920×1200 gives 1.111. A zero size gives 0, which LibVLC takes
        /// as "fit to the window".
        /// </summary>
        public static double CoverScale(double videoWidth, double videoHeight, double targetWidth, double targetHeight)
        {
            if (videoWidth <= 0 || videoHeight <= 0 || targetWidth <= 0 || targetHeight <= 0)
                return 0;
            return Math.Max(targetWidth / videoWidth, targetHeight / videoHeight);
        }
    }
}
