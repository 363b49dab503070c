/*
 * Drives a notice about new wallpapers. It reports a load event on construction. Its OpenNewest
 * command restores and activates the main window, reports the jump, and asks the
 * ManualSelectedCategoryChanged subscriber to switch to the Latest category with its localized
 * title. It then calls CloseCommand. Both delegates are public fields that the owner must assign,
 * and a null one is skipped.
 */
using System;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Helpers;
using Wallpaper.Services;
using Wallpaper.Tool;

namespace Wallpaper.ViewModels
{
    public class NewWallPaperTipViewModel : ViewModelBase
    {
        /// <summary>
        /// 手动设置最新图片时
        /// </summary>
        public Action<WallpaperType,string> ManualSelectedCategoryChanged;
        
        private int _newCount;

        public NewWallPaperTipViewModel()
        {
            AnalysisReportHelper.Report_NewWallPaperTip("Load");

            OpenNewestCommand = new RelayCommand(OpenNewest);
        }

        private void OpenNewest()
        {
            // Activate is called both before and after Show and the reset to Normal, so a hidden
            // or minimized main window ends up visible and in front.
            Application.Current.MainWindow.Activate();
            Application.Current.MainWindow.Show();
            Application.Current.MainWindow.WindowState=WindowState.Normal;
            AnalysisReportHelper.Report_NewWallPaperTip("跳转最新");
            Application.Current.MainWindow.Activate();
            ManualSelectedCategoryChanged?.Invoke(WallpaperType.Latest, LanguageHelper.GetValue("L_Latest"));
            CloseCommand?.Invoke();
        }

        public int NewCount
        {
            get { return _newCount; }
            set
            {
                if (_newCount == value) return;
                _newCount = value;
                RaisePropertyChanged(nameof(NewCount));
            }
        }

        private RelayCommand _OpenNewestCommand;

        public RelayCommand OpenNewestCommand
        {
            get => _OpenNewestCommand;
            set
            {
                if (Equals(_OpenNewestCommand, value)) return;
                _OpenNewestCommand = value;
                RaisePropertyChanged(nameof(OpenNewestCommand));
            }
        }

        public Action CloseCommand;
    }
}
