using System;

namespace Wallpaper.Services
{
    /// <summary>
    /// Navigation between the pages that the main window shows, by page key (ConstPageKeys).
    /// </summary>
    public interface IFrameNavigationService
    {
        /// <summary>
        /// Shows the page registered under pageKey. When the page's view model is a T, initialize
        /// receives it before the page is shown.
        /// </summary>
        void NavigateTo<T>(string pageKey, Action<T> initialize) where T : class;

        /// <summary>
        /// Shows again the page that the last navigation replaced.
        /// </summary>
        void GoBack();
    }
}
