/*
 * Shared base for pages that apply wallpapers. It resolves an id to a Models.Wallpaper through the
 * abstract FindWallpaperById and applies it to all screens, to one chosen screen, or to the lock
 * screen. The all-screen and per-screen paths follow the same sequence: confirm stopping a running
 * carousel, report the click, capture a WallpaperStateSnapshot, apply, report use, mark the
 * wallpaper local, and then show the score dialog or a VIP prompt whose callbacks restore the
 * snapshot. Screen data is rebuilt from System.Windows.Forms.Screen.AllScreens in the constructor,
 * on each navigation and before the screen picker opens.
 */
using GalaSoft.MvvmLight.Command;
using HandyControl.Controls;
using HandyControl.Tools;
using HandyControl.Tools.Extension;
using Torlavex.AppBase;
using Torlavex.Qh360Sdk;
using System;
using System.Collections.ObjectModel;
using Wallpaper.Config;
using Wallpaper.Enums;
using Wallpaper.Events;
using Wallpaper.Helpers;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Models;
using Wallpaper.Services;
using Wallpaper.Views;
using Wallpaper.Views.Dialog;
using Application = System.Windows.Application;
using Timer = System.Timers.Timer;
using Wallpaper.Tool;
using Newtonsoft.Json.Linq;
using System.Windows.Threading;
using System.Windows;
using Torlavex.AppBase.Account.Models;
using Window = System.Windows.Window;

namespace Wallpaper.ViewModels
{
    public abstract class SetWallpaperBase : NavigateViewModel
    {
        #region 静态属性
        /// <summary>
        /// Static, so the last wallpaper chosen through either command is shared across every
        /// subclass instance.
        /// </summary>
        static Models.Wallpaper _currentWallpaper;
        static bool IsShowVip;
        /// <summary>
        /// Subclasses map an id to their wallpaper. Callers treat null as nothing to apply, and the
        /// screen paths pass a null id.
        /// </summary>
        protected abstract Models.Wallpaper FindWallpaperById(string GUID);
        private bool isSettingUp;
        /// <summary>
        /// Change notification fires only on an actual change, so assigning the same value twice
        /// raises nothing.
        /// </summary>
        public bool IsSettingUp
        {
            get => isSettingUp; set
            {
                if (isSettingUp == value) return;
                isSettingUp = value;
                RaisePropertyChanged(nameof(IsSettingUp));
            }
        }

        static SetWallpaperBase()
        {
        }
        #endregion

        public SetWallpaperBase()
        {
            SetAsWallpaperCommand = new RelayCommand<string>(SetAsWallpaperCommandHandler);
            SetAsLockScreenCommand = new RelayCommand<string>(SetAsLockScreen);
            ShowScreenWallpaperCommand = new RelayCommand<object>(SetWallpaperForScreen);
            // Screens load in the constructor so IsMultiScreen reflects the attached monitors
            // before any navigation.
            LoadScreens();
        }
        
        RelayCommand<string> _SetAsWallpaperCommand;
        /// <summary>
        /// 设为壁纸
        /// </summary>
        public RelayCommand<string> SetAsWallpaperCommand
        {
            get => _SetAsWallpaperCommand; set => Set(ref _SetAsWallpaperCommand, value);
        }

        RelayCommand<string> _SetAsLockScreenCommand;
        /// <summary>
        /// 设为锁屏壁纸
        /// </summary>
        public RelayCommand<string> SetAsLockScreenCommand
        {
            get => _SetAsLockScreenCommand; set => Set(ref _SetAsLockScreenCommand, value);
        }

        #region 屏幕壁纸相关属性和命令
        /// <summary>
        /// 所有屏幕信息
        /// </summary>
        public ObservableCollection<ScreenModel> AllScreenCollection
        {
            get => _AllScreenCollection; set
            {
                // Replacing the collection also notifies IsMultiScreen, because that computed
                // property reads Count and has no backing field of its own.
                if (Equals(_AllScreenCollection, value)) return;
                _AllScreenCollection = value;
                RaisePropertyChanged(nameof(IsMultiScreen));
                RaisePropertyChanged(nameof(AllScreenCollection));
            }
        }
        RelayCommand<object> _ShowScreenWallpaperCommand;
        /// <summary>
        /// 屏幕壁纸命令 - 接收null或screen对象
        /// </summary>
        public RelayCommand<object> ShowScreenWallpaperCommand
        {
            get => _ShowScreenWallpaperCommand; set => Set(ref _ShowScreenWallpaperCommand, value);
        }

