using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ABTestManager;
using ABTestManager.Util;
using Torlavex.AccountAndPayInit;
using Torlavex.AppBase;
using Torlavex.AppBase.Pay;
using Wallpaper.Config;
using Wallpaper.Manager;
using Wallpaper.Tests.Support;
using Wallpaper.ViewModels.BuyVip;
using Xunit;

namespace Wallpaper.Tests
{
    /// <summary>
    /// Sign-in, payment and a VIP gate over the maker's stand-in (jobs 18 to 20, 23, 24). The A/B
    /// config and the cloud login config come from a listener on 127.0.0.1, named by the server
    /// settings "ABTest" and "ConfigStore". AccountInitManager.InitDataSource itself also names
    /// App, Application and window types, which cannot be compiled without WPF; the tests run the
    /// steps it takes before those, in its order.
    /// </summary>
    [Collection("AppManager.Current")]
    public class AccountVipTests : IDisposable
    {
        private readonly LocalHttpServer _server = new LocalHttpServer();

        public AccountVipTests()
        {
            TempAppData.Use();
            // The English title of the Evritra build needs no language dictionary.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Environment.SetEnvironmentVariable("WALLPAPER_SERVER_ABTEST", _server.BaseUrl + "ab/");
            Environment.SetEnvironmentVariable("WALLPAPER_SERVER_CONFIGSTORE", _server.BaseUrl + "config/");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WALLPAPER_SERVER_ABTEST", null);
            Environment.SetEnvironmentVariable("WALLPAPER_SERVER_CONFIGSTORE", null);
            _server.Dispose();
        }

        /// <summary>InitDataSource's first steps: the cloud config, then the channel's account and payment.</summary>
        private static async Task<bool> RegisterAccountAndPayment()
        {
            bool ret = await AppManager.Current.TryRegisterAccountAndPayWithCloudConfigAsync(AppConfigManager.ConfigStoreUrl + "Wallpaper_LoginConfig.json");
            await AccountInitManager.Instance.RegisterAccountWay(!ret);
            AccountInitManager.Instance.RegisterPaymentWay(!ret);
            return ret;
        }

        [Fact]
        public async Task StartUpTakesTheRoleAndTheCloudConfigFromTheirServers()
        {
            // A role once drawn is kept in its file: start without one.
            File.Delete(PathUtils.CreatUserRoleFilePath(ABTestRelated.EvritraIntermodalDeviceTest, ABTestRelated.userRoleFoderName));
            _server.Routes["/ab/Wallpaper_ABTest.json"] = "{\"EvritraIntermodalDeviceTest\":{\"isOpen\":\"1\",\"platforms\":[\"Evritra\"],\"ab_config\":[{\"b\":\"1\"}]}}";
            _server.Routes["/config/Wallpaper_LoginConfig.json"] = "[{\"Package\":\"" + AppConfigManager.PackageName + "\",\"Platform\":\"Evritra\","
                + "\"WxLoginConfig\":{\"AppId\":\"wx-login\"},\"WxPayConfig\":{\"AppId\":\"wx-pay\"}}]";

            AccountInitManager.Instance.SetAppConfig();
            bool fromCloud = await RegisterAccountAndPayment();

            Assert.Contains("/ab/Wallpaper_ABTest.json ", _server.Requests);
            Assert.Equal("b", ABTestAccountHelper.EvritraIntermodalDeviceTest);
            Assert.Equal(AppConfigManager.PackageName, AppManager.Current.AppInfo.Package);
            Assert.True(fromCloud);
            // Role "b" of the Evritra channel adds the device account beside the WeChat one in use.
            var account = AppManager.Current.Account;
            Assert.Equal(new[] { "TorlavexDevice", "Wx" }, account.LoginProviders.Keys.OrderBy(k => k));
            Assert.Equal("Wx", account.CurrentLoginProvider);
            // The cloud config's WeChat payment, and the channel's own.
            Assert.Equal(new[] { PayType.WxQrcode, PayType.EvritraQrcode }, AppManager.Current.Payment.GetAllPayTypes().OrderBy(p => p));
            Assert.False(account.IsLogin);
            Assert.False(account.User.IsVip);
        }

        [Fact]
        public async Task WithoutACloudConfigOnlyTheChannelsAccountAndPaymentAreRegistered()
        {
            // The listener has no login config: its download answers 404.
            AccountInitManager.Instance.SetAppConfig();
            bool fromCloud = await RegisterAccountAndPayment();

            Assert.False(fromCloud);
            Assert.Contains("/config/Wallpaper_LoginConfig.json ", _server.Requests);
            Assert.Equal("Wx", AppManager.Current.Account.CurrentLoginProvider);
            Assert.Equal(new[] { PayType.EvritraQrcode }, AppManager.Current.Payment.GetAllPayTypes());
        }

        [Fact]
        public void RetainOfferIsForUnpaidUsersAndNotForAUserTheTestMadeVip()
        {
            AccountInitManager.Instance.SetAppConfig();
            var user = AppManager.Current.Account.User;
            Assert.False(user.IsVip);
            Assert.True(new PromotionPopup1ViewModel().CanOpen);

            try
            {
                // Only a test can do this: UserInfo's setter is internal to the stand-in.
                user.IsVip = true;
                Assert.False(new PromotionPopup1ViewModel().CanOpen);
            }
            finally
            {
                user.IsVip = false;
            }
        }
    }
}
