/*
 * Holds the wallpaper app's per-user settings as one process-wide instance. The instance is saved
 * as JSON in config.ini under the roaming application-data folder, while the desktop and
 * lock-screen wallpaper GUIDs live in the registry instead. The static constructor loads the file
 * with Newtonsoft.Json, or builds and saves defaults when the file is missing or unreadable, and
 * only then sets isInitialize. Until that flag is set, property setters just store values;
 * afterwards most setters rewrite the whole file through Save. The auto-launch and main-window
 * settings also drive Windows auto-start: Run registry values and a Startup-folder shortcut, or
 * UwpHelper and UwpConfigHelper for the MicrosoftStore package channel.
 */
using IWshRuntimeLibrary;
using Torlavex.Analysis;
using Torlavex.Models.App;
using SettingClock;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Wallpaper.Config;
using Wallpaper.LibVlcRelated.WinAPIEnum;
using Wallpaper.Models;
using Wallpaper.Tool;
using Wallpaper.UWPBootAutoRun;

namespace Wallpaper.Helpers
{
    public class ConfigHelper
    {
        /// <summary>
        /// Stays false while the constructor, field initializers and JSON deserialization assign
        /// properties, so most of those assignments write neither the file nor the registry. The
        /// static constructor sets it true once Instance exists, and from then on setters persist
        /// every change.
        /// </summary>
        private bool isInitialize = false;
        private string wallpaperGuid = "";
        /// <summary>
        /// Maps a screen's device name to the wallpaper GUID shown on it. SetScreenWallpaper and
        /// ClearScreenWallpapers replace the whole map rather than editing it.
        /// </summary>
        private Dictionary<string, string> screenWallpaperGuids = new Dictionary<string, string>();
        private int wallpaperArrangement = 1;
        private int wallpaperPosition = 4;
        private const string configFileName = "config.ini";
        /// <summary>
        /// The file keeps the .ini name, but Save writes JSON into it. Save creates the folder on
        /// demand.
        /// </summary>
        private static readonly string cacheFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TorlaVex", "TorlaVex.Windows.Wallpapers");
        private static readonly string configFilePath = Path.Combine(cacheFolderPath, configFileName);
        /// <summary>
        /// Win+X应用注册表项
        /// </summary>
        public static string RegPath = @"HKEY_CURRENT_USER\Software\TorlaVex\DynamicWallpaper";

        /// <summary>
        /// 设置开机自启的注册表项路径
        /// </summary>
        public static readonly string StartupRegeditPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// 开机自启Wallpaper.exe的key
        /// </summary>
        public static readonly string WallpaperSelfStartName = "Wallpaper.exe";

        /// <summary>
        /// 开机自启Wallpaper.exe的value
        /// </summary>
        public static readonly string WallpaperSelfStartPath = "\"" + System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName + "\"";

        /// <summary>
        /// 开机自启  
        /// 带参数启动有问题.开机自启动修改成Cmd的方式启动  
        /// </summary>
        public static readonly string WallpaperCmdSelfStartName = "WallpaperCmd";

        /// <summary>
        /// Cmd开机自启的win11兼容路径
        /// </summary>
        public static readonly string WallpaperCmdSelfStartPath
            = $@"C:\Windows\System32\cmd.exe /C start """" ""{System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName}""";

        /// <summary>
        /// 开机自启软件的快捷方式路径
        /// </summary>
        public static readonly string ShortcutPathLnk = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "Wallpaper.lnk");

        /// <summary>
        /// exe所在路径
        /// </summary>
        public static readonly string ShortcutExePath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;

        /// <summary>
        /// 政企版启动代码
        /// </summary>
        public static readonly string StartUpArguments = "  DoNotDisplayMainWindow";

        /// <summary>
        /// Set only by the static constructor, with either the loaded or the default configuration.
        /// Being static, it is skipped when Newtonsoft serializes the instance.
        /// </summary>
        public static ConfigHelper Instance { get; private set; }

