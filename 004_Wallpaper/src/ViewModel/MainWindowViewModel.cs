/*
 * Drives the main window: it holds the bindable state, builds the commands, runs startup and
 * switches between content pages. The constructor creates a few commands. LoadHandler stores the
 * window, initialises account and data sources, creates the navigation commands and then posts the
 * rest of startup back to the UI thread: applying the saved wallpaper, showing the new-wallpaper
 * tip and filling the search suggestions. Loaded picks the first page and starts a one-second
 * timer that pauses or resumes the wallpaper whenever a maximized window appears or goes away.
 * Each navigation method sets carousel visibility and ShowThemeList, asks the frame navigation
 * service for a page and sends an analytics report.
 */
using System;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Controls;
using HandyControl.Tools.Extension;
using System.Windows.Media.Animation;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Threading.Tasks;
using Wallpaper.DataSource.Model;
using Wallpaper.Config;
using Wallpaper.DataSource.Helper;
using Wallpaper.Enums;
using Wallpaper.Events;
using Wallpaper.Helpers;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Manager;
using Wallpaper.Models;
using Wallpaper.Services;
using Wallpaper.Tool;
using Wallpaper.UWPBootAutoRun;
using Wallpaper.ViewModels;
using Wallpaper.Views;
using Wallpaper.Views.Dialog;
using static Wallpaper.ViewModels.OsTipViewModel;
using MessageBox = System.Windows.MessageBox;
using Application = System.Windows.Application;

namespace Wallpaper.ViewModel
{
    public class MainWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// Ticks every 1000 ms once Loaded starts it. No SynchronizingObject is set, so
        /// System.Timers.Timer raises Elapsed on a thread-pool thread and T_Elapsed does not run on
        /// the UI thread.
        /// </summary>
        public System.Timers.Timer t = new System.Timers.Timer() {  Interval=1000 };

        private IFrameNavigationService frameNavigationService;

        /// <summary>
        /// 显示分类菜单
        /// </summary>
        private bool _showThemeList = false;
        /// <summary>
        /// Only NavigateToDesktopBeautification sets this to true. Every other navigation method
        /// and SelectSearchWord set it to false, so it is true only while the desktop
        /// beautification page is the current one.
        /// </summary>
        public bool ShowThemeList
        {
            get => _showThemeList;
            set
            {
                if (_showThemeList == value) return;
                _showThemeList = value;
                RaisePropertyChanged(() => ShowThemeList);
            }
        }
        private bool _isBubblePopupClose = false;

        public bool IsBubblePopupClose
        {
            get => _isBubblePopupClose;
            set
            {
                if (_isBubblePopupClose == value) return;
                _isBubblePopupClose = value;
                RaisePropertyChanged(() => IsBubblePopupClose);
            }
        }
        private BubblePopup _bubblePopup;

        public BubblePopup BubblePopup
        {
            get => _bubblePopup;
            set
            {
                if (Equals(_bubblePopup, value)) return;
                _bubblePopup = value;
                RaisePropertyChanged(() => BubblePopup);
            }
        }

        /// <summary>
        /// Cached tips window handed out by OnlyOnePendantTips. The getter builds a new one when
        /// this is null or when IsPendantTipsClose marks the last one as closed.
        /// </summary>
        PendantTipsWindows onlyonependanttips;

        /// <summary>
        /// Starts as true so that the first read of OnlyOnePendantTips builds a window.
        /// </summary>
        bool _isPendantTipsClose = true;

        public bool IsPendantTipsClose
        {
            get => _isPendantTipsClose;
            set
            {
                if (_isPendantTipsClose == value) return;
                _isPendantTipsClose = value;
                // OnlyOnePendantTips is raised as well because its getter depends on this flag.
                // Setting the flag to true makes the next read build a fresh window.
                RaisePropertyChanged(() => OnlyOnePendantTips);
                RaisePropertyChanged(() => IsPendantTipsClose);
            }
        }

        public PendantTipsWindows OnlyOnePendantTips
        {
            get
            {

                // The getter has side effects. When a window is needed it sets IsPendantTipsClose
                // to false, which raises both notifications, and then creates the window. Later
                // reads return the same instance until the flag is set to true again.
                if (onlyonependanttips == null || IsPendantTipsClose)
                {
                    IsPendantTipsClose = false;
                    //如果从来没有创建实例，那么创建
                    onlyonependanttips = new PendantTipsWindows(TutorialEnum.AddingCarousels);
                    return onlyonependanttips;

                }
                else//否则直接返回已经创建的实例
                {
                    return onlyonependanttips;
                }
            }
        }


