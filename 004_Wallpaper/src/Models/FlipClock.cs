/*
 * Declares an internal class with no members, so it holds no state.
 */
namespace Wallpaper.Models
{
    class FlipClock
    {
    }
}
