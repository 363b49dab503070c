// Stand-in for the maker's library (Torlavex.AppBase): the application object that holds the app's
// identity and its account and payment managers.
using Torlavex.AppBase.Account;
using Torlavex.AppBase.Pay;
using Torlavex.Models.App;

namespace Torlavex.AppBase
{
    public class AppManager
    {
        public static AppManager Current { get; } = new AppManager();

        public AppIoc Ioc { get; } = new AppIoc();
        public AppConfig AppConfig { get; private set; } = new AppConfig();
        public AppInfo AppInfo => AppConfig.AppInfo;
        public AccountManager Account => Ioc.Account ??= new AccountManager();
        public PaymentManager Payment => Ioc.Payment ??= new PaymentManager();

        public void SetAppConfig(AppConfig config)
        {
            AppConfig = config;
        }
    }

    public class AppConfig
    {
        public AppInfo AppInfo { get; set; } = new AppInfo();
    }

    public class AppInfo
    {
        public string AppIcon { get; set; }
        public string AppName { get; set; }
        public string Version { get; set; }
        public string Package { get; set; }
        public PublishPlatform Platform { get; set; }
        public string TorlavexApiKey { get; set; }
    }

    /// <summary>The managers the app registered; AppManager makes plain ones when none is registered.</summary>
    public class AppIoc
    {
        internal AccountManager Account;
        internal PaymentManager Payment;
    }

    public static class AppIocEx
    {
        public static AppIoc RegisterAccountManager<T>(this AppIoc ioc) where T : AccountManager, new()
        {
            ioc.Account = new T();
            return ioc;
        }

        public static AppIoc RegisterPaymentManager<T>(this AppIoc ioc) where T : PaymentManager, new()
        {
            ioc.Payment = new T();
            return ioc;
        }
    }
}