        /// <summary>
        /// 是否多显示器
        /// </summary>
        public bool IsMultiScreen => AllScreenCollection.Count > 1;
        /// <summary>
        /// Initialized inline so LoadScreens can clear it during construction.
        /// </summary>
        ObservableCollection<ScreenModel> _AllScreenCollection = new ObservableCollection<ScreenModel>();

        /// <summary>
        /// 加载屏幕信息
        /// </summary>
        private void LoadScreens()
        {
            // The existing collection is cleared and refilled rather than replaced, so the
            // property setter never runs; that is why IsMultiScreen is raised by hand at the end.
            AllScreenCollection.Clear();
            var screens = System.Windows.Forms.Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                var screen = screens[i];
                // ScreenName ends in the 1-based number while ScreenIndex keeps the 0-based
                // AllScreens position. For example, a second monitor at 2560×1440 gets number 2,
                // ScreenIndex 1 and a description of "2560 × 1440" followed by its device name.
                AllScreenCollection.Add(new ScreenModel
                {
                    ScreenName = $"屏幕 {i + 1}",
                    DeviceName = screen.DeviceName,
                    ScreenDescription = $"{screen.Bounds.Width} × {screen.Bounds.Height}  {screen.DeviceName}",
                    ScreenIndex = i,
                    IsMain = screen.Primary,
                    ScreenInfo = screen
                });
            }
            RaisePropertyChanged(nameof(IsMultiScreen));
        }

        /// <summary>
        /// 显示屏幕壁纸选择窗口
        /// </summary>
        private void SetWallpaperForScreen(object parameter)
        {
            // A null parameter opens the screen picker, a ScreenModel applies straight to that
            // screen, and any other type is ignored.
            if (parameter == null)
            {
                ShowScreenWallpaperSelectWindow();
            }
            else
            {
                // 兼容直接传入ScreenModel对象
                var screenModel = parameter as Models.ScreenModel;
                if (screenModel != null)
                {
                    // The wallpaper comes from FindWallpaperById(null); the two-argument overload
                    // returns early if it is null.
                    var wallpaper = FindWallpaperById(null);
                    SetWallpaperForScreen(wallpaper, screenModel.ScreenInfo);
                }
            }
        }

        private void ShowScreenWallpaperSelectWindow()
        {
            // Screens are reloaded first so that monitors attached or removed since the last load
            // show up in the picker.
            LoadScreens();
            var wallpaper = FindWallpaperById(null);
            // Without a wallpaper the picker is never shown.
            if (wallpaper == null)
                return;

            var window = new ScreenWallpaperSelectWindow(AllScreenCollection)
            {
                Owner = Application.Current.MainWindow
            };

            // Only a true dialog result applies anything. SetAllScreens wins over a selected
            // screen, and a selection without ScreenInfo does nothing.
            if (window.ShowDialog() == true)
            {
                if (window.SetAllScreens)
                {
                    SetWallpaper(wallpaper);
                }
                else if (window.SelectedScreen?.ScreenInfo != null)
                {
                    SetWallpaperForScreen(wallpaper, window.SelectedScreen.ScreenInfo);
                }
            }
        }
        #endregion

        protected override void Navigated()
        {
            base.Navigated();
            // Refreshes the screen list on every navigation to the page.
            LoadScreens();
        }

        public void SetAsWallpaperCommandHandler(string GUID)
        {
            try
            {
                // SetWallpaper is async void, so control returns here at its first await.
                // IsSettingUp therefore turns true again before applying finishes, and the finally
                // block also sets it true if lookup throws.
                IsSettingUp = false;
                var wallpaper = FindWallpaperById(GUID);
                if (wallpaper != null)
                {
                    // Records the chosen wallpaper in the shared static field before applying it.
                    _currentWallpaper = wallpaper;
                    SetWallpaper(wallpaper);
                }
                IsSettingUp = true;
            }
            finally
            {
                IsSettingUp = true;
            }
        }

        public void SetAsLockScreen(string GUID)
        {
            // Ids that don't resolve are ignored.
            var wallpaper = FindWallpaperById(GUID);
            if (wallpaper != null)
            {
                _currentWallpaper = wallpaper;
                SetAsLockScreen(wallpaper);
            }
        }

