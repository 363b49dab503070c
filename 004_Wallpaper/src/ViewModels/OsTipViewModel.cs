/*
 * Backs a tip dialog that offers a VIP purchase. SureCommand opens the VIP view. CloseCommand sets
 * Result to false and then calls CloseAction, which the host dialog supplies through
 * IDialogResultable<bool>. Description and ButtonContent are bindable texts the owner can set, and
 * ButtonContent starts with a built-in label.
 */
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using HandyControl.Tools.Extension;
using Wallpaper.Config;
using Wallpaper.Enums;
using Wallpaper.Services;
using Wallpaper.ViewModel;
using Wallpaper.ViewModels.BuyVip;

namespace Wallpaper.ViewModels
{
    public class OsTipViewModel : ViewModelBase, IDialogResultable<bool>
    {
        /// <summary>
        /// Only Close assigns this field in the shown code, and it assigns false, which is also the
        /// default value.
        /// </summary>
        private bool _result;

        public bool Result
        {
            get => _result;
            set
            {
                if (_result == value) return;
                _result = value;
                RaisePropertyChanged(nameof(Result));
            }
        }

        private Action _closeAction;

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

        private ICommand _SureCommand;

        public ICommand SureCommand
        {
            get => _SureCommand;
            set
            {
                if (Equals(_SureCommand, value)) return;
                _SureCommand = value;
                RaisePropertyChanged(nameof(SureCommand));
            }
        }
        
        private ICommand _CloseCommand;

        public ICommand CloseCommand
        {
            get => _CloseCommand;
            set
            {
                if (Equals(_CloseCommand, value)) return;
                _CloseCommand = value;
                RaisePropertyChanged(nameof(CloseCommand));
            }
        }
        
        private string _description;

        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal)) return;
                Set(nameof(Description), ref _description, value);
                RaisePropertyChanged(nameof(Description));
            }
        }
        
        /// <summary>
        /// Default button text, shown until the owner assigns another label.
        /// </summary>
        private string _buttonContent="开通会员";

        public string ButtonContent
        {
            get => _buttonContent;
            set
            {
                if (string.Equals(_buttonContent, value, StringComparison.Ordinal)) return;
                Set(nameof(ButtonContent), ref _buttonContent, value);
                RaisePropertyChanged(nameof(ButtonContent));
            }
        }

        public OsTipViewModel()
        {
            SureCommand = new RelayCommand(Sure);
            CloseCommand = new RelayCommand(Close);
        }

        /// <summary>
        /// Records a declined result before closing, so the caller of the dialog reads false.
        /// </summary>
        void Close()
        {
            Result = false;
            CloseAction?.Invoke();
        }
        private async void Sure()
        {
            // Opens the VIP view without touching Result or CloseAction, so this method itself
            // does not close the tip.
            PayHelper.Instance.ShowVipView("开通会员");
        }
    }
}
