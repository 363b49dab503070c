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
        Beautification=4,
        Static=Picture,
        StaticWallpaper=Picture,
        Image=Picture,
        Dynamic=Video,
        Animate=Video,
        Animated=Video,
        VideoWallpaper=Video,
        VideoNetwork=Video,
        WebPage=Web,
        WebWallpaper=Web,
        Beautify=Beautification,
        /// <summary>
        /// The customisation categories (themes, taskbar, cursor ...): the beautification page.
        /// </summary>
        Solution=Beautification,
        /// <summary>
        /// A presentation played as the wallpaper; set like a web page wallpaper.
        /// </summary>
        PowerPoint=5,
        /// <summary>
        /// The newest wallpapers, opened from the new-wallpaper notice.
        /// </summary>
        Latest=6
    }
}
