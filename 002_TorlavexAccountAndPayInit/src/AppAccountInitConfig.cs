/*
 * One cloud-configuration entry, read from a JSON array, that chooses the login and QR-code
 * payment setups for a single package and platform.
 */
using Torlavex.AppBase.Account;
using Torlavex.AppBase.Account.ViewModels;
using Torlavex.AppBase.Pay;

namespace Torlavex.AccountAndPayInit
{
    public class AppAccountInitConfig
    {
        public string Package { get; set; }
        /// <summary>
        /// Compared with AppInfo.Platform.ToString(), so the text must match that string exactly.
        /// </summary>
        public string Platform { get; set; }
        public bool EnabledTrialCodeLogin { get; set; }
        public bool EnabledUserTrialVip { get; set; }
        public WxQrcodeLoginConfig WxLoginConfig { get; set; }
        public AliQrcodeLoginConfig AliLoginConfig { get; set; }
        public WxOfficialQrcodeLoginConfig WxOfficialLoginConfig { get; set; }
        public WxQrcodePayConfig WxPayConfig { get; set; }
        public AliQrcodePayConfig AliPayConfig { get; set; }
    }
}