        /// <summary>
        /// Integer division truncates the zoom percentage. For example 150 gives 1, 250 gives 2 and
        /// anything below 100 gives 0. The value is read once, when the view model is constructed.
        /// </summary>
        int scale = ConfigHelper.Instance.Scaleofzoom / 100;

        public int Scale
        {
            get { return scale; }
            set
            {
                if (scale == value) return;
                scale = value;
                RaisePropertyChanged(() => Scale);
            }
        }

        /// <summary>
        /// ChangeSearchKey and the startup code replace this collection as a whole rather than
        /// editing it. The setter then raises a change so bindings switch to the new instance.
        /// </summary>
        private ObservableCollection<SearchWordModel> popularSearchWordModels = new ObservableCollection<SearchWordModel>();

        public ObservableCollection<SearchWordModel> PopularSearchWordModels
        {
            get => popularSearchWordModels;
            set
            {
                if (Equals(popularSearchWordModels, value)) return;
                popularSearchWordModels = value;
                RaisePropertyChanged(() => PopularSearchWordModels);
            }
        }

        bool _isSearchWordOpen = false;

        public bool IsSearchWordOpen
        {
            get { return _isSearchWordOpen; }

            set
            {
                if (_isSearchWordOpen == value) return;
                _isSearchWordOpen = value;
                RaisePropertyChanged(() => IsSearchWordOpen);
            }
        }


        /// <summary>
        /// 初始化绑定
        /// </summary>
        private Action _studentBinding;
        public Action StudentBinding
        {
            get => _studentBinding;
            set
            {
                if (Equals(_studentBinding, value)) return;
                _studentBinding = value;
                RaisePropertyChanged(() => StudentBinding);
            }
        }


        /// <summary>
        /// 桌宠面板
        /// </summary>
        private DragDropButtonsWindow _dragDropButtonsWindow;

        public DragDropButtonsWindow dragDropButtonsWindow
        {
            get => _dragDropButtonsWindow;
            set
            {
                if (Equals(_dragDropButtonsWindow, value)) return;
                _dragDropButtonsWindow = value;
                RaisePropertyChanged(() => dragDropButtonsWindow);
            }
        }


        /// <summary>
        /// 开启或者关闭桌宠
        /// </summary>
        private Action<bool> _openOrShutdownPendant;
        public Action<bool> OpenOrShutDownPendant
        {
            get => _openOrShutdownPendant;
            set
            {
                if (Equals(_openOrShutdownPendant, value))
                    return;
                _openOrShutdownPendant = value;
                RaisePropertyChanged(() => OpenOrShutDownPendant);
            }
        }


        /// <summary>
        /// 缩放倍数
        /// </summary>
        private Action _changeScaleAction;
        public Action ChangeScaleAction
        {
            get => _changeScaleAction;
            set
            {
                if (Equals(_changeScaleAction, value)) return;
                _changeScaleAction = value;
                RaisePropertyChanged(() => ChangeScaleAction);
            }
        }

        /// <summary>
        /// 大额优惠劵
        /// </summary>
        private Action largeAmountCoupon;
        public Action LargeAmountCoupon
        {
            get => largeAmountCoupon;
            set
            {
                if (Equals(largeAmountCoupon, value)) return;
                largeAmountCoupon = value;
                RaisePropertyChanged(() => LargeAmountCoupon);
            }
        }

        /// <summary>
        /// 主窗口
        /// </summary>
        private MainWindow _mainWindow;
        /// <summary>
        /// LoadHandler assigns this. SelectSearchWord and the navigation methods reach
        /// MainWindow.CarouselList through it, so they need the window to be set first.
        /// </summary>
        public MainWindow MainWindow
        {
            get => _mainWindow;
            set
            {
                if (Equals(_mainWindow, value)) return;
                _mainWindow = value;
                RaisePropertyChanged(() => MainWindow);
            }
        }

        /// <summary>
        /// This command and the other navigation, setting, order and feedback commands stay null
        /// until LoadHandler creates them after account initialisation. The setter's change
        /// notification is what lets bound controls pick up the command once it exists.
        /// </summary>
        private RelayCommand _navigateToAnimateWallpaperCommand;
        public RelayCommand NavigateToAnimateWallpaperCommand
        {
            get => _navigateToAnimateWallpaperCommand;
            set
            {
                if (Equals(_navigateToAnimateWallpaperCommand, value)) return;
                _navigateToAnimateWallpaperCommand = value;
                RaisePropertyChanged(() => NavigateToAnimateWallpaperCommand);
            }
        }

