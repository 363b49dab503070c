/*
 * Three tick rendering modes; Base is 0 and so the default value.
 */
namespace Wallpaper.Controls
{
    public enum TickRenderMode
    {
        Base,
        AutoShowOnMouseMove,
        FixedTicksOnMouseOver,
    }
}
