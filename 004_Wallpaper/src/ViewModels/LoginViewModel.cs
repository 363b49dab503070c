/*
 * Backs the signed-in account dialog. The constructor copies the current user's VIP expiry date
 * and Id from AppManager.Current.Account into bindable properties and wires two commands. Exit
 * logs the account out and OpenVip opens the VIP purchase view, and each then calls CloseAction,
 * which the hosting dialog must assign for the window to close. Result comes from
 * IDialogResultable<bool>, and nothing in this class sets it.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Tools.Extension;
using Torlavex.AppBase;
using Wallpaper.Enums;
using Wallpaper.Services;
using Wallpaper.ViewModels.BuyVip;

namespace Wallpaper.ViewModels
{
    public class LoginViewModel :ViewModelBase, IDialogResultable<bool>
    {

        /// <summary>
        /// Stays null when the user has no VIP expiry time, because the constructor formats that
        /// time through a null-conditional call.
        /// </summary>
        private string _expriedDate = null;
        public string ExpriedDate
        {
            get => _expriedDate;
            set
            {
                if (string.Equals(_expriedDate, value, StringComparison.Ordinal)) return;
                _expriedDate = value;
                RaisePropertyChanged(nameof(ExpriedDate));
            }
        }
        
        private string _Id;
        public string Id
        {
            get => _Id;
            set
            {
                if (string.Equals(_Id, value, StringComparison.Ordinal)) return;
                _Id = value;
                RaisePropertyChanged(nameof(Id));
            }
        }

        private RelayCommand _exitCommand;

        /// <summary>
        /// 退出登录
        /// </summary>
        public RelayCommand ExitCommand
        {
            get => _exitCommand;
            set
            {
                if (Equals(_exitCommand, value)) return;
                _exitCommand = value;
                RaisePropertyChanged(nameof(ExitCommand));
            }
        }

        private RelayCommand _openVipCommand;

        public RelayCommand OpenVipCommand
        {
            get => _openVipCommand;
            set
            {
                if (Equals(_openVipCommand, value)) return;
                _openVipCommand = value;
                RaisePropertyChanged(nameof(OpenVipCommand));
            }
        }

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

        public LoginViewModel()
        {
            // Formats the date as a four-digit year, two-digit month and two-digit day joined by
            // hyphens, dropping the time of day. A null VipExpiredTime yields null.
            ExpriedDate = AppManager.Current.Account.User.VipExpiredTime?.ToString("yyyy-MM-dd");
            Id = AppManager.Current.Account.User.Id;
            ExitCommand = new RelayCommand(Exit);
            OpenVipCommand = new RelayCommand(OpenVip);
        }

        private void OpenVip()
        {
            PayHelper.Instance.ShowVipView("个人中心");
            // Closes the dialog after the VIP view is requested. If no close action was assigned,
            // nothing closes.
            CloseAction?.Invoke();
        }
        

        public void Exit()
        {
            // Blocks the calling thread until the logout task finishes, so the dialog closes only
            // after logout has completed.
            AppManager.Current.Account.LogoutAsync().Wait();
            CloseAction?.Invoke();
        }
    }
}