        private RelayCommand _navigateToWallpaperCommand;
        public RelayCommand NavigateToWallpaperCommand
        {
            get => _navigateToWallpaperCommand;
            set
            {
                if (Equals(_navigateToWallpaperCommand, value)) return;
                _navigateToWallpaperCommand = value;
                RaisePropertyChanged(() => NavigateToWallpaperCommand);
            }
        }

        private RelayCommand _navigateToMyWallpaperCommand;
        public RelayCommand NavigateToMyWallpaperCommand
        {
            get => _navigateToMyWallpaperCommand;
            set
            {
                if (Equals(_navigateToMyWallpaperCommand, value)) return;
                _navigateToMyWallpaperCommand = value;
                RaisePropertyChanged(() => NavigateToMyWallpaperCommand);
            }
        }

        private RelayCommand _navigateToSearchCommand;
        public RelayCommand NavigateToSearchCommand
        {
            get => _navigateToSearchCommand;
            set
            {
                if (Equals(_navigateToSearchCommand, value)) return;
                _navigateToSearchCommand = value;
                RaisePropertyChanged(() => NavigateToSearchCommand);
            }
        }

        /// <summary>
        /// 登录
        /// </summary>
        private RelayCommand _loginCommand;
        public RelayCommand LoginCommand
        {
            get => _loginCommand;
            set
            {
                if (Equals(_loginCommand, value)) return;
                _loginCommand = value;
                RaisePropertyChanged(() => LoginCommand);
            }
        }

        /// <summary>
        /// 打开设置界面
        /// </summary>
        private RelayCommand _settingCommand;
        public RelayCommand SettingCommand
        {
            get => _settingCommand;
            set
            {
                if (Equals(_settingCommand, value)) return;
                _settingCommand = value;
                RaisePropertyChanged(() => SettingCommand);
            }
        }

        /// <summary>
        /// 订单中心
        /// </summary>
        private RelayCommand _orderCenterCommand;
        public RelayCommand OrderCenterCommand
        {
            get => _orderCenterCommand;
            set
            {
                if (Equals(_orderCenterCommand, value)) return;
                _orderCenterCommand = value;
                RaisePropertyChanged(() => OrderCenterCommand);
            }
        }

        /// <summary>
        /// 投诉
        /// </summary>
        private RelayCommand _complaintCommand;
        public RelayCommand ComplaintCommand
        {
            get => _complaintCommand;
            set
            {
                if (Equals(_complaintCommand, value)) return;
                _complaintCommand = value;
                RaisePropertyChanged(() => ComplaintCommand);
            }
        }

        /// <summary>
        /// 建议
        /// </summary>
        private RelayCommand _suggestionCommand;
        public RelayCommand SuggestionCommand
        {
            get => _suggestionCommand;
            set
            {
                if (Equals(_suggestionCommand, value)) return;
                _suggestionCommand = value;
                RaisePropertyChanged(() => SuggestionCommand);
            }
        }

        private RelayCommand _navigateToDesktopBeautificationCommand;
        public RelayCommand NavigateToDesktopBeautificationCommand
        {
            get => _navigateToDesktopBeautificationCommand;
            set
            {
                if (Equals(_navigateToDesktopBeautificationCommand, value)) return;
                _navigateToDesktopBeautificationCommand = value;
                RaisePropertyChanged(() => NavigateToDesktopBeautificationCommand);
            }
        }


        /// <summary>
        /// 窗口加载
        /// </summary>
        private RelayCommand<MainWindow> _loadCommand;
        /// <summary>
        /// Created in the constructor so it is ready before the window loads. It passes the window
        /// itself to LoadHandler as the parameter.
        /// </summary>
        public RelayCommand<MainWindow> LoadCommand
        {
            get => _loadCommand;
            set
            {
                if (Equals(_loadCommand, value)) return;
                _loadCommand = value;
                RaisePropertyChanged(() => LoadCommand);
            }
        }

        private RelayCommand _navigateToLuckyDrawCommand;
        public RelayCommand NavigateToLuckyDrawCommand
        {
            get => _navigateToLuckyDrawCommand;
            set
            {
                if (Equals(_navigateToLuckyDrawCommand, value)) return;
                _navigateToLuckyDrawCommand = value;
                RaisePropertyChanged(() => NavigateToLuckyDrawCommand);
            }
        }

