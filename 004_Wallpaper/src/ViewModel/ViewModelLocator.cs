/*
 * Wires the app's dependency container and page navigation, and exposes view models for XAML
 * bindings. The constructor points the CommonServiceLocator at SimpleIoc's default container and
 * registers one frame navigation service. It then maps each page key to a deferred view factory
 * and registers the view model types. Every property afterwards resolves its type through
 * ServiceLocator.Current, so the constructor must have run before any getter is read. Properties
 * that pass no key share one cached instance per type; those that pass a fresh Guid string get a
 * new instance on each read.
 */
using CommonServiceLocator;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using NewWallpaperCore.Model;
using System;
using System.Windows;
using Wallpaper.Helpers;
using Wallpaper.Services;
using Wallpaper.Tool;
using Wallpaper.ViewModels;
using Wallpaper.ViewModels.BuyVip;
using Wallpaper.Views;

namespace Wallpaper.ViewModel
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// <para>
    /// See http://www.mvvmlight.net
    /// </para>
    /// </summary>
    public class ViewModelLocator
    {

        /// <summary>
        /// All registrations go into the static SimpleIoc.Default container, so what this
        /// constructor sets up is global to the process rather than owned by this locator object.
        /// </summary>
        public ViewModelLocator()
        {
            {
                // This must come first: each getter below calls ServiceLocator.Current, which runs
                // this provider and therefore reads from SimpleIoc.Default.
                ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
                // One navigation service object is created here; the same object is configured
                // below and handed out by the container.
                var navigationService = new FrameNavigationService();
                // The factory returns the captured instance, so every resolution of
                // IFrameNavigationService receives this configured object rather than a new one.
                // That includes constructor parameters of types SimpleIoc builds.
                SimpleIoc.Default.Register<IFrameNavigationService>(() => navigationService);
                //详细页
                navigationService.Configure(ConstPageKeys.Detail, new FreshLazy<FrameworkElement>(() => new Detail()), false, "WallpaperTypesNavigation");
                //壁纸预览
                navigationService.Configure(ConstPageKeys.AnimateWallpaper, new FreshLazy<FrameworkElement>(() => new WallpaperNavigation()), true, "WallpaperTypesNavigation");

                // Each Configure call passes a key, a FreshLazy around a lambda that builds the
                // view, a boolean and a region name. Because of the lambda, no view is constructed
                // while this constructor runs. In these calls the boolean is true only for the
                // AnimateWallpaper and Wallpaper keys, which both map to WallpaperNavigation.
                navigationService.Configure(ConstPageKeys.Wallpaper, new FreshLazy<FrameworkElement>(() => new WallpaperNavigation()), true, "WallpaperTypesNavigation");
                //桌面美化
                navigationService.Configure(ConstPageKeys.DesktopBeautification, new FreshLazy<FrameworkElement>(() => new WallpaperNavigation()), false, "WallpaperTypesNavigation");

                //桌面美化 - 我的
                navigationService.Configure(ConstPageKeys.MyWallpaper, new FreshLazy<FrameworkElement>(() => new Preview_Mine()), false, "WallpaperTypesNavigation");
                //桌面美化 - 搜索
                navigationService.Configure(ConstPageKeys.Search, new FreshLazy<FrameworkElement>(() => new Preview_Search()), false, "WallpaperTypesNavigation");
                //桌面美化 - 首页
                navigationService.Configure(ConstPageKeys.Preview_Home, new FreshLazy<FrameworkElement>(() => new Preview_HomePage()), false, "WallpaperCategoriesNavigation");
                //桌面美化 - 分类
                navigationService.Configure(ConstPageKeys.Preview_Category, new FreshLazy<FrameworkElement>(() => new Preview_Category()), false, "WallpaperCategoriesNavigation");


                //任务栏美化
                navigationService.Configure(ConstPageKeys.Taskbar_Beautification, new FreshLazy<FrameworkElement>(() => new Preview_TaskbarPage()), false, "WallpaperCategoriesNavigation");
                //鼠标美化
                navigationService.Configure(ConstPageKeys.Mouse_Beautification, new FreshLazy<FrameworkElement>(() => new Preview_Mouse()), false, "WallpaperCategoriesNavigation");
                //系统主题美化
                navigationService.Configure(ConstPageKeys.Theme_Beautification, new FreshLazy<FrameworkElement>(() => new Preview_Theme()), false, "WallpaperCategoriesNavigation");




                // Detail_Beautification goes to the "WallpaperTypesNavigation" region like Detail.
                // The preview pages configured after it all use "WallpaperCategoriesNavigation".
                navigationService.Configure(ConstPageKeys.Detail_Beautification, new FreshLazy<FrameworkElement>(() => new Detail_Beautification()), false, "WallpaperTypesNavigation");
                //桌面美化 - 鼠标美化
                navigationService.Configure(ConstPageKeys.Cursor_Beautification, new FreshLazy<FrameworkElement>(() => new Preview_Cursor()), false, "WallpaperCategoriesNavigation");
                //桌面美化 - 任务栏预览
                navigationService.Configure(ConstPageKeys.Taskbar_Beautification, new FreshLazy<FrameworkElement>(() => new Preview_Taskbar()), false, "WallpaperCategoriesNavigation");
                //桌面美化 - 开始菜单预览
                navigationService.Configure(ConstPageKeys.StartMenu_Beautification, new FreshLazy<FrameworkElement>(() => new Preview_StartMenu()), false, "WallpaperCategoriesNavigation");
                //桌面美化 - 桌面图标预览
                navigationService.Configure(ConstPageKeys.Icon_Beautification, new FreshLazy<FrameworkElement>(() => new Preview_Icon()), false, "WallpaperCategoriesNavigation");
                //桌面美化 - 文件管理器预览
                navigationService.Configure(ConstPageKeys.FileExplorer_Beautification, new FreshLazy<FrameworkElement>(() => new Preview_FileExplorer()), false, "WallpaperCategoriesNavigation");
                //桌面美化 - 时钟预览
                navigationService.Configure(ConstPageKeys.Clock_Beautification, new FreshLazy<FrameworkElement>(() => new Preview_Clock()), false, "WallpaperCategoriesNavigation");
                //桌面美化 - 桌面工具预览
                navigationService.Configure(ConstPageKeys.DesktopTools_Beautification, new FreshLazy<FrameworkElement>(() => new Preview_DesktopTools()), false, "WallpaperCategoriesNavigation");
            }
            // Register<T>() with no arguments only records the type; SimpleIoc builds an instance
            // on first resolution, not here. A type read through one of the properties below has
            // to appear in this list, or the container cannot resolve it.
            SimpleIoc.Default.Register<Preview_MouseVIewModel>();
            SimpleIoc.Default.Register<MainWindowViewModel>();
            SimpleIoc.Default.Register<Preview_HomePageViewModel>();
            SimpleIoc.Default.Register<Preview_MineViewModel>();
            SimpleIoc.Default.Register<Preview_SearchViewModel>();
            SimpleIoc.Default.Register<Preview_CategoryViewModel>();
            SimpleIoc.Default.Register<WallpaperNavigationViewModel>();
            SimpleIoc.Default.Register<DetailViewModel>();
            SimpleIoc.Default.Register<UserFeedBackViewModel>();
            SimpleIoc.Default.Register<ConfigViewModel>();
            SimpleIoc.Default.Register<CarouselWallpaperViewModel>();
            SimpleIoc.Default.Register<CarouselLimitTipViewModel>();
            SimpleIoc.Default.Register<LockScreenLimitTipViewModel>();
            SimpleIoc.Default.Register<CommonConfirmDialogViewModel>();
            SimpleIoc.Default.Register<Preview_TaskbarPageViewModel>();
            SimpleIoc.Default.Register<VipThreeProductVM>();
            SimpleIoc.Default.Register<BeautifyLtemApplicationListViewModel>();
            SimpleIoc.Default.Register<CustomerServiceViewModel>();
            SimpleIoc.Default.Register<TutorialViewModel>();
            SimpleIoc.Default.Register<UploadViewModel>();
            SimpleIoc.Default.Register<SubscriptionLimitTipViewModel>();
            SimpleIoc.Default.Register<ComplaintsViewModel>();
            SimpleIoc.Default.Register<ThemeProhibitionViewModel>();
            SimpleIoc.Default.Register<Preview_ThemeViewModel>();
            SimpleIoc.Default.Register<Detail_BeatificationViewModel>();
            SimpleIoc.Default.Register<Preview_CursorViewModel>();
            SimpleIoc.Default.Register<Preview_TaskbarViewModel>();
            SimpleIoc.Default.Register<Preview_StartMenuViewModel>();
            SimpleIoc.Default.Register<Preview_IconViewModel>();
            SimpleIoc.Default.Register<Preview_FileExplorerViewModel>();
            SimpleIoc.Default.Register<Preview_DesktopToolsViewModel>();
            SimpleIoc.Default.Register<RetainPopupWindowViewModel>();
            SimpleIoc.Default.Register<OsTipViewModel>();
            SimpleIoc.Default.Register<NewWallPaperTipViewModel>();
            // Preview_ClockComponent is registered and resolved the same way as the view model
            // types, through the preview_ClockComponent property.
            SimpleIoc.Default.Register<Preview_ClockComponent>();
            SimpleIoc.Default.Register<ClockComponentViewModel>();
        }

        /// <summary>
        /// GetInstance without a key returns SimpleIoc's default instance for the type, created on
        /// the first call and reused afterwards. Every binding to this property therefore sees the
        /// same MainWindowViewModel.
        /// </summary>
        public MainWindowViewModel MainWindowViewModel => ServiceLocator.Current.GetInstance<MainWindowViewModel>();


        /// <summary>
        /// Each read creates a new Lazy and takes its Value at once, so nothing is cached between
        /// reads and every access repeats the resource lookup. The as-cast yields null when no
        /// resource named "Locator" is found or when the found object is not a ViewModelLocator.
        /// </summary>
        public static ViewModelLocator Instance =>
            new Lazy<ViewModelLocator>(() => Application.Current.TryFindResource("Locator") as ViewModelLocator).Value;
        public TutorialViewModel TutorialViewModel => ServiceLocator.Current.GetInstance<TutorialViewModel>();
        /// <summary>
        /// This is the shared default instance. BeautifyLtem's remove command reaches this same
        /// list through Instance, so the view and the command work on one collection.
        /// </summary>
        public BeautifyLtemApplicationListViewModel BeautifyLtemApplicationListViewModel
        {
            get { return ServiceLocator.Current.GetInstance<BeautifyLtemApplicationListViewModel>(); }
        }
        public Preview_MouseVIewModel Preview_MouseVIewModel
        {
            get { return ServiceLocator.Current.GetInstance<Preview_MouseVIewModel>(); }
        }
        public Preview_TaskbarPageViewModel Preview_TaskbarPageViewModel
        {
            get { return ServiceLocator.Current.GetInstance<Preview_TaskbarPageViewModel>(); }
        }
        public WallpaperNavigationViewModel WallpaperNavigationViewModel
        {
            // A new Guid string as key makes SimpleIoc create and cache a separate instance under
            // that key. Each read, such as each view that binds to this property, therefore gets a
            // fresh WallpaperNavigationViewModel that shares no state with earlier ones.
            get { return ServiceLocator.Current.GetInstance<WallpaperNavigationViewModel>($"{Guid.NewGuid()}"); }
        }

        /// <summary>
        /// Keyed the same way, so two reads never return the same DetailViewModel.
        /// </summary>
        public DetailViewModel DetailViewModel => ServiceLocator.Current.GetInstance<DetailViewModel>($"{Guid.NewGuid()}");
        
        public Preview_HomePageViewModel Preview_HomePageViewModel
        {
            // Keyed per read, like Preview_CategoryViewModel below, so each home page gets its own
            // view model.
            get { return ServiceLocator.Current.GetInstance<Preview_HomePageViewModel>($"{Guid.NewGuid()}"); }
        }
        public Preview_MineViewModel Preview_MineViewModel
        {
            // Unlike the home and category properties, Preview_MineViewModel and
            // Preview_SearchViewModel pass no key. Their single instances, and whatever state they
            // hold, persist across every page that binds to them.
            get { return ServiceLocator.Current.GetInstance<Preview_MineViewModel>(); }
        }
        public Preview_SearchViewModel Preview_SearchViewModel
        {
            get { return ServiceLocator.Current.GetInstance<Preview_SearchViewModel>(); }
        }
        public Preview_CategoryViewModel Preview_CategoryViewModel
        {
            get { return ServiceLocator.Current.GetInstance<Preview_CategoryViewModel>($"{Guid.NewGuid()}"); }
        }
        /// <summary>
        /// Lower-case property name; bindings must use it exactly as written. It returns the one
        /// default Preview_ClockComponent.
        /// </summary>
        public Preview_ClockComponent preview_ClockComponent { 
            get {
                return ServiceLocator.Current.GetInstance<Preview_ClockComponent>();
            } 
        }
        /// <summary>
        /// Keyed per read, so each feedback view starts from a new UserFeedBackViewModel.
        /// </summary>
        public UserFeedBackViewModel UserFeedBackViewModel => ServiceLocator.Current.GetInstance<UserFeedBackViewModel>($"{Guid.NewGuid()}");
        public ConfigViewModel ConfigViewModel => ServiceLocator.Current.GetInstance<ConfigViewModel>();

        public CarouselWallpaperViewModel CarouselWallpaperViewModel => ServiceLocator.Current.GetInstance<CarouselWallpaperViewModel>();
        public CarouselLimitTipViewModel CarouselLimitTipViewModel => ServiceLocator.Current.GetInstance<CarouselLimitTipViewModel>();
        public LockScreenLimitTipViewModel LockScreenLimitTipViewModel => ServiceLocator.Current.GetInstance<LockScreenLimitTipViewModel>();
        /// <summary>
        /// Bindings use the property name CommonConfrimDialogViewModel as spelled here, not the
        /// type name.
        /// </summary>
        public CommonConfirmDialogViewModel CommonConfrimDialogViewModel => ServiceLocator.Current.GetInstance<CommonConfirmDialogViewModel>();
        /// <summary>
        /// VipThreeProductVM, customerServiceViewModel and UploadViewModel are keyed per read, so
        /// each read returns new state. The config and tip properties around them return shared
        /// instances.
        /// </summary>
        public VipThreeProductVM VipThreeProductVM => ServiceLocator.Current.GetInstance<VipThreeProductVM>($"{Guid.NewGuid()}");
        public CustomerServiceViewModel customerServiceViewModel => ServiceLocator.Current.GetInstance<CustomerServiceViewModel>($"{Guid.NewGuid()}");
        public UploadViewModel UploadViewModel => ServiceLocator.Current.GetInstance<UploadViewModel>($"{Guid.NewGuid()}");
        public SubscriptionLimitTipViewModel subscriptionLimitTip => ServiceLocator.Current.GetInstance<SubscriptionLimitTipViewModel>();
        public ComplaintsViewModel complaintsViewModel => ServiceLocator.Current.GetInstance<ComplaintsViewModel>();
        public ThemeProhibitionViewModel ThemeProhibitionViewModel => ServiceLocator.Current.GetInstance<ThemeProhibitionViewModel>();
        public Preview_ThemeViewModel Preview_ThemeViewModel => ServiceLocator.Current.GetInstance<Preview_ThemeViewModel>();
        /// <summary>
        /// Detail_BeatificationViewModel, Preview_CursorViewModel and Preview_StartMenuViewModel
        /// are keyed per read. Preview_TaskbarViewModel, Preview_IconViewModel,
        /// Preview_FileExplorerViewModel and Preview_DesktopToolsViewModel return one shared
        /// instance each.
        /// </summary>
        public Detail_BeatificationViewModel Detail_BeatificationViewModel => ServiceLocator.Current.GetInstance<Detail_BeatificationViewModel>($"{Guid.NewGuid()}");
        public Preview_CursorViewModel Preview_CursorViewModel => ServiceLocator.Current.GetInstance<Preview_CursorViewModel>($"{Guid.NewGuid()}");
        public Preview_TaskbarViewModel Preview_TaskbarViewModel => ServiceLocator.Current.GetInstance<Preview_TaskbarViewModel>();
        public Preview_StartMenuViewModel Preview_StartMenuViewModel => ServiceLocator.Current.GetInstance<Preview_StartMenuViewModel>($"{Guid.NewGuid()}");
        public Preview_IconViewModel Preview_IconViewModel => ServiceLocator.Current.GetInstance<Preview_IconViewModel>();
        public Preview_FileExplorerViewModel Preview_FileExplorerViewModel => ServiceLocator.Current.GetInstance<Preview_FileExplorerViewModel>();
        public Preview_DesktopToolsViewModel Preview_DesktopToolsViewModel => ServiceLocator.Current.GetInstance<Preview_DesktopToolsViewModel>();
        public RetainPopupWindowViewModel retainPopupWindowViewModel => ServiceLocator.Current.GetInstance<RetainPopupWindowViewModel>();
        public OsTipViewModel OsTipViewModel => ServiceLocator.Current.GetInstance<OsTipViewModel>();
        public NewWallPaperTipViewModel NewWallPaperTipViewModel => ServiceLocator.Current.GetInstance<NewWallPaperTipViewModel>();
        public ClockComponentViewModel clockComponentViewModel => ServiceLocator.Current.GetInstance<ClockComponentViewModel>();
    }
}
