namespace Wallpaper.Enums
{
    /// <summary>
    /// 任务栏位置
    /// </summary>
    public enum TaskBarPosition
    {
        /// <summary>
        /// Left is the zero value, so an unset position means Left.
        /// </summary>
        Left,
        Center
    }
}
