/*
 * Managed view of the Windows shell IDesktopWallpaper COM interface for per-monitor wallpaper,
 * background colour, fit position and slideshow. Monitor IDs come from GetMonitorDevicePathAt for
 * indices below GetMonitorDevicePathCount and are passed back to the calls that take a monitorID.
 * No member uses PreserveSig, so a failing HRESULT surfaces as an exception.
 */
using System;
using System.Runtime.InteropServices;
using Wallpaper.LibVlcRelated.WinAPIEnum;

namespace Wallpaper.LibVlcRelated.Interface
{
    /// <summary>
    /// Calls go by vtable slot, so the members must keep this exact order; moving one would call a
    /// different native method.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B92B56A9-8B55-4E14-9A89-0199BBB6F93B")]
    public interface IDesktopWallpaper
    {
        /// <summary>
        /// A null monitorID sets the image on every monitor.
        /// </summary>
        void SetWallpaper([MarshalAs(UnmanagedType.LPWStr)] string monitorID,
            [MarshalAs(UnmanagedType.LPWStr)] string wallpaper);

        [return: MarshalAs(UnmanagedType.LPWStr)]
        string GetWallpaper([MarshalAs(UnmanagedType.LPWStr)] string monitorID);

        [return: MarshalAs(UnmanagedType.LPWStr)]
        string GetMonitorDevicePathAt(uint monitorIndex);

        uint GetMonitorDevicePathCount();
        RECT GetMonitorRECT([MarshalAs(UnmanagedType.LPWStr)] string monitorID);
        void SetBackgroundColor([MarshalAs(UnmanagedType.U4)] uint color);

        [return: MarshalAs(UnmanagedType.U4)]
        uint GetBackgroundColor();

        void SetPosition([MarshalAs(UnmanagedType.I4)] DesktopWallpaperPosition position);

        [return: MarshalAs(UnmanagedType.I4)]
        DesktopWallpaperPosition GetPosition();

        void SetSlideshow(IntPtr items);
        IntPtr GetSlideshow();

        void SetSlideshowOptions(DesktopSlideshowOptions options, uint slideshowTick);

        void GetSlideshowOptions(out DesktopSlideshowOptions options, out uint slideshowTick);

        void AdvanceSlideshow([MarshalAs(UnmanagedType.LPWStr)] string monitorID,
            [MarshalAs(UnmanagedType.I4)] DesktopSlideshowDirection direction);

        DesktopSlideshowState GetStatus();
        void Enable([MarshalAs(UnmanagedType.Bool)] bool enable);
    }
}
