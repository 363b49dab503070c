/*
 * Sequential struct mirroring the Win32 DISPLAY_DEVICE record; because no CharSet is given, its
 * strings marshal as ANSI fixed-length inline arrays.
 */
using System.Runtime.InteropServices;
using Wallpaper.LibVlcRelated.WinAPIEnum;

namespace Wallpaper.LibVlcRelated
{
    public struct DisplayDevice
    {
        /// <summary>
        /// Set this to Marshal.SizeOf(typeof(DisplayDevice)) before a call; the API reads it as the
        /// structure size.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)] public int cb;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DeviceName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string DeviceString;

        [MarshalAs(UnmanagedType.U4)] public DisplayDeviceStateFlags StateFlags;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string DeviceID;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string DeviceKey;
    }
}
