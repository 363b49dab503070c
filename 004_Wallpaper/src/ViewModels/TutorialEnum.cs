namespace Wallpaper.ViewModels
{
    /// <summary>
    /// Which tutorial the pendant tips window shows.
    /// </summary>
    public enum TutorialEnum
    {
        /// <summary>
        /// 首次使用
        /// </summary>
        FirstTime,

        /// <summary>
        /// 添加轮播
        /// </summary>
        AddingCarousels
    }
}
