namespace Wallpaper.Models
{
    /// <summary>
    /// Play state of the desktop wallpaper, shared by all wallpapers through Wallpaper.PlayStatus.
    /// NormalOperation is the value before anything has been set or paused.
    /// </summary>
    public enum WallpaperPlayStatus
    {
        /// <summary>正常运行</summary>
        NormalOperation,

        /// <summary>播放中</summary>
        Playing,

        /// <summary>自动暂停（如全屏程序运行时）</summary>
        AutoPause,

        /// <summary>手动暂停</summary>
        ManulPause,

        /// <summary>已设置，不需要再恢复播放</summary>
        Setted
    }
}
