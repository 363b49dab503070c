using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NewWallpaperCore.Model;
using Wallpaper.ViewModels;

namespace Wallpaper.Services
{
    /// <summary>
    /// Shows each page in a named content host of the main window: "WallpaperTypesNavigation" in
    /// the main window itself, "WallpaperCategoriesNavigation" in the WallpaperNavigation page it
    /// shows. A page's view model is its DataContext, bound in its XAML to the "Locator".
    /// </summary>
    public class FrameNavigationService : IFrameNavigationService
    {
        private class PageEntry
        {
            public FreshLazy<FrameworkElement> Page;
            public bool KeepAlive;
            public string HostName;
        }

        private readonly Dictionary<string, PageEntry> pages = new Dictionary<string, PageEntry>();

        /// <summary>
        /// Each navigation that replaces a page keeps the host and the page it replaced.
        /// </summary>
        private readonly Stack<KeyValuePair<ContentControl, object>> history = new Stack<KeyValuePair<ContentControl, object>>();

        /// <summary>
        /// Registers a page under a key; a later call with the same key replaces the earlier one.
        /// With keepAlive the page is built once and shown again on each navigation; without it, a
        /// new page (and with it a new view model) is built on each navigation.
        /// </summary>
        public void Configure(string pageKey, FreshLazy<FrameworkElement> page, bool keepAlive, string hostName)
        {
            pages[pageKey] = new PageEntry { Page = page, KeepAlive = keepAlive, HostName = hostName };
        }

        public void NavigateTo<T>(string pageKey, Action<T> initialize) where T : class
        {
            if (!pages.TryGetValue(pageKey, out var entry))
            {
                throw new ArgumentException($"No page is registered under the key \"{pageKey}\".", nameof(pageKey));
            }

            var host = LogicalTreeHelper.FindLogicalNode(Application.Current.MainWindow, entry.HostName) as ContentControl;
            if (host == null)
            {
                return;
            }

            if (!entry.KeepAlive)
            {
                entry.Page.Refresh();
            }
            var page = entry.Page.Value;

            if (page.DataContext is T viewModel)
            {
                initialize?.Invoke(viewModel);
            }

            if (!ReferenceEquals(host.Content, page))
            {
                if (host.Content != null)
                {
                    history.Push(new KeyValuePair<ContentControl, object>(host, host.Content));
                }
                host.Content = page;
            }

            // The page is in the window before its view model hears of the arrival.
            (page.DataContext as NavigateViewModel)?.RaiseNavigated();
        }

        public void GoBack()
        {
            if (history.Count == 0)
            {
                return;
            }

            var last = history.Pop();
            last.Key.Content = last.Value;
        }
    }
}
