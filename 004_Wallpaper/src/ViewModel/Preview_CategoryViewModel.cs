/*
 * Provides view models for paged wallpaper preview lists: a shared base that loads pages into one
 * observable collection, and variants for a category, the home page and a keyword search. Each
 * variant supplies GetNewWallpaper, which asks for a range starting at the current collection
 * count and ending twenty past it. Each variant also supplies FindWallpaperById, which the detail
 * command uses to find the clicked item. On navigation a variant calls AddItemsToWallpapers, which
 * awaits that fetch, skips items whose GUID is already listed, and updates the loading, empty and
 * end-of-list flags. The home variant also fills a slider and a right-side strip from the head of
 * the remote list and pages past them.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Torlavex.AppBase;
using Wallpaper.DataSource.Helper;
using Wallpaper.Enums;
using Wallpaper.Helpers;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Models;
using Wallpaper.Services;
using Wallpaper.Tool;
using Wallpaper.ViewModels;
using WallpaperType = Wallpaper.Infrastructure.Enum.WallpaperType;

namespace Wallpaper.ViewModel
{
    /// <summary>
    /// Base for the preview lists: it owns the bound Wallpapers collection, the load flags and the
    /// item commands, and leaves fetching and lookup to the derived classes.
    /// </summary>
    public abstract class PreviewBase : SetWallpaperBase  //壁纸预览 基类
    {
        /// <summary>
        /// Page size for every fetch; with 40 items loaded, the next request spans 40 to 60.
        /// </summary>
        protected const int oneTimeFreshImageCount = 20; //下拉加载 一次刷新壁纸数量


        #region 绑定属性

        private GalaSoft.MvvmLight.Command.RelayCommand<string> _SetAsCarouselWallpaperCommand;
        public GalaSoft.MvvmLight.Command.RelayCommand<string> SetAsCarouselWallpaperCommand
        {
            get { return _SetAsCarouselWallpaperCommand; }
            set
            {
                if (Equals(_SetAsCarouselWallpaperCommand, value))
                {
                    return;
                }

                _SetAsCarouselWallpaperCommand = value;
                RaisePropertyChanged("SetAsCarouselWallpaperCommand");
            }
        }

        /// <summary>
        /// Recomputed from the whole collection after each load, not from the last page alone.
        /// </summary>
        public bool IsEmpty
        {
            get { return _IsEmpty; }
            set
            {
                if (_IsEmpty == value)
                    return;
                _IsEmpty = value;
                RaisePropertyChanged("IsEmpty");
            }
        }

        public bool IsLoading
        {
            get { return _IsLoading; }
            set
            {
                if (_IsLoading == value)
                    return;
                _IsLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }
        /// <summary>
        /// Overwritten on every load: true only when the latest fetch returned no items, so one
        /// non-empty page resets it.
        /// </summary>
        public bool IsEndOfScroll
        {
            get { return _IsEndOfScroll; }
            set
            {
                if (_IsEndOfScroll == value)
                    return;
                _IsEndOfScroll = value;
                RaisePropertyChanged("IsEndOfScroll");
            }
        }

        public bool IsDownloaingWallpaper
        {
            get { return _IsDownloaingWallpaper; }
            set
            {
                if (_IsDownloaingWallpaper == value)
                    return;
                _IsDownloaingWallpaper = value;
                RaisePropertyChanged("IsDownloaingWallpaper");
            }
        }
        public ObservableCollection<Wallpaper.Models.Wallpaper> Wallpapers
        {
            get { return _Wallpapers; }
            set
            {
                if (Equals(_Wallpapers, value))
                {
                    return;
                }

                _Wallpapers = value;
                RaisePropertyChanged("Wallpapers");
            }
        }

        private RelayCommand<string> _ShowWallpaperDetailCommand;
        public RelayCommand<string> ShowWallpaperDetailCommand
        {
            get { return _ShowWallpaperDetailCommand; }
            set
            {
                if (Equals(_ShowWallpaperDetailCommand, value))
                {
                    return;
                }

                _ShowWallpaperDetailCommand = value;
                RaisePropertyChanged("ShowWallpaperDetailCommand");
            }
        }

        #endregion

        #region 字段

        /// <summary>
        /// Starts true, so IsEmpty reports an empty list until the first AddItemsToWallpapers call
        /// recomputes it.
        /// </summary>
        private bool _IsEmpty = true;
        private bool _IsLoading;
        private bool _IsEndOfScroll;
        private bool _IsDownloaingWallpaper;
        private ObservableCollection<Wallpaper.Models.Wallpaper> _Wallpapers;
        /// <summary>
        /// Supplied by the constructor; the detail command and the search back command navigate
        /// through it.
        /// </summary>
        protected IFrameNavigationService frameNavigationService;

        #endregion


        #region 方法

        /// <summary>
        /// Wallpapers is created here so the collection already exists when a derived class pages
        /// from its count or searches it.
        /// </summary>
        public PreviewBase(IFrameNavigationService frameNavigationService)
        {
            this.frameNavigationService = frameNavigationService;
            Wallpapers = new ObservableCollection<Wallpaper.Models.Wallpaper>();

            SetAsWallpaperCommand = new RelayCommand<string>(SetAsWallpaperCommandHandler);

            ShowWallpaperDetailCommand = new RelayCommand<string>(ShowWallpaperDetailCommandHandler);
            SetAsCarouselWallpaperCommand = new RelayCommand<string>(SetAsCarouselWallpaper);
        }
        /// <summary>
        /// Looks the GUID up through the variant's FindWallpaperById; an unknown GUID does nothing,
        /// otherwise the detail page is opened with the item set through the initializer and the
        /// view is then reported.
        /// </summary>
        public void ShowWallpaperDetailCommandHandler(string GUID)
        {
            var clickWP = FindWallpaperById(GUID);
            if (clickWP != null)
            {
                frameNavigationService.NavigateTo<DetailViewModel>(ConstPageKeys.Detail, v => v.Wallpaper = clickWP);
                Helpers.AnalysisReportHelper.Report_WallpaperView(clickWP);
            }
        }

        /// <summary>
        /// 添加壁纸到wallpapers根据IsClear判断到集合尾或者清除集合
        /// </summary>
        /// <param name="IsClear"></param>
        /// <returns>返回网络请求的壁纸数量 为预报错做依据</returns>
        public async Task<int> AddItemsToWallpapers(bool IsClear = false)
        {
            // Set before the await so the flag covers the whole network wait.
            IsLoading = true;
            var wallpapers = await GetNewWallpaper();
            IsEndOfScroll = wallpapers.Length == 0 ? true : false;
            // Clearing happens after the fetch, whose range was already computed from the count
            // before clearing; callers that want the first page therefore empty the list first.
            if (IsClear)
            {
                Wallpapers.Clear();
            }
            foreach (var wallpaper in wallpapers)
            {
                // Skips any item whose GUID is already present, so overlapping pages add no
                // duplicates; each check scans the whole collection.
                if (!Wallpapers.Any(v => v.GUID == wallpaper.GUID))
                {
                    Wallpapers.Add(wallpaper);
                }
            }
            IsLoading = false;
            IsEmpty = Wallpapers.Count == 0 ? true : false;
            // Returns the number fetched, not the number added: a page of 20 with 3 duplicates
            // still returns 20.
            return wallpapers.Length;
        }

        /// <summary>
        /// Finds the ViewModelLocator stored in the application resources under "Locator" and
        /// drives the carousel view model through it.
        /// </summary>
        private void SetAsCarouselWallpaper(string guid)
        {
            var overview = System.Windows.Application.Current.Resources["Locator"] as ViewModelLocator;

            // When the carousel type is anything other than "Customization", the carousel's lists
            // are swapped (gdList shown, gdList2 collapsed) and its mode command runs with "0"
            // before the add; the add itself runs in either case.
            if (ConfigHelper.Instance.CarouselType != "Customization")
            {
                overview.CarouselWallpaperViewModel.UserControl.gdList2.Visibility = System.Windows.Visibility.Collapsed;
                overview.CarouselWallpaperViewModel.UserControl.gdList.Visibility = System.Windows.Visibility.Visible;
                overview.CarouselWallpaperViewModel.ChangeCarouselModeCommand.Execute("0");
            }
            overview.CarouselWallpaperViewModel.AddWallpaperCommand.Execute(guid);
        }

        /// <summary>
        /// 获取壁纸
        /// </summary>
        /// <returns></returns>
        protected abstract Task<Wallpaper.Models.Wallpaper[]> GetNewWallpaper();
        #endregion
    }

    /// <summary>
    /// Preview list for one category, picked by the Category text together with Type and SortType.
    /// </summary>
    public class Preview_CategoryViewModel : PreviewBase
    {
        #region 字段
        private string _Category;
        private WallpaperType _Type;

        #endregion


        #region 属性

        /// <summary>
        /// Compared against localized page names in GetNewWallpaper, so it must match them exactly.
        /// </summary>
        public string Category
        {
            get { return _Category; }
            set
            {
                if (string.Equals(_Category, value, StringComparison.Ordinal))
                    return;
                _Category = value;
                RaisePropertyChanged("Category");
            }
        }

        public WallpaperType Type
        {
            get { return _Type; }
            set
            {
                if (_Type == value)
                    return;
                _Type = value;
                RaisePropertyChanged("Type");
            }
        }

        /// <summary>
        /// Read only by the branch for ordinary named categories.
        /// </summary>
        private  Wallpaper.Enums.WallpaperSortType _SortType;

        public Wallpaper.Enums.WallpaperSortType SortType
        {
            get { return _SortType; }
            set
            {
                if (_SortType == value)
                    return;
                _SortType = value;
                RaisePropertyChanged("SortType");
            }
        } 

        #endregion


        #region 方法

        public Preview_CategoryViewModel(IFrameNavigationService frameNavigationService) : base(frameNavigationService)
        {
            
        }

        /// <summary>
        /// Searches only the loaded page list, the one collection this variant fills.
        /// </summary>
        protected override Wallpaper.Models.Wallpaper FindWallpaperById(string guid)
        {
            return Wallpapers.FirstOrDefault(w => w.GUID == guid);
        }

        /// <summary>
        /// Chooses the query by Category: the localized front-page name, the localized latest name,
        /// the literal "4K", or else a named category; each branch pages from the current count.
        /// </summary>
        protected override Task<Wallpaper.Models.Wallpaper[]> GetNewWallpaper()
        {
            if (Category == LanguageHelper.GetValue("L_FrontPage"))
            {
                return Wallpaper.Models.Wallpaper.GetPreviewWallpaperFromInternetAsync(Type, Wallpapers.Count, Wallpapers.Count + oneTimeFreshImageCount);
            }
            else if (Category == LanguageHelper.GetValue("L_Latest"))
            {
                // Users in A/B role "A" get the web-wallpaper create-time query; all others get
                // the plain create-time query.
                if (AppManager.Current.ABTest.IsRole("UseWebWallpaper2025_12_25", "A"))
                {
                    return Wallpaper.Models.Wallpaper.GetPreviewWallpaperWithWebFromInternetByCreateTime(Type, Wallpapers.Count, Wallpapers.Count + oneTimeFreshImageCount);
                }
                else
                {
                    return Wallpaper.Models.Wallpaper.GetPreviewWallpaperFromInternetByCreateTime(Type, Wallpapers.Count, Wallpapers.Count + oneTimeFreshImageCount);
                }
            }
            else if (Category == "4K")
            {
                return Wallpaper.Models.Wallpaper.GetPreviewWallpaperFromInternetBy4K(Type, Wallpapers.Count, Wallpapers.Count + oneTimeFreshImageCount);
            }
            else
            {
                // Static wallpapers look categories up in Categorys_0; every other type uses
                // Categorys_1.
                var dataSource = Type == Infrastructure.Enum.WallpaperType.Static
                    ? Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_0
                    : Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_1;
                    
                // The category's list position is reduced by 2 for static and 3 otherwise;
                // position 5 in the static list passes 3. A name missing from the list gives
                // IndexOf -1, so -3 or -4 is passed on.
                int categoryIndex = Type == Infrastructure.Enum.WallpaperType.Static
                    ? dataSource.IndexOf(Category) - 2
                    : dataSource.IndexOf(Category) - 3;

                return Wallpaper.Models.Wallpaper.GetPreviewWallpaperFromInternetBySortType(Type, categoryIndex, Wallpapers.Count, Wallpapers.Count + oneTimeFreshImageCount, SortType);
            }
        }


        /// <summary>
        /// IsClear is false, so earlier items stay and the next page starts at the current count;
        /// the returned task is not awaited.
        /// </summary>
        protected override void Navigated()//每次接收到navigateTo时候 都会执行
        {
            base.Navigated();
             AddItemsToWallpapers();
        } 

        #endregion
    }

    
    /// <summary>
    /// Home page preview, which shows a slider and a right-side strip above the paged list.
    /// </summary>
    public class Preview_HomePageViewModel : PreviewBase //首页使用的壁纸预览
    {
        #region 字段

        /// <summary>
        /// The slider takes the first five items of the remote list.
        /// </summary>
        private const int sliderImageCount = 5;

        /// <summary>
        /// Leading items kept for the slider and right strip, here 5 + 2 = 7; the paged list starts
        /// after them.
        /// </summary>
        private int specialExposeImageCount => sliderImageCount + rightSideImageCount;

        /// <summary>
        /// The right strip takes the two items that follow the slider range.
        /// </summary>
        private int rightSideImageCount = 2;
        private WallpaperType _Type;
        private ObservableCollection<Wallpaper.Models.Wallpaper> _SliderWallpaper = new ObservableCollection<Models.Wallpaper>();
        private ObservableCollection<Wallpaper.Models.Wallpaper> _RightSideWallpaper = new ObservableCollection<Models.Wallpaper>();
        private bool _isloadcompleted = false;
        private string[] _SliderWallpaperUri;



        #endregion
        #region 属性

        public WallpaperType Type
        {
            get { return _Type; }
            set
            {
                if (_Type == value)
                    return;
                _Type = value;
                RaisePropertyChanged("Type");
            }
        }

        public ObservableCollection<Wallpaper.Models.Wallpaper> SliderWallpaper
        {
            get { return _SliderWallpaper; }
            set
            {
                if (Equals(_SliderWallpaper, value))
                {
                    return;
                }

                _SliderWallpaper = value;
                RaisePropertyChanged("SliderWallpaper");
            }
        }
        public string[] SliderWallpaperUri
        {
            get { return _SliderWallpaperUri; }
            set
            {
                if (Equals(_SliderWallpaperUri, value))
                {
                    return;
                }

                _SliderWallpaperUri = value;
                RaisePropertyChanged("SliderWallpaperUri");
            }
        }
                
        public ObservableCollection<Wallpaper.Models.Wallpaper> RightSideWallpaper
        {
            get { return _RightSideWallpaper; }
            set
            {
                if (Equals(_RightSideWallpaper, value))
                {
                    return;
                }

                _RightSideWallpaper = value;
                RaisePropertyChanged("RightSideWallpaper");
            }
        }

        /// <summary>
        /// Raises both names on change, so bindings on either the private or the public name
        /// refresh.
        /// </summary>
        private bool isloadcompleted 
        {
            get
            { return _isloadcompleted; }
            set
            {
                if (_isloadcompleted == value)
                    return;
                _isloadcompleted = value;
                RaisePropertyChanged("IsLoadCompleted");
                RaisePropertyChanged("isloadcompleted");
            }
        }
        /// <summary>
        /// Goes through the private property, which already raises "IsLoadCompleted"; a real change
        /// therefore raises that name twice.
        /// </summary>
        public bool IsLoadCompleted
        {
            get { return isloadcompleted; }
            set
            {
                if (IsLoadCompleted == value)
                    return;
                isloadcompleted = value;
                RaisePropertyChanged("IsLoadCompleted");
            }
        }

     

        #endregion

        /// <summary>
        /// Initialization is started without awaiting, so the right strip loads once per instance
        /// rather than on each navigation.
        /// </summary>
        public Preview_HomePageViewModel(IFrameNavigationService frameNavigationService) : base(frameNavigationService)
        {
            Initialization();
        }

        /// <summary>
        /// Fetches items 5 to 7, right after the slider range, always of Animate type whatever Type
        /// holds; the A/B role picks the web or plain query.
        /// </summary>
        private async void Initialization()
        {
            Wallpaper.Models.Wallpaper[] rightwallpaper;
            if (AppManager.Current.ABTest.IsRole("UseWebWallpaper2025_12_25", "A"))
            {
                rightwallpaper = await Wallpaper.Models.Wallpaper.GetPreviewWallpaperFromInternetWithWebWallpaperAsync(WallpaperType.Animate, sliderImageCount, sliderImageCount + rightSideImageCount);
            }
            else
            {
                rightwallpaper = await Wallpaper.Models.Wallpaper.GetPreviewWallpaperFromInternetAsync(WallpaperType.Animate, sliderImageCount, sliderImageCount + rightSideImageCount);
            }
            foreach (var item in rightwallpaper)
            {
                RightSideWallpaper.Add(item);
            }
        }

        /// <summary>
        /// Fetches items 0 to 5 of the current Type and downloads each one in turn, a preview for
        /// web wallpapers and the detail otherwise, before anything is shown.
        /// </summary>
        private async void AddFrontWallpaper()
        {
            IsLoading = true;
            Wallpaper.Models.Wallpaper[] wps;
            if (AppManager.Current.ABTest.IsRole("UseWebWallpaper2025_12_25", "A"))
            {
                wps = await Wallpaper.Models.Wallpaper.GetPreviewWallpaperFromInternetWithWebWallpaperAsync(Type, 0, sliderImageCount);
            }
            else
            {
                 wps = await Wallpaper.Models.Wallpaper.GetPreviewWallpaperFromInternetAsync(Type, 0, sliderImageCount);
            }
            foreach (var wallpaper in wps)
            {
                if (wallpaper.Type == WallpaperType.Web)
                {
                    await wallpaper.DownloadWallpaperPreview();
                }
                else
                {
                    await wallpaper.DownloadWallpaperDetail();
                }

            }

            // Items are added only after every download has finished, so the slider never shows an
            // undownloaded item.
            foreach (var item in wps)
            {
                SliderWallpaper.Add(item);
            }
            IsLoadCompleted = true;
            // A snapshot of the slider's Detail values, built after the collection is filled and
            // after IsLoadCompleted is set.
            SliderWallpaperUri = SliderWallpaper.Select(v => v.Detail).ToArray();
            IsLoading = false;
        }
        

        /// <summary>
        /// The page range is shifted past the seven reserved items: with none loaded it asks for 7
        /// to 27, with 20 loaded for 27 to 47.
        /// </summary>
        protected override Task<Wallpaper.Models.Wallpaper[]> GetNewWallpaper()
        {
            if (AppManager.Current.ABTest.IsRole("UseWebWallpaper2025_12_25", "A"))
            {
                return Wallpaper.Models.Wallpaper.GetPreviewWallpaperFromInternetWithWebWallpaperAsync(Type, Wallpapers.Count + specialExposeImageCount, Wallpapers.Count + specialExposeImageCount + oneTimeFreshImageCount);
            }
            else
            {
                return Wallpaper.Models.Wallpaper.GetPreviewWallpaperFromInternetAsync(Type, Wallpapers.Count + specialExposeImageCount, Wallpapers.Count + specialExposeImageCount + oneTimeFreshImageCount);
            }
        }

        /// <summary>
        /// Tries the main list, then the slider, then the right strip, so the detail command finds
        /// items shown in any of the three.
        /// </summary>
        protected override Wallpaper.Models.Wallpaper FindWallpaperById(string GUID)
        {
            Wallpaper.Models.Wallpaper wallpaper = Wallpapers.FirstOrDefault(w => w.GUID == GUID);
            if (wallpaper == null)
                wallpaper = SliderWallpaper?.FirstOrDefault(w => w.GUID == GUID);
            if (wallpaper == null)
                wallpaper = RightSideWallpaper?.FirstOrDefault(w => w.GUID == GUID);
            return wallpaper;
        }

        /// <summary>
        /// The slider load and the page load are both started here; neither is awaited, so their
        /// requests run at the same time.
        /// </summary>
        protected override void Navigated()//每次接收到navigateTo时候 都会执行
        {
            base.Navigated();
            AddFrontWallpaper();
            AddItemsToWallpapers(); //下滑刷新当前视图的壁纸集合
        } 
    }


    /// <summary>
    /// Preview list of the results for a search keyword.
    /// </summary>
    public class Preview_SearchViewModel : PreviewBase
    {
        #region 字段
        private string _Keyword;

        #endregion

        #region 属性

        /// <summary>
        /// Passed unchanged to the search query in GetNewWallpaper.
        /// </summary>
        public string Keyword
        {
            get { return _Keyword; }
            set
            {
                if (string.Equals(_Keyword, value, StringComparison.Ordinal))
                    return;
                _Keyword = value;
                RaisePropertyChanged("Keyword");
            }
        }

        private RelayCommand _BackCommand;
        public RelayCommand BackCommand
        {
            get { return _BackCommand; }
            set
            {
                if (Equals(_BackCommand, value))
                {
                    return;
                }

                _BackCommand = value;
                RaisePropertyChanged("BackCommand");
            }
        }
        #endregion

        /// <summary>
        /// The back command goes to a fixed page and does not step back through history.
        /// </summary>
        public Preview_SearchViewModel(IFrameNavigationService frameNavigationService) : base(frameNavigationService)
        {
            BackCommand = new RelayCommand(GoBack);
        }


        #region 方法

        /// <summary>
        /// Opens the animated wallpaper page and sets its Type to Animate through the initializer.
        /// </summary>
        void GoBack()
        {
            frameNavigationService.NavigateTo<WallpaperNavigationViewModel>(ConstPageKeys.AnimateWallpaper,
                v =>
                {
                    v.Type = WallpaperType.Animate;
                });
        }

        /// <summary>
        /// Only the result list is searched, the one collection this variant fills.
        /// </summary>
        protected override Wallpaper.Models.Wallpaper FindWallpaperById(string guid)
        {
            return Wallpapers.FirstOrDefault(w => w.GUID == guid);
        }

        /// <summary>
        /// Pages the keyword results by the current count, 20 at a time, as the other variants do.
        /// </summary>
        protected override Task<Wallpaper.Models.Wallpaper[]> GetNewWallpaper()
        {
            return Wallpaper.Models.Wallpaper.GetPreviewWallpaperFromInternet(Keyword, Wallpapers.Count, Wallpapers.Count + oneTimeFreshImageCount);
        }
        protected override async void Navigated()//每次接收到navigateTo时候 都会执行
        {
            base.Navigated();
            // The list is cleared first, so a new keyword's results are asked for from the start
            // and replace the previous list instead of being appended to it.
            Wallpapers.Clear();
            await AddItemsToWallpapers(true);
        }


        #endregion
    }

}
