namespace Wallpaper.Enums
{
    /// <summary>
    /// Medium comes first, so it is the zero default rather than Small.
    /// </summary>
    public enum ClockSizeType
    {
        /// <summary>
        /// 中
        /// </summary>
        Medium,

        /// <summary>
        /// 大
        /// </summary>
        Big,

        /// <summary>
        /// 小
        /// </summary>
        Small
    }
}
