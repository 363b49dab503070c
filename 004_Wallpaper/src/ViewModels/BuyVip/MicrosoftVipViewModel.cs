/*
 * Backs the window that sells wallpaper memberships through the store. LoadGoodsAsync fetches the
 * three fixed product ids, orders them from highest to lowest price, flags MicrosoftVip items as
 * recommended and preselects the first, and falls back to ShowDemoGoods on any exception.
 * BuySelectedCommand turns the chosen item into an OrderInfo for the payment service. CanOpen
 * keeps permanent members from opening the window.
 */
using GalaSoft.MvvmLight.Command;
using Torlavex.AppBase;
using Torlavex.AppBase.Pay;
using Torlavex.Models.App;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Torlavex.UI.Mvvm;
using Torlavex.Analysis;
using Torlavex.AppBase.Common;

namespace Wallpaper.ViewModels.BuyVip
{
    /// <summary>
    /// 购买壁纸会员窗口视图模型
    /// </summary>
    public class MicrosoftVipViewModel : GoodsWindowVm
    {
        [ObservableObject]
        public ICommand BuySelectedCommand { get; private set; }
        [ObservableObject]
        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// 初始化实例
        /// </summary>
        public MicrosoftVipViewModel()
        {
            BuySelectedCommand = new RelayCommand<GoodsInfo>(BuySelected);
            CloseCommand = new RelayCommand(Close);
        }

        /// <summary>
        /// 是否可以显示商品窗口
        /// </summary>
        public override bool CanOpen
        {
            get
            {
                // Only the permanent flag is checked, so users with a time-limited membership can
                // still open the window.
                return !AppManager.Current.Account.User.IsPermanentVip;
            }
        }

        /// <summary>
        /// 异步加载壁纸会员商品列表
        /// </summary>
        protected override async Task LoadGoodsAsync()
        {
            IsGoodsLoading = true;

            try
            {
                var goods = await AppManager.Current.Payment.GetGoodsByIdsAsync(GetItemPriceById());
                // Sorting before filling makes the preselected first item the most expensive:
                // prices 9, 88 and 199 become 199, 88, 9, and 199 is selected.
                goods = goods.OrderByDescending(p => p.Price).ToArray();
                // Cleared first so a repeated load replaces the list instead of appending to it.
                GoodsCollection.Clear();
                foreach (var item in goods)
                {
                    if (item.VipType == VipType.MicrosoftVip)
                    {
                        item.Recommended = true;
                    }
                    GoodsCollection.Add(item);
                }
                SelectedGoods = GoodsCollection.FirstOrDefault();
            }
            catch
            {
                ShowDemoGoods();
            }

            // Reached after both the normal path and the fallback, so the loading flag is reset
            // either way.
            IsGoodsLoading = false;
        }

        protected string[] GetItemPriceById()
        {
            //墙纸月，年，永久
            return new string[] { "9NFLWTZ3733M", "9NWTBRMV2S5C", "9P34TMHSKMNJ" };
        }

        /// <summary>
        /// 购买会员
        /// </summary>
        private void BuySelected(Torlavex.Models.App.GoodsInfo selectedGoods)
        {
            // A null command parameter keeps the current selection, so the command also works
            // without a bound item.
            if (selectedGoods != null)
            {
                SelectedGoods = selectedGoods;
            }

            // Nothing is opened when there is no selection or its id is blank.
            if (!string.IsNullOrWhiteSpace(SelectedGoods?.Id))
            {
                AppManager.Current.Payment.OpenPayWindowAsync(new OrderInfo
                {
                    PayType = PayType.FreeCode,
                    GoodsId = SelectedGoods.Id,
                    Price = SelectedGoods.Price,
                });
            }
        }

        /// <summary>
        /// 关闭本窗口
        /// </summary>
        private void Close()
        {
            Window?.Close();
        }
    }
}