        /// <summary>
        /// 桌面壁纸路径
        /// </summary>
        public string WallpaperGuid
        {
            get
            {
                // Reads the registry, not the wallpaperGuid field. Registry.GetValue returns the
                // "" default when the value is missing and null when the key doesn't exist, and
                // the cast throws if the stored value isn't a string. Save serializes this getter
                // too, so each save reads the registry.
                return (string)Microsoft.Win32.Registry.GetValue(RegPath, "WallpaperGuid", "");
            }
            set
            {
                wallpaperGuid = value;
                // Because of the isInitialize guard, the copy of this value that deserialization
                // brings in from config.ini never overwrites the registry, which stays what the
                // getter reads.
                if (isInitialize)
                    Microsoft.Win32.Registry.SetValue(RegPath, "WallpaperGuid", value);
            }
        }

        /// <summary>
        /// 每个屏幕壁纸GUID
        /// </summary>
        public Dictionary<string, string> ScreenWallpaperGuids
        {
            // Replaces a null field with an empty dictionary on first read, so callers can index
            // or copy the map without a null check.
            get { return screenWallpaperGuids ?? (screenWallpaperGuids = new Dictionary<string, string>()); }
            set
            {
                // A null assignment, for example from a JSON null, is stored as an empty
                // dictionary.
                screenWallpaperGuids = value ?? new Dictionary<string, string>();
                if (isInitialize)
                    Save();
            }
        }

        /// <summary>
        /// 壁纸排列样式
        /// </summary>
        public int WallpaperArrangement
        {
            get { return wallpaperArrangement; }
            set
            {
                wallpaperArrangement = value;
                if (isInitialize)
                    Save();
            }
        }

        /// <summary>
        /// 壁纸位置
        /// </summary>
        public int WallpaperPosition
        {
            get { return wallpaperPosition; }
            set
            {
                // Values not defined in DesktopWallpaperPosition fall back to 4. For example,
                // assigning 99 stores 4, and the next save writes 4.
                wallpaperPosition = Enum.IsDefined(typeof(DesktopWallpaperPosition), value) ? value : 4;
                if (isInitialize)
                    Save();
            }
        }

        /// <summary>
        /// 设置指定屏幕的壁纸GUID
        /// </summary>
        public void SetScreenWallpaper(string deviceName, string wallpaperGuid)
        {
            // Null, empty or whitespace device names are ignored, and nothing is saved.
            if (string.IsNullOrWhiteSpace(deviceName))
                return;

            // Copies the current map, then adds or overwrites the device's entry, storing a null
            // GUID as an empty string. For example, {"A":"x"} with ("B", null) becomes
            // {"A":"x","B":""}.
            var newGuids = new Dictionary<string, string>(ScreenWallpaperGuids)
            {
                [deviceName] = wallpaperGuid ?? string.Empty
            };

            // Assigning a new dictionary goes through the setter, and that is what triggers Save.
            // Editing the existing dictionary in place would not persist.
            ScreenWallpaperGuids = newGuids;
        }

        /// <summary>
        /// 清理所有屏幕壁纸GUID记录
        /// </summary>
        public void ClearScreenWallpapers()
        {
            // Goes through the setter, so an initialized instance saves the emptied map at once.
            ScreenWallpaperGuids = new Dictionary<string, string>();
        }

        /// <summary>
        /// 锁屏壁纸路径
        /// </summary>
        public string LockScreenGuid
        {
            get
            {
                // Like WallpaperGuid, this reads the registry value and ignores the lockScreenGuid
                // field.
                return (string)Microsoft.Win32.Registry.GetValue(RegPath, "LockScreenGuid", "");
            }
            set
            {
                lockScreenGuid = value;
                // Only null is skipped, and isInitialize is not checked. So a non-null value
                // assigned while config.ini is being deserialized is also written to the registry.
                if (value != null)
                    Microsoft.Win32.Registry.SetValue(RegPath, "LockScreenGuid", value);
            }
        }

