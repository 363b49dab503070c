// Stand-in for the maker's library (Torlavex.AppBase.Pay): the payment service. It keeps the pay
// providers and goods windows the app hands it; it offers no goods and no order is ever paid here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Torlavex.Models.App;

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

    public enum PayState
    {
        Waiting,
        Success,
    }

    public class PaymentManager
    {
        private Type _goodsWindowType;
        private Type _goodsVmType;

        /// <summary>Registered pay providers with the config each was given.</summary>
        public Dictionary<PayType, object> PayProviders { get; } = new Dictionary<PayType, object>();

        public event EventHandler<PayArgs> PayEvent;
        public event EventHandler<GoodsWindowLoadEventArgs> GoodsWindowLoading;
        public event EventHandler<GoodsWindowLoadEventArgs> GoodsWindowLoaded;
        public event EventHandler<GoodsWindowClosedEventArgs> GoodsWindowClosed;

        public PayType[] GetAllPayTypes() => PayProviders.Keys.ToArray();

        /// <summary>The goods service is not here: no goods are offered.</summary>
        public Task<GoodsInfo[]> GetGoodsByIdsAsync(string[] ids) => Task.FromResult(new GoodsInfo[0]);

        public Task<QrcodeOrder> CreateQrcodeOrderAsync(OrderInfo order, Window owner) => Task.FromResult(new QrcodeOrder());

        public Task OpenPayWindowAsync(OrderInfo order) => Task.CompletedTask;

        /// <summary>Nothing to query: no order is ever paid, so PayEvent never reports a payment.</summary>
        public void AutoQueryQrcodePayState()
        {
        }

        public void RegisterGoodsWindow(Type windowType, Type viewModelType)
        {
            _goodsWindowType = windowType;
            _goodsVmType = viewModelType;
        }

        public void OpenGoodsWindow(Window owner, string source) => OpenCustomGoodsWindow(_goodsWindowType, _goodsVmType, owner, source);

        /// <summary>Shows the goods window with its view model, as a dialog, when the view model allows it.</summary>
        public void OpenCustomGoodsWindow(Type windowType, Type viewModelType, Window owner, string source)
        {
            if (windowType == null || viewModelType == null)
            {
                return;
            }
            var vm = (GoodsWindowVm)Activator.CreateInstance(viewModelType);
            if (!vm.CanOpen)
            {
                return;
            }
            var window = (Window)Activator.CreateInstance(windowType);
            vm.Window = window;
            window.DataContext = vm;
            var mainWindow = Application.Current?.MainWindow;
            window.Owner = owner ?? (mainWindow != null && mainWindow != window && mainWindow.IsLoaded ? mainWindow : null);
            var args = new GoodsWindowLoadEventArgs { Window = window };
            GoodsWindowLoading?.Invoke(this, args);
            window.Loaded += async (s, e) =>
            {
                await vm.LoadAsync(GetAllPayTypes());
                GoodsWindowLoaded?.Invoke(this, args);
            };
            window.Closed += (s, e) => GoodsWindowClosed?.Invoke(this, new GoodsWindowClosedEventArgs { Window = window, PaySuccess = false });
            window.ShowDialog();
        }
    }

    public class OrderInfo
    {
        public string GoodsId { get; set; }
        public PayType PayType { get; set; }
        public decimal Price { get; set; }
    }

    /// <summary>An order waiting for a payment that never comes; there is no payment QR code to show.</summary>
    public class QrcodeOrder
    {
        public ImageSource QrcodeImage { get; set; }
    }

    public class PayTypeInfo
    {
        public PayType PayType { get; set; }
        public bool Disabled { get; set; }
    }

    public class PayArgs : EventArgs
    {
        public PayState PayState { get; set; }
        public GoodsInfo GoodsInfo { get; set; }
    }

    public class GoodsWindowLoadEventArgs : EventArgs
    {
        public Window Window { get; set; }
    }

    public class GoodsWindowClosedEventArgs : EventArgs
    {
        public Window Window { get; set; }
        public bool PaySuccess { get; set; }
    }

    public class WxQrcodePayConfig
    {
        public string AppId { get; set; }
    }

    public class AliQrcodePayConfig
    {
        public string AppId { get; set; }
    }

    public class EvritraPayConfig
    {
        public long AppId { get; set; }
        public long MchId { get; set; }
        public string Key { get; set; }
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

    public static class EvritraQrcodePayV1Ex
    {
        public static void RegisterEvritraQrcodePayV1_Device(this PaymentManager payment, EvritraPayConfig config)
            => payment.PayProviders[PayType.EvritraQrcode] = config;
    }
}