        public async void SetAsLockScreen(Models.Wallpaper wallpaper)
        {
            // Both analytics events are sent before the lock screen is set, so they are recorded
            // regardless of how setting it goes.
            AnalysisReportHelper.Report_SetLockScreenClick();
            AnalysisReportHelper.Report_LockScreenUse(wallpaper);
            await wallpaper.SetAsLockScreen();
            // Non-VIP users see the VIP prompt after the lock screen has been set. Both of its
            // callbacks clear the lock window through LockScreenHelper.CleanLockWindow.
            if (!Torlavex.AppBase.AppManager.Current.Account.User.IsVip)
            {
                Wallpaper.ViewModels.BuyVip.PayHelper.Instance.PopUpVipWallpaperTips(() => { LockScreenHelper.CleanLockWindow(); }, () => { LockScreenHelper.CleanLockWindow(); }, "设置锁屏", FunctionalType.LockScreen, true);
            }
            else
            {
                // VIP users get AutoLock enabled and are offered a preview; "Preview now"
                // (Result 1) shows the lock screen.
                ConfigHelper.Instance.AutoLock = true;
                var result = await Dialog.Show<CommonConfirmDialog>("Main").Initialize<CommonConfirmDialogViewModel>(v =>
                {
                    v.Content = LanguageHelper.GetValue("L_LockScreenWallpaperTip");
                    v.CancelContent = LanguageHelper.GetValue("L_NotPreview");
                    v.ConfirmContent = LanguageHelper.GetValue("L_PreviewNow");
                }).GetResultAsync<int>();
                if (result == 1) LockScreenHelper.SetLockScreenWallpaper();
            }
        }

        public async void SetWallpaper(Models.Wallpaper wallpaper)
        {
            // The Locator resource supplies the shared CarouselWallpaperViewModel. If its carousel
            // is playing, the user must confirm before the carousel is stopped.
            var wml = Application.Current.Resources["Locator"] as Wallpaper.ViewModel.ViewModelLocator;

            if (wml.CarouselWallpaperViewModel.IsCarouselPlaying)
            {
                var result = await Dialog.Show<CommonConfirmDialog>("Main").Initialize<CommonConfirmDialogViewModel>(v =>
                {
                    v.Content = LanguageHelper.GetValue("L_AutoWallpaperChangeTip");
                    v.CancelContent = LanguageHelper.GetValue("L_NotSet");
                    v.ConfirmContent = LanguageHelper.GetValue("L_StillSet");
                }).GetResultAsync<int>();
                // A result of 0 returns with the carousel still running and before anything is
                // reported or changed; any other result stops it and continues.
                if (result == 0) return;
                wml.CarouselWallpaperViewModel.StopCarousel();
            }
            AnalysisReportHelper.Report_SetWallpaperClick();
            // The snapshot is taken before applying so that the VIP prompt callbacks can put back
            // the wallpaper state from before this call.
            var snapshot = WallpaperStateSnapshot.Capture();

            // A false result ends the method with no use report, no local marking and no prompts.
            if (!await wallpaper.SetAsWallpaper())
                return;

            AnalysisReportHelper.Report_WallpaperUse(wallpaper,"手动点击");
            try
            {
                // Failures while marking the wallpaper local are swallowed so that the prompts
                // below still run.
                wallpaper.SetWallpaperAsLocal();
            }
            catch
            {
            }
            // In the UWP build a video wallpaper opens the score dialog only while
            // IsPopUpScoreControl is false. ScoreViewModel's constructor sets that flag, and the
            // awaited result is not used.
            if (Config.AppConfigManager.IsUwp)
            {
                if (!ConfigHelper.Instance.IsPopUpScoreControl)
                {
                    if (wallpaper.Type == WallpaperType.Video)
                    {
                        var result = await Dialog.Show<ScoreControl>("Main").GetResultAsync<bool>();
                    }
                }
            }
            // 检查是否需要弹出VIP提示（仅网络壁纸且未订阅时弹出）
            if (!Torlavex.AppBase.AppManager.Current.Account.User.IsVip)
            {
                // Only web page and PowerPoint wallpapers reach the VIP prompt for non-VIP users,
                // and the prompt is tagged FunctionalType.Video in every branch.
                if (wallpaper.Type == WallpaperType.WebPage || wallpaper.Type == WallpaperType.PowerPoint)
            {
                if (Config.AppConfigManager.IsUwp)
                {
                    // UWP: 先检查Wpp运行状态，纯播放模式弹评分，WPP运行中弹VIP
                    UwpHelper.CheckStatus(() => { Dialog.Show<ScoreControl>("Main").GetResultAsync<bool>(); }, () =>
                        {
                            // This second callback given to UwpHelper.CheckStatus shows the VIP
                            // prompt; the first opens the score dialog without awaiting its
                            // result.
                            Wallpaper.ViewModels.BuyVip.PayHelper.Instance.PopUpVipWallpaperTips(() =>
                            {
                                snapshot.Restore();
                            }, () =>
                            {
                                snapshot.Restore();
                            }, "设置壁纸", FunctionalType.Video, false);
                        });
                        }
                        else
                        {
                            // Outside UWP the VIP prompt appears directly, and both of its
                            // callbacks restore the snapshot captured before applying.
                            Wallpaper.ViewModels.BuyVip.PayHelper.Instance.PopUpVipWallpaperTips(() =>
                            {
                                snapshot.Restore();
                            }, () =>
                            {
                                snapshot.Restore();
                            }, "设置壁纸", FunctionalType.Video, false);
                        }
                    }
            }

        }