        private string lockScreenGuid;
        /// <summary>
        /// 桌面壁纸开机自启
        /// </summary>
        public bool IsAutoLaunch
        {
            get { return isAutoLaunch; }
            set
            {
                // The field is set before the startup branch on purpose. On the disable path, the
                // IsDisplayMainScreen assignment below then sees auto-launch already off, so
                // UpdateStartup does not rewrite the Run entries just removed.
                isAutoLaunch = value;
                if (isInitialize)
                {
                    if (value)
                    {
                        // Packages from the MicrosoftStore channel switch auto-start through
                        // UwpHelper. Every other channel writes Run values and a Startup shortcut
                        // through EnableStartup.
                        if (AppConfigManager.PackageChannel == PublishPlatform.MicrosoftStore)
                            UwpHelper.EnableAutoStart_UWP();//UWP版安装自启
                        else
                            EnableStartup();
                    }
                    else
                    {
                        // Mirrors the enable branch. UwpHelper handles the MicrosoftStore channel;
                        // otherwise DisableStartup deletes the shortcut and both Run values.
                        if (AppConfigManager.PackageChannel == PublishPlatform.MicrosoftStore)
                            UwpHelper.DisableAutoStart_UWP();//UWP卸载自启
                        else
                            DisableStartup();//取消开机自启
                        // Turning auto-launch off also resets the main-window choice. That setter
                        // calls UpdateStartup(false); with isAutoLaunch already false, it only
                        // updates the package's auto-start configuration when that channel
                        // applies. It also saves once on its own before the Save below.
                        IsDisplayMainScreen = false;
                    }
                    Save();
                }
            }
        }

        private bool isAutoLaunch;
        /// <summary>
        /// 开机启动后使用壁纸
        /// </summary>
        public bool UseWallpaperWhenLaunch
        {
            get { return useWallpaperWhenLaunch; }
            set
            {
                useWallpaperWhenLaunch = value;
                if (isInitialize)
                    Save();
            }
        }

        private bool useWallpaperWhenLaunch;
        /// <summary>
        /// 锁屏自动播放
        /// </summary>
        public bool AutoLock
        {
            get { return autoLock; }
            set
            {
                autoLock = value;
                if (isInitialize)
                    Save();
            }
        }

        private bool autoLock;

        /// <summary>
        /// 铃铛前面没有进入自动锁屏时间，到达时间，自动锁屏
        /// </summary>
        public int AutoLockTime
        {
            get { return autoLockTime; }
            set
            {
                autoLockTime = value;
                if (isInitialize)
                    Save();
            }
        }

        private int autoLockTime = 5;

        /// <summary>
        /// 桌面壁纸自动轮播
        /// </summary>
        public bool AutoCarousel
        {
            get { return autoCarousel; }
            set
            {
                autoCarousel = value;
                if (isInitialize)
                    Save();
            }
        }

        private bool autoCarousel;

        /// <summary>
        /// 自动切换壁纸时间
        /// </summary>
        public int AutoCarouselTime
        {
            get { return autoCarouselTime; }
            set
            {
                autoCarouselTime = value;
                if (isInitialize)
                    Save();
            }
        }

        private int autoCarouselTime = 5;
        /// <summary>
        /// 循环方式
        /// </summary>
        public int CirculationType
        {
            get { return circulationType; }
            set
            {
                circulationType = value;
                if (isInitialize)
                    Save();
            }
        }

        private int circulationType;
        /// <summary>
        /// 使用windows密码解除锁屏
        /// </summary>
        public bool UnlockWithPassword
        {
            get { return unlockWithPassword; }
            set
            {
                unlockWithPassword = value;
                if (isInitialize)
                    Save();
            }
        }

        private bool unlockWithPassword;
        /// <summary>
        /// 锁屏界面背景图
        /// </summary>
        public string LockScreenImage
        {
            get { return lockScreenImage; }
            set
            {
                lockScreenImage = value;
                if (isInitialize)
                    Save();
            }
        }

        private string lockScreenImage;
        /// <summary>
        /// 忽略更新的版本
        /// </summary>
        public string[] IgnorantUpdateVersion
        {
            get { return ignorantUpdateVersion; }
            set
            {
                ignorantUpdateVersion = value;
                if (isInitialize)
                    Save();
            }
        }

        private string[] ignorantUpdateVersion = new string[0];
        /// <summary>
        /// 忽略反馈的版本
        /// </summary>
        public string[] IgnorantFeedBackVersion
        {
            get { return ignorantFeedBackVersion; }
            set
            {
                ignorantFeedBackVersion = value;
                if (isInitialize)
                    Save();
            }
        }

        private string[] ignorantFeedBackVersion = new string[0];

        /// <summary>
        /// 自动轮播间隔（秒）
        /// </summary>
        public int CarouselInterval
        {
            get { return carouselInterval; }
            set
            {
                carouselInterval = value;
                if (isInitialize)
                    Save();
            }
        }

        private int carouselInterval;
        /// <summary>
        /// 是否使用壁纸轮播
        /// </summary>
        public bool IsUseCarousel
        {
            get { return isUseCarousel; }
            set
            {
                isUseCarousel = value;
                if (isInitialize)
                    Save();
            }
        }

