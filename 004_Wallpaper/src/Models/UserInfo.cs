/*
 * Keeps a nullable VIP flag whose three states, null, true and false, notify bindings on change.
 */
namespace Wallpaper.Models
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfo : GalaSoft.MvvmLight.ViewModelBase
    {
        private bool? _isVip;
        /// <summary>
        /// 用户是VIP
        /// </summary>
        public bool? IsVip
        {
            get => _isVip;
            set
            {
                // Assigning the same value returns here, so no change notice is raised.
                if (_isVip == value)
                {
                    return;
                }
                Set(ref _isVip, value, false);
                this.RaisePropertyChanged(nameof(IsVip));

            }
        }
    }
}
