namespace Wallpaper.Enums
{
    /// <summary>
    /// 动态壁纸循环类型
    /// </summary>
    public enum CirculationType
    {
        /// <summary>
        /// 多视屏循环
        /// </summary>
        AutoCirculation,
        /// <summary>
        /// 单视屏循环
        /// </summary>
        SingleCirculation
    }
}
