/*
 * Drives the detail page for one beautification item, which can be a whole theme or one theme
 * component. It holds the item being shown, loads that item's detail file path, fills a
 * related-items list, and lets the user switch to a related item or go back. LoadingDetail is the
 * entry point once BeautificationItemModel has been set. It raises IsDetailLoading around the path
 * load, then appends recommendations on the UI thread. Picking a related item swaps
 * BeautificationItemModel by GUID and reloads only the path. The AfterUsePreviewModel override
 * copies a used item into ThemeProhibitionViewModel's theme, either as the whole theme or as one
 * component.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;

using Wallpaper.Enums;
using Wallpaper.Models;
using Wallpaper.Models.PreviewableModel;
using Wallpaper.Services;
using Wallpaper.ViewModel;
using Wallpaper.Views;

using ThemeModel = Wallpaper.Models.PreviewableModel.ThemeModel;

namespace Wallpaper.ViewModels
{
    /// <summary>
    /// 详细页（类）
    /// </summary>
    public class Detail_BeatificationViewModel : Preview_BeautificationViewModel<BeautificationModel>
    {

        #region 字段
        /// <summary>
        /// 页面导航服务
        /// </summary>
        private IFrameNavigationService frameNavigationService;
        #endregion

        #region 属性
        /// <summary>
        /// 当前皮肤
        /// </summary>
        private BeautificationModel _BeautificationItemModel;

        /// <summary>
        /// The item on screen. Outside code sets it before LoadingDetail runs, and it is replaced
        /// here when a related item is picked. Assigning it loads nothing by itself.
        /// </summary>
        public BeautificationModel BeautificationItemModel
        {
            get
            {
                return _BeautificationItemModel;
            }
            set
            {
                if (Equals(this._BeautificationItemModel, value))
                {
                    return;
                }
                this._BeautificationItemModel = value;
                this.RaisePropertyChanged("BeautificationItemModel");
            }
        }
        

        /// <summary>
        /// 关联推荐列表
        /// </summary>
        private ObservableCollection<BeautificationModel> _AssociationItems;

        /// <summary>
        /// Created empty in the constructor and only ever appended to by LoadingDetail. A second
        /// LoadingDetail call therefore adds another batch after the existing items.
        /// </summary>
        public ObservableCollection<BeautificationModel> AssociationItems
        {
            get
            {
                return _AssociationItems;
            }
            set
            {
                if (Equals(this._AssociationItems, value))
                {
                    return;
                }
                this._AssociationItems = value;
                this.RaisePropertyChanged("AssociationItems");
            }
        }

        /// <summary>
        /// 选中关联推荐列表项
        /// </summary>
        private RelayCommand<string> _SelectedAssociationWallpaperCommand;

        public RelayCommand<string> SelectedAssociationWallpaperCommand
        {
            get
            {
                return _SelectedAssociationWallpaperCommand;
            }
            set
            {
                if (Equals(this._SelectedAssociationWallpaperCommand, value))
                {
                    return;
                }
                this._SelectedAssociationWallpaperCommand = value;
                this.RaisePropertyChanged("SelectedAssociationWallpaperCommand");
            }
        }
        /// <summary>
        /// 返回命令
        /// </summary>
        private RelayCommand _BackCommand;

        public RelayCommand BackCommand
        {
            get
            {
                return _BackCommand;
            }
            set
            {
                if (Equals(this._BackCommand, value))
                {
                    return;
                }
                this._BackCommand = value;
                this.RaisePropertyChanged("BackCommand");
            }
        }

        /// <summary>
        /// 详情加载
        /// </summary>
        private bool _IsDetailLoading;
        /// <summary>
        /// 详情加载
        /// </summary>
        public bool IsDetailLoading { get => _IsDetailLoading; set { if (_IsDetailLoading == value) return; _IsDetailLoading = value; RaisePropertyChanged(); } }






        /// <summary>
        /// 增加了一个获取图片作者和信息介绍的作者字段
        /// </summary>
        private AuthorModel _author = null;


        public AuthorModel Author
        {
            get { return _author; }
            set
            {
                if (Equals(this._author, value))
                {
                    return;
                }
                this._author = value;
                this.RaisePropertyChanged("Author");
            }
        }

        private bool _hasAuthor = false;

        public bool HasAuthor
        {
            get { return _hasAuthor; }
            set
            {
                if (_hasAuthor == value)
                {
                    return;
                }
                this._hasAuthor = value;
                this.RaisePropertyChanged("HasAuthor");
            }
        }

        #endregion

        #region 构造  
        public Detail_BeatificationViewModel(IFrameNavigationService frameNavigationService) : base(frameNavigationService)
        {
            // A reference to the navigation service is kept here for BackCommandHandler, as well
            // as being passed to the base.
            this.frameNavigationService = frameNavigationService;
            #region 绑定命令
            BackCommand = new RelayCommand(BackCommandHandler);
          
            #endregion

            #region 绑定事件
            // Starting with an empty collection lets LoadingDetail add to it without a null check.
            AssociationItems = new ObservableCollection<BeautificationModel>();
            SelectedAssociationWallpaperCommand = new RelayCommand<string>(SelectedAssociationWallpaper);
            #endregion
        }

        #endregion

        #region 方法
        /// <summary>
        /// 返回
        /// </summary>
        public void BackCommandHandler()
        {
            // Navigates back first, then has the main window show its theme list again.
            frameNavigationService.GoBack();
            ViewModelLocator.Instance.MainWindowViewModel.ShowThemeList = true;
        }


        /// <summary>
        /// 加载数据
        /// </summary>


        public async void LoadingDetail()
        {
            // With no current item, nothing happens, and IsDetailLoading is not touched either.
            if (this.BeautificationItemModel == null) return;
            IsDetailLoading = true;
            if (this.BeautificationItemModel != null)
            {
                await this.BeautificationItemModel.SetDetailFilePathValue();
                IsDetailLoading = false;

            }

            //相关推荐
            var relateTask = this.BeautificationItemModel.GetRecommondModels();

            // The continuation may run off the UI thread, so the adds are marshalled with
            // Dispatcher.Invoke, because a collection bound to the view must change on the
            // dispatcher thread. t.Result is read inside, so the recommendation task must have
            // completed successfully.
            await relateTask.ContinueWith(t => {

                Application.Current.Dispatcher.Invoke(() => {
                    foreach (BeautificationModel item in t.Result)
                    {
                        AssociationItems.Add(item);
                    }
                });


            });
        }


        /// <summary>
        /// 选择关联推荐
        /// </summary>
        /// <param name="guid"></param>
        private void SelectedAssociationWallpaper(string guid)
        {
            // The order matters: the selection must change before ReplacementDetailViewModel runs,
            // because that method reloads whatever BeautificationItemModel is current.
            SelectedPreviewableModel(guid);
            ReplacementDetailViewModel();
        }


        /// <summary>
        /// 根据GUID获取
        /// </summary>
        /// <param name="GUID"></param>
        /// <returns></returns>
        public override BeautificationModel GetPreviewableModelByGUID(string GUID)
        {
            // The GUID is not looked at: any GUID, known or not, resolves to the item currently
            // shown.
            return BeautificationItemModel;
        }

        public void SelectedPreviewableModel(string GUID)
        {
            // Scans every related item without stopping, so if two share the GUID, the last one
            // wins. With no match, the current item is kept and the following reload repeats it.
            foreach (var item in AssociationItems)
            {

                if (item.GUID == GUID)
                {
                    BeautificationItemModel = item;
                }
            }



 
            
               

        }

        /// <summary>
        /// Reloads only the current item's detail path. AssociationItems is left as it is, so the
        /// related list still belongs to the item LoadingDetail was called for.
        /// </summary>
        public async void ReplacementDetailViewModel()
        {
            IsDetailLoading = true;
            if (this.BeautificationItemModel != null)
            {
                await this.BeautificationItemModel.SetDetailFilePathValue();
                IsDetailLoading = false;
            }
        }
        /// <summary>
        /// 使用前监测
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected override bool BeferUsePreviewModelCheck(BeautificationModel item)
        {
            return base.BeferUsePreviewModelCheck(item);
     
         }

   



        protected override void AfterUsePreviewModel(BeautificationModel item)
        {
            // The locator is taken from the application resource keyed Locator. The as-cast yields
            // null if that resource holds another type.
            ViewModelLocator viewModelLocator = Application.Current.Resources["Locator"] as ViewModelLocator;

            // The type tests run in order and the first match wins. A ThemeModel replaces the
            // whole theme. Each component type is written into the existing ThemeModel, which must
            // therefore already be set. An item of any other type changes nothing.
            if (item is ThemeModel)
            {
                viewModelLocator.ThemeProhibitionViewModel.ThemeModel = item as ThemeModel;
               
               

                }
            else if (item is CursorModel)
            {
                viewModelLocator.ThemeProhibitionViewModel.ThemeModel.CursorModel = item as CursorModel;
                


         }
            else if (item is IconModel)
            {
                viewModelLocator.ThemeProhibitionViewModel.ThemeModel.IconModel = item as IconModel;
                

            }
            else if (item is TaskbarModel)
            {
                viewModelLocator.ThemeProhibitionViewModel.ThemeModel.TaskbarModel = item as TaskbarModel;



            }
            else if (item is FileExplorerModel)
            {
                viewModelLocator.ThemeProhibitionViewModel.ThemeModel.FileExplorerModel = item as FileExplorerModel;
               

            }
            else if (item is StartMenuModel)

            {
                viewModelLocator.ThemeProhibitionViewModel.ThemeModel.StartMenuModel = item as StartMenuModel;
               

            }
        }



        protected override System.Threading.Tasks.Task<BeautificationModel[]> GetNewItems()
        {
            // This page does not supply new items. Any call that reaches here throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        #endregion



    }
}
