using System;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Wallpaper.Services;

namespace Wallpaper.ViewModel
{
    /// <summary>
    /// 壁纸详情页：当前壁纸、它的详情文件，以及同类型同分类的相关壁纸（滚动到底部时加载更多）。
    /// Set Wallpaper before navigating; each navigation downloads the detail file and reloads the
    /// related list.
    /// </summary>
    public class DetailViewModel : PreviewBase
    {
        #region 字段

        private Models.Wallpaper _Wallpaper;
        private bool _IsDetailLoading;
        private RelayCommand _BackCommand;

        #endregion

        #region 属性

        /// <summary>
        /// 当前壁纸
        /// </summary>
        public Models.Wallpaper Wallpaper
        {
            get { return _Wallpaper; }
            set
            {
                if (Equals(_Wallpaper, value))
                    return;
                _Wallpaper = value;
                RaisePropertyChanged("Wallpaper");
            }
        }

        /// <summary>
        /// True while the detail file downloads. The page shows the file once this turns false
        /// with Wallpaper.Detail set.
        /// </summary>
        public bool IsDetailLoading
        {
            get { return _IsDetailLoading; }
            set
            {
                if (_IsDetailLoading == value)
                    return;
                _IsDetailLoading = value;
                RaisePropertyChanged("IsDetailLoading");
            }
        }

        /// <summary>
        /// 返回
        /// </summary>
        public RelayCommand BackCommand
        {
            get { return _BackCommand; }
            set
            {
                if (Equals(_BackCommand, value))
                    return;
                _BackCommand = value;
                RaisePropertyChanged("BackCommand");
            }
        }

        #endregion

        #region 方法

        public DetailViewModel(IFrameNavigationService frameNavigationService) : base(frameNavigationService)
        {
            BackCommand = new RelayCommand(() => this.frameNavigationService.GoBack());
        }

        /// <summary>
        /// Null (the screen commands) and the current GUID give the wallpaper shown; other GUIDs are
        /// looked up in the related list.
        /// </summary>
        protected override Models.Wallpaper FindWallpaperById(string guid)
        {
            if (guid == null || guid == Wallpaper?.GUID)
                return Wallpaper;
            return Wallpapers.FirstOrDefault(w => w.GUID == guid);
        }

        /// <summary>
        /// 相关壁纸：与当前壁纸同类型、同分类，按热度分页
        /// </summary>
        protected override Task<Models.Wallpaper[]> GetNewWallpaper()
        {
            return Models.Wallpaper.GetPreviewWallpaperFromInternet(Wallpaper.Type, Wallpaper.Category, Wallpapers.Count, Wallpapers.Count + oneTimeFreshImageCount);
        }

        /// <summary>
        /// 加载更多相关壁纸。加载中或已到末尾时不请求。
        /// </summary>
        public async void AddAssociationWallpaper()
        {
            if (Wallpaper == null || IsLoading || IsEndOfScroll)
                return;
            await AddItemsToWallpapers();
        }

        protected override async void Navigated()
        {
            base.Navigated();
            if (Wallpaper == null)
                return;

            IsEndOfScroll = false;
            AddItemsToWallpapers(true);

            IsDetailLoading = true;
            try
            {
                await Wallpaper.DownloadWallpaperDetail();
            }
            catch (Exception)
            {
            }
            finally
            {
                IsDetailLoading = false;
            }
        }

        #endregion
    }
}