        private bool isUseCarousel = true;
        /// <summary>
        /// 壁纸轮播guid
        /// </summary>
        public string[] CarouselWallpaperGUIDs
        {
            get { return carouselWallpaperGUIDs; }
            set
            {
                carouselWallpaperGUIDs = value;
                if (isInitialize)
                    Save();
            }
        }

        /// <summary>
        /// Has no initializer, so it stays null until the JSON supplies a value.
        /// CreateDefaultConfig sets an empty array instead.
        /// </summary>
        private string[] carouselWallpaperGUIDs;

        /// <summary>
        /// 更新弹窗上次弹出日期
        /// </summary>
        public DateTime UpdatePopupDate
        {
            get { return updatePopupDate; }
            set
            {
                updatePopupDate = value;
                if (isInitialize)
                    Save();
            }
        }

        private DateTime updatePopupDate;

        /// <summary>
        /// 反馈信息弹窗上次弹出日期
        /// </summary>
        public DateTime FeedBackPopupDate
        {
            get { return feedBackPopupDate; }
            set
            {
                feedBackPopupDate = value;
                if (isInitialize)
                    Save();
            }
        }

        private DateTime feedBackPopupDate;

        /// <summary>
        /// 是否为新用户显示教程
        /// </summary>
        public bool IsNewUsersDisplayingTutorials
        {
            set
            {
                isnewusersdisplayingtutorials = value;
                if (isInitialize)
                    Save();
            }
            get
            {
                return isnewusersdisplayingtutorials;
            }
        }
        /// <summary>
        /// 是否启动小组件
        /// </summary>
        public bool IsEnablingWidgets
        {
            set
            {
                isenablingwidgets = value;
                if (isInitialize)
                    Save();
            }
            get
            {
                return isenablingwidgets;
            }
        }

        private bool isnewusersdisplayingtutorials;

        /// <summary>
        /// Defaults to off when AppConfigManager.IsGalvorio holds, otherwise on. Field initializers
        /// run before JSON values are applied, so a saved value replaces this default.
        /// </summary>
        private bool isenablingwidgets = AppConfigManager.IsGalvorio ? false : true;

        /// <summary>
        /// 新用户领取优惠券时间
        /// </summary>
        public DateTime CouponCollectionTime
        {
            set
            {
                couponcollectiontime = value;
                if (isInitialize)
                    Save();
            }
            get
            {
                return couponcollectiontime;
            }
        }

        /// <summary>
        /// 是否领取优惠券
        /// </summary>
        public bool IsGetCoupon
        {
            set
            {
                isgetcoupon = value;
                if (isInitialize)
                    Save();
            }
            get
            {
                return isgetcoupon;
            }
        }

        /// <summary>
        /// 轮播类型
        /// </summary>
        public string CarouselType
        {
            set
            {
                carouseltype = value;
                if (isInitialize)
                    Save();
            }
            get
            {
                return carouseltype;
            }
        }
        private bool isgetcoupon = false;

        private string carouseltype = "Customization";
        private DateTime couponcollectiontime;

        /// <summary>
        /// 勿弹窗启动主界面
        /// </summary>
        public bool IsNotCurrentlyShowStartUpView
        {
            get { return isNotCurrentlyShowStartUpView; }
            set
            {
                isNotCurrentlyShowStartUpView = value;
                if (isInitialize)
                    Save();
            }
        }

        private bool isNotCurrentlyShowStartUpView = false;
        /// <summary>
        /// 上一次弹窗的日期
        /// </summary>
        public string LastShowStartUpViewTime
        {
            get { return lastShowStartUpViewTime; }
            set
            {
                lastShowStartUpViewTime = value;
                if (isInitialize)
                    Save();
            }
        }

        private string lastShowStartUpViewTime;


        /// <summary>
        /// 订阅号-动态壁纸
        /// </summary>
        public List<string> SubscribeDynamicWallpapers
        {
            get { return subscribedynamicwallpapers; }
            set
            {
                // Null, for example from a JSON null, is replaced by an empty list so readers can
                // enumerate without a check.
                if (value == null) subscribedynamicwallpapers = new List<string>();
                else subscribedynamicwallpapers = value;
                if (isInitialize)
                    Save();
            }
        }
        private List<string> subscribedynamicwallpapers = new List<string>();


