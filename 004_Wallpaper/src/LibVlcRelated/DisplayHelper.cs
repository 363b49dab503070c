using System;
using System.Runtime.InteropServices;
using Wallpaper.LibVlcRelated.WinAPIEnum;

namespace Wallpaper.LibVlcRelated
{
    /// <summary>
    /// 显示器信息：当前模式下的物理分辨率
    /// </summary>
    public class DisplayInfo
    {
        public int PhysicalWidth { get; set; }

        public int PhysicalHeight { get; set; }
    }

    /// <summary>
    /// Reads display adapters with EnumDisplayDevices and their current mode with
    /// EnumDisplaySettings. The mode is in physical pixels whatever the DPI scaling, unlike
    /// Screen.Bounds in a process that is not per-monitor DPI aware.
    /// </summary>
    public static class DisplayHelper
    {
        /// <summary>
        /// iModeNum value that asks EnumDisplaySettings for the mode in use now.
        /// </summary>
        private const int ENUM_CURRENT_SETTINGS = -1;

        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        private static extern bool EnumDisplayDevices(string lpDevice, uint iDevNum, ref DisplayDevice lpDisplayDevice, uint dwFlags);

        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        private static extern bool EnumDisplaySettings(string deviceName, int modeNum, ref DEVMODE devMode);

        /// <summary>
        /// ANSI DEVMODE, the display part of the union laid out flat. Only dmSize is read by the
        /// API and only dmPelsWidth and dmPelsHeight are used here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct DEVMODE
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;
            public int dmPositionX;
            public int dmPositionY;
            public int dmDisplayOrientation;
            public int dmDisplayFixedOutput;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;
            public int dmPanningWidth;
            public int dmPanningHeight;
        }

        /// <summary>
        /// deviceName is Screen.DeviceName, e.g. \\.\DISPLAY1, compared ignoring case. Returns null
        /// when no adapter attached to the desktop has that name or its mode cannot be read.
        /// </summary>
        public static DisplayInfo GetDisplayInfoByDeviceName(string deviceName)
        {
            if (string.IsNullOrEmpty(deviceName)) return null;
            try
            {
                var device = new DisplayDevice();
                device.cb = Marshal.SizeOf(typeof(DisplayDevice));
                for (uint i = 0; EnumDisplayDevices(null, i, ref device, 0); i++)
                {
                    if (device.StateFlags.HasFlag(DisplayDeviceStateFlags.AttachedToDesktop)
                        && string.Equals(device.DeviceName, deviceName, StringComparison.OrdinalIgnoreCase))
                    {
                        var mode = new DEVMODE();
                        mode.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
                        if (!EnumDisplaySettings(device.DeviceName, ENUM_CURRENT_SETTINGS, ref mode))
                            return null;
                        return new DisplayInfo
                        {
                            PhysicalWidth = mode.dmPelsWidth,
                            PhysicalHeight = mode.dmPelsHeight
                        };
                    }
                    device.cb = Marshal.SizeOf(typeof(DisplayDevice));
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
