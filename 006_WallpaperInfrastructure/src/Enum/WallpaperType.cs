using System;

namespace Wallpaper.Infrastructure.Enum
{
    /// <summary>
    /// Beautification marks customisation items described by BeautificationType rather than a
    /// playable wallpaper.
    /// </summary>
    public enum WallpaperType
    {
        Picture=0,
        Video=1,
        Web=2,
        Exe=3,
        Beautification=4
    }
}