        /// <summary>
        /// 订阅号-图片壁纸
        /// </summary>
        public List<string> SubscribecWallpapers
        {
            get { return subscribecwallpapers; }
            set
            {
                // Follows the same null-to-empty rule as SubscribeDynamicWallpapers.
                if (value == null) subscribecwallpapers = new List<string>();
                else subscribecwallpapers = value;
                if (isInitialize)
                    Save();
            }
        }
        private List<string> subscribecwallpapers = new List<string>();

        /// <summary>
        /// 缩放比例
        /// </summary>
        public int Scaleofzoom
        {
            set
            {
                scaleofzoom = value;
                if (isInitialize)
                    Save();
            }
            get
            {
                return scaleofzoom;
            }
        }

        /// <summary>
        /// 显示界面缩放类型
        /// </summary>
        public string Zoomtype
        {
            set
            {
                zoomtype = value;
                if (isInitialize)
                    Save();
            }
            get
            {
                return zoomtype;
            }
        }

        private int scaleofzoom = 100;


        /// <summary> 
        /// 评测显示状态 默认true 显示 false 不显示
        /// </summary>
        public bool Displayevaluation
        {
            set
            {
                displayevaluation = value;
                if (isInitialize)
                    Save();
            }
            get
            {
                return displayevaluation;
            }
        }

        /// <summary>
        /// Computed at each construction from the screen's recommended scale, through
        /// GetDefaultZoomType. A value saved in the JSON replaces it.
        /// </summary>
        private string zoomtype = GetDefaultZoomType();
        private bool displayevaluation = true;

        /// <summary>
        /// 是否显示主界面
        /// </summary>
        public bool IsDisplayMainScreen
        {
            get { return isdisplaymainscreen; }
            set
            {
                isdisplaymainscreen = value;
                // Runs before the isInitialize check, so it also fires when deserialization
                // assigns this property. UpdateStartup then sees whatever IsAutoLaunch holds at
                // that moment, and any exception it throws propagates out of this setter.
                UpdateStartup(value);
                if (isInitialize)
                    Save();
            }
        }

        private bool isdisplaymainscreen;

        private bool isAdsRecommendOn;
        /// <summary>
        /// 是否开启广告推荐
        /// </summary>
        public bool IsAdsRecommendOn
        {
            get { return isAdsRecommendOn; }
            set
            {
                isAdsRecommendOn = value;
                // Neither guarded by isInitialize nor followed by Save. The ad service is told the
                // state on every assignment, including the one made while deserializing, since
                // this public property is both serialized and read back.
                AdvertServices.AdvertServiceManager.Instance.SetServiceState(value);
            }
        }

        /// <summary>
        /// Defaults to the path of the executable file itself, not a folder.
        /// </summary>
        private string currentfolderlocation = AppDomain.CurrentDomain.BaseDirectory + "Wallpaper.exe";
        /// <summary>  
        /// 当前程序目录或者高级模式文件位置
        /// </summary>
        public string Currentfolderlocation
        {
            get { return currentfolderlocation; }
            set
            {
                currentfolderlocation = value;
                if (isInitialize)
                    Save();
            }
        }


        private bool isluckydraw = false;
        /// <summary>
        /// 中奖状态
        /// </summary>
        public bool IsLuckyDraw
        {
            set
            {
                isluckydraw = value;
                if (isInitialize)
                    Save();
            }
            get { return isluckydraw; }

        }


        private string taskBarColor = "#232323";
        private double taskBarOpacity = 0;
        private int checkTaskBarStyleType = 0;
        private int taskBarPosition = 0;
        private bool isPurchaseSubscription = false;
        private string configmainfilepath;
        private bool isPopUpScoreControl = false;

        /// <summary>  
        /// 文件主目录位置
        /// </summary>
        public string Configmainfilepath
        {
            get { return configmainfilepath; }
            set
            {
                configmainfilepath = value;
                if (isInitialize)
                    Save();
            }
        }
        public string TaskBarColor
        {
            get { return taskBarColor; }
            set
            {
                taskBarColor = value;
                if (isInitialize)
                    Save();
            }
        }
        public double TaskBarOpacity
        {
            get { return taskBarOpacity; }
            set
            {
                taskBarOpacity = value;
                if (isInitialize)
                    Save();
            }
        }
        /// <summary>
        /// 0代表静态样式 1代表动态样式
        /// </summary>
        public int CheckTaskBarStyleType
        {
            get { return checkTaskBarStyleType; }
            set
            {
                checkTaskBarStyleType = value;
                if (isInitialize)
                    Save();
            }
        }

