// Stand-in for the maker's library (Torlavex.Models.App): goods, VIP and account kinds, login states.
namespace Torlavex.Models.App
{
    public class GoodsInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public decimal OrgPrice { get; set; }
        public string Desc1 { get; set; }
        public string Desc2 { get; set; }
        public bool Recommended { get; set; }
        public VipType VipType { get; set; }
    }

    public enum VipType
    {
        None,
        OneMonth,
        Quarter,
        OneYear,
        TwoYear,
        Permanent,
        Monthly,
        Quarterly,
        Annual,
        Biennial,
        Three,
        MonthVip,
        YearVip,
        TwoYearVip,
        MicrosoftVip,
        七天vip,
        月度,
        季度,
        年度,
        永久,
    }

    public enum AccountType
    {
        None,
        七天会员,
        VipType242,
    }

    public enum LoginState
    {
        LoggedOut,
        Logged,
        LoginSuccess,
        Logout,
    }

    public static class PublishPlatformEx
    {
        /// <summary>The channel's name, as shown after the payment text.</summary>
        public static string GetPaymentSuffix(PublishPlatform platform) => platform.ToString();
    }
}