        /// <summary>
        /// 打开开发者模式页面
        /// </summary>
        private RelayCommand _openDevWindowCommand;
        public RelayCommand OpenDevWindowCommand
        {
            get => _openDevWindowCommand;
            set
            {
                if (Equals(_openDevWindowCommand, value)) return;
                _openDevWindowCommand = value;
                RaisePropertyChanged(() => OpenDevWindowCommand);
            }
        }

        /// <summary>
        /// 临时测试
        /// </summary>
        private RelayCommand _tempTestCommand;
        public RelayCommand TempTestCommand
        {
            get => _tempTestCommand;
            set
            {
                if (Equals(_tempTestCommand, value)) return;
                _tempTestCommand = value;
                RaisePropertyChanged(() => TempTestCommand);
            }
        }


        private RelayCommand _searchTextMouseLeftButtonDownCommand;
        public RelayCommand SearchTextMouseLeftButtonDownCommand
        {
            get => _searchTextMouseLeftButtonDownCommand;
            set
            {
                if (Equals(_searchTextMouseLeftButtonDownCommand, value)) return;
                _searchTextMouseLeftButtonDownCommand = value;
                RaisePropertyChanged(() => SearchTextMouseLeftButtonDownCommand);
            }
        }

        private RelayCommand<string> _selectSearchWordCommand;
        public RelayCommand<string> SelectSearchWordCommand
        {
            get => _selectSearchWordCommand;
            set
            {
                if (Equals(_selectSearchWordCommand, value)) return;
                _selectSearchWordCommand = value;
                RaisePropertyChanged(() => SelectSearchWordCommand);
            }
        }

        private RelayCommand _changeSearchKeyCommand;
        public RelayCommand ChangeSearchKeyCommand
        {
            get => _changeSearchKeyCommand;
            set
            {
                if (Equals(_changeSearchKeyCommand, value)) return;
                _changeSearchKeyCommand = value;
                RaisePropertyChanged(() => ChangeSearchKeyCommand);
            }
        }

        /// <summary>
        /// The constructor only creates the commands that do not need the loaded window or the
        /// account data. The rest are created in LoadHandler.
        /// </summary>
        public MainWindowViewModel(IFrameNavigationService frameNavigationService)
        {
            this.frameNavigationService = frameNavigationService;

            LoginCommand = new RelayCommand(Login);
            LoadCommand = new RelayCommand<MainWindow>(LoadHandler);
            SelectSearchWordCommand = new RelayCommand<string>(SelectSearchWord);
            OpenDevWindowCommand = new RelayCommand(OpenDevWindow);
            TempTestCommand = new RelayCommand(TempTest);
            SearchTextMouseLeftButtonDownCommand = new RelayCommand(SearchTextMouseLeftButtonDown);
            ChangeSearchKeyCommand = new RelayCommand(ChangeSearchKey);
        }

        private void TempTest()
        {
        }

        private void ChangeSearchKey()
        {
            // Each call fetches a new set of suggested words and replaces the collection, so the
            // list shows a new batch.
            PopularSearchWordModels = SearchKeyHelper.Instance.GetSearchWordModels();
        }

        private void SearchTextMouseLeftButtonDown()
        {
            // Toggles the suggestion drop-down. SelectSearchWord closes it again when a word is
            // picked.
            IsSearchWordOpen = !IsSearchWordOpen;
        }

        private void OpenDevWindow()
        {
            Torlavex.AppBase.AppManager.Current.OpenDevWindow();
        }

        /// <summary>
        /// Picking a suggestion closes the drop-down, reports the word, puts it into SearchWord so
        /// the search box shows it, shows the carousel and opens the search page with that word as
        /// Keyword. Unlike NavigateToSearch, it does not check for a blank word.
        /// </summary>
        private void SelectSearchWord(string word)
        {
            IsSearchWordOpen = false;
            AnalysisReportHelper.SearchReport(word);
            SearchWord = word;
            ShowThemeList = false;
            // Dispatcher.Invoke is synchronous and runs inline when the caller is already on the
            // UI thread. The visibility change therefore finishes before navigation starts.
            Application.Current.Dispatcher.Invoke(() =>
            {
                MainWindow.CarouselList.Visibility = Visibility.Visible;
            });

            frameNavigationService.NavigateTo<Preview_SearchViewModel>(ConstPageKeys.Search, v =>
            {
                v.Keyword = word;
            });
        }

