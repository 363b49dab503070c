/*
 * Base for page view models: navigation callers use the public RaiseNavigated, which forwards to
 * the overridable Navigated hook.
 */
using GalaSoft.MvvmLight;
using Wallpaper.Services;

namespace Wallpaper.ViewModels
{
    public class NavigateViewModel : ViewModelBase
    {
        /// <summary>
        /// 当跳转到页面时 
        /// </summary>
        protected virtual void Navigated()
        {
        }

        /// <summary>
        /// 向外部公开的页面跳转到此方法
        /// </summary>
        public void RaiseNavigated()
        {
            Navigated();
        }
    }
}
