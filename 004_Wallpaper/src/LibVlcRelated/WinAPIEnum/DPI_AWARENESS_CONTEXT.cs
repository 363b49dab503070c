/*
 * Awareness contexts held as the negative pseudo-handle values -1 to -3, plus 0.
 */
namespace Wallpaper.LibVlcRelated.WinAPIEnum
{
    public enum DPI_AWARENESS_CONTEXT
    {
        DPI_AWARENESS_CONTEXT_DEFAULT = 0,
        DPI_AWARENESS_CONTEXT_UNAWARE = -1,
        DPI_AWARENESS_CONTEXT_SYSTEM_AWARE = -2,
        DPI_AWARENESS_CONTEXT_PER_MONITOR_AWARE = -3
    }
}
