using System.Runtime.InteropServices;

namespace Wallpaper.LibVlcRelated.Interface
{
    /// <summary>
    /// The Windows DesktopWallpaper COM class (CLSID_DesktopWallpaper). "new DesktopWallpaper()"
    /// creates it by its class id; cast the object to IDesktopWallpaper. Windows 8 and later only.
    /// </summary>
    [ComImport]
    [Guid("C2CF3110-460E-4fc1-B9D0-8A1C0C9CC4BD")]
    public class DesktopWallpaper
    {
    }
}
