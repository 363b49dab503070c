/*
 * Drives the category bar of the wallpaper pages. It holds the current wallpaper type, the
 * category list, the selected category and the chosen sort option, and turns a category or sort
 * choice into a page navigation through the injected IFrameNavigationService. The constructor
 * builds the commands, the three sort options and the VIP button visibility, and subscribes to the
 * main window's data-source completion event and to the tip view model's manual category event.
 * The category list is filled once, by DataSourceInit_Completed or by Navigated, whichever first
 * runs with its conditions met; the _Initial_ flag stops the other from rebuilding it. Setting
 * Type or SelectedCategory does not navigate by itself; navigation happens only when
 * SelectedCategoryChanged or SortTypeChanged is called.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Controls;
using HandyControl.Data;
using HandyControl.Tools.Extension;
using System.Collections.ObjectModel;
using Wallpaper.DataSource.Helper;
using Wallpaper.Enums;
using Wallpaper.Helpers;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Models;
using Wallpaper.Services;
using Wallpaper.Tool;
using Wallpaper.ViewModels;
using Wallpaper.ViewModels.BuyVip;
using Wallpaper.Views.Dialog;

namespace Wallpaper.ViewModel
{
    public class WallpaperNavigationViewModel : NavigateViewModel
    {
        /// <summary>
        /// Backing flag for _Initial_. Once it is true, neither DataSourceInit_Completed nor
        /// Navigated rebuilds Categories or resets SelectedCategory.
        /// </summary>
        bool _initial;
        bool isVipButtonShow;
        string[] _Categories;
        string _SelectedCategory;
        WallpaperSortTypeModel _selectWallpaperSortTypeModel;
        object _CategoryViewModel;
        bool _IsShowUploadButton;
        RelayCommand _UploadCommand;
        RelayCommand _VipCommand;
        RelayCommand _SortTypeChangedCommand;

        bool _Initial_ { get => _initial; set { if (_initial == value) return; _initial = value; RaisePropertyChanged("_Initial_"); } }

        public bool IsVipButtonShow
        {
            get => isVipButtonShow;
            set { if (isVipButtonShow == value) return; isVipButtonShow = value; RaisePropertyChanged("IsVipButtonShow"); }
        }

        /// <summary>
        /// The setter compares through the public getter and writes through the private type
        /// property, which raises the Type notification as well as type.
        /// </summary>
        public WallpaperType Type
        {
            get => type;
            set { if (Type == value) return; type = value; RaisePropertyChanged("Type"); }
        }

        WallpaperType type { get => _type; set { if (_type == value) return; _type = value; RaisePropertyChanged("Type"); RaisePropertyChanged("type"); } }

        public string[] Categories
        {
            get => _Categories;
            // Equals on arrays compares references, so assigning a new array with the same
            // contents still counts as a change and raises the notification.
            set { if (Equals(_Categories, value)) return; _Categories = value; RaisePropertyChanged("Categories"); }
        }

        public string SelectedCategory
        {
            get => selectedcategory;
            set
            {
                // The comparison is ordinal, so it is case- and culture-sensitive; labels that
                // differ only by case count as different categories.
                if (string.Equals(SelectedCategory, value, System.StringComparison.Ordinal)) return;
                selectedcategory = value;
                RaisePropertyChanged("SelectedCategory");
            }
        }

        string selectedcategory { get => _SelectedCategory; set { if (string.Equals(_SelectedCategory, value, System.StringComparison.Ordinal)) return; _SelectedCategory = value; RaisePropertyChanged("SelectedCategory"); RaisePropertyChanged("selectedcategory"); } }

        /// <summary>
        /// 排序类型
        /// </summary>
        public ObservableCollection<WallpaperSortTypeModel> SortTypeCollection
        {
            get => _SortTypeCollection;
            set
            {
                if (Equals(_SortTypeCollection, value)) return;
                _SortTypeCollection = value;
                RaisePropertyChanged("SortTypeCollection");
            }
        }

        /// <summary>
        /// Defaults to Solution, so until Type is set the category list is the fixed set of
        /// beautification labels.
        /// </summary>
        WallpaperType _type = WallpaperType.Solution;
        ObservableCollection<WallpaperSortTypeModel> _SortTypeCollection = new ObservableCollection<WallpaperSortTypeModel>();

        /// <summary>
        /// 当前选中排序模型
        /// </summary>
        public WallpaperSortTypeModel SelectWallpaperSortTypeModel
        {
            get
            {
                return _selectWallpaperSortTypeModel;
            }

            set
            {
                if (Equals(_selectWallpaperSortTypeModel, value)) return;
                _selectWallpaperSortTypeModel = value;
                RaisePropertyChanged("SelectWallpaperSortTypeModel");
            }
        }

        public object CategoryViewModel
        {
            get => _CategoryViewModel;
            set { if (Equals(_CategoryViewModel, value)) return; _CategoryViewModel = value; RaisePropertyChanged("CategoryViewModel"); }
        }

        public bool IsShowUploadButton { get => _IsShowUploadButton; set { if (_IsShowUploadButton == value) return; _IsShowUploadButton = value; RaisePropertyChanged("IsShowUploadButton"); } }

        /// <summary>
        /// 投稿命令
        /// </summary>
        public RelayCommand UploadCommand { get => _UploadCommand; set { if (Equals(_UploadCommand, value)) return; _UploadCommand = value; RaisePropertyChanged("UploadCommand"); } }

        /// <summary>
        /// Vip会员命令
        /// </summary>
        public RelayCommand OpenVipCommand { get => _VipCommand; set { if (Equals(_VipCommand, value)) return; _VipCommand = value; RaisePropertyChanged("OpenVipCommand"); } }


        /// <summary>
        /// 排序方式改变命令
        /// </summary>
        public RelayCommand SortTypeChangedCommand { get => _SortTypeChangedCommand; set { if (Equals(_SortTypeChangedCommand, value)) return; _SortTypeChangedCommand = value;RaisePropertyChanged("SortTypeChangedCommand"); } }


        private IFrameNavigationService frameNavigationService;

        public WallpaperNavigationViewModel(IFrameNavigationService frameNavigationService)
        {
            this.frameNavigationService = frameNavigationService;

            UploadCommand = new RelayCommand(OpenUploadDialog);

            OpenVipCommand = new RelayCommand(OpenVip);

            SortTypeChangedCommand = new RelayCommand(SortTypeChanged);

            
            // The upload button starts hidden, and no other line in this class sets it to true.
            IsShowUploadButton = false;

            // Detaching before attaching keeps at most one subscription of this instance's handler
            // on the shared main window view model.
            ViewModelLocator.Instance.MainWindowViewModel.DataSourceInitComplete -= DataSourceInit_Completed;
            ViewModelLocator.Instance.MainWindowViewModel.DataSourceInitComplete += DataSourceInit_Completed;

            // Insertion order sets the index. Entry 0, Comprehensive, becomes the default
            // selection two lines below, so NavigateToCategory always has a sort model to read.
            SortTypeCollection.Add(new WallpaperSortTypeModel() { SortDesc = LanguageHelper.GetValue("L_Default"), SortType = WallpaperSortType.Comprehensive, ImgPath = "pack://application:,,,/Wallpaper;component/Images/默认推荐@2x.png" });
            SortTypeCollection.Add(new WallpaperSortTypeModel() { SortDesc = LanguageHelper.GetValue("L_Heat"), SortType = WallpaperSortType.Hot, ImgPath = "pack://application:,,,/Wallpaper;component/Images/火@2x.png" });
            SortTypeCollection.Add(new WallpaperSortTypeModel() { SortDesc = LanguageHelper.GetValue("L_Recently"), SortType = WallpaperSortType.CreatTime, ImgPath = "pack://application:,,,/Wallpaper;component/Images/最近上新@2x.png" });
            SelectWallpaperSortTypeModel = SortTypeCollection[0];
            // Same detach-then-attach pattern. This event lets the tip view model push a type and
            // a category here, and Manual_SelectedCategoryChanged handles it.
            ViewModelLocator.Instance.NewWallPaperTipViewModel.ManualSelectedCategoryChanged -= Manual_SelectedCategoryChanged;
            ViewModelLocator.Instance.NewWallPaperTipViewModel.ManualSelectedCategoryChanged += Manual_SelectedCategoryChanged;

            // Permanent VIP users keep the default false, so the button stays hidden. For everyone
            // else it is shown, except on the Windows Store platform when the language, trimmed of
            // leading and trailing dots, is anything but zh-CN. The backing field is written
            // directly and a single notification is raised at the end, so the intermediate true is
            // never published.
            if (Torlavex.AppBase.AppManager.Current.Account.User.IsPermanentVip == false)
            {
                isVipButtonShow = true;
                if (Torlavex.AppBase.AppManager.Current.AppInfo.Platform == Torlavex.Models.App.PublishPlatform.WindowsStore)
                {
                    if (LanguageHelper.Language.Trim(new char[] { '.' }) != "zh-CN")
                    {
                        isVipButtonShow = false;
                    }
                }
                RaisePropertyChanged("IsVipButtonShow");
            }
        }

        /// <summary>
        /// The setters alone do not navigate, so after applying the pushed type and category it
        /// calls SelectedCategoryChanged explicitly. Type must be set first, because that method
        /// branches on it.
        /// </summary>
        private void Manual_SelectedCategoryChanged(WallpaperType type, string arg2)
        {
            Type = type;
            SelectedCategory = arg2;
            SelectedCategoryChanged();
        }

        #region 事件


        /// <summary>
        /// 数据源初始化完成
        /// </summary>
        private void DataSourceInit_Completed()
        {
            // Handles the main window's data-source completion. For non-Solution types it takes
            // Categorys_0 when the type is Static and Categorys_1 for any other type.
            if (Type != WallpaperType.Solution)
            {
                if (_Initial_ == false)
                {
                    // The list is the data source's own collection and is edited in place, so the
                    // inserted labels stay there; the Contains checks keep a later pass from
                    // adding duplicates.
                    var list = Type == WallpaperType.Static ? Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_0 : Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_1;

                    // Each fixed label is inserted only when absent, and an existing one stays
                    // where it is. For Video with [A, B], Home goes in at 0, Newest at 1 and 4K at
                    // 2, giving [Home, Newest, 4K, A, B]. With [Newest, A], only Home and 4K are
                    // added, giving [Home, Newest, 4K, A].
                    if (list.Contains(StaticTextLoader.Home) == false)
                    {
                        list.Insert(0, StaticTextLoader.Home);
                    }

                    if (list.Contains(StaticTextLoader.Newest) == false)
                    {
                        list.Insert(1, StaticTextLoader.Newest);
                    }

                    if (Type == WallpaperType.Video)
                    {
                        if (list.Contains("4K") == false)
                        {
                            list.Insert(2, "4K");
                        }
                    }


                    // ToArray takes a snapshot, so later edits to the data-source list do not show
                    // up in Categories. The first entry is selected, and it is Home whenever Home
                    // had to be inserted; selecting it does not navigate.
                    Categories = list.ToArray();
             
                    SelectedCategory = Categories[0];
                    _Initial_ = true;
                }
            }
            else
            {
                if (_Initial_ == false)
                {
                    // Solution types get a fixed list of seven localized labels that needs no data
                    // source. The first of them, Theme, is selected.
                    Categories = new string[]
                    {
                        LanguageHelper.GetValue("L_Theme"),
                        LanguageHelper.GetValue("L_Mouse"),
                        LanguageHelper.GetValue("L_Taskbar"),
                        LanguageHelper.GetValue("L_StartMenu"),
                        LanguageHelper.GetValue("L_DesktopIcon"),
                        LanguageHelper.GetValue("L_DesktopClock"),
                        LanguageHelper.GetValue("L_DesktopTools"),
                    };
                    SelectedCategory = Categories[0];
                    _Initial_ = true;
                }
            }
        }
        #endregion

        #region Vip
        private async void OpenVip()
        {
            // Opens the VIP purchase view through PayHelper, passing a fixed source label.
            PayHelper.Instance.ShowVipView("首页-0.01VIP");
        }
        #endregion

        #region Upload
        /// <summary>
        /// 打开上传对话框
        /// </summary>
        public void OpenUploadDialog()
        {
            // The returned task is not awaited, so the method returns as soon as the dialog is
            // shown and its int result is not used.
            Dialog.Show<UploadDialog>("").GetResultAsync<int>();
        }

        #endregion

        #region Command

        /// <summary>
        /// 排序类型改变命令
        /// </summary>
        private void SortTypeChanged()
        {
            // Only non-Solution types react, and only after the main window reports that
            // initialization is complete and a category is selected. In every such case the sort
            // change is reported to analytics.
            if (Type != WallpaperType.Solution)
            {
                if (ViewModelLocator.Instance.MainWindowViewModel.IsInitComplete == true)
                {
                    if (SelectedCategory != null)
                    {
                        AnalysisReportHelper.ReportSort_Click(SelectWallpaperSortTypeModel.SortDesc);

                        // It navigates again only for Video, and only when the category is neither
                        // the L_FrontPage label nor the L_Latest label. For Static, a sort change
                        // is reported but the page is not refreshed. NavigateToCategory picks up
                        // the new sort type from SelectWallpaperSortTypeModel.
                        if (SelectedCategory != LanguageHelper.GetValue("L_FrontPage") && Type == WallpaperType.Video && SelectedCategory != LanguageHelper.GetValue("L_Latest"))
                        {
                            NavigateToCategory();
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 类型改变
        /// </summary>
        public void SelectedCategoryChanged()
        {
            // Every exception is swallowed here. For example, a null SelectedCategory in the
            // Solution branch throws from Equals and ends the call with no navigation.
            try
            {
                if (Type != WallpaperType.Solution)
                {
                    if (ViewModelLocator.Instance.MainWindowViewModel.IsInitComplete == true)
                    {
                        if (SelectedCategory != null)
                        {
                            AnalysisReportHelper.Report_Category(Type.ToString(), SelectedCategory);

                            // Video with the L_FrontPage label goes to the home page. Every other
                            // Video category, and every Static category, goes to the category page
                            // with the current sort.
                            if (SelectedCategory == LanguageHelper.GetValue("L_FrontPage") && Type == WallpaperType.Video)
                            {
                                NavigateToHome();
                            }
                            else
                            {
                                NavigateToCategory();
                            }
                        }
                    }
                }
                else
                {
                    // Maps each localized label to its page by value, and L_Mouse leads to the
                    // cursor page. The list built in this class has no L_FolderStyle entry, so the
                    // file explorer branch runs only when SelectedCategory is set to that label
                    // through the public setter or the manual event. A label that matches no
                    // branch navigates nowhere.
                    if (SelectedCategory.Equals(LanguageHelper.GetValue("L_Theme")))
                    {
                        NavigateToThemeBeautification();
                    }
                    else if (SelectedCategory.Equals(LanguageHelper.GetValue("L_Taskbar")))
                    {
                        NavigateToTaskbarBeautification();
                    }
                    else if (SelectedCategory.Equals(LanguageHelper.GetValue("L_Mouse")))
                    {
                        NavigateToCursorBeautification () ;
                    }
                    else if (SelectedCategory.Equals(LanguageHelper.GetValue("L_StartMenu")))
                    {
                        NavigateToStartMenuBeautification();
                    }
                    else if (SelectedCategory.Equals(LanguageHelper.GetValue("L_DesktopIcon")))
                    {
                        NavigateToIconBeautification();
                    }
                    else if (SelectedCategory.Equals(LanguageHelper.GetValue("L_FolderStyle")))
                    {
                        NavigateToFileExplorerBeautification();
                    }
                    else if (SelectedCategory.Equals(LanguageHelper.GetValue("L_DesktopClock")))
                    {
                        NavigateToClockComponent();
                    }
                    else if (SelectedCategory.Equals(LanguageHelper.GetValue("L_DesktopTools")))
                    {
                        NavigateToDesktopTools();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }



        /// <summary>
        /// 导航到分类页
        /// </summary>
        public void NavigateToCategory()
        {
            // The configure callback copies Type, the selected category and the sort type of the
            // selected sort model into the target view model. Being a closure, it reads these
            // values from this instance when the callback runs.
            frameNavigationService.NavigateTo<Preview_CategoryViewModel>(ConstPageKeys.Preview_Category, v =>
             {
                 v.Type = Type;
                 v.Category = SelectedCategory;
                 v.SortType = SelectWallpaperSortTypeModel.SortType;
             });
        }


        /// <summary>
        /// 导航首页
        /// </summary>
        public void NavigateToHome()
        {
            // Only the type is passed; the home page receives no category or sort.
            frameNavigationService.NavigateTo<Preview_HomePageViewModel>(ConstPageKeys.Preview_Home, v =>
             {
                 v.Type = Type;
             });
        }


        
        /// <summary>
        /// 导航到任务栏美化页
        /// </summary>
        public void NavigateToTaskbarBeautification()
        {
            // The beautification pages take no parameters, so this callback and the ones below are
            // empty.
            frameNavigationService.NavigateTo<Preview_TaskbarPageViewModel>(ConstPageKeys.Taskbar_Beautification, v =>
            {
            });
        }

        /// <summary>
        /// 导航到鼠标美化页
        /// </summary>
        public void NavigateToMouseBeautification()
        {
            frameNavigationService.NavigateTo<Preview_MouseVIewModel>(ConstPageKeys.Mouse_Beautification, v =>
            {
            });
        }

          /// <summary>
        /// 导航到鼠标美化页
        /// </summary>
        public void NavigateToCursorBeautification()
        {
            frameNavigationService.NavigateTo<Preview_CursorViewModel>(ConstPageKeys.Cursor_Beautification, v =>
            {
            });
        }

        
        /// <summary>
        /// 导航到主题美化页
        /// </summary>
        public void NavigateToThemeBeautification()
        {
            frameNavigationService.NavigateTo<Preview_ThemeViewModel>(ConstPageKeys.Theme_Beautification, v =>
            {
            });
        }

          /// <summary>
        /// 导航到开始菜单美化页
        /// </summary>
        public void NavigateToStartMenuBeautification()
        {
            frameNavigationService.NavigateTo<Preview_StartMenuViewModel>(ConstPageKeys.StartMenu_Beautification, v =>
            {
            });
        }
        
        /// <summary>
        /// 导航到图标美化页
        /// </summary>
        public  void NavigateToIconBeautification()
        {
            frameNavigationService.NavigateTo<Preview_IconViewModel>(ConstPageKeys.Icon_Beautification, v =>
            {
            });
        }

         /// <summary>
        /// 导航到资源管理器美化页
        /// </summary>
        public  void NavigateToFileExplorerBeautification()
        {
            frameNavigationService.NavigateTo<Preview_FileExplorerViewModel>(ConstPageKeys.FileExplorer_Beautification , v =>
            {
            });
        }

        
        /// <summary>
        /// 导航到时钟组件美化页
        /// </summary>
        public  void NavigateToClockComponent()
        {
            frameNavigationService.NavigateTo<Preview_ClockComponent>(ConstPageKeys.Clock_Beautification, v =>
            {
            });
        }
       
        /// <summary>
        /// 导航到桌面小工具美化页
        /// </summary>
        public  void NavigateToDesktopTools()
        {
            frameNavigationService.NavigateTo<Preview_DesktopToolsViewModel>(ConstPageKeys.DesktopTools_Beautification, v =>
            {
            });
        }
        #endregion


        protected override void Navigated()
        {
            // Does the same list building as DataSourceInit_Completed, but for non-Solution types
            // it also requires IsInitComplete, since those categories come from the data source.
            // When initialization is not yet complete, it leaves the work to the completion event.
            if (Type != WallpaperType.Solution)
            {
                if (ViewModelLocator.Instance.MainWindowViewModel.IsInitComplete == true)
                {
                    if (_Initial_ == false)
                    {
                        var list = Type == WallpaperType.Static ? Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_0 : Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_1;

                        if (list.Contains(StaticTextLoader.Home) == false)
                        {
                            list.Insert(0, StaticTextLoader.Home);
                        }

                        if (list.Contains(StaticTextLoader.Newest) == false)
                        {
                            list.Insert(1, StaticTextLoader.Newest);
                        }

                        if (Type == WallpaperType.Video)
                        {
                            if (list.Contains("4K") == false)
                            {
                                list.Insert(2, "4K");
                            }
                        }


                        Categories = list.ToArray();
                        // Selects the first label without navigating; navigation waits for an
                        // explicit SelectedCategoryChanged call.
                        SelectedCategory = Categories[0];
                        _Initial_ = true;
                    }
                }
            }
            else
            {
                // The Solution list depends only on localized labels, so it is built on the first
                // navigation without checking initialization.
                if (_Initial_ == false)
                {
                    Categories = new string[]
                    {
                        LanguageHelper.GetValue("L_Theme"),
                        LanguageHelper.GetValue("L_Mouse"),
                        LanguageHelper.GetValue("L_Taskbar"),
                        LanguageHelper.GetValue("L_StartMenu"),
                        LanguageHelper.GetValue("L_DesktopIcon"),
                        LanguageHelper.GetValue("L_DesktopClock"),
                        LanguageHelper.GetValue("L_DesktopTools"),
                    };
                    SelectedCategory = Categories[0];
                    _Initial_ = true;
                }
            }
        }
    }
}
