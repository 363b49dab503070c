/*
 * Win32 DPI awareness levels; INVALID is -1 and the rest count up from 0.
 */
namespace Wallpaper.LibVlcRelated.WinAPIEnum
{
    public enum DPI_AWARENESS
    {
        DPI_AWARENESS_INVALID = -1,
        DPI_AWARENESS_UNAWARE,
        DPI_AWARENESS_SYSTEM_AWARE,
        DPI_AWARENESS_PER_MONITOR_AWARE
    }
}