        /// <summary>
        /// 任务栏位置
        /// </summary>
        public int TaskBarPosition
        {
            get { return taskBarPosition; }
            set
            {
                taskBarPosition = value;
                if (isInitialize)
                    Save();
            }
        }

        /// <summary>
        /// bool  控制付费订阅状态  false代表为订阅  true代表订阅
        /// </summary>
        public bool IsPurchaseSubscription
        {
            get { return isPurchaseSubscription; }
            set
            {
                isPurchaseSubscription = value;
                if (isInitialize)
                    Save();
            }
        }


        /// <summary>
        /// 是否弹框请求评分
        /// </summary>
        public bool IsPopUpScoreControl
        {
            get { return isPopUpScoreControl; }
            set
            {
                isPopUpScoreControl = value;
                if (isInitialize)
                    Save();
            }
        }


        /// <summary>
        /// 时钟设置
        /// </summary>
        public List<ClockSettingModel> ClockSetting
        {
            get { return clocksetting; }
            set
            {
                clocksetting = value;
                if (isInitialize)
                    Save();
            }
        }

        /// <summary>
        /// 左右壁纸设置方式
        /// </summary>
        public int SetWallpaperWay
        {
            get { return setWallpaperWay; }
            set
            {
                setWallpaperWay = value;
                if (isInitialize)
                    Save();
            }
        }

        /// <summary>
        /// 用户存在内蒙差价促销
        /// </summary>
        public int ExitsPromotion
        {
            get { return exitspromotion; }
            set
            {
                exitspromotion = value;
                if (isInitialize)
                    Save();
            }
        }

        /// <summary>
        /// 用户存在不通知
        /// </summary>
        public int DontNotify
        {
            get { return dontnotify; }
            set
            {
                dontnotify = value;
                if (isInitialize)
                    Save();
            }
        }

        private List<ClockSettingModel> clocksetting = new List<ClockSettingModel>();
        private int setWallpaperWay = 2;
        private int exitspromotion = 0;//内蒙营销

        private int dontnotify = 0;//不在弹框通知

        /// <summary>
        /// 最后退出时间
        /// </summary>
        public DateTime LastExitTime
        {
            get { return lastexittime; }
            set
            {
                lastexittime = value;
                if (isInitialize)
                    Save();
            }
        }
        private DateTime lastexittime;

        /// <summary>
        /// Private, so other code reaches the settings only through Instance.
        /// </summary>
        private ConfigHelper() { }
        private void Save()
        {
            // Serializes the public instance properties, including the registry-backed GUIDs, so
            // each save also reads the registry.
            string jsonConfig = Newtonsoft.Json.JsonConvert.SerializeObject(this);
            // Does nothing when the folder already exists; it is needed for the first save after
            // the folder is absent.
            Directory.CreateDirectory(cacheFolderPath);
            // Rewrites the whole file on every call. Exceptions are not caught here, so a failing
            // write propagates to whichever setter called Save.
            File.WriteAllText(configFilePath, jsonConfig);
        }

        /// <summary>
        /// Runs once, before Instance or any other static member is first used, so loading happens
        /// on first access to the class.
        /// </summary>
        static ConfigHelper()
        {
            try
            {
                if (File.Exists(configFilePath))
                {
                    try
                    {
                        string jsonConfig = File.ReadAllText(configFilePath);
                        // Property setters run during deserialization while isInitialize is false,
                        // so most of them store values without saving. IsDisplayMainScreen,
                        // IsAdsRecommendOn and LockScreenGuid still act on the system as they are
                        // set.
                        Instance = Newtonsoft.Json.JsonConvert.DeserializeObject<ConfigHelper>(jsonConfig);
                    }
                    catch (Newtonsoft.Json.JsonException)
                    {
                        // A malformed file is dropped, and CreateDefaultConfig saves fresh
                        // defaults over it.
                        CreateDefaultConfig();
                    }
                }
                else 
                {
                    CreateDefaultConfig();
                }
                // Enables persistence only after Instance is fully loaded, so no setter rewrites
                // the file with a half-applied configuration.
                Instance.isInitialize = true;
            }
            catch (Exception)
            {
                // Other failures fall back to defaults. These include an IO error while reading,
                // or a file holding the JSON literal null, which leaves Instance null so the flag
                // assignment throws.
                CreateDefaultConfig();
            }
        }

