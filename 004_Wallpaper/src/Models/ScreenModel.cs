/*
 * Observable model for one display screen, keeping the WinForms Screen object alongside its name,
 * device name, description, index and main-screen flag. Every setter returns early when the new
 * value equals the stored one; otherwise it stores the value and raises PropertyChanged, so bound
 * views refresh only on real changes.
 */
using System.Windows.Forms;
using GalaSoft.MvvmLight;

namespace Wallpaper.Models
{
    /// <summary>
    /// 屏幕模型
    /// </summary>
    public class ScreenModel : ViewModelBase
    {
        private string _screenName;
        /// <summary>
        /// 显示器名称
        /// </summary>
        public string ScreenName
        {
            get => _screenName;
            set
            {
                // Ordinal comparison is case-sensitive, so a change in letter case alone still
                // counts as a change; two nulls compare equal and raise nothing.
                if (string.Equals(_screenName, value, System.StringComparison.Ordinal))
                    return;
                _screenName = value;
                // Called without an argument, so MvvmLight uses the calling property's name, here
                // ScreenName.
                RaisePropertyChanged();
            }
        }

        private string _deviceName;
        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName
        {
            get => _deviceName;
            set
            {
                if (string.Equals(_deviceName, value, System.StringComparison.Ordinal))
                    return;
                _deviceName = value;
                RaisePropertyChanged();
            }
        }

        private string _screenDescription;

        /// <summary>
        /// 描述
        /// </summary>
        public string ScreenDescription
        {
            get => _screenDescription;
            set
            {
                if (string.Equals(_screenDescription, value, System.StringComparison.Ordinal))
                    return;
                this._screenDescription = value;
                RaisePropertyChanged();
            }
        }


        private int _screenIndex;
        /// <summary>
        /// 屏幕序号
        /// </summary>
        public int ScreenIndex
        {
            get => _screenIndex;
            set
            {
                // A plain integer comparison, so only an actual change of index notifies
                // listeners.
                if (_screenIndex == value)
                    return;
                this._screenIndex = value;
                RaisePropertyChanged();
            }
        }

        private bool _isMain;

        /// <summary>
        /// 是否是主屏幕
        /// </summary>
        public bool IsMain
        {
            get => _isMain;
            set
            {
                if (_isMain == value)
                    return;
                this._isMain = value;
                RaisePropertyChanged();
            }
        }

        private Screen _screenInfo;
        public Screen ScreenInfo
        {
            get => _screenInfo;
            set
            {
                // The static object.Equals tolerates null on either side, so clearing or first
                // assigning the screen does not throw.
                if (Equals(_screenInfo, value)) return;
                _screenInfo = value;
                RaisePropertyChanged();
            }
        }
    }
}
