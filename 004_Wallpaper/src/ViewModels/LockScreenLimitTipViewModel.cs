/*
 * Backs a two-button tip dialog about lock-screen wallpapers. It implements HandyControl's
 * IDialogResultable<int>: Result is the value the dialog hands back, and CloseAction is the
 * callback the host supplies to close it. Close reports 0 and closes; BuyVip opens the VIP
 * purchase view instead.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Tools.Extension;

using Torlavex.AppBase;
using System;
using Wallpaper.Helpers;
using Wallpaper.Models;
using Wallpaper.ViewModels.BuyVip;


namespace Wallpaper.ViewModels
{
    /// <summary>
    /// 锁屏壁纸目前只有企业版能够使用，提示VM
    /// </summary>
    public class LockScreenLimitTipViewModel : ViewModelBase, IDialogResultable<int>
    {

        /// <summary>
        /// 关闭命令
        /// </summary>
        private RelayCommand _closeCommand;
        public RelayCommand CloseCommand { get => _closeCommand; set { if (Equals(_closeCommand, value)) return; _closeCommand = value; RaisePropertyChanged(); } }

        /// <summary>
        /// 购买命令
        /// </summary>
        private RelayCommand _buyVipCommand;
        public RelayCommand BuyVipCommand { get => _buyVipCommand; set { if (Equals(_buyVipCommand, value)) return; _buyVipCommand = value; RaisePropertyChanged(); } }


        /// <summary>
        /// 结果
        /// 0：关闭
        /// 1：购买
        /// </summary>
        private int _result;
        /// <summary>
        /// 结果
        /// </summary>
        public int Result { get => _result; set { if (_result == value) return; _result = value; RaisePropertyChanged(); } }

        /// <summary>
        /// 关闭回调
        /// </summary>
        private Action _closeAction;
        /// <summary>
        /// 关闭回调
        /// </summary>
        public Action CloseAction { get => _closeAction; set { if (Equals(_closeAction, value)) return; _closeAction = value; RaisePropertyChanged(); } }



        /// <summary>
        /// 名称
        /// </summary>
        private string wallpaperName;
        /// <summary>
        /// 文件guid
        /// </summary>
        private string wallpaperGuid;
        /// <summary>
        /// 名称
        /// </summary>
        public string WallpaperName { get => wallpaperName; set { if (string.Equals(wallpaperName, value, StringComparison.Ordinal)) return; wallpaperName = value; RaisePropertyChanged(() => WallpaperName); } }
        /// <summary>
        /// 文件guid
        /// </summary>
        public string WallpaperGuid { get => wallpaperGuid; set { if (string.Equals(wallpaperGuid, value, StringComparison.Ordinal)) return; wallpaperGuid = value; RaisePropertyChanged(() => WallpaperGuid); } }


        public LockScreenLimitTipViewModel()
        {
            #region 绑定命令

            // Both commands are created once here. Their setters notify, so replacing a command
            // later also updates the bindings.
            CloseCommand = new RelayCommand(Close);
            BuyVipCommand = new RelayCommand(BuyVip);

            #endregion
        }

        #region 命令响应事件


        private void Close()
        {
            // Result is set before CloseAction runs, so the host reads 0 once the dialog has
            // closed. If no CloseAction is assigned, only Result changes.
            Result = 0;
            CloseAction?.Invoke();

        }

        private async void BuyVip()
        {

            // Opens the VIP purchase view with a lock-screen source label. Result and CloseAction
            // are not touched here, so this call does not close the dialog.
            PayHelper.Instance.ShowVipView("设置锁屏");
        }
        #endregion

    }
}
