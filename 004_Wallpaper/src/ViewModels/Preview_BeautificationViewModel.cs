/*
 * Adds paged loading and detail navigation to the preview base for beautification items.
 * Subclasses supply GetNewItems, and the shown subclasses request the range from the current item
 * count to twelve more. AddItems appends the batch to BTItems, skipping GUIDs already present, and
 * updates IsLoading, IsEndOfScroll and IsEmpty. GetPreviewableModelByGUID searches only the loaded
 * BTItems, so an item must be loaded before it can be used or shown in detail.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Wallpaper.Models.PreviewableModel;
using Wallpaper.Services;
using Wallpaper.ViewModel;

namespace Wallpaper.ViewModels
{
    public abstract class Preview_BeautificationViewModel<T> : Preview_BaseViewModel<T>
        where T : BeautificationModel
    {
        /// <summary>
        /// Starts true, so the view shows its empty state before the first load. AddItems
        /// recomputes it from BTItems after every load.
        /// </summary>
        private bool _isEmpty = true;

        public bool IsEmpty
        {
            get => _isEmpty;
            set
            {
                if (_isEmpty == value) return;
                _isEmpty = value;
                RaisePropertyChanged(nameof(IsEmpty));
            }
        }

        private bool _isLoading;

        /// <summary>
        /// 是否正在加载
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value) return;
                _isLoading = value;
                RaisePropertyChanged(nameof(IsLoading));
            }
        }

        private bool _isEndOfScroll;

        /// <summary>
        /// 是否滚动到底
        /// </summary>
        public bool IsEndOfScroll
        {
            get => _isEndOfScroll;
            set
            {
                if (_isEndOfScroll == value) return;
                _isEndOfScroll = value;
                RaisePropertyChanged(nameof(IsEndOfScroll));
            }
        }


        private bool _isDownloaing;

        public bool IsDownloaing
        {
            get => _isDownloaing;
            set
            {
                if (_isDownloaing == value) return;
                _isDownloaing = value;
                RaisePropertyChanged(nameof(IsDownloaing));
            }
        }


        private RelayCommand<string> _showDetailCommand;

        public RelayCommand<string> ShowDetailCommand
        {
            get => _showDetailCommand;
            set
            {
                if (Equals(_showDetailCommand, value)) return;
                _showDetailCommand = value;
                RaisePropertyChanged(nameof(ShowDetailCommand));
            }
        }

        private ObservableCollection<T> _BTItems = new ObservableCollection<T>();

        public ObservableCollection<T> BTItems
        {
            get => _BTItems;
            set
            {
                if (Equals(_BTItems, value)) return;
                _BTItems = value;
                RaisePropertyChanged(nameof(BTItems));
            }
        }

        /// <summary>
        /// Batch size. With 24 items loaded, subclasses request the range 24 to 36.
        /// </summary>
        protected const int oneTimeFreshImageCount = 12;

        /// <summary>
        /// 获取下一批数据，返回空代表没有了
        /// </summary>
        /// <returns></returns>
        protected abstract Task<T[]> GetNewItems();

        /// <summary>
        /// 导航服务
        /// </summary>
        protected IFrameNavigationService _frameNavigationService;

        public Preview_BeautificationViewModel(IFrameNavigationService frameNavigationService)
        {
            ShowDetailCommand = new RelayCommand<string>(ShowDetailCommandHandler);
            this._frameNavigationService = frameNavigationService;
        }


        /// <summary>
        /// 显示详细信息
        /// </summary>
        public void ShowDetailCommandHandler(string GUID)
        {
            // Clears the theme list flag on the main window view model before navigating. The
            // detail view model receives the model through the initializer callback, and an
            // unknown GUID hands it null.
            ViewModelLocator.Instance.MainWindowViewModel.ShowThemeList = false;
            _frameNavigationService.NavigateTo<Detail_BeatificationViewModel>(
                ConstPageKeys.Detail_Beautification,
                (vm) => vm.BeautificationItemModel = (BeautificationModel) GetPreviewableModelByGUID(GUID));
        }

        /// <summary>
        /// 向视图中添加新的项，并返回总项数
        /// </summary>
        /// <returns></returns>
        public async Task<int> AddItems()
        {
            IsLoading = true;
            var newItems = await GetNewItems();
            // A null or empty batch marks the end of scrolling. Any non-empty batch clears that
            // mark, even if every item in it is a duplicate.
            if (newItems == null || newItems.Length == 0)
                IsEndOfScroll = true;
            else
                IsEndOfScroll = false;

            // Null is treated as an empty batch. Each added item is visible to later checks, so
            // duplicates within one batch are dropped too. Example: with 10 items loaded, a batch
            // of 12 with 2 known GUIDs leaves 20.
            foreach (var item in newItems ?? Array.Empty<T>())
                if (!BTItems.Any(v => v.GUID == item.GUID))
                    BTItems.Add(item);

            IsLoading = false;
            // IsEmpty and the return value reflect the total number of loaded items, not the size
            // of this batch.
            IsEmpty = BTItems.Count == 0;
            return BTItems.Count;
        }

        /// <summary>
        /// 通过GUID查找绑定的WallpaperModel对象
        /// </summary>
        /// <param name="GUID"></param>
        /// <returns></returns>
        public override T GetPreviewableModelByGUID(string GUID)
        {
            // Returns the first loaded item with a matching GUID, or null when none matches.
            return BTItems.FirstOrDefault(w => w.GUID == GUID);
        }
    }
}
