/*
 * Keeps one borderless window per screen, each hosting a WebView2 that shows a local page, keyed
 * by the screen's custom name from WallpaperDesktopHelper. Both SetWallPaper overloads first close
 * what they replace and then call ShowOnScreen. ShowOnScreen builds the view and the window, shows
 * the window, passes its handle to a new desktop helper and records it in the map. The close
 * methods dispose each view before closing its window. The one shared Instance owns the map, so
 * every caller works on the same set of windows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using Microsoft.Web.WebView2.Wpf;
using Wallpaper.Config;
using Wallpaper.LibVlcRelated;
using WindowsScreen = System.Windows.Forms.Screen;

namespace Wallpaper.WebWallpaper
{
    /// <summary>
    /// 网页壁纸：每个屏幕一个 WebView2 窗口，放在桌面图标之后，按自定义屏幕名保存
    /// </summary>
    public class WebWallpaperManager
    {
        public static WebWallpaperManager Instance { get; } = new WebWallpaperManager();

        /// <summary>
        /// Custom screen name mapped to the window showing the page on that screen; every close
        /// path removes the entries it closes.
        /// </summary>
        private readonly Dictionary<string, Window> _windows = new Dictionary<string, Window>();

        private WebWallpaperManager()
        {
        }

        /// <summary>
        /// Shows the page (a local index.html) on every screen, replacing any web wallpaper.
        /// </summary>
        public void SetWallPaper(string path)
        {
            // Closing everything first means a screen that no longer exists also loses its window,
            // not just the screens being redrawn.
            CloseAndCleanWebWallpapper();
            foreach (var screen in WindowsScreen.AllScreens)
            {
                ShowOnScreen(screen, path);
            }
        }

        /// <summary>
        /// Shows the page on one screen and leaves the others as they are.
        /// </summary>
        public void SetWallPaper(WindowsScreen screen, string path)
        {
            if (screen == null) return;
            // Only this screen's entry is closed, so the other screens keep their pages.
            CloseAndCleanWebWallpapper(screen);
            ShowOnScreen(screen, path);
        }

        public void CloseAndCleanWebWallpapper()
        {
            // Iterates a copy and clears the map afterwards, so every entry leaves the map even
            // when closing its window throws, because CloseWindow swallows the exception.
            foreach (var window in _windows.Values.ToList())
            {
                CloseWindow(window);
            }
            _windows.Clear();
        }

        public void CloseAndCleanWebWallpapper(WindowsScreen screen)
        {
            var screenName = WallpaperDesktopHelper.GetCustomScreenName(screen);
            // Without a custom name there is no key to look up, so nothing is closed.
            if (string.IsNullOrEmpty(screenName)) return;
            if (_windows.TryGetValue(screenName, out var window))
            {
                // The entry is removed before the window closes, so the map stops listing the
                // window even if closing it fails.
                _windows.Remove(screenName);
                CloseWindow(window);
            }
        }

        private void ShowOnScreen(WindowsScreen screen, string path)
        {
            // A blank path shows nothing and leaves this screen without a web window; the path
            // must be absolute, since new Uri throws UriFormatException on a relative string.
            if (string.IsNullOrWhiteSpace(path)) return;
            var screenName = WallpaperDesktopHelper.GetCustomScreenName(screen);
            var webView = new WebView2
            {
                // The browser profile goes to the app data folder; the install folder may not be
                // writable.
                CreationProperties = new CoreWebView2CreationProperties
                {
                    UserDataFolder = Path.Combine(AppConfigManager.AppDataPath, "WebView2")
                },
                Source = new Uri(path)
            };
            // The window is placed by hand over the screen's full bounds, which include the
            // taskbar area, with no frame and no taskbar button.
            var window = new Window
            {
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                WindowStartupLocation = WindowStartupLocation.Manual,
                Left = screen.Bounds.Left,
                Top = screen.Bounds.Top,
                Width = screen.Bounds.Width,
                Height = screen.Bounds.Height,
                Content = webView
            };
            // The window is shown before its handle is read, because WindowInteropHelper returns a
            // zero handle until the native window exists.
            window.Show();
            // Its own helper rather than the cached one: the cache belongs to the video windows.
            var desktop = new WallpaperDesktopHelper();
            desktop.SendToBackground(new WindowInteropHelper(window).Handle);
            desktop.UpdatePosition(screen.Bounds, 1);
            // The window is recorded only after it is shown and placed, so if an earlier step
            // throws, it is not in the map.
            _windows[screenName] = window;
        }

        private static void CloseWindow(Window window)
        {
            try
            {
                (window.Content as WebView2)?.Dispose();
                window.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
