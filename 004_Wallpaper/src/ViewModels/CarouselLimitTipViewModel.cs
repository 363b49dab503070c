/*
 * Backs a tip dialog that offers two commands: closing it or opening the VIP view. It implements
 * HandyControl's IDialogResultable<int>, so whoever shows the dialog reads Result and supplies
 * CloseAction. Closing sets Result to 0 before calling that action. Each property setter returns
 * early on an unchanged value and otherwise raises a change notification.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Tools.Extension;

namespace Wallpaper.ViewModels
{
    public class CarouselLimitTipViewModel : ViewModelBase, IDialogResultable<int>
    {
        private RelayCommand _closeCommand;
        private RelayCommand _buyVipCommand;
        private string _wallpaperName;
        private string _wallpaperGuid;
        private int _result;
        /// <summary>
        /// Supplied by whoever shows the dialog; while it is null, Close only resets Result.
        /// </summary>
        private Action _closeAction;

        public RelayCommand CloseCommand
        {
            get => _closeCommand;
            set
            {
                if (Equals(_closeCommand, value)) return;
                _closeCommand = value;
                RaisePropertyChanged(nameof(CloseCommand));
            }
        }

        public RelayCommand BuyVipCommand
        {
            get => _buyVipCommand;
            set
            {
                if (Equals(_buyVipCommand, value)) return;
                _buyVipCommand = value;
                RaisePropertyChanged(nameof(BuyVipCommand));
            }
        }

        public string WallpaperName
        {
            get => _wallpaperName;
            set
            {
                // Ordinal comparison, so values that differ only by case count as a change and
                // raise a notification.
                if (string.Equals(_wallpaperName, value, StringComparison.Ordinal)) return;
                _wallpaperName = value;
                RaisePropertyChanged(nameof(WallpaperName));
            }
        }

        public string WallpaperGuid
        {
            get => _wallpaperGuid;
            set
            {
                if (string.Equals(_wallpaperGuid, value, StringComparison.Ordinal)) return;
                _wallpaperGuid = value;
                RaisePropertyChanged(nameof(WallpaperGuid));
            }
        }

        public int Result
        {
            get => _result;
            set
            {
                if (_result == value) return;
                _result = value;
                RaisePropertyChanged(nameof(Result));
            }
        }

        public Action CloseAction
        {
            get => _closeAction;
            set
            {
                if (Equals(_closeAction, value)) return;
                _closeAction = value;
                RaisePropertyChanged(nameof(CloseAction));
            }
        }

        public CarouselLimitTipViewModel()
        {
            // Both commands are created without a CanExecute check, so bound controls treat them
            // as always enabled.
            CloseCommand = new RelayCommand(Close);
            BuyVipCommand = new RelayCommand(BuyVip);
        }

        private void Close()
        {
            // Result is written before CloseAction runs, so the host sees 0 when the dialog
            // closes.
            Result = 0;
            CloseAction?.Invoke();
        }

        private async void BuyVip()
        {
            // Opens the VIP view through the shared PayHelper instance with a fixed label; it
            // neither changes Result nor closes this dialog.
            Wallpaper.ViewModels.BuyVip.PayHelper.Instance.ShowVipView("设置轮播");
        }
    }
}
