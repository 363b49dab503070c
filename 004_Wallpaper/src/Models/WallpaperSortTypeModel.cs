/*
 * Observable model for one wallpaper sort option: its text label, sort type and icon. ImgPath
 * drives the icon, because the Img getter loads the image from that path on every read, so setting
 * ImgPath also raises Img's notification and bindings reload the picture.
 */
using System.Windows.Media;
using GalaSoft.MvvmLight;
using Wallpaper.Enums;
using Wallpaper.Helpers;

namespace Wallpaper.Models
{
    /// <summary>
    /// 壁纸排序方式
    /// </summary>
    public class WallpaperSortTypeModel : ViewModelBase
    {
        private string _sortDesc;
        /// <summary>
        /// 排序文字描述
        /// </summary>
        public string SortDesc
        {
            get => _sortDesc;
            set
            {
                if (string.Equals(_sortDesc, value, System.StringComparison.Ordinal))
                    return;
                this._sortDesc = value;
                RaisePropertyChanged();
            }
        }

        private string _imgPath;
        public string ImgPath
        {
            get => _imgPath;
            set
            {
                if (string.Equals(_imgPath, value, System.StringComparison.Ordinal))
                    return;
                this._imgPath = value;
                RaisePropertyChanged();
                // Img is derived from ImgPath, so its listeners must be told as well.
                RaisePropertyChanged(nameof(Img));
            }
        }

        private ImageSource _img;
        public ImageSource Img
        {
            // Each read builds the image from ImgPath through ImageSourceHelper rather than
            // returning the stored field, so what bindings show follows ImgPath.
            get => ImageSourceHelper.GetBitImageSource(ImgPath);
            set
            {
                if (Equals(_img, value)) return;
                _img = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(ImgPath));
            }
        }


        /// <summary>
        /// 类型
        /// </summary>
        private WallpaperSortType _sortType;
        public WallpaperSortType SortType
        {
            get => _sortType;
            set
            {
                // Enum values compare directly, so assigning the current sort type again raises no
                // notification.
                if (_sortType == value)
                    return;
                this._sortType = value;
                RaisePropertyChanged();
            }
        }
    }
}
