/*
 * Backs the carousel wallpaper control: its commands add and remove wallpapers, step through them,
 * set the interval, pause dynamic wallpapers and switch between a custom list and label-driven
 * Video or Picture modes. Playback state lives in a CarouselWallpaper model created by
 * LoadControl, and each command that changes it also writes the GUID list, interval, mode, on/off
 * flag or chosen labels back to ConfigHelper. LoadControl must run before DataSourceInitComplete
 * fires InitializeByConfig, because every method dereferences that model. In label modes
 * ChangeCarouselType loads the labels, UpdatingBackground fetches wallpapers and StartSubscribe
 * starts playback; an interval of 0 marks the carousel as stopped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using HandyControl.Tools.Extension;
using Torlavex.AppBase;
using Wallpaper.Config;
using Wallpaper.Helpers;
using Wallpaper.Models;
using Wallpaper.Tool;
using Wallpaper.ViewModels.BuyVip;
using Wallpaper.Views;
using Wallpaper.Views.Dialog;
using ViewModelLocator = Wallpaper.ViewModel.ViewModelLocator;

namespace Wallpaper.ViewModels
{
    public class CarouselWallpaperViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
       
        #region 属性

        /// <summary>
        /// Created by LoadControl; null until then, so any command or initialization that runs
        /// earlier fails on dereference. Like the other setters here, the property setter returns
        /// early on an equal value so bindings are not notified for no change.
        /// </summary>
        private CarouselWallpaper _carouselWallpaper;

        public CarouselWallpaper CarouselWallpaper
        {
            get { return _carouselWallpaper; }
            set
            {
                if (Equals(_carouselWallpaper, value))
                    return;
                _carouselWallpaper = value;
                RaisePropertyChanged("CarouselWallpaper");
            }
        }

        /// <summary>
        /// Label tiles shown for the current Video or Picture mode; ChangeCarouselType replaces the
        /// whole collection, with IsSelect already set on the saved labels.
        /// </summary>
        private ObservableCollection<CarouselLabelsModel> _carouselLabels = new ObservableCollection<CarouselLabelsModel>();

        public ObservableCollection<CarouselLabelsModel> CarouselLabels
        {
            get { return this._carouselLabels; }
            set
            {
                if (Equals(this._carouselLabels, value))
                    return;
                this._carouselLabels = value;
                RaisePropertyChanged("CarouselLabels");
            }
        }


        /// <summary>
        /// Seeded from the saved configuration when the view model is built; the mode methods
        /// assign this property and ConfigHelper.Instance.CarouselType together so the two stay
        /// equal.
        /// </summary>
        private string _carouselType = ConfigHelper.Instance.CarouselType;
        public string CarouselType
        {
            get { return _carouselType; }
            set
            {
                if (string.Equals(_carouselType, value, StringComparison.Ordinal))
                    return;
                _carouselType = value;
                RaisePropertyChanged("CarouselType");
            }
        }


        /// <summary>
        /// Titles of the labels chosen for the current mode. ChangeCarouselType rebuilds it from
        /// configuration and SelectCarouselLabelsExecute replaces it from the view's selection; an
        /// empty list makes the mode-switch and selection paths pause instead of starting, and
        /// makes UpdatingBackground skip the fetch.
        /// </summary>
        public List<string> SelectCarouselLabels = new List<string>();


        private RelayCommand<string> _addWallpaperCommand;

        /// <summary>
        /// 添加轮播壁纸
        /// </summary>
        public RelayCommand<string> AddWallpaperCommand
        {
            get { return _addWallpaperCommand; }
            set
            {
                if (Equals(_addWallpaperCommand, value))
                    return;
                _addWallpaperCommand = value;
                RaisePropertyChanged("AddWallpaperCommand");
            }
        }

        private RelayCommand<string> _removeWallpaperCommand;

        /// <summary>
        /// 移除轮播壁纸
        /// </summary>
        public RelayCommand<string> RemoveWallpaperCommand
        {
            get { return _removeWallpaperCommand; }
            set
            {
                if (Equals(_removeWallpaperCommand, value))
                    return;
                _removeWallpaperCommand = value;
                RaisePropertyChanged("RemoveWallpaperCommand");
            }
        }

        private RelayCommand<string> _selectedCarouseIntervalCommand;

        /// <summary>
        /// 设置轮播间隔
        /// </summary>
        public RelayCommand<string> SelectedCarouseIntervalCommand
        {
            get { return _selectedCarouseIntervalCommand; }
            set
            {
                if (Equals(_selectedCarouseIntervalCommand, value))
                    return;
                _selectedCarouseIntervalCommand = value;
                RaisePropertyChanged("SelectedCarouseIntervalCommand");
            }
        }

        /// <summary>
        /// Mirror of the model's playing state for the view. AddWallpaper and
        /// SelectedCarouseInterval test this flag, while StartCarousel, StartSubscribe and
        /// StopCarousel test CarouselWallpaper.IsPlaying; every start or stop path in this class
        /// sets both together.
        /// </summary>
        private bool _isCarouselPlaying;

        /// <summary>
        /// 轮播当前的状态
        /// </summary>
        public bool IsCarouselPlaying
        {
            get { return _isCarouselPlaying; }
            set
            {
                if (_isCarouselPlaying == value)
                    return;
                _isCarouselPlaying = value;
                RaisePropertyChanged("IsCarouselPlaying");
            }
        }

        /// <summary>
        /// Zero means the carousel is off: every stop path writes 0 here, and
        /// SelectedCarouseInterval treats a chosen 0 as a request to stop.
        /// </summary>
        private int _selectedCarouselInterval;

        /// <summary>
        /// 获取或设置轮播间隔。
        /// </summary>
        public int SelectedCarouselInterval
        {
            get { return _selectedCarouselInterval; }
            set
            {
                if (_selectedCarouselInterval == value)
                    return;
                _selectedCarouselInterval = value;
                RaisePropertyChanged("SelectedCarouselInterval");
            }
        }


        private RelayCommand _nextCommand;

        /// <summary>
        /// 下一张
        /// </summary>
        public RelayCommand NextCommand
        {
            get { return _nextCommand; }
            set
            {
                if (Equals(_nextCommand, value))
                    return;
                _nextCommand = value;
                RaisePropertyChanged("NextCommand");
            }
        }

        private RelayCommand _previousCommand;

        /// <summary>
        /// 上一张
        /// </summary>
        public RelayCommand PreviousCommand
        {
            get { return _previousCommand; }
            set
            {
                if (Equals(_previousCommand, value))
                    return;
                _previousCommand = value;
                RaisePropertyChanged("PreviousCommand");
            }
        }

        private RelayCommand _playOrPauseDynamicWallpaperCommand;

        /// <summary>
        /// 动态壁纸 播放或暂停命令
        /// </summary>
        public RelayCommand PlayOrPauseDynamicWallpaperCommand
        {
            get { return _playOrPauseDynamicWallpaperCommand; }
            set
            {
                if (Equals(_playOrPauseDynamicWallpaperCommand, value))
                    return;
                _playOrPauseDynamicWallpaperCommand = value;
                RaisePropertyChanged("PlayOrPauseDynamicWallpaperCommand");
            }
        }

        private RelayCommand _playDynamicWallpaperCommand;

        /// <summary>
        /// 动态壁纸 播放命令
        /// </summary>
        public RelayCommand PlayDynamicWallpaperCommand
        {
            get { return _playDynamicWallpaperCommand; }
            set
            {
                if (Equals(_playDynamicWallpaperCommand, value))
                    return;
                _playDynamicWallpaperCommand = value;
                RaisePropertyChanged("PlayDynamicWallpaperCommand");
            }
        }

        private RelayCommand _pauseDynamicWallpaperCommand;

        /// <summary>
        /// 动态壁纸 暂停或停止命令
        /// </summary>
        public RelayCommand PauseDynamicWallpaperCommand
        {
            get { return _pauseDynamicWallpaperCommand; }
            set
            {
                if (Equals(_pauseDynamicWallpaperCommand, value))
                    return;
                _pauseDynamicWallpaperCommand = value;
                RaisePropertyChanged("PauseDynamicWallpaperCommand");
            }
        }
        private RelayCommand<string> _changeCarouselModeCommand;

        /// <summary>
        /// 切换轮播模式
        /// </summary>
        public RelayCommand<string> ChangeCarouselModeCommand
        {
            get { return _changeCarouselModeCommand; }
            set
            {
                if (Equals(_changeCarouselModeCommand, value))
                    return;
                _changeCarouselModeCommand = value;
                RaisePropertyChanged("ChangeCarouselModeCommand");
            }
        }

        private RelayCommand<IList> _selectCarouselLabelsCommand;

        /// <summary>
        /// 选择轮播的标签
        /// </summary>
        public RelayCommand<IList> SelectCarouselLabelsCommand
        {
            get { return _selectCarouselLabelsCommand; }
            set
            {
                if (Equals(_selectCarouselLabelsCommand, value))
                    return;
                _selectCarouselLabelsCommand = value;
                RaisePropertyChanged("SelectCarouselLabelsCommand");
            }
        }

        /// <summary>
        /// Written only by Wallpaper_PlayStatusChanged; PlayOrPauseDynamicWallpaperExecute reads it
        /// to pick between resume and pause.
        /// </summary>
        private bool _isDynamicWallpaperPause = false;

        /// <summary>
        /// 动态壁纸是否暂停播放
        /// </summary>
        public bool IsDynamicWallpaperPause
        {
            get { return _isDynamicWallpaperPause; }
            set
            {
                if (_isDynamicWallpaperPause == value)
                    return;
                _isDynamicWallpaperPause = value;
                RaisePropertyChanged("IsDynamicWallpaperPause");
            }
        }


        /// <summary>
        /// Assigned by LoadControl from the control that hosts this view model.
        /// </summary>
        private CarouselWallpaperControl _userControl;

        /// <summary>
        /// 获取或设置轮播壁纸控件。
        /// </summary>
        public CarouselWallpaperControl UserControl
        {
            get { return _userControl; }
            set
            {
                if (Equals(_userControl, value))
                    return;
                _userControl = value;
                RaisePropertyChanged("UserControl");
            }
        }

        /// <summary>
        /// Raised only around ChangeCarouselType inside ChangeCarouselModeExecute; while it is true
        /// SelectCarouselLabelsExecute ignores its input, so label selections arriving during the
        /// rebuild are not written back to configuration.
        /// </summary>
        public bool IsReplacementModeIng = false;
        #endregion

        #region 方法 

        /// <summary>
        /// 轮播壁纸视图模型构造方法。
        /// </summary>
        public CarouselWallpaperViewModel()
        {
            // The command fields are assigned through the properties, so each assignment also
            // raises a property change for any binding that already exists.
            AddWallpaperCommand = new RelayCommand<string>(AddWallpaper);
            RemoveWallpaperCommand = new RelayCommand<string>(RemoveWallpaper);
            NextCommand = new RelayCommand(Next);
            PreviousCommand = new RelayCommand(Previous);
            SelectedCarouseIntervalCommand = new RelayCommand<string>(SelectedCarouseInterval);
            PlayDynamicWallpaperCommand = new RelayCommand(PlayDynamicWallpaper);
            PauseDynamicWallpaperCommand = new RelayCommand(PauseDynamicWallpaper);
            PlayOrPauseDynamicWallpaperCommand = new RelayCommand(PlayOrPauseDynamicWallpaperExecute);
            // Models.Wallpaper.PlayStatusChanged is a static event, so the static side holds a
            // reference to this instance for as long as the handler is attached.
            Wallpaper.Models.Wallpaper.PlayStatusChanged += Wallpaper_PlayStatusChanged;
            ChangeCarouselModeCommand = new GalaSoft.MvvmLight.Command.RelayCommand<string>(ChangeCarouselModeExecute);
            SelectCarouselLabelsCommand = new RelayCommand<IList>(SelectCarouselLabelsExecute);
            // InitializeByConfig runs when the main window view model raises
            // DataSourceInitComplete; removing before adding keeps this instance's handler
            // attached at most once.
            ViewModelLocator.Instance.MainWindowViewModel.DataSourceInitComplete -= DataSourceInit_Completed;
            ViewModelLocator.Instance.MainWindowViewModel.DataSourceInitComplete += DataSourceInit_Completed;
        }

        /// <summary>
        /// 核心数据加载完成，通过配置初始化
        /// </summary>
        private void DataSourceInit_Completed()
        {
            InitializeByConfig();
        }

        /// <summary>
        /// 加载视图
        /// </summary>
        public void LoadControl(System.Windows.Controls.UserControl userControl)
        {
            // The cast throws if the given control is not a CarouselWallpaperControl.
            UserControl = (CarouselWallpaperControl)userControl;
            // Each call replaces the model, dropping whatever wallpapers and playback state the
            // previous instance held.
            CarouselWallpaper = new CarouselWallpaper();
        }

        /// <summary>
        /// 通过配置初始化
        /// </summary>
        async void InitializeByConfig()
        {
            // GUIDs are restored before the saved on/off flag is applied, so StartCarousel has the
            // saved list to play. As an async void method, an exception thrown after the first
            // await is not observed by the event that started it.
            await AddWallpaperByConfig(ConfigHelper.Instance.CarouselWallpaperGUIDs);
            if (ConfigHelper.Instance.IsUseCarousel)
            {
                StartCarousel();
            }

            // Logged-in VIP users in a label mode get their labels rebuilt and wallpapers fetched;
            // everyone else is moved back to Customization mode.
            if (AppManager.Current.Account.IsLogin && AppManager.Current.Account.User.IsVip)
            {
                if (CarouselType != "Customization")  //不是自定义就是壁纸库
                {
                    ChangeCarouselType();
                    await UpdatingBackground();
                }
            }
            else
            {
                if (CarouselType != "Customization")
                {
                    // The property and the saved setting are changed together so AddWallpaper,
                    // which reads the saved setting, sees the same mode.
                    CarouselType = "Customization";
                    ConfigHelper.Instance.CarouselType = CarouselType;
                    // The model is emptied and the wallpapers held in RecordWallpaper are injected
                    // back, restoring the custom list in place of fetched label wallpapers.
                    CarouselWallpaper.ClearCarouselModel();
                    foreach (var wallpaper in CarouselWallpaper.RecordWallpaper)
                    {
                        CarouselWallpaper.InjectionWallpaperModel(wallpaper);
                    }

                    // With nothing left to show, playback is paused with the same steps as
                    // StopCarousel but without its closing toast; a carousel that is not playing
                    // is left as it is.
                    if (CarouselWallpaper.Wallpapers.Count <= 0)
                    {
                        if (CarouselWallpaper.IsPlaying)
                        {
                            SelectedCarouselInterval = 0;
                            ConfigHelper.Instance.IsUseCarousel = false;
                            CarouselWallpaper.Pause();
                            IsCarouselPlaying = false;
                        }
                    }
                }
            }
        }


        private void Wallpaper_PlayStatusChanged()
        {
            // Any status other than ManulPause sets the flag to false, so for example an automatic
            // pause still shows as playing to the toggle.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(() =>
            {
                IsDynamicWallpaperPause = Models.Wallpaper.PlayStatus == WallpaperPlayStatus.ManulPause;
            });
        }

        // 播放/暂停 动态壁纸
        void PlayOrPauseDynamicWallpaperExecute()
        {
            // Each toggle records its own usage event and then calls a method that records a
            // second one, so a VIP click yields two events; for a non-VIP user only the first is
            // recorded and the wallpaper is not changed.
            if (IsDynamicWallpaperPause)
            {
                AnalysisReportHelper.Report_FunctionUse("挂件-右键播放");
                PlayDynamicWallpaper();
            }
            else
            {
                AnalysisReportHelper.Report_FunctionUse("挂件-右键暂停");
                PauseDynamicWallpaper();
            }
        }

        /// <summary>
        /// 暂停动态壁纸
        /// </summary>
        private void PauseDynamicWallpaper()
        {
            // Non-VIP users are ignored without a message and without a usage report.
            if (!AppManager.Current.Account.User.IsVip)
            {
                return;
            }
            AnalysisReportHelper.Report_FunctionUse("挂件-暂停");
            Models.Wallpaper.PauseWallpaper(true);
        }

        /// <summary>
        /// 播放动态壁纸
        /// </summary>
        private void PlayDynamicWallpaper()
        {
            // Same VIP gate as PauseDynamicWallpaper; the resume call runs only for VIP users.
            if (!AppManager.Current.Account.User.IsVip)
            {
                return;
            }
            AnalysisReportHelper.Report_FunctionUse("挂件-播放");
            Models.Wallpaper.ResumeWallpaper(true);
            
        }

        /// <summary>
        /// 向轮播添加壁纸。
        /// </summary>
        /// <param name="guid"></param>
        async void AddWallpaper(string guid)
        {
            // Adding is refused outside Customization mode; the check reads the saved mode, which
            // the mode-switch methods keep equal to CarouselType.
            if (ConfigHelper.Instance.CarouselType != "Customization")
            {
                ToastHelper.ShowMessage(LanguageHelper.GetValue("L_CustomCarouselTip"));
                return;
            }
            // A GUID already in the list is not added twice; the user is told and the list scrolls
            // to the existing entry, for example to index 1 when the GUID matches the second
            // wallpaper.
            if (CarouselWallpaper.Wallpapers.Any(v => v.GUID == guid))
            {
                ToastHelper.ShowMessage(LanguageHelper.GetValue("L_CarouserlRepeatTip"));
                var wm = CarouselWallpaper.Wallpapers.First(v => v.GUID == guid);
                VMToUIHelper.ShowCarouselListItem(CarouselWallpaper.Wallpapers.IndexOf(wm));
            }
            else
            {
                // An unknown GUID yields null and the command ends silently, leaving the list and
                // the configuration unchanged.
                var wm = await Models.Wallpaper.GetWallpaperByGUID(guid);
                if (wm == null) return;
                //海外版不再提示开通轮播
                if (!AppConfigManager.IsRALVOVANMicrosoftStore && !AppConfigManager.IsAbroad)
                {
                    // When neither AppConfigManager flag is set, adding requires VIP; other users
                    // get the VIP purchase view and nothing is added.
                    if (!AppManager.Current.Account.User.IsVip)
                    {
                        PayHelper.Instance.ShowVipView("设置轮播");
                        return;
                    }

                    if (!AppManager.Current.Account.User.IsVip && CarouselWallpaper.Wallpapers.Count >= 5)
                    {
                        // The limit dialog returns an integer result, and only 1 lets the add
                        // continue; any other value leaves the list as it was.
                        int vipResult = await HandyControl.Controls.Dialog.Show<CarouselLimitTip>("Main")
                            .Initialize<CarouselLimitTipViewModel>(v =>
                            {
                                v.WallpaperName = wm.Title;
                                v.WallpaperGuid = wm.GUID;
                            })
                            .GetResultAsync<int>();
                        if (vipResult != 1)
                        {
                            return;
                        }
                    }
                }

                // After adding, the view scrolls to the new last index and the saved GUID array is
                // rebuilt from the model's order, e.g. list [A, B] plus C saves [A, B, C] and
                // scrolls to index 2.
                CarouselWallpaper.AddWallpaper(wm);
                VMToUIHelper.ShowCarouselListItem(CarouselWallpaper.Wallpapers.Count - 1);
                ConfigHelper.Instance.CarouselWallpaperGUIDs = CarouselWallpaper.Wallpapers.Select(v => v.GUID).ToArray();
                // The first successful add starts the carousel, so a user does not also have to
                // pick an interval to begin playback.
                if (!IsCarouselPlaying)
                {
                    StartCarousel();
                }
            }
        }

        /// <summary>
        /// 将轮播壁纸添加到视图模型。
        /// </summary>
        /// <param name="guids"></param>
        private async Task AddWallpaperByConfig(string[] guids)
        {
            // A null saved array means nothing to restore. GUIDs are fetched one after another, so
            // the model keeps the saved order.
            if (guids == null) return;
            foreach (var guid in guids)
            {
                var wm = await Models.Wallpaper.GetWallpaperByGUID(guid);
                // Every GUID is fetched, but only a VIP user's model receives the results; for
                // other users the custom list starts empty.
                if (AppManager.Current.Account.User.IsVip)
                {
                    CarouselWallpaper.InitialLoadingWallpaper(wm);
                }
            }
        }

        /// <summary>
        /// 设置轮播间隔。
        /// </summary>
        /// <param name="interval">轮播间隔。</param>
        void SelectedCarouseInterval(string interval)
        {
            // Text that is not an integer is ignored; any nonzero number is handled as an
            // interval.
            if (int.TryParse(interval, out var i))
            {
                //通过下拉列表选择轮播间隔
                if (i == 0)
                {
                    StopCarousel();
                    AnalysisReportHelper.Report_FunctionUse("关闭轮播");
                }
                else
                {
                    // An interval only applies when there is something to rotate.
                    // AlterCarouselInterval runs before StartCarousel because StartCarousel
                    // reloads the interval from configuration, which now holds the new value.
                    if (CarouselWallpaper.Wallpapers.Count > 0)
                    {
                        AlterCarouselInterval(i);
                        if (!IsCarouselPlaying)
                        {
                            StartCarousel();
                            AnalysisReportHelper.Report_FunctionUse("开启轮播");
                        }

                        AnalysisReportHelper.Report_FunctionUse($"设置轮播时长{i}");
                    }
                    else
                    {
                        // The value is not changed, but the notification makes the bound selector
                        // read SelectedCarouselInterval again and fall back from the choice the
                        // user just made.
                        ToastHelper.ShowMessage(LanguageHelper.GetValue("L_CarouserlNullTip"));
                        RaisePropertyChanged("SelectedCarouselInterval");
                    }
                }
            }
        }
        /// <summary>
        /// 从轮播中移除壁纸
        /// </summary>
        /// <param name="guid"></param>
        void RemoveWallpaper(string guid)
        {
            // The saved GUID array is rebuilt from the model after removal, so configuration
            // always matches the list shown.
            CarouselWallpaper.RemoveWallpaper(guid);
            ConfigHelper.Instance.CarouselWallpaperGUIDs = CarouselWallpaper.Wallpapers.Select(v => v.GUID).ToArray();

            // Removing the last wallpaper turns the carousel off; StopCarousel shows its toast
            // only if it was playing.
            if (CarouselWallpaper.Wallpapers.Count == 0)
            {
                StopCarousel();
            }
        }

        /// <summary>
        /// 下一张
        /// </summary>
        void Next()
        {
            // The empty-list message is shown to every user, before the VIP check, while non-VIP
            // users with a non-empty list are ignored without a message.
            if (CarouselWallpaper.Wallpapers.Count <= 0)
            {
                ToastHelper.ShowMessage(LanguageHelper.GetValue("L_CarouserlNullTip"));
                return;
            }
            if (!AppManager.Current.Account.User.IsVip)
            {
                return;
            }
            CarouselWallpaper.Next();
            AnalysisReportHelper.Report_FunctionUse("下一张");
        }

        /// <summary>
        /// 上一张
        /// </summary>
        void Previous()
        {
            // Same checks in the same order as Next: empty-list message first, then the silent VIP
            // gate.
            if (CarouselWallpaper.Wallpapers.Count <= 0)
            {
                ToastHelper.ShowMessage(LanguageHelper.GetValue("L_CarouserlNullTip"));
                return;
            }
            if (!AppManager.Current.Account.User.IsVip)
            {
                return;
            }
            CarouselWallpaper.Previous();
            AnalysisReportHelper.Report_FunctionUse("上一张");
        }

        /// <summary>
        /// 开始轮播
        /// </summary>
        void StartCarousel()
        {
            // Does nothing if the model is already playing, so calling it again neither restarts
            // the timer nor rereads the interval. Otherwise it persists the on state and pushes
            // the saved interval into both the property and the model.
            if (!CarouselWallpaper.IsPlaying)
            {
                CarouselWallpaper.Start();
                ConfigHelper.Instance.IsUseCarousel = true;
                SelectedCarouselInterval = ConfigHelper.Instance.CarouselInterval;
                CarouselWallpaper.ChangeInterval(ConfigHelper.Instance.CarouselInterval);
                IsCarouselPlaying = true;
            }
        }

        /// <summary>
        /// Same sequence as StartCarousel but begins through SubscribeStart, and is used by the
        /// Video and Picture label modes; it likewise does nothing while the model is playing.
        /// </summary>
        void StartSubscribe()
        {
            if (!CarouselWallpaper.IsPlaying)
            {
                CarouselWallpaper.SubscribeStart();
                ConfigHelper.Instance.IsUseCarousel = true;
                SelectedCarouselInterval = ConfigHelper.Instance.CarouselInterval;
                CarouselWallpaper.ChangeInterval(ConfigHelper.Instance.CarouselInterval);
                IsCarouselPlaying = true;
            }
        }


        /// <summary>
        /// 设置轮播间隔
        /// </summary>
        /// <param name="interval">间隔</param>
        void AlterCarouselInterval(int interval)
        {
            // The property, the saved setting and the model all receive the same value, so a later
            // StartCarousel or StartSubscribe, which read the saved setting, keeps it.
            SelectedCarouselInterval = interval;
            ConfigHelper.Instance.CarouselInterval = interval;
            CarouselWallpaper.ChangeInterval(SelectedCarouselInterval);
        }

        /// <summary>
        /// 停止轮播
        /// </summary>
        public void StopCarousel()
        {
            // Public so that callers outside this view model can turn the carousel off; when it is
            // not playing, nothing changes and no toast is shown.
            if (CarouselWallpaper.IsPlaying)
            {
                SelectedCarouselInterval = 0;
                ConfigHelper.Instance.IsUseCarousel = false;
                CarouselWallpaper.Pause();
                IsCarouselPlaying = false;
                ToastHelper.ShowMessage(LanguageHelper.GetValue("L_CarouserlCloseTip"));
            }
        }

        /// <summary>
        /// 切换轮播模式
        /// </summary>
        /// <param name="Changetype">类型</param>
        private async void ChangeCarouselModeExecute(string Changetype)
        {
            // "0" selects the custom list, "1" Video labels and "2" Picture labels; any other
            // string is ignored.
            switch (Changetype)
            {
                case "0":
                    // Switching to Customization has no login or VIP check and restores the
                    // recorded custom list; it does not start a stopped carousel even if the list
                    // is non-empty.
                    CarouselType = "Customization";
                    ConfigHelper.Instance.CarouselType = CarouselType;
                    CarouselWallpaper.ClearCarouselModel();
                    foreach (var wallpaper in CarouselWallpaper.RecordWallpaper)
                    {
                        CarouselWallpaper.InjectionWallpaperModel(wallpaper);
                    }

                    if (CarouselWallpaper.Wallpapers.Count <= 0)
                    {
                        if (CarouselWallpaper.IsPlaying)
                        {
                            SelectedCarouselInterval = 0;
                            ConfigHelper.Instance.IsUseCarousel = false;
                            CarouselWallpaper.Pause();
                            IsCarouselPlaying = false;
                        }
                    }
                    break;
                case "1":
                    // Label modes require a logged-in VIP user; otherwise neither the mode nor the
                    // configuration changes.
                    if (!AppManager.Current.Account.IsLogin || !AppManager.Current.Account.User.IsVip)
                    {
                        return;
                    }
                    CarouselType = "Video";
                    ConfigHelper.Instance.CarouselType = CarouselType;
                    // The flag brackets the label rebuild so selection commands raised meanwhile
                    // do not overwrite the saved labels.
                    IsReplacementModeIng = true;
                    ChangeCarouselType();
                    IsReplacementModeIng = false;
                    // With no saved labels for this mode there is nothing to fetch, so playback is
                    // paused quietly and the user is left to choose labels.
                    if (SelectCarouselLabels.Count <= 0)
                    {
                        if (CarouselWallpaper.IsPlaying)
                        {
                            SelectedCarouselInterval = 0;
                            ConfigHelper.Instance.IsUseCarousel = false;
                            CarouselWallpaper.Pause();
                            IsCarouselPlaying = false;
                        }
                        return;
                    }
                    // The fetch is awaited before StartSubscribe so playback begins on the new
                    // list; if the carousel is already playing, StartSubscribe does nothing and
                    // the running carousel continues over the refreshed list.
                    await UpdatingBackground();
                    StartSubscribe();
                    break;
                case "2":
                    if (!AppManager.Current.Account.IsLogin || !AppManager.Current.Account.User.IsVip)
                    {
                        return;
                    }
                    CarouselType = "Picture";
                    ConfigHelper.Instance.CarouselType = CarouselType;
                    IsReplacementModeIng = true;
                    ChangeCarouselType();
                    IsReplacementModeIng = false;
                    // Same flow as the Video case: an empty selection pauses quietly, otherwise
                    // the wallpapers are fetched and then the subscription starts.
                    if (SelectCarouselLabels.Count <= 0)
                    {
                        if (CarouselWallpaper.IsPlaying)
                        {
                            SelectedCarouselInterval = 0;
                            ConfigHelper.Instance.IsUseCarousel = false;
                            CarouselWallpaper.Pause();
                            IsCarouselPlaying = false;
                        }
                    }
                    else
                    {
                        await UpdatingBackground();
                        StartSubscribe();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 轮播壁纸选择标签
        /// </summary>
        /// <param name="listitem">标签列表</param>
        private async void SelectCarouselLabelsExecute(IList listitem)
        {

            // Input arriving while ChangeCarouselModeExecute rebuilds labels is dropped entirely.
            if (!IsReplacementModeIng)
            {
                Console.WriteLine(listitem);
                List<string> CarouselLabelsModels = new List<string>();

                // Every item must be a CarouselLabelsModel; the titles are stored as the
                // selection, so the saved labels are the localized titles later matched by
                // ChangeCarouselType.
                foreach (var item in listitem)
                {
                    CarouselLabelsModels.Add(((CarouselLabelsModel)item).Title);
                }
                SelectCarouselLabels = CarouselLabelsModels;
                // The selection is saved under the current mode's own setting; in Customization
                // mode it is kept in memory only.
                switch (ConfigHelper.Instance.CarouselType)
                {
                    case "Video":
                        ConfigHelper.Instance.SubscribeDynamicWallpapers = SelectCarouselLabels;
                        break;
                    case "Picture":
                        ConfigHelper.Instance.SubscribecWallpapers = SelectCarouselLabels;
                        break;
                    default:
                        break;
                }
                // An empty selection pauses quietly; otherwise StartSubscribe runs. This path does
                // not refetch: in this class UpdatingBackground is called from InitializeByConfig
                // and ChangeCarouselModeExecute.
                if (SelectCarouselLabels.Count <= 0)
                {
                    if (CarouselWallpaper.IsPlaying)
                    {
                        SelectedCarouselInterval = 0;
                        ConfigHelper.Instance.IsUseCarousel = false;
                        CarouselWallpaper.Pause();
                        IsCarouselPlaying = false;
                    }
                }
                else
                {
                    StartSubscribe();
                }
            }
        }

        /// <summary>
        /// 按轮播模式加载标签
        /// </summary>

        private void ChangeCarouselType()
        {
            // Invoke runs the rebuild on the application dispatcher and waits for it, so callers
            // see SelectCarouselLabels and CarouselLabels updated when this returns.
            System.Windows.Application.Current.Dispatcher?.Invoke(() =>
            {
                // The selection is cleared first; in Customization or any other mode it stays
                // empty and CarouselLabels keeps its previous contents.
                SelectCarouselLabels = new List<string>();

                switch (CarouselType)
                {
                    case "Video":
                        foreach (var VARIABLE in ConfigHelper.Instance.SubscribeDynamicWallpapers)
                        {
                            SelectCarouselLabels.Add(VARIABLE);
                        }
                        // Video mode offers eleven tiles, including an AI tile whose title is not
                        // localized; titles come from LanguageHelper, and each image is loaded
                        // from a pack URI inside the application's resources.
                        ObservableCollection<CarouselLabelsModel> tmpltabc = new ObservableCollection<CarouselLabelsModel>()
                        {
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_Recommend"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/推荐@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_Anime"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/动漫@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_Landscape"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/风景@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_Beauty"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/美女@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = "AI",
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/AI@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_CutePet"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/萌宠@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_Fresh"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/小清新@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_ScienceFiction"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/科幻@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_EyeProtection"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/护眼@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_Hobby"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/趣味@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_Other"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/其他@2x.png"),
                            }

                        };
                        // ToList copies the references, so setting IsSelect changes the items
                        // inside the collection; marking happens before assignment so the view
                        // receives tiles already selected. A saved title matches only when it
                        // equals the current localized text.
                        tmpltabc.ToList().ForEach(x =>
                        {
                            if (SelectCarouselLabels.Contains(x.Title))
                                x.IsSelect = true;
                        });
                        CarouselLabels = tmpltabc;
                        break;
                    case "Picture":
                        foreach (var VARIABLE in ConfigHelper.Instance.SubscribecWallpapers)
                        {
                            SelectCarouselLabels.Add(VARIABLE);
                        }

                        // Picture mode offers ten tiles in a different order from Video and
                        // without the AI tile.
                        ObservableCollection<CarouselLabelsModel> tmpltab = new ObservableCollection<CarouselLabelsModel>()
                        {
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_Recommend"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/推荐@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_Landscape"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/风景@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_Anime"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/动漫@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_Beauty"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/美女@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_CutePet"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/萌宠@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_Other"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/其他@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_ScienceFiction"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/科幻@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_Fresh"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/小清新@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_Hobby"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/趣味@2x.png"),
                            },
                            new CarouselLabelsModel()
                            {
                                Title = LanguageHelper.GetValue("L_EyeProtection"),
                                IsSelect = false,
                                BackgroundBrush =
                                    ImageSourceHelper
                                        .GetBitImageSource(
                                            "pack://application:,,,/Wallpaper;component/Images/护眼@2x.png"),
                            }
                        };
                        // Same matching rule as the Video case: a tile is selected when its
                        // localized title appears in the saved selection.
                        tmpltab.ToList().ForEach(x =>
                        {
                            if (SelectCarouselLabels.Contains(x.Title))
                                x.IsSelect = true;
                        });
                        CarouselLabels = tmpltab;
                        RaisePropertyChanged("CarouselLabels");
                        break;
                    default:
                        break;      
            }});
        }


    
        /// <summary>
        /// 更新
        /// </summary>
        public async Task UpdatingBackground()
        {
            // The model is emptied and its type index reset on every call, even when no fetch
            // follows, e.g. with an empty selection or in Customization mode the carousel list
            // ends up empty.
            CarouselWallpaper.ClearCarouselModel();
            CarouselWallpaper.WallpaperTypeIndex = 0;
            if (SelectCarouselLabels.Count() != 0 && ConfigHelper.Instance.CarouselType != "Customization")
            {
                // The fetch runs only with at least one selected label and a label mode saved in
                // configuration.
                await CarouselWallpaper.GetWallpaperTtype();
                CarouselWallpaper.Get20 = 0;
                // This takes the first fetched wallpaper as current. If the fetch added none, the
                // current wallpaper stays as it is.
                if (CarouselWallpaper.Wallpapers.Count > 0)
                {
                    CarouselWallpaper.CurrentWallpaper = CarouselWallpaper.Wallpapers[0];
                    CarouselWallpaper.CurrentWallpaper.SetAsWallpaper(false, false);
                }
            }
        }
        #endregion
    }
}
