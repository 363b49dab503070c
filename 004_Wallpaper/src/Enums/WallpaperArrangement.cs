namespace Wallpaper.Enums
{
    /// <summary>
    /// 壁纸展示方式
    /// </summary>
    public enum WallpaperArrangement
    {
        /// <summary>
        /// 每个屏幕独立（默认）
        /// </summary>
        PerScreen,

        /// <summary>所有屏幕复制模式</summary>
        Duplicate
    }
}
