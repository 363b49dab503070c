/*
 * Wallpaper fit modes for SetPosition and GetPosition, numbered from 0 (center) to 5 (span).
 */
namespace Wallpaper.LibVlcRelated.WinAPIEnum
{
    public enum DesktopWallpaperPosition
    {
        DWPOS_CENTER,
        DWPOS_TILE,
        DWPOS_STRETCH,
        DWPOS_FIT,
        DWPOS_FILL,
        DWPOS_SPAN
    }
}
