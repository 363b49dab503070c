// Stand-in for the maker's library (Torlavex.AppBase.Pay): the payment service. It keeps the pay
// providers the app registers; no order is ever paid here.
using System.Collections.Generic;
using System.Linq;

namespace Torlavex.AppBase.Pay
{
    public enum PayType
    {
        WxQrcode,
        AliQrcode,
        Microsoft,
        EvritraQrcode,
        FreeCode,
    }

    public class PaymentManager
    {
        /// <summary>Registered pay providers with the config each was given.</summary>
        public Dictionary<PayType, object> PayProviders { get; } = new Dictionary<PayType, object>();

        public PayType[] GetAllPayTypes() => PayProviders.Keys.ToArray();
    }

    public class WxQrcodePayConfig
    {
        public string AppId { get; set; }
    }

    public class AliQrcodePayConfig
    {
        public string AppId { get; set; }
    }

    public static class WxPayEx
    {
        public static void RegisterWxQrcodePay(this PaymentManager payment, WxQrcodePayConfig config)
            => payment.PayProviders[PayType.WxQrcode] = config;
    }

    public static class AliQrcodePayEx
    {
        public static void RegisterAliQrcodePay(this PaymentManager payment, AliQrcodePayConfig config)
            => payment.PayProviders[PayType.AliQrcode] = config;
    }
}
