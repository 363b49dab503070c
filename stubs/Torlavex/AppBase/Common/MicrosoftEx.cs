// Stand-in for the maker's library (Torlavex.AppBase.Common): the Microsoft account and Store payment
// providers, kept like the other providers.
using Torlavex.AppBase.Account;
using Torlavex.AppBase.Pay;

namespace Torlavex.AppBase.Common
{
    public static class MicrosoftEx
    {
        public static void RegisterMicrosoftAccount(this AccountManager account) => account.Register("Microsoft", null);

        public static void UseMicrosoftAccount(this AccountManager account) => account.Use("Microsoft");

        public static void RegisterMicrosoftPay(this PaymentManager payment) => payment.PayProviders[PayType.Microsoft] = null;
    }
}
