/*
 * Tests how a fresh AppManager registers sign-in and payment from a cloud config array that a
 * local listener serves. Only the entry whose Package and Platform match the AppConfig given in
 * the constructor is used. Its login configs choose the login provider and its pay configs choose
 * the pay types. The call returns false and registers no pay type when no entry matches, or when
 * the matching entry has no pay config.
 */
using System.Threading.Tasks;
using Torlavex.AccountAndPayInit;
using Torlavex.AppBase;
using Torlavex.AppBase.Account;
using Torlavex.AppBase.Pay;
using Torlavex.Models.App;
using Wallpaper.Tests.Support;
using Xunit;

namespace Wallpaper.Tests
{
    public class AccountAndPayInitTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test registers into its own
        /// AppManager and not into AppManager.Current.
        /// </summary>
        private readonly AppManager _app = new AppManager();

        public AccountAndPayInitTests()
        {
            // SetAppConfig marks the first run in the local store under the per-user data root.
            TempAppData.Use();
            _app.SetAppConfig(new AppConfig { AppInfo = new AppInfo { Package = "com.example.wallpaper", Platform = PublishPlatform.Official } });
        }

        /// <summary>
        /// Serves the given JSON as /login.json only while the call runs. The listener is disposed
        /// when this method returns.
        /// </summary>
        private async Task<bool> RegisterFrom(string configArray)
        {
            using var server = new LocalHttpServer();
            server.Routes["/login.json"] = configArray;
            return await _app.TryRegisterAccountAndPayWithCloudConfigAsync(server.BaseUrl + "login.json");
        }

        [Fact]
        public async Task MatchingEntryRegistersItsLoginAndPayProviders()
        {
            // The first entry has another package, so its Ali login and Ali pay must not appear in
            // the results below.
            bool ok = await RegisterFrom("[{\"Package\":\"com.example.other\",\"Platform\":\"Official\",\"AliLoginConfig\":{\"AppId\":\"x\"},\"AliPayConfig\":{\"AppId\":\"x\"}},"
                + "{\"Package\":\"com.example.wallpaper\",\"Platform\":\"Official\",\"EnabledTrialCodeLogin\":true,"
                + "\"WxLoginConfig\":{\"AppId\":\"wx-login\"},\"AliLoginConfig\":{\"AppId\":\"ali-login\"},\"WxPayConfig\":{\"AppId\":\"wx-pay\"}}]");

            Assert.True(ok);
            // Because WeChat and Ali login are both configured, they register as one combined
            // provider, "WxAli".
            Assert.Equal("WxAli", _app.Account.CurrentLoginProvider);
            var options = Assert.IsType<WxAliAccountOptions>(_app.Account.LoginProviders["WxAli"]);
            Assert.Equal("wx-login", options.WxConfig.AppId);
            Assert.Equal("ali-login", options.AliConfig.AppId);
            Assert.True(options.EnabledTrialCodeLogin);
            // Only WxPayConfig is present, so WxQrcode is the only pay type. EnabledUserTrialVip
            // is absent, which is why the trial stays off at the end.
            Assert.Equal(new[] { PayType.WxQrcode }, _app.Payment.GetAllPayTypes());
            Assert.Equal("wx-pay", ((WxQrcodePayConfig)_app.Payment.PayProviders[PayType.WxQrcode]).AppId);
            Assert.False(_app.Account.IsVipTrialEnabled);
        }

        [Fact]
        public async Task OfficialAccountLoginIsUsedOnlyWhenNoOtherLoginIsConfigured()
        {
            bool ok = await RegisterFrom("[{\"Package\":\"com.example.wallpaper\",\"Platform\":\"Official\",\"EnabledUserTrialVip\":true,"
                + "\"WxOfficialLoginConfig\":{\"AppId\":\"wx-official\"},\"AliPayConfig\":{\"AppId\":\"ali-pay\"}}]");

            Assert.True(ok);
            // With only WxOfficialLoginConfig given, the official-account login becomes the
            // current provider.
            Assert.Equal("WxOfficial", _app.Account.CurrentLoginProvider);
            Assert.Equal("wx-official", ((WxOfficialAccountOptions)_app.Account.LoginProviders["WxOfficial"]).Config.AppId);
            Assert.Equal(new[] { PayType.AliQrcode }, _app.Payment.GetAllPayTypes());
            Assert.True(_app.Account.IsVipTrialEnabled);
        }

        [Fact]
        public async Task NoEntryForThisPackageAndPlatformFails()
        {
            // The package matches but the platform is "Huawei", while the app is Official, so even
            // full WeChat configs are ignored.
            bool ok = await RegisterFrom("[{\"Package\":\"com.example.wallpaper\",\"Platform\":\"Huawei\",\"WxLoginConfig\":{},\"WxPayConfig\":{}}]");

            Assert.False(ok);
            Assert.Null(_app.Account.CurrentLoginProvider);
            Assert.Empty(_app.Payment.GetAllPayTypes());
        }

        [Fact]
        public async Task EntryWithLoginButNoPayProviderFails()
        {
            bool ok = await RegisterFrom("[{\"Package\":\"com.example.wallpaper\",\"Platform\":\"Official\",\"EnabledUserTrialVip\":true,\"WxLoginConfig\":{\"AppId\":\"wx-login\"}}]");

            Assert.False(ok);
            Assert.Empty(_app.Payment.GetAllPayTypes());
            // EnabledUserTrialVip is true in this entry, but it is not applied when the entry has
            // no pay config.
            Assert.False(_app.Account.IsVipTrialEnabled);
        }
    }
}
