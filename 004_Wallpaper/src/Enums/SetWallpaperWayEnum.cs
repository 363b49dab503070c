namespace Wallpaper.Enums
{
    // 设置壁纸的方式
    public enum SetWallpaperWayEnum
    {
        /// <summary>
        /// 填充
        /// </summary>
        Model1,

        /// <summary>
        /// 适应
        /// </summary>
        Model2,

        /// <summary>
        /// 拉伸
        /// </summary>
        Model3
    }

}
