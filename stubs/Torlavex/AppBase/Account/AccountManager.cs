// Stand-in for the maker's library (Torlavex.AppBase.Account): the sign-in service. It keeps the
// login providers the app registers and the one it uses; nobody is ever signed in here.
using System;
using System.Collections.Generic;

namespace Torlavex.AppBase.Account
{
    public class AccountManager
    {
        /// <summary>Registered login providers by name ("WxAli", "Wx", "Ali", "WxOfficial", ...) with their options.</summary>
        public Dictionary<string, object> LoginProviders { get; } = new Dictionary<string, object>();

        /// <summary>The name of the registered login provider in use, or null.</summary>
        public string CurrentLoginProvider { get; private set; }

        public bool IsVipTrialEnabled { get; internal set; }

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

    public static class TrialCodeAccountEx
    {
        /// <summary>Turns on the offer of a trial; it makes no one VIP.</summary>
        public static void EnabledVipTrial(this AccountManager account) => account.IsVipTrialEnabled = true;
    }
}
