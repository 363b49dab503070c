namespace Wallpaper.Enums
{
    /// <summary>
    /// 优惠券购买状态
    /// </summary>
    public enum CouponState
    {
        /// <summary>
        /// 未领取
        /// </summary>
        NotClaimed,

        /// <summary>
        /// 已领取
        /// </summary>
        ReceivedAlready,

        /// <summary>
        /// 已过期
        /// </summary>
        Expired
    }
}
