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
        /// 待领取（同 NotClaimed）
        /// </summary>
        GettingCoupons = NotClaimed,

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
