using System;

namespace Wallpaper.Infrastructure.Enum
{
    /// <summary>
    /// Selects whether playback targets the live wallpaper or the lock screen.
    /// </summary>
    public enum LibVlcPlayType
    {
        LiveWallpaper=0,
        LockScreenWallpaper=1,
        VideoWallpaper=LiveWallpaper,
        /// <summary>
        /// Played while Windows shuts down, with no wallpaper behind it.
        /// </summary>
        SystemShutdown=2
    }
}
