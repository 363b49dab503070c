namespace Wallpaper.Enums
{
    /// <summary>
    /// 壁纸排序方式
    /// </summary>
    public enum WallpaperSortType
    {
        /// <summary>
        /// 综合
        /// </summary>
        Comprehensive,

        /// <summary>
        /// 热门
        /// </summary>
        Hot,

        /// <summary>
        /// 创建时间
        /// </summary>
        CreatTime
    }
}
