namespace Wallpaper.Enums
{
    /// <summary>
    /// UET点位上传事件枚举
    /// </summary>
    public enum BingUetMsgTypeEnum
    {
        /// <summary>
        /// 登录
        /// </summary>
        Login,

        /// <summary>
        /// 软件激活
        /// </summary>
        Activation,

        /// <summary>
        /// 内购
        /// </summary>
        Purchase,

        /// <summary>
        /// 自定义事件
        /// </summary>
        Custom
    }
}
