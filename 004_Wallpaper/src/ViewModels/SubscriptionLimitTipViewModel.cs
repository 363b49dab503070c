/*
 * View model for the subscription limit tip dialog. Closing sets Result to 0 and invokes
 * CloseAction. The buy command opens the VIP purchase view and neither closes the dialog nor sets
 * Result.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Tools.Extension;
using Wallpaper.Enums;
using Wallpaper.Views.Dialog;
using Wallpaper.Tool;
using Wallpaper.Helpers;

namespace Wallpaper.ViewModels
{
    /// <summary>
    /// 订阅机制提示窗口ViewModel
    /// </summary>
    public class SubscriptionLimitTipViewModel : ViewModelBase, IDialogResultable<int>
    {
        public SubscriptionLimitTipViewModel()
        {
            CloseCommand = new RelayCommand(Close);
            BuyVipCommand = new RelayCommand(BuyVip);
        }

        #region 属性

        RelayCommand _CloseCommand;
        public RelayCommand CloseCommand
        {
            get => _CloseCommand;
            set => Set(ref _CloseCommand, value);
        }

        RelayCommand _BuyVipCommand;
        public RelayCommand BuyVipCommand
        {
            get => _BuyVipCommand;
            set => Set(ref _BuyVipCommand, value);
        }

        int _Result;
        public int Result
        {
            get => _Result;
            set => Set(ref _Result, value);
        }
        
        Action _CloseAction;
        public Action CloseAction
        {
            get => _CloseAction;
            set => Set(ref _CloseAction, value);
        }

        #endregion

        private void Close()
        {
            // Result is set before CloseAction, so a caller awaiting GetResultAsync<int> reads 0
            // after a plain close.
            Result = 0;
            CloseAction?.Invoke();
        }

        private async void BuyVip()
        {
            // Passes a label naming where the request came from to ShowVipView; this dialog stays
            // open underneath because CloseAction is not invoked.
            Wallpaper.ViewModels.BuyVip.PayHelper.Instance.ShowVipView("设置订阅");
        }
    }
}
