/*
 * Two carousel step directions: Next is 0, the default, and Last is 1.
 */
namespace Wallpaper.Controls
{
    public enum CarouselType
    {
        Next,
        Last,
    }
}
