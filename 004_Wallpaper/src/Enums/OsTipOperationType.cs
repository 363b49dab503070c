namespace Wallpaper.Enums
{
    /// <summary>
    /// 系统提示弹窗底部按钮操作
    /// </summary>
    public enum OsTipOperationType
    {
        /// <summary>
        /// 无操作
        /// </summary>
        None,

        /// <summary>
        /// 跳转开通会员
        /// </summary>
        Vip
    }
}
