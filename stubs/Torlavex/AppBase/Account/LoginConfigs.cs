// Stand-in for the maker's library (Torlavex.AppBase.Account.ViewModels): the QR-code login configs.
namespace Torlavex.AppBase.Account.ViewModels
{
    public class WxQrcodeLoginConfig
    {
        public string AppId { get; set; }
    }

    public class AliQrcodeLoginConfig
    {
        public string AppId { get; set; }
    }
}