        private static string GetDefaultZoomType()
        {
            //获取默认缩放级别，后期如果根据设备配置缩放界面可以在此添加判断
            string zoomType = LanguageHelper.GetValue("L_Large");//得到缩放类型  
            // A recommended scale of 1 gives L_Medium text, 2 gives L_Small, and any other value
            // keeps L_Large. For example, a scale of 0 yields the L_Large text.
            var recommendScale = ScreenHelper.RecommendScale();
            if (recommendScale == 1)
            {
                zoomType = LanguageHelper.GetValue("L_Medium");
            }
            else if (recommendScale == 2)
            {
                zoomType = LanguageHelper.GetValue("L_Small");
            }
            // Returns localized text, so the stored default depends on the language active when
            // the object is built.
            return zoomType;
        }

        /// <summary>
        /// Builds and saves the first-run configuration and installs it as Instance. The static
        /// constructor calls it when config.ini is missing, malformed or unreadable.
        /// </summary>
        private static void CreateDefaultConfig()
        {
            ConfigHelper config = new ConfigHelper();
            // These fields are set directly. CarouselInterval and CarouselWallpaperGUIDs go
            // through their setters, which don't save yet because isInitialize is still false on
            // the new object.
            config.isAutoLaunch = true;
            config.useWallpaperWhenLaunch = true;
            config.CarouselInterval = 60;
            config.CarouselWallpaperGUIDs = new string[0];
            config.autoLockTime = 5;
            Instance = config;
            // Registers auto-start right away to match isAutoLaunch = true. With
            // IsDisplayMainScreen at its default of false, EnableStartup writes the
            // background-start entries that carry StartUpArguments.
            Instance.EnableStartup();
            // Writes the defaults so the next launch loads them from the file. A failure here is
            // not caught inside this method.
            Instance.Save();
        }

