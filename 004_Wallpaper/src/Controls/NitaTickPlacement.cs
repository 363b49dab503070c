/*
 * Four tick placements, one per side, Left (0) through Bottom (3).
 */
namespace Wallpaper.Controls
{
    public enum NitaTickPlacement
    {
        Left,
        Right,
        Top,
        Bottom,
    }
}
