/*
 * Slideshow status bits returned by GetStatus; several may be set together.
 */
namespace Wallpaper.LibVlcRelated.WinAPIEnum
{
    public enum DesktopSlideshowState
    {
        DSS_ENABLED = 0x01,
        DSS_SLIDESHOW = 0x02,
        DSS_DISABLED_BY_REMOTE_SESSION = 0x04
    }
}