        /// <summary>
        /// Startup runs in this order: store the window, await account initialisation, create the
        /// remaining commands, run the data-source initialisation, show the Windows 7 tip, run the
        /// promotion check and set IsLoadingComplete. This is async void, so an exception from
        /// InitDataSource is not caught here.
        /// </summary>
        private async void LoadHandler(MainWindow window)
        {
            MainWindow = window;
            // This is awaited before the navigation commands are created, so those buttons have no
            // command until account data is ready.
            await AccountInitManager.Instance.InitDataSource();
            NavigateToAnimateWallpaperCommand = new RelayCommand(NavigateToAnimateWallpaper);
            NavigateToWallpaperCommand = new RelayCommand(NavigateToWallpaper);
            SettingCommand = new RelayCommand(ShowSetting);
            OrderCenterCommand = new RelayCommand(OrderCenter);
            SuggestionCommand = new RelayCommand(Suggestion);
            ComplaintCommand = new RelayCommand(Complaint);
            NavigateToMyWallpaperCommand = new RelayCommand(NavigateToMyWallpaper);
            NavigateToDesktopBeautificationCommand = new RelayCommand(NavigateToDesktopBeautification);
            NavigateToLuckyDrawCommand = new RelayCommand(NavigateToLuckyDraw);
            NavigateToSearchCommand = new RelayCommand(NavigateToSearch);

            // The two Init calls run in sequence off the UI thread, and the cache is set up before
            // the remote data source. The catch covers only these calls and the posting of the
            // delegate below.
            await Task.Run(async () =>
            {
                try
                {
                    await WallpaperCacheHelper.Init();
                    await Tencent_Oss_DataSourceHelper.Instance.Init();

                    // BeginInvoke returns as soon as the delegate is queued, so this Task.Run
                    // finishes before the posted work runs. The Windows 7 tip and
                    // IsLoadingComplete can therefore come before IsInitComplete. The Task
                    // returned by the async delegate is not awaited by anyone.
                    Application.Current.Dispatcher?.BeginInvoke(new Func<Task>(async () =>
                    {
                        // The flag is set before the callback runs, so a DataSourceInitComplete
                        // subscriber already reads IsInitComplete as true.
                        IsInitComplete = true;
                        DataSourceInitComplete?.Invoke();
                        // The saved wallpaper is applied before the new-wallpaper tip is shown and
                        // before the suggestions are filled.
                        await InitializeByConfig();

                        //新图推送
                        if (!AppConfigManager.IsRALVOVANMicrosoftStore && !AppConfigManager.IsAbroad)
                        {
                            // The tip window opens only when the data source reports at least one
                            // new wallpaper. A count of 0 shows nothing.
                            if (Tencent_Oss_DataSourceHelper.Instance.dataSource.NewPaperCount > 0)
                            {
                                // The count goes onto the shared tip view model before the window
                                // is created, so the window shows the current number.
                                ViewModelLocator.Instance.NewWallPaperTipViewModel.NewCount = Tencent_Oss_DataSourceHelper.Instance.dataSource.NewPaperCount;
                                NewWallPaperTipWin newWallPaperTipWin = new NewWallPaperTipWin
                                {
                                    ShowInTaskbar = false,
                                    Topmost = true,
                                };
                                newWallPaperTipWin.Show();
                            }

                        }


                        // The suggestions are filled last because SearchKeyHelper is only called
                        // after the data sources are ready.
                        PopularSearchWordModels = SearchKeyHelper.Instance.GetSearchWordModels();
                    }));
                }
                catch (Exception ex)
                {
                    Torlavex.Common.TorlavexDev.Logger.Error(ex, "LoadHandler");
                }
            });

            // The dialog's result is requested but not awaited, so LoadHandler goes on without
            // waiting for the user to confirm.
            if (App.Config.OsType == OsType.Win7)
            {
                Dialog.Show<OsTipView>()
                  .Initialize<OsTipViewModel>(s =>
                  {
                      s.Description = LanguageHelper.GetValue("L_Win7Tip");
                      s.ButtonContent = LanguageHelper.GetValue("L_Confirm");
                  }).GetResultAsync<bool>();
            }

           
            //Microsoft Store 插入图文广告
            if (AppConfigManager.IsUwp)
            {
                //AB测试
                if (Torlavex.AppBase.AppManager.Current.ABTest.IsRole("PromotionExperiment20251031", "B"))
                {



                    // MinValue means no time was stored yet, so the check passes. Otherwise the
                    // difference in calendar days must be strictly greater than DontNotify. For
                    // example, with a stored date 3 days back, DontNotify 2 passes (3 > 2) and
                    // DontNotify 3 does not.
                    if (ConfigHelper.Instance.LastExitTime == DateTime.MinValue || (DateTime.Now.Date - ConfigHelper.Instance.LastExitTime.Date).TotalDays > ConfigHelper.Instance.DontNotify)
                    {
                        // Not awaited. The memory cleanup and measurement run on a pool thread
                        // while LoadHandler goes on to set IsLoadingComplete.
                        Task.Run(() =>
                        {
                            MemorySizeModel memorySizeModel = new MemorySizeModel();

                            //内存清理
                            memorySizeModel.CleaningCompletedMethod();

                            // The window appears only when disk usage is 50 percent or more. At 49
                            // nothing is shown and the stored time is left as it was.
                            if (memorySizeModel.UseDiskSizeProportion >= 50)
                            {
                                //插入图文广告
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    // The time is stored on the UI thread right before the window
                                    // opens. The DontNotify check above then counts days from the
                                    // last time this window was shown.
                                    ConfigHelper.Instance.LastExitTime = DateTime.Now;
                                    new DrainageWindow().Show();
                                });
                            }
                        });
                    }
                }
            }

            // Set once the steps above have been started or queued. The posted data-source work
            // may still be pending at this point.
            IsLoadingComplete = true;
        }

        /// <summary>
        /// The popup menu is closed before the complaints window opens with MainWindow as its
        /// owner. Suggestion and OrderCenter follow the same pattern.
        /// </summary>
        private void Complaint()
        {
            ShowPopup = false;

            Torlavex.AppBase.AppManager.Current.OpenComplaintsWindow(MainWindow);
        }

        private void Suggestion()
        {
            ShowPopup = false;
            Torlavex.AppBase.AppManager.Current.OpenFeedbackWindow(MainWindow);
        }

        private void OrderCenter()
        {
            ShowPopup = false;
            Torlavex.AppBase.Account.OrderEx.OpenMyOrdersWindow(Torlavex.AppBase.AppManager.Current.Account, this.MainWindow, new Views.OrderCenter.OrderTopControl());
        }

        /// <summary>
        /// Applies the remembered wallpaper at launch only when that option is on and the carousel
        /// is off. Arrangement 0 with stored per-screen entries restores each screen separately.
        /// Otherwise the single stored GUID is used. A wallpaper is applied only if its GUID
        /// resolves and the user is VIP. The taskbar check runs for VIP users whichever branch ran.
        /// </summary>
        private async Task InitializeByConfig()
        {
            try
            {
                if (ConfigHelper.Instance.UseWallpaperWhenLaunch && !ConfigHelper.Instance.IsUseCarousel)
                {
                    var _screens = Screen.AllScreens;
                    // Arrangement 0 with an empty per-screen dictionary falls through to the
                    // single-GUID branch below.
                    if (ConfigHelper.Instance.WallpaperArrangement == 0 && ConfigHelper.Instance.ScreenWallpaperGuids.Count > 0)
                    {
                        foreach (var _screen in _screens)
                        {
                            // Entries are keyed by the screen's DeviceName. A screen without an
                            // entry is skipped, and each matched screen is loaded and set one
                            // after the other.
                            if (ConfigHelper.Instance.ScreenWallpaperGuids.TryGetValue(_screen.DeviceName, out string _guid))
                            {
                                var _wm = await Models.Wallpaper.GetWallpaperByGUID(_guid);
                                if (_wm != null && Torlavex.AppBase.AppManager.Current.Account.User.IsVip)
                                {
                                    AnalysisReportHelper.Report_WallpaperUse(_wm, "缓存设置-指定屏幕");
                                    await _wm.SetAsWallpaperForScreen(_screen, false,false);
                                }
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(ConfigHelper.Instance.WallpaperGuid))
                    {
                        var _wm = await Models.Wallpaper.GetWallpaperByGUID(ConfigHelper.Instance.WallpaperGuid);
                        if (_wm != null && Torlavex.AppBase.AppManager.Current.Account.User.IsVip)
                        {
                            AnalysisReportHelper.Report_WallpaperUse(_wm, "缓存设置");
                            await _wm.SetAsWallpaper(false, false);
                        }
                    }
                }

                if (Torlavex.AppBase.AppManager.Current.Account.User.IsVip)
                {
                    ViewModelLocator.Instance.Preview_TaskbarViewModel.CheckCanUseTaskBar();
                }
            }
            catch (Exception ex)
            {
            }
        }



        private bool _animationCheck = true;
        /// <summary>
        /// Loaded sets this and StaticCheck to show which page opened first. They are separate
        /// fields, and nothing here keeps exactly one of them true.
        /// </summary>
        public bool AnimationCheck
        {
            get => _animationCheck;
            set
            {
                if (_animationCheck == value) return;
                Set(nameof(AnimationCheck), ref _animationCheck, value);
                RaisePropertyChanged("AnimationCheck");
            }
        }

        private bool _staticCheck = false;
        public bool StaticCheck
        {
            get => _staticCheck;
            set
            {
                if (_staticCheck == value) return;
                Set(nameof(StaticCheck), ref _staticCheck, value);
                RaisePropertyChanged("StaticCheck");
            }
        }

        private string _searchWord;

        public string SearchWord
        {
            get { return _searchWord; }

            set
            {
                // Uses an ordinal, case-sensitive comparison. Two nulls count as equal, so
                // assigning null twice raises no change.
                if (string.Equals(_searchWord, value, StringComparison.Ordinal)) return;
                _searchWord = value;
                RaisePropertyChanged(() => SearchWord);
            }
        }

        private bool _isInitComplete = false;
        /// <summary>
        /// Set on the UI thread once both data sources have finished initialising. It is set before
        /// DataSourceInitComplete is invoked.
        /// </summary>
        public bool IsInitComplete
        {
            get { return _isInitComplete; }
            set
            {
                if (_isInitComplete == value) return;
                _isInitComplete = value;
                RaisePropertyChanged(() => IsInitComplete);
            }
        }

        private bool _isloadingcomplete = false;

        public bool IsLoadingComplete
        {
            get { return _isloadingcomplete; }
            set
            {
                if (_isloadingcomplete == value) return;
                _isloadingcomplete = value;
                RaisePropertyChanged(() => IsLoadingComplete);
            }
        }

        private bool _showPopup = false;
        public bool ShowPopup
        {
            get
            {
                return _showPopup;
            }
            set
            {
                if (_showPopup == value) return;
                _showPopup = value;
                RaisePropertyChanged(() => ShowPopup);
            }
        }

        /// <summary>
        /// Invoked once from the posted startup work, on the UI thread. A handler assigned after
        /// that call never runs.
        /// </summary>
        public Action DataSourceInitComplete;

        private bool switchN = false;
        private int iCount = 0;
        /// <summary>
        /// Chooses the first page from the OS type and configuration, then starts maximized-window
        /// monitoring. The navigation methods it calls use MainWindow, so LoadHandler must have
        /// stored the window first. Each call adds another handler to both the monitor event and
        /// the timer.
        /// </summary>
        public void Loaded()
        {
            if (App.Config.OsType == OsType.Win10OrLater)
            {
                // An abroad build that is also the store build opens the static page. Every other
                // Windows 10 or later build opens the animated page.
                if (AppConfigManager.IsAbroad && AppConfigManager.IsRALVOVANMicrosoftStore)
                {
                    AnimationCheck = false;
                    StaticCheck = true;
                    NavigateToWallpaper();
                }
                else
                {
                    AnimationCheck = true;
                    NavigateToAnimateWallpaper();
                }
            }
            else
            {
                AnimationCheck = false;
                StaticCheck = true;
                NavigateToWallpaper();
            }

            //监听前台窗口是否为最大化
            MaximizedMonitor.AppMaximized += MaximizedMonitor_AppMaximized;

            // The handler is attached before Start so the first tick is not missed.
            t.Elapsed += T_Elapsed;
            t.Start();
        }

        /// <summary>
        /// Runs on a pool thread every second. It passes the device name of the first entry in
        /// Screen.AllScreens, which is not necessarily the primary screen.
        /// </summary>
        private void T_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            MaximizedMonitor.Check(Screen.AllScreens[0].DeviceName);
        }

        /// <summary>
        /// An empty list of maximized screens resumes the wallpaper, and any maximized screen
        /// pauses it. The event therefore switches the state in both directions on every check that
        /// raises it.
        /// </summary>
        private void MaximizedMonitor_AppMaximized(object sender, AppMaximizedEvent e)
        {
            if (e.MaximizedScreens.Count() == 0)
            {
                Models.Wallpaper.ResumeWallpaper(false);
            }
            else
            {
                Models.Wallpaper.PauseWallpaper(false);
            }
        }

        /// <summary>
        /// A logged-in user gets a user-info window centred on the application's main window and
        /// kept out of the taskbar. Otherwise the account login flow is started with a null
        /// argument.
        /// </summary>
        public async void Login()
        {
            try
            {
                if (Torlavex.AppBase.AppManager.Current.Account.IsLogin)
                {
                    UserInfoWindow userInfo = new UserInfoWindow
                    {
                        Owner = System.Windows.Application.Current.MainWindow,

                        WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                        ShowInTaskbar = false
                    };
                    userInfo.Show();
                }
                else
                {
                    await Torlavex.AppBase.AppManager.Current.Account.LoginAsync(null);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Shows the carousel, opens the animated page and sets its Type to Animated. It then hides
        /// the theme list and reports the Animated type name.
        /// </summary>
        public void NavigateToAnimateWallpaper()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                MainWindow.CarouselList.Visibility = Visibility.Visible;
            });
            frameNavigationService.NavigateTo<WallpaperNavigationViewModel>(ConstPageKeys.AnimateWallpaper, v =>
             {
                 v.Type = WallpaperType.Animated;
             });
            ShowThemeList = false;
            AnalysisReportHelper.Report_TypeClick(WallpaperType.Animated.ToString());
        }

        /// <summary>
        /// Reports the click and then collapses the carousel and the theme list. It makes no
        /// navigation service call.
        /// </summary>
        public void NavigateToLuckyDraw()
        {
           
            AnalysisReportHelper.EnterTheDrawClick();
            Application.Current.Dispatcher.Invoke(() =>
            {
                MainWindow.CarouselList.Visibility = Visibility.Collapsed;
            });
            ShowThemeList = false;
          
        }
        /// <summary>
        /// Works like NavigateToAnimateWallpaper but opens the static page with Type set to Static.
        /// Loaded calls it on non-Windows 10 systems and on abroad store builds.
        /// </summary>
        public void NavigateToWallpaper()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                MainWindow.CarouselList.Visibility = Visibility.Visible;
            });
            frameNavigationService.NavigateTo<WallpaperNavigationViewModel>(ConstPageKeys.Wallpaper, v =>
            {
                v.Type = WallpaperType.Static;
            });
            ShowThemeList = false;
            AnalysisReportHelper.Report_TypeClick(WallpaperType.Static.ToString());
        }

        /// <summary>
        /// The initializer is empty, so the target view model's Type is not set from here. Only the
        /// page key tells this page apart from the others.
        /// </summary>
        public void NavigateToMyWallpaper()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                MainWindow.CarouselList.Visibility = Visibility.Visible;
            });
            ShowThemeList = false;
            frameNavigationService.NavigateTo<WallpaperNavigationViewModel>(ConstPageKeys.MyWallpaper, v =>
            {
            });
            AnalysisReportHelper.Report_TypeClick("我的壁纸");
        }

        /// <summary>
        /// A null, empty or whitespace-only SearchWord returns early, so no report is sent and no
        /// navigation happens.
        /// </summary>
        public void NavigateToSearch()
        {
            if (string.IsNullOrWhiteSpace(SearchWord))
            {
                return;
            }
            AnalysisReportHelper.SearchReport(SearchWord);
            ShowThemeList = false;
            Application.Current.Dispatcher.Invoke(() =>
            {
                MainWindow.CarouselList.Visibility = Visibility.Visible;
            });
            frameNavigationService.NavigateTo<Preview_SearchViewModel>(ConstPageKeys.Search, v =>
            {
                v.Keyword = SearchWord;
            });
        }

        /// <summary>
        /// The only navigation that shows the theme list and collapses the carousel. It also sets
        /// Type to Beautify on the shared navigation view model.
        /// </summary>
        public void NavigateToDesktopBeautification()
        {
            ShowThemeList = true;

            frameNavigationService.NavigateTo<WallpaperNavigationViewModel>(ConstPageKeys.DesktopBeautification, v =>
             {
                 v.Type = WallpaperType.Beautify;
             });

         
                Application.Current.Dispatcher.Invoke(() =>
                {
                    MainWindow.CarouselList.Visibility = Visibility.Collapsed;
                });
            

            AnalysisReportHelper.Report_TypeClick("桌面美化");
        }

        /// <summary>
        /// Brings the application's main window forward and restores it from minimized or
        /// maximized. It sets Setting.Setup before calling ShowSettings.
        /// </summary>
        public void ShowSetting()
        {
            AnalysisReportHelper.Report_FunctionUse("设置");

            System.Windows.Application.Current.MainWindow.Activate();
            System.Windows.Application.Current.MainWindow.WindowState = System.Windows.WindowState.Normal;
            Setting.Setup = true;
            Setting.ShowSettings();
        }
    }
}
