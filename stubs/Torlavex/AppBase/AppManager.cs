// Stand-in for the maker's library (Torlavex.AppBase): the application object that holds the app's
// identity and its account, payment, data, analysis and A/B managers.
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using Torlavex.Analysis;
using Torlavex.AppBase.Account;
using Torlavex.AppBase.Data;
using Torlavex.AppBase.Pay;
using Torlavex.Common.TorlavexDev;
using Torlavex.Models.App;
using Torlavex.Server.Models;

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
        public DataManager DataManager => Ioc.Data ??= new DataManager();
        public AnalysisManager Analysis { get; } = new AnalysisManager();
        public AppABTest ABTest { get; } = new AppABTest();
        public ServerAppConfig ServerAppConfig => new ServerAppConfig();
        public ServiceQrcodeType ServiceQrcodeType { get; set; }

        /// <summary>True when SetAppConfig found no mark of an earlier run in the local store.</summary>
        public bool IsFirstRun { get; private set; }

        public void SetAppConfig(AppConfig config)
        {
            AppConfig = config;
            IsFirstRun = !DataManager.LocalStore.TryGet("Torlavex.HasRun", out bool _);
            DataManager.LocalStore.Set("Torlavex.HasRun", true);
        }

        /// <summary>Analytics is a service that is not here: there is nothing to set up.</summary>
        public Task InitAnalysisAsync(AnalysisInitConfig config) => Task.CompletedTask;

        // The maker's feedback, complaint and developer windows are services that are not rebuilt.
        public void OpenFeedbackWindow(Window owner) => Logger.Info("feedback window is not available", nameof(OpenFeedbackWindow));
        public void OpenComplaintsWindow(Window owner) => Logger.Info("complaints window is not available", nameof(OpenComplaintsWindow));
        public void OpenDevWindow() => Logger.Info("developer window is not available", nameof(OpenDevWindow));
    }

    public class AppConfig
    {
        public AppInfo AppInfo { get; set; } = new AppInfo();
        public ABTestConfig ABTestConfig { get; set; }
        public string SemInstallerNameFile { get; set; }
        public string SemApiConfigUrl { get; set; }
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

    public class ABTestConfig
    {
        public string DownloadUrl { get; set; }
    }

    public class AnalysisInitConfig
    {
        public Dictionary<string, object> AnalysisUserInfo { get; set; }
    }

    public enum ServiceQrcodeType
    {
        Default,
        JiaQiLa,
    }

    /// <summary>The maker's A/B roles. No role is assigned here, so every IsRole check is false.</summary>
    public class AppABTest
    {
        public bool IsRole(string experiment, string role) => false;
    }

    /// <summary>The managers the app registered; AppManager makes plain ones when none is registered.</summary>
    public class AppIoc
    {
        internal AccountManager Account;
        internal PaymentManager Payment;
        internal DataManager Data;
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

        public static AppIoc RegisterDataManager<T>(this AppIoc ioc) where T : DataManager, new()
        {
            ioc.Data = new T();
            return ioc;
        }
    }

    public static class StoreEx
    {
        public static bool TryGet<T>(this LocalStore store, string key, out T value) => store.TryRead(key, out value);
    }
}
