namespace Wallpaper.Enums
{
    /// <summary>
    /// 系统类型
    /// </summary>
    public enum OsType
    {
        /// <summary>
        /// Win7
        /// </summary>
        Win7,

        /// <summary>
        /// Win10及以上
        /// </summary>
        Win10OrLater
    }
}
