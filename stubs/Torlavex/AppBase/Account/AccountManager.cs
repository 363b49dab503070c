// Stand-in for the maker's library (Torlavex.AppBase.Account): the sign-in service. It keeps the
// login providers the app registers and the one it uses; nobody is ever signed in here and nobody
// is VIP.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using Torlavex.AppBase.Account.Models;
using Torlavex.Models.App;

namespace Torlavex.AppBase.Account
{
    public partial class AccountManager
    {
        /// <summary>Registered login providers by name ("WxAli", "Wx", "Ali", "WxOfficial", ...) with their options.</summary>
        public Dictionary<string, object> LoginProviders { get; } = new Dictionary<string, object>();

        /// <summary>The name of the registered login provider in use, or null.</summary>
        public string CurrentLoginProvider { get; private set; }

        public bool IsVipTrialEnabled { get; internal set; }

        /// <summary>The signed-in user; here always the signed-out user, who is not VIP.</summary>
        public UserInfo User { get; } = new UserInfo();
        public LoginState LoginState { get; private set; } = LoginState.LoggedOut;
        public bool IsLogin => LoginState == LoginState.Logged || LoginState == LoginState.LoginSuccess;

        public event EventHandler LoginStateChanged;
        public event EventHandler UserChanged;
        public event EventHandler<UserChangingEventArgs> UserChanging;

        /// <summary>The maker's login window is not rebuilt: no one signs in.</summary>
        public Task<bool> LoginAsync(Window owner = null) => Task.FromResult(false);

        public Task LogoutAsync()
        {
            LoginState = LoginState.LoggedOut;
            LoginStateChanged?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }

        /// <summary>Trial codes are checked by the maker's service, which is not here: no code is accepted.</summary>
        public Task<bool> UseVipTrialCodeAsync(string code) => Task.FromResult(false);

        internal void Register(string name, object options) => LoginProviders[name] = options;

        internal void Use(string name)
        {
            if (!LoginProviders.ContainsKey(name))
            {
                throw new InvalidOperationException("login provider not registered: " + name);
            }
            CurrentLoginProvider = name;
        }
    }

    public class UserChangingEventArgs : EventArgs
    {
    }

    public class WxAccountOptions
    {
        public Torlavex.AppBase.Account.ViewModels.WxQrcodeLoginConfig WxConfig { get; set; }
        public bool EnabledTrialCodeLogin { get; set; }
    }

    public class AliAccountOptions
    {
        public Torlavex.AppBase.Account.ViewModels.AliQrcodeLoginConfig AliConfig { get; set; }
        public bool EnabledTrialCodeLogin { get; set; }
    }

    public class WxAliAccountOptions
    {
        public Torlavex.AppBase.Account.ViewModels.WxQrcodeLoginConfig WxConfig { get; set; }
        public Torlavex.AppBase.Account.ViewModels.AliQrcodeLoginConfig AliConfig { get; set; }
        public bool EnabledTrialCodeLogin { get; set; }
    }

    public class WxOfficialAccountOptions
    {
        public WxOfficialQrcodeLoginConfig Config { get; set; }
        public bool EnabledTrialCodeLogin { get; set; }
    }

    public class WxOfficialQrcodeLoginConfig
    {
        public string AppId { get; set; }
    }

    public static class WxAliAccountEx
    {
        public static void RegisterWxAliAccount(this AccountManager account, Action<WxAliAccountOptions> options = null)
            => account.Register("WxAli", Build(options));
        public static void UseWxAliAccount(this AccountManager account) => account.Use("WxAli");

        public static void RegisterWxAccount(this AccountManager account, Action<WxAccountOptions> options = null)
            => account.Register("Wx", Build(options));
        public static void UseWxAccount(this AccountManager account) => account.Use("Wx");

        public static void RegisterAliAccount(this AccountManager account, Action<AliAccountOptions> options = null)
            => account.Register("Ali", Build(options));
        public static void UseAliAccount(this AccountManager account) => account.Use("Ali");

        internal static T Build<T>(Action<T> options) where T : new()
        {
            var value = new T();
            options?.Invoke(value);
            return value;
        }
    }

    public static class WxOfficialAccountEx
    {
        public static void RegisterWxOfficialAccount(this AccountManager account, Action<WxOfficialAccountOptions> options = null)
            => account.Register("WxOfficial", WxAliAccountEx.Build(options));
        public static void UseWxOfficialAccount(this AccountManager account) => account.Use("WxOfficial");
    }

    public static class TorlavexDeviceAccountEx
    {
        public static void RegisterTorlavexDeviceAccount(this AccountManager account) => account.Register("TorlavexDevice", null);

        /// <summary>There is no device account service here, so no device VIP info to use.</summary>
        public static void EnableUsingTorlavexDeviceVipInfo(this AccountManager account, bool enabled)
        {
        }

        /// <summary>There is no sign-in cache or device account service here: nobody is signed in.</summary>
        public static Task<bool> TryAutoLoginWithCacheOrTorlavexDeviceAsync(this AccountManager account) => Task.FromResult(false);
    }

    public static class AccountManagerEx
    {
        /// <summary>There is no sign-in cache here: nobody is signed in.</summary>
        public static Task<bool> TryAutoLoginAsync(this AccountManager account) => Task.FromResult(false);
    }

    public static class TrialCodeAccountEx
    {
        /// <summary>Turns on the offer of a trial; it makes no one VIP.</summary>
        public static void EnabledVipTrial(this AccountManager account) => account.IsVipTrialEnabled = true;
    }

    public static class DeleteAccountEx
    {
        /// <summary>Nobody is signed in, so there is no account to delete and no window to show.</summary>
        public static void OpenDeleteAccountTipWindow(this AccountManager account, Window owner)
        {
        }
    }

    public static class OrderEx
    {
        /// <summary>No order is ever paid here, so there is no order list to show.</summary>
        public static void OpenMyOrdersWindow(this AccountManager account, Window owner, FrameworkElement header)
        {
        }
    }
}