        /// <summary>
        /// 更新开机自启方式：
        /// 1:微软商店版修改配置文件
        /// 2:已开启开机自启时，按是否显示主界面写入启动项和快捷方式
        /// </summary>
        /// <param name="isShowMianWindow">true主界面启动 false后台启动</param>
        private void UpdateStartup(bool isShowMianWindow)
        {
            // MicrosoftStore-channel builds, except when IsRALVOVANMicrosoftStore holds, record
            // the main-window choice in the package's auto-start configuration. This step runs
            // even when auto-launch is off.
            if (AppConfigManager.PackageChannel == PublishPlatform.MicrosoftStore && !AppConfigManager.IsRALVOVANMicrosoftStore)
            {
                // 微软商店版,修改配置文件
                UwpConfigHelper.SetAutoStartCondition(isShowMianWindow);
            }
            // Run values and the shortcut are rewritten only while auto-launch is on, so changing
            // the main-window choice never turns auto-start on by itself. Unlike EnableStartup,
            // nothing here is wrapped in a try.
            if (IsAutoLaunch)
            {
                if (isShowMianWindow)
                {
                    // Main-window start: both Run values hold the plain quoted exe path or the cmd
                    // wrapper, and the shortcut gets no arguments.
                    RegistryHelper.WriteValue(StartupRegeditPath, WallpaperSelfStartName, WallpaperSelfStartPath, Microsoft.Win32.RegistryHive.CurrentUser);
                    RegistryHelper.WriteValue(StartupRegeditPath, WallpaperCmdSelfStartName, WallpaperCmdSelfStartPath, Microsoft.Win32.RegistryHive.CurrentUser);
                    CreatShortcuts(false);
                }
                else
                {
                    // Appends StartUpArguments after a space. With its own two leading spaces, the
                    // value becomes the quoted exe path, three spaces, then
                    // DoNotDisplayMainWindow, and the command line splits that into one argument.
                    RegistryHelper.WriteValue(StartupRegeditPath, WallpaperSelfStartName, WallpaperSelfStartPath + " " + StartUpArguments, Microsoft.Win32.RegistryHive.CurrentUser);
                    RegistryHelper.WriteValue(StartupRegeditPath, WallpaperCmdSelfStartName, WallpaperCmdSelfStartPath + " " + StartUpArguments, Microsoft.Win32.RegistryHive.CurrentUser);
                    CreatShortcuts(true);
                }
            }
        }
        /// <summary>
        /// 修改桌面壁纸开机启动状态
        /// </summary>
        private void EnableStartup()
        {
            // Errors are swallowed, and any entries written before a failure stay in place.
            try
            {
                // Packaged builds skip the Run values and the shortcut entirely.
                if(AppConfigManager.IsUwp)
                {
                    return;
                }

                // Writes the same two Run values and shortcut as UpdateStartup. When the main
                // window is shown they launch plainly; otherwise the values and the shortcut both
                // carry StartUpArguments.
                if (IsDisplayMainScreen)
                {
                    RegistryHelper.WriteValue(StartupRegeditPath, WallpaperSelfStartName, WallpaperSelfStartPath, Microsoft.Win32.RegistryHive.CurrentUser);
                    // The second Run value starts the exe through cmd's start command. Its empty
                    // quoted first argument is taken as the window title, so the quoted exe path
                    // that follows is treated as the program.
                    RegistryHelper.WriteValue(StartupRegeditPath, WallpaperCmdSelfStartName, WallpaperCmdSelfStartPath, Microsoft.Win32.RegistryHive.CurrentUser);
                    CreatShortcuts(false);
                }
                else
                {
                    RegistryHelper.WriteValue(StartupRegeditPath, WallpaperSelfStartName, WallpaperSelfStartPath + " " + StartUpArguments, Microsoft.Win32.RegistryHive.CurrentUser);
                    RegistryHelper.WriteValue(StartupRegeditPath, WallpaperCmdSelfStartName, WallpaperCmdSelfStartPath + " " + StartUpArguments, Microsoft.Win32.RegistryHive.CurrentUser);
                    CreatShortcuts(true);
                }
            }
            catch (Exception)
            {

            }
        }
        private void DisableStartup() 
        {
            try
            {
                // Removes the Startup-folder shortcut before the two Run values. An exception at
                // any step skips the remaining ones and is ignored.
                if (File.Exists(ShortcutPathLnk))
                    File.Delete(ShortcutPathLnk);
                RegistryHelper.DeleteValue(StartupRegeditPath, WallpaperSelfStartName, Microsoft.Win32.RegistryHive.CurrentUser);
                RegistryHelper.DeleteValue(StartupRegeditPath, WallpaperCmdSelfStartName, Microsoft.Win32.RegistryHive.CurrentUser);
            }
            catch (Exception)
            {

            }
        }
        private void CreatShortcuts(bool hasArguments)
        {
            // Creates the COM object for this CLSID late-bound and uses it through the IWshShell
            // interface. CreateShortcut opens the .lnk at ShortcutPathLnk, and Save writes it,
            // replacing any existing file.
            Type type = Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8"));
            IWshShell wShell = (IWshShell)Activator.CreateInstance(type);
            IWshShortcut IWsh = (IWshShortcut)wShell.CreateShortcut(ShortcutPathLnk);
            IWsh.TargetPath = ShortcutExePath;
            IWsh.WorkingDirectory = Path.GetDirectoryName(ShortcutExePath);
            IWsh.Description = "元壁纸";
            // Background start passes StartUpArguments, leading spaces included; otherwise the
            // shortcut has no arguments.
            IWsh.Arguments = hasArguments ? StartUpArguments : "";
            IWsh.Save();
        }


        /// <summary>
        /// 设置排序后的列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="setting">现有的单设置</param>
        /// <param name="list">已保存的列表</param>
        /// <param name="setAction"></param>
        public void AddSetting<T>(T setting, List<T> list, Action<List<T>> setAction)
        {
            // Adds to the caller's list, then hands setAction a copy, so the stored list is a
            // separate object from the one the caller keeps. With a setter such as ClockSetting's,
            // that assignment is what triggers Save.
            list.Add(setting);
            setAction.Invoke(new List<T>(list));
        }

        public void RefreshList<T>(List<T> list, Action<List<T>> setAction)
        {
            // Passes a copy of the list back through setAction, so a property setter runs and,
            // once initialized, saves even when the contents changed only in place.
            setAction.Invoke(new List<T>(list));
        }
    }
}