        /// <summary>
        /// 将壁纸设置到指定屏幕
        /// </summary>
        /// <param name="wallpaper">壁纸</param>
        /// <param name="screen">目标屏幕</param>
        public async void SetWallpaperForScreen(Models.Wallpaper wallpaper, System.Windows.Forms.Screen screen)
        {
            // A null wallpaper or screen ends the call before any dialog or report.
            if (wallpaper == null || screen == null)
                return;

            var wml = Application.Current.Resources["Locator"] as Wallpaper.ViewModel.ViewModelLocator;

            // Same carousel confirmation as SetWallpaper: a result of 0 returns and leaves the
            // carousel playing.
            if (wml.CarouselWallpaperViewModel.IsCarouselPlaying)
            {
                var result = await Dialog.Show<CommonConfirmDialog>("Main").Initialize<CommonConfirmDialogViewModel>(v =>
                {
                    v.Content = LanguageHelper.GetValue("L_AutoWallpaperChangeTip");
                    v.CancelContent = LanguageHelper.GetValue("L_NotSet");
                    v.ConfirmContent = LanguageHelper.GetValue("L_StillSet");
                }).GetResultAsync<int>();
                if (result == 0) return;
                wml.CarouselWallpaperViewModel.StopCarousel();
            }

            AnalysisReportHelper.Report_SetWallpaperClick();
            var snapshot = WallpaperStateSnapshot.Capture();

            // Applies to the given screen only, passing false for both extra arguments. As in
            // SetWallpaper, a false return stops everything after it.
            if (!await wallpaper.SetAsWallpaperForScreen(screen, false, false))
                return;

            // Use is reported with a different source label than SetWallpaper's, which keeps
            // per-screen sets apart in analytics.
            AnalysisReportHelper.Report_WallpaperUse(wallpaper, "指定屏幕");
            try
            {
                wallpaper.SetWallpaperAsLocal();
            }
            catch
            {
            }
            // Score dialog gating matches SetWallpaper: UWP build, video type, and the flag still
            // unset.
            if (Config.AppConfigManager.IsUwp)
            {
                if (!ConfigHelper.Instance.IsPopUpScoreControl)
                {
                    if (wallpaper.Type == WallpaperType.Video)
                    {
                        var result = await Dialog.Show<ScoreControl>("Main").GetResultAsync<bool>();
                    }
                }
            }

            // 检查是否需要弹出VIP提示（仅网络壁纸且未订阅时弹出）
            if (!Torlavex.AppBase.AppManager.Current.Account.User.IsVip)
            {
                // The VIP prompt logic mirrors SetWallpaper, with the callbacks restoring the
                // state captured before this per-screen apply.
                if (wallpaper.Type == WallpaperType.WebPage || wallpaper.Type == WallpaperType.PowerPoint)
                {
                    if (Config.AppConfigManager.IsUwp)
                    {
                        // UWP: 先检查Wpp运行状态，纯播放模式弹评分，WPP运行中弹VIP
                        UwpHelper.CheckStatus(() => { Dialog.Show<ScoreControl>("Main").GetResultAsync<bool>(); }, () =>
                        {
                            Wallpaper.ViewModels.BuyVip.PayHelper.Instance.PopUpVipWallpaperTips(() =>
                            {
                                snapshot.Restore();
                            }, () =>
                            {
                                snapshot.Restore();
                            }, "设置壁纸", FunctionalType.Video, false);
                        });
                    }
                    else
                    {
                        Wallpaper.ViewModels.BuyVip.PayHelper.Instance.PopUpVipWallpaperTips(() =>
                        {
                            snapshot.Restore();
                        }, () =>
                        {
                            snapshot.Restore();
                        }, "设置壁纸", FunctionalType.Video, false);
                    }
                }
            }

        }
    }
}
