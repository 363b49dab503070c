/*
 * Models one wallpaper and the operations around it: a lazily loaded preview image for list views,
 * applying the wallpaper to the desktop or lock screen, and static queries that turn catalog
 * entries into new instances. Applying a wallpaper runs in a fixed order. It checks the OS and VIP
 * gates, fetches the preview, fetches the file that suits the screen resolution, passes that file
 * to the manager for the wallpaper's type, writes the choice to config, and finally resumes
 * playback. File paths start empty on instances built by the query methods and are filled in by
 * the Download methods. Those methods pick a remote download or a local read from IsLocalSaved.
 * Play and pause state is held in static members and shared by every instance, so one wallpaper's
 * SetAsWallpaper can change the player state seen by all of them.
 */
using HandyControl.Controls;
using HandyControl.Tools.Extension;
using Torlavex.AppBase;
using PropertyChanged;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Wallpaper.Config;
using Wallpaper.DataSource;
using Wallpaper.DataSource.Helper;
using Wallpaper.Enums;
using Wallpaper.Helpers;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.LibVlcRelated;
using Wallpaper.Manager;
using Wallpaper.Tool;
using Wallpaper.ViewModels;
using Wallpaper.ViewModels.BuyVip;
using Wallpaper.Views;
using Wallpaper.WebWallpaper;

namespace Wallpaper.Models
{
    /// <summary>
    /// The view model binds to this type through PropertyChanged, which it raises by hand, so only
    /// properties whose setters raise it (preview image, DownloadProgress, IsDownload) refresh the
    /// UI when they change.
    /// </summary>
    public class Wallpaper : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Key in the app's local store under which the day of the last free static wallpaper
        /// change is saved, as a "yyyy-MM-dd" string that is compared as text to today's date.
        /// </summary>
        private const string FreeStaticWallpaperUsedDateKey = "FreeStaticWallpaperTest20260701_UsedDate";

        //从评论区返回的数据不包含IsLocalSaved ,故这里需要初始化在IsLocalSaved=true
        public bool IsLocalSaved { get; set; }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Path of the preview file on disk once DownloadWallpaperPreview has fetched it; null on
        /// instances built by the query methods.
        /// </summary>
        private string preview;
        /// <summary>
        /// Starts as true, so a newly built instance loads its preview on the first read of
        /// PreviewImageSource until a view marks it as off-screen.
        /// </summary>
        private bool _InViewport = true;

