namespace Wallpaper.Enums
{
    /// <summary>
    /// 任务栏样式
    /// </summary>
    public enum CheckTaskBarStyle
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 透明
        /// </summary>
        Transparent,

        /// <summary>
        /// 亚克力
        /// </summary>
        Acrylic
    }
}
