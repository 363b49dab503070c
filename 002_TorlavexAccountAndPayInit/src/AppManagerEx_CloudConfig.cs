/*
 * Extends AppManager to set up login and payment from a remote JSON array. The array is fetched
 * over HTTP and the entry matching the app's package and platform is picked. Exactly one account
 * provider is then registered and activated, QR-code payments are registered, and a VIP trial is
 * optionally enabled. Login choice follows a fixed priority: Wx and Ali combined, then Wx, then
 * Ali, then Wx official. The Try variant wraps the whole sequence and turns any exception into
 * false.
 */
using Torlavex.AppBase;
using Torlavex.AppBase.Account;
using Torlavex.AppBase.Account.ViewModels;
using Torlavex.AppBase.Pay;
using Torlavex.Common.Utils;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Torlavex.AccountAndPayInit
{
    public static class AppManagerEx_CloudConfig
    {
        public static async Task RegisterAccountAndPayWithCloudConfigAsync(this AppManager appManager, string url)
        {
            // Because of ConfigureAwait(false), the registration calls below may run off the
            // caller's synchronization context.
            var data = await HttpClientFactory.Instance.Get().GetStringAsync(url).ConfigureAwait(false);
            var q = JsonConvert.DeserializeObject<AppAccountInitConfig[]>(data);
            // When several entries share a package and platform, the first one wins.
            var config = q.FirstOrDefault(p => p.Package == appManager.AppInfo.Package && p.Platform == appManager.AppInfo.Platform.ToString());
            if (config == null)
            {
                throw new Exception("configuration not found");
            }
            // When both QR login configs are present, the combined provider is used and
            // WxOfficialLoginConfig is ignored even if it is set.
            if (config.WxLoginConfig != null && config.AliLoginConfig != null)
            {
                appManager.Account.RegisterWxAliAccount(options =>
                {
                    options.WxConfig = config.WxLoginConfig;
                    options.AliConfig = config.AliLoginConfig;
                    options.EnabledTrialCodeLogin = config.EnabledTrialCodeLogin;
                });
                appManager.Account.UseWxAliAccount();
            }else if (config.WxLoginConfig != null)
            {
                appManager.Account.RegisterWxAccount(options =>
                {
                    options.WxConfig = config.WxLoginConfig;
                    options.EnabledTrialCodeLogin = config.EnabledTrialCodeLogin;
                });
                appManager.Account.UseWxAccount();
            }else if (config.AliLoginConfig != null)
            {
                appManager.Account.RegisterAliAccount(options =>
                {   
                    options.AliConfig = config.AliLoginConfig;
                    options.EnabledTrialCodeLogin = config.EnabledTrialCodeLogin;
                });
                appManager.Account.UseAliAccount();
            }else if(config.WxOfficialLoginConfig!=null)
            {
                appManager.Account.RegisterWxOfficialAccount(options =>
                {
                    options.Config = config.WxOfficialLoginConfig;
                    options.EnabledTrialCodeLogin = config.EnabledTrialCodeLogin;
                });
                appManager.Account.UseWxOfficialAccount();
            }
            else
            {
                // Reached only when all four login configs are null, so nothing has been
                // registered yet.
                throw new Exception("Login method configuration not found");
            }

            if (config.WxPayConfig != null)
            {
                appManager.Payment.RegisterWxQrcodePay(config.WxPayConfig);
            }
            if (config.AliPayConfig != null)
            {
                appManager.Payment.RegisterAliQrcodePay(config.AliPayConfig);
            }
            // This check runs after login registration, so a throw here leaves the account
            // provider registered.
            var q2 = appManager.Payment.GetAllPayTypes();
            if (q2 == null || q2.Length == 0)
            {
                throw new Exception("Pay method configuration not found");
            }
            // The VIP trial is enabled only after both the login and payment steps succeed.
            if (config.EnabledUserTrialVip)
            {
                appManager.Account.EnabledVipTrial();
            }
        }
        /// <summary>
        /// Catches every exception, including HTTP and JSON errors, and returns false with no
        /// detail; any registration already done is not undone.
        /// </summary>
        public static async Task<bool> TryRegisterAccountAndPayWithCloudConfigAsync(this AppManager appManager, string url)
        {
            try
            {
                await RegisterAccountAndPayWithCloudConfigAsync(appManager,url).ConfigureAwait(false);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