        /// <summary>
        /// 预览图地址
        /// </summary>
        public string Preview
        {
            get
            {
                return preview;
            }
            set
            {
                // Ordinal comparison skips the notification when the same path is assigned again.
                if (string.Equals(preview, value, StringComparison.Ordinal))
                    return;

                preview = value;
                // Raises the event under the image property's name rather than Preview, so
                // bindings re-read PreviewImageSource once the path changes.
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("PreviewImageSource"));
            }
        }

        /// <summary>
        /// One placeholder bitmap is loaded when the type is first used and shared by every
        /// instance; it is null when the resource stream cannot be found, and the getter then hands
        /// out null until the real preview arrives.
        /// </summary>
        private static readonly BitmapImage SharedPlaceholderImage = LoadPlaceholderImage();
        private ImageSource _previewImageSource;

        /// <summary>
        /// Reads the placeholder PNG from the assembly's pack resources and returns null instead of
        /// throwing when there is no stream.
        /// </summary>
        private static BitmapImage LoadPlaceholderImage()
        {
            var uri = new Uri("pack://application:,,,/Wallpaper;component/Images/占位图.png");
            var info = Application.GetResourceStream(uri);
            if (info?.Stream == null) return null;
            using (var s = info.Stream)
            {
                var bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.CacheOption = BitmapCacheOption.OnLoad; //加载之后流可以关闭了(如果用BitmapCacheOption.None,必须保证BitmapImage对象在整个引用周期里面流不能关闭,否则会异常)
                bmp.CreateOptions = BitmapCreateOptions.PreservePixelFormat | BitmapCreateOptions.IgnoreColorProfile; //图片优化
                bmp.StreamSource = s;
                bmp.EndInit();
                // A frozen bitmap is read-only and can be used from any thread, which is what
                // allows a single instance to be shared by all wallpapers.
                bmp.Freeze(); //在子线程创建图片下载中使用,避免不同线程直接交叉使用到对象
                return bmp;
            }
        }

        /// <summary>
        /// The getter both serves the image and starts loading it. Off-screen it returns null. On
        /// the first read in the viewport it stores the placeholder, notifies, and starts
        /// DownloadWallpaperPreview, which later puts the decoded preview straight into the field
        /// and notifies again.
        /// </summary>
        public ImageSource PreviewImageSource
        {
            get
            {
                // Items outside the viewport get no image, so lists do not keep decoded bitmaps
                // for rows that cannot be seen.
                if (!InViewport)
                    return null;

                // After the placeholder is stored the field is no longer null, so later reads do
                // not start a second download. A new download starts only after InViewport false
                // has reset the field to null.
                if (_previewImageSource == null)
                {
                    _previewImageSource = SharedPlaceholderImage;
                    PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("PreviewImageSource"));
                    // The returned task is not awaited, so the getter returns the placeholder at
                    // once while the download and decode go on in the background.
                    DownloadWallpaperPreview();
                }
                return _previewImageSource;
            }
            set
            {
                if (object.Equals(_previewImageSource, value))
                    return;

                _previewImageSource = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("PreviewImageSource"));
            }
        }

        /// <summary>
        /// 详情图地址 动态壁纸使用此字段属性值
        /// </summary>
        public string Detail
        {
            // For web wallpapers this holds the downloaded archive path after
            // DownloadAndUnZipWebWallpaper; for other types it is the detail image path set by
            // DownloadWallpaperDetail.
            get; set;
        }

        /// <summary>
        /// 全局1080预览图
        /// </summary>
        public string Fully_1080P
        {
            // Local file path of the 1080P image. It stays null until DownloadWallpaperFully_1080P
            // fills it, and that null is the signal for callers to download it.
            get; set;
        }

        /// <summary>
        /// 全局2K预览图
        /// </summary>
        public string Fully_2K
        {
            get; set;
        }

        /// <summary>
        /// 全局4K预览图
        /// </summary>
        public string Fully_4K
        {
            get; set;
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get; set;
        }

        /// <summary>
        /// 壁纸类型
        /// </summary>
        public WallpaperType Type
        {
            get; set;
        }

        /// <summary>
        /// guid
        /// </summary>
        public string GUID
        {
            get; set;
        }

        /// <summary>
        /// Category（1风景，2动物，3植物，4艺术）
        /// </summary>
        public int Category
        {
            get; set;
        }

        /// <summary>
        /// 静态图高度比
        /// </summary>
        public int Height
        {
            get; set;
        }

        /// <summary>
        /// 静态图宽度比
        /// </summary>
        public int Width
        {
            get; set;
        }

        /// <summary>
        /// 是否带时钟Clock 0:不带,1:带
        /// </summary>
        public int HasClock
        {
            get; set;
        }

        /// <summary>
        /// 是否有4k版（0：x,1：√）
        /// </summary>
        public int Has4k
        {
            // Compared only with 1 in this class; any other value makes the 4K branches fall back
            // to 2K.
            get; set;
        }

        /// <summary>
        /// 体积大小(字节)
        /// </summary>
        public long Bytes
        {
            // Together with Width and Height, a zero here means the size is unknown, which makes
            // GetWallpaperSize ask the data source for all three.
            get; set;
        }

        /// <summary>
        /// 壁纸tag
        /// </summary>
        public string[] WallpaperTags
        {
            get; set;
        }

        /// <summary>
        /// 用户上传的壁纸
        /// </summary>
        public int UserUpload
        {
            get; set;
        }

        public string Extension
        {
            get; set;
        }

        public string MD5
        {
            get; set;
        }

        /// <summary>
        /// Visible rows set this from outside. Leaving the viewport releases the preview image, and
        /// coming back makes bindings re-read the getter, which starts a fresh load.
        /// </summary>
        public bool InViewport
        {
            get { return _InViewport; }
            set
            {
                if (_InViewport == value)
                    return;
                _InViewport = value;

                if (!value)
                {
                    // 移出视口时立即清空预览图
                    PreviewImageSource = null;
                    return;
                }
                // 进入视口时确保 PreviewImageSource 被重新触发（如重置为 null 的情况）
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("PreviewImageSource"));
            }
        }

        /// <summary>
        /// 当前屏幕分辨率类型 单屏返回当前主屏幕，多屏返回前分辨率最大的屏幕
        /// </summary>
        public ResolutionType CurrentScreenResolution
        {
            get
            {
                // Computed on each read and not cached, so a display change between two calls can
                // send one wallpaper to different resolution branches.
                return Helpers.ResolutionHelper.GetScreenResolution();
            }
        }

        /// <summary>
        /// 壁纸下载进度
        /// </summary>
        public int DownloadProgress
        {
            get
            {
                return _downloadProgress;
            }
            set
            {
                if (_downloadProgress == value)
                    return;
                _downloadProgress = value;
                // Fires only on a real change, so repeated progress reports with the same whole
                // percentage cost no UI update.
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("DownloadProgress"));
            }
        }

        /// <summary>
        /// 壁纸是否正在下载中
        /// </summary>
        public bool IsDownload
        {
            get
            {
                return _isDownload;
            }
            set
            {
                if (_isDownload == value)
                    return;
                _isDownload = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("IsDownload"));
            }
        }

        /// <summary>
        /// Written through ChangeProgress on the UI thread by all the Download methods, including
        /// the preview download, so the value shows whichever download reported last.
        /// </summary>
        private int _downloadProgress;
        private bool _isDownload = false;

        /// <summary>
        /// Private, so code outside this class builds instances only through the static query
        /// methods here, which fill the metadata with object initializers.
        /// </summary>
        private Wallpaper() : base()
        {
        }

        public void Delete()
        {
        }

        /// <summary>
        /// Fetches the preview if it is missing, then uses the 2K file for any screen resolution
        /// above Full_1080P and the 1080P file otherwise. Each file is downloaded only when its
        /// path is empty or the file is gone. Finally it records this GUID as the lock screen
        /// wallpaper.
        /// </summary>
        public async Task SetAsLockScreen()
        {
            //下载预览图资源
            if (string.IsNullOrEmpty(Preview) || !File.Exists(Preview))
            {
                // Awaited here, unlike in the image getter, so the preview path is set before the
                // full-size file is chosen.
                await DownloadWallpaperPreview();
            }

            //根据系统当前分辨率下载对应的壁纸资源
            if (Helpers.ResolutionHelper.GetScreenResolution() > ResolutionType.Full_1080P)
            {
                if (string.IsNullOrEmpty(Fully_2K) || !File.Exists(Fully_2K))
                {
                    await DownloadWallpaperFully_2K();
                }
                LockScreenHelper.ChangeWallpaper(Fully_2K, this);
                ConfigHelper.Instance.LockScreenGuid = this.GUID;
            }
            else
            {
                if (string.IsNullOrEmpty(Fully_1080P) || !File.Exists(Fully_1080P))
                {
                    await DownloadWallpaperFully_1080P();
                }
                LockScreenHelper.ChangeWallpaper(Fully_1080P, this);
                ConfigHelper.Instance.LockScreenGuid = this.GUID;
            }
        }

        //设置为壁纸
        //firstLoad 如果是app启动时壁纸，则为true
        //采用轮播方式播放壁纸，值为true
        public async Task<bool> SetAsWallpaper(bool firstLoad = false, bool carousePlay = false)
        {
            // Passing a null screen makes the core method apply the wallpaper to all screens and
            // clear the per-screen config.
            return await SetAsWallpaper(firstLoad, carousePlay, null);
        }

        /// <summary>
        /// 以指定屏幕为目标设置壁纸
        /// </summary>
        /// <param name="screen">目标屏幕</param>
        /// <param name="firstLoad">是否为启动加载</param>
        /// <param name="carousePlay">是否为轮播方式</param>
        /// <returns>是否设置成功</returns>
        public async Task<bool> SetAsWallpaperForScreen(System.Windows.Forms.Screen screen, bool firstLoad = false, bool carousePlay = false)
        {
            // Same flow as the public overload, limited to one screen, and it stores a per-screen
            // GUID mapping instead of the global one.
            return await SetAsWallpaper(firstLoad, carousePlay, screen);
        }

        /// <summary>
        /// 核心壁纸设置方法，targetScreen 为 null 时设置所有屏幕
        /// </summary>
        /// <param name="firstLoad">是否为启动加载</param>
        /// <param name="carousePlay">是否为轮播方式</param>
        /// <param name="targetScreen">目标屏幕，null 表示所有屏幕</param>
        /// <returns>是否设置成功</returns>
        private async Task<bool> SetAsWallpaper(bool firstLoad, bool carousePlay, System.Windows.Forms.Screen targetScreen)
        {
            // On Win7, carousel changes always pass. Other changes are refused at startup. Non-VIP
            // users may then only reuse a wallpaper already in the local list once that list holds
            // 3 or more entries. For example, with 3 saved wallpapers a new GUID is refused while
            // a saved one is allowed, and with 2 saved any GUID is allowed.
            if (App.Config.OsType == OsType.Win7)
            {
                //操作系统是Win7时，非VIP禁止使用动态壁纸和静态壁纸。
                if (!carousePlay)
                {
                    // This return comes before the VIP check, so on Win7 even a VIP user's startup
                    // load returns false unless it is part of a carousel.
                    if (firstLoad)
                        return false;

                    bool isVip = AppManager.Current.Account.User.IsVip;
                    if (!isVip)
                    {
                        if (Tencent_Oss_DataSourceHelper.Instance.dataSource.LocalDS.WallpaperModels.Count >= 3 && !Tencent_Oss_DataSourceHelper.Instance.dataSource.LocalDS.WallpaperModels.Exists(t => t.GUID.Equals(this.GUID)))
                        {
                            // The dialog's answer is awaited but not used; the method returns
                            // false whatever the user chooses.
                            bool result = await Dialog.Show<OsTipView>().Initialize<OsTipViewModel>(s =>
                            {
                                s.Description = LanguageHelper.GetValue("L_NotVipTip");
                                s.ButtonContent = LanguageHelper.GetValue("L_OpenVip");
                            }).GetResultAsync<bool>();
                            return false;
                        }
                    }
                }
            }

            // Runs before any download, so a blocked request fetches no files and only opens the
            // VIP window.
            if (ShouldBlockFreeStaticWallpaper(firstLoad))
            {
                ShowStaticWallpaperVipWindow();
                return false;
            }

            //下载预览图资源
            if (string.IsNullOrEmpty(Preview) || !File.Exists(Preview))
            {
                await DownloadWallpaperPreview();
            }

            //根据当前分辨率，下载对应的壁纸资源
            string wallPaperPath = string.Empty;

            //根据WebWallpaper类型下载对应的上传或者是压缩包

            if (Type == WallpaperType.WebWallpaper)
            {
                //动态壁纸集,将详情图地址重新赋值为压缩包下载路径
                await DownloadAndUnZipWebWallpaper();
                // Detail now points to the downloaded archive, and the page is looked for at
                // <archive folder>/<GUID>/index.html, the layout that extraction next to the
                // archive produces when the archive's contents sit in a folder named after the
                // GUID.
                string wallpaperDir = Path.GetDirectoryName(Path.GetFullPath(Detail));
                wallPaperPath = Path.Combine(wallpaperDir, GUID, "index.html");
            }
            else
            {
                // The file is chosen by the current screen resolution, and each file is downloaded
                // only when its path is empty or missing on disk. For example, a Full_UHD screen
                // with Has4k 0 falls back to the 2K file, and any unlisted resolution uses 1080P.
                switch (CurrentScreenResolution)
                {
                    case ResolutionType.Lower_1080P:
                    case ResolutionType.Full_1080P:
                    case ResolutionType.Upper_1080P:
                        if (string.IsNullOrEmpty(Fully_1080P) || !File.Exists(Fully_1080P))
                        {
                            await DownloadWallpaperFully_1080P();
                        }

                        wallPaperPath = Fully_1080P;
                        break;
                    case ResolutionType.Full_2K:
                        if (string.IsNullOrEmpty(Fully_2K) || !File.Exists(Fully_2K))
                        {
                            await DownloadWallpaperFully_2K();
                        }

                        wallPaperPath = Fully_2K;
                        break;
                    // Only wallpapers flagged with Has4k == 1 have a 4K file to fetch; the others
                    // take the 2K branch below.
                    case ResolutionType.Full_UHD:
                        //分辨率为4K (原分辨率为 3840X2160 )的壁纸优先使用4k,
                        if (Has4k == 1)
                        {
                            if (string.IsNullOrEmpty(Fully_4K) || !File.Exists(Fully_4K))
                            {
                                await DownloadWallpaperFully_4K();
                            }

                            wallPaperPath = Fully_4K;
                        }
                        else
                        {
                            //降级到使用2k
                            if (string.IsNullOrEmpty(Fully_2K) || !File.Exists(Fully_2K))
                            {
                                await DownloadWallpaperFully_2K();
                            }

                            wallPaperPath = Fully_2K;
                        }
                        break;
                    default:
                        if (string.IsNullOrEmpty(Fully_1080P) || !File.Exists(Fully_1080P))
                        {
                            await DownloadWallpaperFully_1080P();
                        }

                        wallPaperPath = Fully_1080P;
                        break;
                }
            }

            //根据类型选择对应的管理器进行壁纸设置
            if (Type == WallpaperType.StaticWallpaper)
            {
                if (targetScreen == null)
                {
                    // 设置所有屏幕为静态壁纸
                    SetWallpaperManager.Instance.SetStaticWalpaper(wallPaperPath, this);
                }
                else
                {
                    // 设置指定屏幕为静态壁纸
                    SetWallpaperManager.Instance.SetStaticWalpaper(wallPaperPath, this, targetScreen);
                }
                // Only static wallpapers count toward the daily free limit, and this runs after
                // the wallpaper has been set, so a change that throws before this point is not
                // counted.
                MarkFreeStaticWallpaperUsedToday(firstLoad);
            }
            else if (Type == WallpaperType.WebWallpaper)
            {
                if (targetScreen == null)
                {
                    //动态壁纸关闭视频并且释放资源
                    VideoRender.CleanDynamicWallpapper();
                    WebWallpaperManager.Instance.SetWallPaper(wallPaperPath);
                }
                else
                {
                    // 设置指定屏幕为动态壁纸
                    VideoRender.CleanDynamicWallpapper(targetScreen);
                    WebWallpaperManager.Instance.SetWallPaper(targetScreen, wallPaperPath);
                }
            }
            else
            {
                //关闭动态轮播壁纸
                if (targetScreen == null)
                {
                    // Any non-static, non-web type first closes web wallpapers, either all of them
                    // or only the target screen's, so the new wallpaper does not play under a
                    // leftover web page.
                    WebWallpaperManager.Instance.CloseAndCleanWebWallpapper();
                    //设置动态壁纸
                    SetWallpaperManager.Instance.SetByWallpaperWay(wallPaperPath, this);
                }
                else
                {
                    WebWallpaperManager.Instance.CloseAndCleanWebWallpapper(targetScreen);
                    //设置动态壁纸
                    SetWallpaperManager.Instance.SetByWallpaperWay(wallPaperPath, this, targetScreen);
                }
            }

            //修改配置文件
            if (targetScreen == null)
            {
                // Setting a global wallpaper removes every per-screen mapping, so a later restore
                // cannot mix the old per-screen choices with the new global one.
                ConfigHelper.Instance.WallpaperGuid = this.GUID;
                // 设置为全局壁纸时，清除所有多屏幕壁纸配置
                ConfigHelper.Instance.ClearScreenWallpapers();
                ConfigHelper.Instance.WallpaperArrangement = 1;// 填充模式
            }
            else
            {
                // 设置为单个屏幕壁纸时，更新多屏幕壁纸配置
                ConfigHelper.Instance.SetScreenWallpaper(targetScreen.DeviceName, this.GUID);
                ConfigHelper.Instance.WallpaperArrangement = 0;// 单屏幕模式
            }

            //如果当前壁纸状态为暂停，则在应用程序开机启动或者切换壁纸后开始播放
            if (PlayStatus != WallpaperPlayStatus.Setted)
                ResumeWallpaper(true);

            return true;
        }

        /// <summary>
        /// 判断当前壁纸切换方式是否为（今日限额）
        /// </summary>
        /// <param name="firstLoad">是否为启动加载</param>
        /// <returns>是否为（今日限额）</returns>
        private bool ShouldBlockFreeStaticWallpaper(bool firstLoad)
        {
            if (firstLoad || Type != WallpaperType.StaticWallpaper)
                return false;

            if (AppManager.Current.Account.User.IsVip)
                return false;

            if (!string.Equals(ABTestManager.ABTestAccountHelper.FreeStaticWallpaperTest20260701, "b", StringComparison.OrdinalIgnoreCase))
                return false;

            return HasUsedFreeStaticWallpaperToday();
        }

        /// <summary>
        /// A missing key, a different stored date, or any exception while reading counts as not
        /// used today, so errors never block the user.
        /// </summary>
        private static bool HasUsedFreeStaticWallpaperToday()
        {
            try
            {
                string today = DateTime.Today.ToString("yyyy-MM-dd");
                // The day is compared as a formatted string, so the limit resets when
                // DateTime.Today rolls over to the next local day.
                if (!StoreEx.TryGet(AppManager.Current.DataManager.LocalStore, FreeStaticWallpaperUsedDateKey, out string savedDate))
                    return false;
                return savedDate == today;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the same startup, VIP and test-group conditions as
        /// ShouldBlockFreeStaticWallpaper, so only users who can be blocked get a date saved. It
        /// does not check the type because it is only called from the static branch. Errors while
        /// writing are ignored.
        /// </summary>
        private static void MarkFreeStaticWallpaperUsedToday(bool firstLoad)
        {
            if (firstLoad)
                return;
            if (AppManager.Current.Account.User.IsVip)
                return;
            if (!string.Equals(ABTestManager.ABTestAccountHelper.FreeStaticWallpaperTest20260701, "b", StringComparison.OrdinalIgnoreCase))
                return;
            try
            {
                AppManager.Current.DataManager.LocalStore.Set(
                    FreeStaticWallpaperUsedDateKey,
                    DateTime.Today.ToString("yyyy-MM-dd"));
            }
            catch
            {
            }
        }

        private static void ShowStaticWallpaperVipWindow()
        {
            // BeginInvoke queues the window on the UI thread and returns at once, so the caller's
            // false comes back before the window opens; nothing is shown when there is no
            // Application or Dispatcher.
            Application.Current?.Dispatcher?.BeginInvoke(new Action(() => PayHelper.Instance.ShowVipView("使用静态壁纸")));
        }

        /// <summary>
        /// Does nothing if the GUID is already in the local list or cannot be found in the catalog.
        /// Otherwise it adds a cloned catalog entry, registers the preview and one full-size path
        /// for the current resolution, and saves the local data source.
        /// </summary>
        public void SetWallpaperAsLocal()
        {
            if (Tencent_Oss_DataSourceHelper.Instance.dataSource.LocalDS.WallpaperModels.Any(v => v.GUID == this.GUID))
                return;

            var wallpapeDescriptionModel = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.FirstOrDefault(v => v.GUID == this.GUID);
            if (wallpapeDescriptionModel != null)
            {
                // A clone is added so that later edits to the local entry do not change the
                // catalog entry it was copied from.
                Tencent_Oss_DataSourceHelper.Instance.dataSource.LocalDS.WallpaperModels.Add(wallpapeDescriptionModel.Clone());
                // The preview path is registered under the Lower_1080P key, which keeps it apart
                // from the Full_1080P key used for the full-size 1080P file below.
                Tencent_Oss_DataSourceHelper.Instance.dataSource.SetLocalWallpaper(this.Preview, this.GUID, ResolutionType.Lower_1080P);

                //根据系统当前分辨率下载对应的壁纸资源
                try
                {
                    // Nothing is downloaded here, only paths already set on this instance are
                    // registered. For example, a 4K screen with Has4k 1 but an empty Fully_4K
                    // registers no full-size file.
                    switch (CurrentScreenResolution)
                    {
                        case ResolutionType.Lower_1080P:
                        case ResolutionType.Full_1080P:
                        case ResolutionType.Upper_1080P:
                            if (!string.IsNullOrEmpty(Fully_1080P))
                            {
                                Tencent_Oss_DataSourceHelper.Instance.dataSource.SetLocalWallpaper(Fully_1080P, this.GUID, ResolutionType.Full_1080P);
                            }
                            break;
                        case ResolutionType.Full_2K:
                            if (!string.IsNullOrEmpty(Fully_2K))
                            {
                                Tencent_Oss_DataSourceHelper.Instance.dataSource.SetLocalWallpaper(Fully_2K, this.GUID, ResolutionType.Full_2K);
                            }
                            break;
                        case ResolutionType.Full_UHD:
                            //分辨率为4K (原分辨率为 3840X2160 )的壁纸优先使用4k,
                            if (this.Has4k == 1)
                            {
                                if (!string.IsNullOrEmpty(Fully_4K))
                                {
                                    Tencent_Oss_DataSourceHelper.Instance.dataSource.SetLocalWallpaper(Fully_4K, this.GUID, ResolutionType.Full_UHD);
                                }
                            }
                            else
                            {
                                //需要存储为2k的壁纸，然后设置分辨率为2k
                                if (!string.IsNullOrEmpty(Fully_2K))
                                {
                                    Tencent_Oss_DataSourceHelper.Instance.dataSource.SetLocalWallpaper(Fully_2K, this.GUID, ResolutionType.Full_2K);
                                }
                            }
                            break;
                        default:

                            if (!string.IsNullOrEmpty(Fully_1080P))
                            {
                                Tencent_Oss_DataSourceHelper.Instance.dataSource.SetLocalWallpaper(Fully_1080P, this.GUID, ResolutionType.Full_1080P);
                            }
                            break;
                    }
                }
                catch (Exception)
                {
                    // If resolving or registering for the current resolution throws, the 1080P
                    // path is registered instead when it is set.
                    if (!string.IsNullOrEmpty(Fully_1080P))
                    {
                        Tencent_Oss_DataSourceHelper.Instance.dataSource.SetLocalWallpaper(Fully_1080P, this.GUID, ResolutionType.Full_1080P);
                    }
                }

                // Persists the local list only after the entry and its paths are in place, so the
                // saved data includes the registered files.
                Tencent_Oss_DataSourceHelper.Instance.dataSource.UpdateLocalDataSource();
            }
        }

        /// <summary>
        /// Static, with no instance state involved; it asks WallpaperHelper to close its animation
        /// window and clear its white screen.
        /// </summary>
        public static void CleanDesktopWallpaper()
        {
            WallpaperHelper.CleanAnimationWindow();
            WallpaperHelper.CleanWhiteScreen();
        }



        /// <summary>
        /// One play state for the whole app. The setter fires PlayStatusChanged only when the value
        /// actually changes, so setting the same state twice raises no event.
        /// </summary>
        public static WallpaperPlayStatus PlayStatus
        {
            get
            {
                return playStatus;
            }

            set
            {
                if (playStatus != value)
                {
                    playStatus = value;
                    PlayStatusChanged?.Invoke();
                }
            }
        }

        /// <summary>
        /// Static event without sender or arguments, so handlers have to read PlayStatus
        /// themselves.
        /// </summary>
        public static event Action PlayStatusChanged;

        private static WallpaperPlayStatus playStatus;

        /// <summary>
        /// 恢复播放壁纸
        /// </summary>
        /// <param name="isManual">true:手动操作，false:其他操作</param>
        public static void ResumeWallpaper(bool isManual)
        {
            if (isManual)//手动操作
            {
                WallpaperHelper.SetWallpaperPlay();
                PlayStatus = WallpaperPlayStatus.Playing;
            }
            else //其他操作
            {
                if (PlayStatus == WallpaperPlayStatus.AutoPause)
                {
                    WallpaperHelper.SetWallpaperPlay();
                    PlayStatus = WallpaperPlayStatus.Playing;
                }
            }
        }

        /// <summary>
        /// 暂停播放壁纸
        /// </summary>
        /// <param name="isManual">true:手动操作，false:其他操作</param>
        public static void PauseWallpaper(bool isManual)
        {
            WallpaperHelper.SetWallpaperPause();

            if (isManual)
            {
                PlayStatus = WallpaperPlayStatus.ManulPause;
            }
            else
            {
                if (PlayStatus != WallpaperPlayStatus.ManulPause)
                {
                    PlayStatus = WallpaperPlayStatus.AutoPause;
                }
            }
        }

        /// <summary>
        /// Chooses which popularity field to sort by from the package channel, falling back to Hot.
        /// OrderByDescending is deferred, so the sort runs when the result is enumerated, and
        /// entries with equal scores keep their input order.
        /// </summary>
        public static IEnumerable<WallpaperDescriptionJsonModel> HotSortByPlatform(IEnumerable<WallpaperDescriptionJsonModel> models)
        {
            switch (AppConfigManager.PackageChannel)
            {
                case Torlavex.Models.App.PublishPlatform.WMQ:
                case Torlavex.Models.App.PublishPlatform.QualelinPro:
                    return models.OrderByDescending(v => v.Hot_WQL);
                case Torlavex.Models.App.PublishPlatform.QH360:
                    return models.OrderByDescending(v => v.Hot_QHSEM);
                case Torlavex.Models.App.PublishPlatform.MicrosoftStore:
                    if (AppConfigManager.IsYSGMicrosoftStore)
                        return models.OrderByDescending(v => v.Hot_YSGMS);
                    else
                        return models.OrderByDescending(v => v.Hot);
                default:
                    return models.OrderByDescending(v => v.Hot);
            }
        }

        public static IEnumerable<WallpaperDescriptionJsonModel> SortByType(IEnumerable<WallpaperDescriptionJsonModel> models, WallpaperSortType sortType)
        {
            // Null or empty input is returned unchanged; Count() walks the whole sequence once to
            // find out.
            if (models == null || models.Count() == 0)
            {
                return models;
            }

            try
            {
                switch (sortType)
                {
                    case WallpaperSortType.Comprehensive:
                        var hotRange = models.Select(x => x.CreateTime >= DateTime.Now.AddDays(-7)).ToList();
                        if (hotRange.Count() > 0)
                        {
                            //获取综合热度前六的壁纸 
                            models = HotSortByPlatform(models);
                            // topTen holds the first six entries of the popularity order.
                            var topTen = models.Take(6).ToList();
                            var last7Day = DateTime.Now.AddDays(-7);
                            //未进入前六，但是发布时间小于当前时间前推7天的最新壁纸 
                            var noTopTen = models.Except(topTen).Where(x => x.CreateTime >= last7Day).ToList();
                            //获取剩余的壁纸
                            var otherWallpaper = models.Except(topTen).Except(noTopTen).ToList();
                            // ToList builds the result right away, so this order is fixed at this
                            // point and not re-evaluated later.
                            var newWalppaper = topTen.Concat(noTopTen).Concat(otherWallpaper).ToList();
                            return newWalppaper;
                        }
                        else
                        {
                            return HotSortByPlatform(models);
                        }
                    case WallpaperSortType.Hot:
                        return HotSortByPlatform(models);
                    case WallpaperSortType.CreatTime:
                        return models.OrderByDescending(v => v.CreateTime);
                    default:
                        return models.OrderByDescending(v => v.Hot);
                }
            }
            catch (Exception)
            {
                // Any exception thrown while building the order returns the input in its original
                // order.
                return models;
            }
        }

        /// <summary>
        /// Runs on the thread pool. It filters the catalog by type and category, sorts by
        /// popularity, and returns the half-open page [limitStart, limitEnd); for example 20 and 40
        /// skip 20 and take 20. The new instances carry metadata only, with empty file paths and
        /// IsLocalSaved false, so later downloads come from the remote source.
        /// </summary>
        public static Task<Wallpaper[]> GetPreviewWallpaperFromInternet(WallpaperType type, int category, int limitStart, int limitEnd)
        {
            return Task.Run(() =>
            {
                var models = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.Where(v => v.Type == (int)type && v.Category == category);
                models = HotSortByPlatform(models);
                models = models.Skip(limitStart).Take(limitEnd - limitStart);
                List<Wallpaper> wallpapers = new List<Wallpaper>();
                Wallpaper wallpaper;
                foreach (var model in models)
                {
                    wallpaper = new Wallpaper()
                    {
                        Title = model.Name,
                        Has4k = model.Has4k,
                        HasClock = model.HasClock,
                        Type = type,
                        Category = model.Category,
                        GUID = model.GUID,
                        MD5 = model.MD5,
                        Extension = model.Extension,
                        WallpaperTags = model.WallpaperTags
                    };

                    wallpapers.Add(wallpaper);
                }

                return wallpapers.ToArray();
            });
        }

        /// <summary>
        /// Same as the category query, except the sort order comes from SortByType instead of
        /// always being popularity.
        /// </summary>
        public static Task<Wallpaper[]> GetPreviewWallpaperFromInternetBySortType(WallpaperType type, int category, int limitStart, int limitEnd, WallpaperSortType sortType)
        {
            return Task.Run(() =>
            {
                var models = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.Where(v => v.Type == (int)type && v.Category == category);
                models = SortByType(models, sortType);
                models = models.Skip(limitStart).Take(limitEnd - limitStart);
                List<Wallpaper> wallpapers = new List<Wallpaper>();
                Wallpaper wallpaper;
                foreach (var model in models)
                {
                    wallpaper = new Wallpaper()
                    {
                        Title = model.Name,
                        Has4k = model.Has4k,
                        HasClock = model.HasClock,
                        Type = type,
                        Category = model.Category,
                        GUID = model.GUID,
                        MD5 = model.MD5,
                        Extension = model.Extension,
                        WallpaperTags = model.WallpaperTags
                    };

                    wallpapers.Add(wallpaper);
                }

                return wallpapers.ToArray();
            });
        }

        /// <summary>
        /// Matches entries of the given type whose name contains the keyword (ordinal,
        /// case-sensitive) or whose tags include it exactly. Results are neither sorted nor paged.
        /// An exception while enumerating returns whatever was collected before it.
        /// </summary>
        public static Task<Wallpaper[]> SearchWallpaperByWord(WallpaperType type, string KeyWord)
        {
            return Task.Run(() =>
            {
                List<Wallpaper> wallpapers = new List<Wallpaper>();
                try
                {
                    var models = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.Where(v => v.Type == (int)type
                    && (v.Name.Contains(KeyWord) || (v.WallpaperTags != null && v.WallpaperTags.Contains(KeyWord))));

                    foreach (var model in models)
                    {
                        Wallpaper wallpaper = new Wallpaper()
                        {
                            Title = model.Name,
                            Has4k = model.Has4k,
                            HasClock = model.HasClock,
                            Type = type,
                            Category = model.Category,
                            GUID = model.GUID,
                            MD5 = model.MD5,
                            Extension = model.Extension,
                            WallpaperTags = model.WallpaperTags
                        };

                        wallpapers.Add(wallpaper);
                    }
                }
                catch (Exception)
                {
                }
                return wallpapers.ToArray();
            });
        }

        /// <summary>
        /// Covers every category of one type, sorted by popularity and paged as [limitStart,
        /// limitEnd).
        /// </summary>
        public static Task<Wallpaper[]> GetPreviewWallpaperFromInternetAsync(WallpaperType type, int limitStart, int limitEnd)
        {
            return Task.Run(() =>
            {
                var models = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.Where(v => v.Type == (int)type);
                models = HotSortByPlatform(models);
                models = models.Skip(limitStart).Take(limitEnd - limitStart);
                List<Wallpaper> wallpapers = new List<Wallpaper>();
                Wallpaper wallpaper;
                foreach (var model in models)
                {
                    wallpaper = new Wallpaper()
                    {
                        Title = model.Name,
                        Has4k = model.Has4k,
                        HasClock = model.HasClock,
                        Type = type,
                        Category = model.Category,
                        GUID = model.GUID,
                        MD5 = model.MD5,
                        Extension = model.Extension,
                        WallpaperTags = model.WallpaperTags
                    };

                    wallpapers.Add(wallpaper);
                }

                return wallpapers.ToArray();
            });
        }

        /// <summary>
        /// Also includes catalog entries whose raw type value is 2, and each result takes its type
        /// from its catalog entry, so a page can mix types.
        /// </summary>
        public static Task<Wallpaper[]> GetPreviewWallpaperFromInternetWithWebWallpaperAsync(WallpaperType type, int limitStart, int limitEnd)
        {
            return Task.Run(() =>
            {
                var models = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.Where(v => v.Type == 2 || v.Type == (int)type);
                models = HotSortByPlatform(models);
                models = models.Skip(limitStart).Take(limitEnd - limitStart);
                List<Wallpaper> wallpapers = new List<Wallpaper>();
                Wallpaper wallpaper;
                foreach (var model in models)
                {
                    wallpaper = new Wallpaper()
                    {
                        Title = model.Name,
                        Has4k = model.Has4k,
                        HasClock = model.HasClock,
                        Type = (WallpaperType)model.Type,
                        Category = model.Category,
                        GUID = model.GUID,
                        MD5 = model.MD5,
                        Extension = model.Extension,
                        WallpaperTags = model.WallpaperTags
                    };

                    wallpapers.Add(wallpaper);
                }

                return wallpapers.ToArray();
            });
        }

        /// <summary>
        /// Filters on a list of types that is converted to int values once, before the query runs;
        /// each result keeps its own catalog type.
        /// </summary>
        public static Task<Wallpaper[]> GetPreviewWallpaperFromInternet(IEnumerable<WallpaperType> types, int limitStart, int limitEnd)
        {
            return Task.Run(() =>
            {
                var typeValues = types.Select(t => (int)t).ToList();
                var models = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.Where(v => typeValues.Contains(v.Type));
                models = HotSortByPlatform(models);
                models = models.Skip(limitStart).Take(limitEnd - limitStart);
                List<Wallpaper> wallpapers = new List<Wallpaper>();
                Wallpaper wallpaper;
                foreach (var model in models)
                {
                    wallpaper = new Wallpaper()
                    {
                        Title = model.Name,
                        Has4k = model.Has4k,
                        HasClock = model.HasClock,
                        Type = (WallpaperType)model.Type,
                        Category = model.Category,
                        GUID = model.GUID,
                        MD5 = model.MD5,
                        Extension = model.Extension,
                        WallpaperTags = model.WallpaperTags
                    };

                    wallpapers.Add(wallpaper);
                }

                return wallpapers.ToArray();
            });
        }

        /// <summary>
        /// Newest first by CreateTime, with no popularity order, paged as [limitStart, limitEnd).
        /// </summary>
        public static Task<Wallpaper[]> GetPreviewWallpaperFromInternetByCreateTime(WallpaperType type, int limitStart, int limitEnd)
        {
            return Task.Run(() =>
            {
                var models = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.Where(v => v.Type == (int)type).OrderByDescending(v => v.CreateTime).Skip(limitStart).Take(limitEnd - limitStart);
                List<Wallpaper> wallpapers = new List<Wallpaper>();
                Wallpaper wallpaper;
                foreach (var model in models)
                {
                    wallpaper = new Wallpaper()
                    {
                        Title = model.Name,
                        Has4k = model.Has4k,
                        HasClock = model.HasClock,
                        Type = type,
                        Category = model.Category,
                        GUID = model.GUID,
                        MD5 = model.MD5,
                        Extension = model.Extension,
                        WallpaperTags = model.WallpaperTags
                    };

                    wallpapers.Add(wallpaper);
                }

                return wallpapers.ToArray();
            });
        }

        /// <summary>
        /// For VideoWallpaper the query also takes entries whose raw type value is 2, so the two
        /// kinds are mixed in one newest-first list; any other type is queried alone.
        /// </summary>
        public static Task<Wallpaper[]> GetPreviewWallpaperWithWebFromInternetByCreateTime(WallpaperType type, int limitStart, int limitEnd)
        {
            return Task.Run(() =>
            {
                IEnumerable<WallpaperDescriptionJsonModel> models;
                if (type == WallpaperType.VideoWallpaper)
                {
                    models = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.Where(v => v.Type == (int)type || v.Type == 2).OrderByDescending(v => v.CreateTime).Skip(limitStart).Take(limitEnd - limitStart);
                }
                else
                {
                    models = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.Where(v => v.Type == (int)type).OrderByDescending(v => v.CreateTime).Skip(limitStart).Take(limitEnd - limitStart);
                }

                List<Wallpaper> wallpapers = new List<Wallpaper>();
                Wallpaper wallpaper;
                foreach (var model in models)
                {
                    wallpaper = new Wallpaper()
                    {
                        Title = model.Name,
                        Has4k = model.Has4k,
                        HasClock = model.HasClock,
                        Type = (WallpaperType)model.Type,
                        Category = model.Category,
                        GUID = model.GUID,
                        MD5 = model.MD5,
                        Extension = model.Extension,
                        WallpaperTags = model.WallpaperTags
                    };

                    wallpapers.Add(wallpaper);
                }

                return wallpapers.ToArray();
            });
        }

        /// <summary>
        /// Only entries with Has4k == 1, sorted by popularity and paged.
        /// </summary>
        public static Task<Wallpaper[]> GetPreviewWallpaperFromInternetBy4K(WallpaperType type, int limitStart, int limitEnd)
        {
            return Task.Run(() =>
            {
                var models = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.Where(v => v.Type == (int)type && v.Has4k == 1);
                models = HotSortByPlatform(models).Skip(limitStart).Take(limitEnd - limitStart);
                List<Wallpaper> wallpapers = new List<Wallpaper>();
                Wallpaper wallpaper;
                foreach (var model in models)
                {
                    wallpaper = new Wallpaper()
                    {
                        Title = model.Name,
                        Has4k = model.Has4k,
                        HasClock = model.HasClock,
                        Type = type,
                        Category = model.Category,
                        GUID = model.GUID,
                        MD5 = model.MD5,
                        Extension = model.Extension,
                        WallpaperTags = model.WallpaperTags
                    };

                    wallpapers.Add(wallpaper);
                }

                return wallpapers.ToArray();
            });
        }

        /// <summary>
        /// 获取随机获取count个该类型（type）壁纸
        /// </summary>
        /// <param name="type">壁纸类型</param>
        /// <param name="count">数量</param>
        public static Task<Wallpaper[]> GetRandomPreviewWallpaperFormInternet(WallpaperType type, int count)
        {
            // Each draw is independent, so the same wallpaper can be returned more than once; a
            // new Random is made for every call.
            return Task.Run(() =>
            {
                Random random = new Random();
                var models = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.Where(v => v.Type == (int)type).ToList();
                List<Wallpaper> wallpapers = new List<Wallpaper>();
                for (int i = 0; i < count; i++)
                {
                    var model = models[random.Next(models.Count)];

                    var wallpaper = new Wallpaper()
                    {
                        Title = model.Name,
                        Has4k = model.Has4k,
                        HasClock = model.HasClock,
                        Type = type,
                        Category = model.Category,
                        GUID = model.GUID,
                        MD5 = model.MD5,
                        Extension = model.Extension,
                        WallpaperTags = model.WallpaperTags
                    };

                    wallpapers.Add(wallpaper);
                }

                return wallpapers.ToArray();
            });
        }

        /// <summary>
        /// 获取随机获取count个该类型（type）壁纸
        /// </summary>
        /// <param name="type">壁纸类型</param>
        /// <param name="Category">Category（1风景，2动物，3植物，4艺术）</param>
        /// <param name="count">数量</param>
        public static Task<Wallpaper[]> GetCirculationPreviewWallpaperFormInternet(WallpaperType type, int Category, int count)
        {
            // Takes the first count entries of the category in popularity order; no randomness is
            // involved, so repeated calls return the same list while the catalog is unchanged.
            return Task.Run(() =>
            {
                var models = HotSortByPlatform(Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.Where(v => v.Type == (int)type && v.Category == Category)).ToList();
                List<Wallpaper> wallpapers = new List<Wallpaper>();
                for (int i = 0; i < count; i++)
                {
                    var model = models[i];

                    var wallpaper = new Wallpaper()
                    {
                        Title = model.Name,
                        Has4k = model.Has4k,
                        HasClock = model.HasClock,
                        Type = type,
                        Category = model.Category,
                        GUID = model.GUID,
                        MD5 = model.MD5,
                        Extension = model.Extension,
                        WallpaperTags = model.WallpaperTags
                    };

                    wallpapers.Add(wallpaper);
                }

                return wallpapers.ToArray();
            });
        }

        public static Task<Wallpaper> GetRandomWallpaperFormInternet(WallpaperType type)
        {
            // Picks one entry uniformly from the catalog entries of the given type; random.Next(0,
            // Count) gives an index from 0 to Count − 1.
            return Task.Run(() =>
            {
                var models = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.Where(v => v.Type == (int)type).ToList();
                Random random = new Random();
                var index = random.Next(0, models.Count);
                var model = models[index];
                var wallpaper = new Wallpaper()
                {
                    Title = model.Name,
                    Has4k = model.Has4k,
                    HasClock = model.HasClock,
                    Type = type,
                    Category = model.Category,
                    GUID = model.GUID,
                    MD5 = model.MD5,
                    Extension = model.Extension,
                    WallpaperTags = model.WallpaperTags
                };
                return wallpaper;
            });
        }

        public static Task<Wallpaper[]> GetPreviewWallpaperFromInternet(string search, int limitStart, int limitEnd)
        {
            // Searches all types by name substring or exact tag match and sorts the result by
            // popularity. Each result takes its type from its catalog entry, and any exception
            // returns the matches collected so far.
            return Task.Run(() =>
            {
                List<Wallpaper> wallpapers = new List<Wallpaper>();
                try
                {
                    var models = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.Where(v =>
                    {
                        return v.Name.Contains(search)// "贾"字能匹配到 "贾"字开头的壁纸
                        || (v.WallpaperTags != null
                        && v.WallpaperTags.Length > 0
                        && v.WallpaperTags.Contains(search));//搜索  "黑色老虎" tag 包含  搜索词的

                    });
                    models = HotSortByPlatform(models);
                    if (models != null)
                    {
                        foreach (var model in models)
                        {
                            var wallpaper = new Wallpaper()
                            {
                                Title = model.Name,
                                Has4k = model.Has4k,
                                HasClock = model.HasClock,
                                Type = (WallpaperType)model.Type,
                                Category = model.Category,
                                GUID = model.GUID,
                                MD5 = model.MD5,
                                Extension = model.Extension,
                                WallpaperTags = model.WallpaperTags
                            };

                            wallpapers.Add(wallpaper);
                        }
                    }
                }
                catch (Exception)
                {
                }

                return wallpapers.ToArray();
            });
        }

        public static Task<Wallpaper[]> GetWallpaperFromLocal(int userUpload, int? type, int limitStart, int limitEnd)
        {
            // Reads the local list instead of the catalog. It filters by upload flag and
            // optionally by type, then pages the result. IsLocalSaved is set, so later Download
            // calls read stored files instead of fetching them.
            return Task.Run(() =>
            {
                var models = Tencent_Oss_DataSourceHelper.Instance.dataSource.LocalDS?.WallpaperModels?.Where(v => v.UserUpload == userUpload);
                if (type != null)
                {
                    models = models.Where(v => v.Type == type);
                }
                models = models.Skip(limitStart).Take(limitEnd - limitStart);
                List<Wallpaper> wallpapers = new List<Wallpaper>();
                Wallpaper wallpaper;
                foreach (var model in models)
                {
                    wallpaper = new Wallpaper()
                    {
                        Title = model.Name,
                        Has4k = model.Has4k,
                        HasClock = model.HasClock,
                        Type = (WallpaperType)model.Type,
                        IsLocalSaved = true,
                        UserUpload = userUpload,
                        GUID = model.GUID,
                        MD5 = model.MD5,
                        Extension = model.Extension,
                        WallpaperTags = model.WallpaperTags
                    };

                    wallpapers.Add(wallpaper);
                }

                return wallpapers.ToArray();
            });
        }

        public static Task<Wallpaper> GetWallpaperByGUID(string guid)
        {
            // Looks up the local list first and returns a local instance (IsLocalSaved true), then
            // falls back to the catalog, and returns null when neither has the GUID. Category and
            // tags are not filled on either path.
            return Task.Run(() =>
            {
                var model = Tencent_Oss_DataSourceHelper.Instance.dataSource.LocalDS?.WallpaperModels.FirstOrDefault(v => v.GUID == guid);
                if (model != null)
                {
                    Wallpaper wallpaper = new Wallpaper()
                    {
                        Has4k = model.Has4k,
                        HasClock = model.HasClock,
                        Title = model.Name,
                        Type = (WallpaperType)model.Type,
                        IsLocalSaved = true,
                        GUID = model.GUID,
                        MD5 = model.MD5,
                        Extension = model.Extension
                    };
                    return wallpaper;
                }
                else
                {
                    model = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels.FirstOrDefault(v => v.GUID == guid);
                    if (model != null)
                    {
                        Wallpaper wallpaper = new Wallpaper()
                        {
                            Has4k = model.Has4k,
                            HasClock = model.HasClock,
                            Title = model.Name,
                            Type = (WallpaperType)model.Type,
                            GUID = model.GUID,
                            MD5 = model.MD5,
                            Extension = model.Extension
                        };
                        return wallpaper;
                    }
                    else
                        return null;
                }
            });
        }

        /// <summary>
        /// Runs only when one of Width, Height or Bytes is still 0. It picks the resolution the
        /// same way as the lock screen path, except that Has4k 1 always means 4K, and asks the data
        /// source only when that file is not already on disk. The passed flag is true for remote
        /// entries.
        /// </summary>
        public async Task GetWallpaperSize()
        {
            if (Height == 0 || Width == 0 || Bytes == 0)
            {
                if (Has4k == 1)
                {

                    // When the local file exists, no query is made and the size fields keep their
                    // current values.
                    if (string.IsNullOrEmpty(Fully_4K) || !File.Exists(Fully_4K))
                    {
                        (Width, Height, Bytes) = await Tencent_Oss_DataSourceHelper.Instance.dataSource.GetWallpaperSize(!IsLocalSaved, GUID, ResolutionType.Full_UHD);
                    }
                }
                else
                {
                    if (Helpers.ResolutionHelper.GetScreenResolution() > ResolutionType.Full_1080P)
                    {
                        if (string.IsNullOrEmpty(Fully_2K) || !File.Exists(Fully_2K))
                        {
                            (Width, Height, Bytes) = await Tencent_Oss_DataSourceHelper.Instance.dataSource.GetWallpaperSize(!IsLocalSaved, GUID, ResolutionType.Full_2K);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(Fully_1080P) || !File.Exists(Fully_1080P))
                        {
                            (Width, Height, Bytes) = await Tencent_Oss_DataSourceHelper.Instance.dataSource.GetWallpaperSize(!IsLocalSaved, GUID, ResolutionType.Full_1080P);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used as the progress callback for every download. It moves the update onto the UI thread
        /// and waits for it; the cast drops the fraction, so 42.9 shows as 42.
        /// </summary>
        private void ChangeProgress(double progress)
        {
            Application.Current.Dispatcher?.Invoke(new Action(() =>
            {
                DownloadProgress = (int)progress;
            }));
        }

        /// <summary>
        /// 下载壁纸 分辨率为 1080P的资源
        /// </summary>
        public async Task DownloadWallpaperFully_1080P()
        {
            IsDownload = true;
            if (!IsLocalSaved)
            {
                Fully_1080P = await Tencent_Oss_DataSourceHelper.Instance.dataSource.DownloadWallpaperAsync(GUID, ResolutionType.Full_1080P, ChangeProgress);
            }
            else
            {
                Fully_1080P = await Tencent_Oss_DataSourceHelper.Instance.dataSource.GetLocalWallpaperAsync(GUID, ResolutionType.Full_1080P, ChangeProgress);
            }

            IsDownload = false;
        }

        /// <summary>
        /// 下载壁纸 分辨率为 2K的资源
        /// </summary>
        public async Task DownloadWallpaperFully_2K()
        {
            IsDownload = true;
            if (!IsLocalSaved)
            {
                Fully_2K = await Tencent_Oss_DataSourceHelper.Instance.dataSource.DownloadWallpaperAsync(GUID, ResolutionType.Full_2K, ChangeProgress);
            }
            else
            {
                Fully_2K = await Tencent_Oss_DataSourceHelper.Instance.dataSource.GetLocalWallpaperAsync(GUID, ResolutionType.Full_2K, ChangeProgress);
            }

            IsDownload = false;
        }

        /// <summary>
        /// 下载壁纸 分辨率为 4K的资源
        /// </summary>
        public async Task DownloadWallpaperFully_4K()
        {
            IsDownload = true;
            if (!IsLocalSaved)
            {
                Fully_4K = await Tencent_Oss_DataSourceHelper.Instance.dataSource.DownloadWallpaperAsync(GUID, ResolutionType.Full_UHD, ChangeProgress);
            }
            else
            {
                Fully_4K = await Tencent_Oss_DataSourceHelper.Instance.dataSource.GetLocalWallpaperAsync(GUID, ResolutionType.Full_UHD, ChangeProgress);
            }

            IsDownload = false;
        }

        /// <summary>
        /// 下载壁纸详情图
        /// </summary>
        /// <returns></returns>
        public async Task DownloadWallpaperDetail()
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            IsDownload = true;
            if (!IsLocalSaved)
            {
                Detail = await Tencent_Oss_DataSourceHelper.Instance.dataSource.DownloadWallpaperAsync(GUID, ResolutionType.Unknown, ChangeProgress);
            }
            else
            {
                Detail = await Tencent_Oss_DataSourceHelper.Instance.dataSource.GetLocalWallpaperAsync(GUID, ResolutionType.Unknown, ChangeProgress);
            }

            IsDownload = false;

        }

        /// <summary>
        /// Fetches the preview file under the Unknown_pre key without touching IsDownload, then
        /// hands the decode to WallpaperPreviewImageHelper. The decode runs on the UI thread and
        /// writes the field directly, so the setter's check is skipped and the real image replaces
        /// the placeholder even though the field is already non-null.
        /// </summary>
        public async Task DownloadWallpaperPreview()
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            if (!IsLocalSaved)
            {
                Preview = await Tencent_Oss_DataSourceHelper.Instance.dataSource.DownloadWallpaperAsync(GUID, ResolutionType.Unknown_pre, ChangeProgress);
            }
            else
            {
                Preview = await Tencent_Oss_DataSourceHelper.Instance.dataSource.GetLocalWallpaperAsync(GUID, ResolutionType.Unknown_pre, ChangeProgress);
            }

            WallpaperPreviewImageHelper.Execute(() =>
            {   
                Application.Current.Dispatcher?.Invoke(new Action(() =>
                {
                    // FileMode.Open needs the file the download produced; the bitmap reads
                    // everything before the stream is disposed because of the OnLoad cache option.
                    using (var fs = new FileStream(this.Preview, FileMode.Open))
                    {
                        var img = new BitmapImage();
                        img.BeginInit();
                        img.CacheOption = BitmapCacheOption.OnLoad; //加载之后流可以关闭了(如果用BitmapCacheOption.None,必须保证BitmapImage对象在整个引用周期里面流不能关闭,否则会异常)
                        img.CreateOptions = BitmapCreateOptions.PreservePixelFormat | BitmapCreateOptions.IgnoreColorProfile; //图片优化
                        img.StreamSource = fs;
                        img.EndInit();
                        img.Freeze(); //在子线程创建图片下载中使用
                        _previewImageSource = img;
                        //使用_previewImageSource 字段直接赋值方式，不必调用调用异步加载图片。卡死界面。
                        PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("PreviewImageSource"));
                    }
                }));
            });

        }

        /// <summary>
        /// 下载并解压动态壁纸推送包
        /// </summary>
        /// <returns></returns>
        public async Task DownloadAndUnZipWebWallpaper()
        {
            IsDownload = true;
            if (!IsLocalSaved)
            {
                Detail = await Tencent_Oss_DataSourceHelper.Instance.dataSource.DownloadWallpaperAsync(GUID, ResolutionType.Unknown, ChangeProgress);
                string currentDir = Path.GetDirectoryName(Path.GetFullPath(Detail));
                if (currentDir != null)
                {
                    try
                    {
                        ZipFile.ExtractToDirectory(Detail, currentDir);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {
                Detail = await Tencent_Oss_DataSourceHelper.Instance.dataSource.GetLocalWallpaperAsync(GUID, ResolutionType.Unknown, ChangeProgress);
            }
            IsDownload = false;
        }
    }
}
