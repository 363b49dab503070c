/*
 * Backs the rating dialog. Each of the three commands reports its button to analytics and closes
 * the dialog through CloseAction. After that, one opens settings, one launches a Microsoft Store
 * review URI and the plain close stops there. The constructor sets ConfigHelper's
 * IsPopUpScoreControl flag, and SetWallpaperBase checks that flag before offering the score dialog
 * for video wallpapers.
 */
using System;
using System.Diagnostics;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Tools.Extension;
using Torlavex.AppBase;
using Wallpaper.Config;
using Wallpaper.Helpers;
using Wallpaper.Services;
using Wallpaper.Tool;
using Wallpaper.Views;
using Wallpaper.Views.Dialog;
using Application = System.Windows.Application;

namespace Wallpaper.ViewModels
{
    public class ScoreViewModel : ViewModelBase, IDialogResultable<bool>
    {
        public ScoreViewModel()
        {
            ConfigHelper.Instance.IsPopUpScoreControl = true;
            CloseCommand = new RelayCommand(Close);
            GoEncourageCommand = new RelayCommand(GoEncourage);
            GoComplaintCommand = new RelayCommand(GoComplaint);
        }

        void GoComplaint()
        {
            AnalysisReportHelper.ReportButtonClickEvent("评分弹窗", "去吐槽");
            // CloseAction comes from the dialog host through IDialogResultable; the
            // null-conditional call skips closing when it has not been assigned.
            CloseAction?.Invoke();
            // Setup is cleared before ShowSettings is called with an empty argument.
            Setting.Setup = false;
            Setting.ShowSettings("");
        }

        void GoEncourage()
        {
            AnalysisReportHelper.ReportButtonClickEvent("评分弹窗", "去鼓励");
            CloseAction?.Invoke();
            // Starting a process with the ms-windows-store URI as its file name asks Windows to
            // open the store review page for the product id in the query.
            string url = "ms-windows-store://review/?productid=YOUR_STORE_PRODUCT_ID";
            if (string.IsNullOrWhiteSpace(url)) return;
            using (var process = new Process())
            {
                process.StartInfo = new ProcessStartInfo(url);
                process.Start();
            }
        }

        void Close()
        {
            CloseAction?.Invoke();
            // Unlike the other two handlers, Close reports the click after closing rather than
            // before.
            AnalysisReportHelper.ReportButtonClickEvent("评分弹窗", "关闭");
        }

        bool _Result;
        /// <summary>
        /// Result is the value that callers awaiting GetResultAsync&lt;bool&gt; receive.
        /// </summary>
        public bool Result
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

        RelayCommand _CloseCommand;
        public RelayCommand CloseCommand
        {
            get => _CloseCommand;
            set => Set(ref _CloseCommand, value);
        }
        RelayCommand _GoEncourageCommand;
        public RelayCommand GoEncourageCommand
        {
            get => _GoEncourageCommand;
            set => Set(ref _GoEncourageCommand, value);
        }
        RelayCommand _GoComplaintCommand;
        public RelayCommand GoComplaintCommand
        {
            get => _GoComplaintCommand;
            set => Set(ref _GoComplaintCommand, value);
        }
    }
}
