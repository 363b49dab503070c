namespace Wallpaper.Enums
{
    /// <summary>
    /// 预览图的状态
    /// </summary>
    public enum PreviewObtainType
    {
        /// <summary>
        /// 未开始(不显示)
        /// </summary>
        NotObtained,

        /// <summary>
        /// 获取中(动画)
        /// </summary>
        Obtaining,

        /// <summary>
        /// 获取成功
        /// </summary>
        ObtainSucceed,

        /// <summary>
        /// 获取失败
        /// </summary>
        ObtainFail,

        /// <summary>
        /// 设置成功
        /// </summary>
        SetSucceed
    }
}
