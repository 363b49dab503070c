/*
 * Slideshow option bits; shuffle, 0x01, is the only one defined.
 */
namespace Wallpaper.LibVlcRelated.WinAPIEnum
{
    public enum DesktopSlideshowOptions
    {
        DSO_SHUFFLEIMAGES = 0x01
    }
}
