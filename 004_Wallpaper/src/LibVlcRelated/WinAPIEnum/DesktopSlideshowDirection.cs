/*
 * Slideshow step direction for AdvanceSlideshow: forward is 0 and backward is 1.
 */
namespace Wallpaper.LibVlcRelated.WinAPIEnum
{
    public enum DesktopSlideshowDirection
    {
        DSD_FORWARD,
        DSD_BACKWARD
    }
}
