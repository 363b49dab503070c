using System.Runtime.InteropServices;

namespace Wallpaper.LibVlcRelated
{
    /// <summary>
    /// Win32 RECT, as IDesktopWallpaper.GetMonitorRECT and GetWindowRect return it: edges in
    /// pixels, Right and Bottom exclusive.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
