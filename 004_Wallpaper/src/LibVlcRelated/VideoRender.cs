/*
 * Puts video wallpapers on screens through LiveWallpaperRenderWindow, either one window per screen
 * or one window spanning the whole virtual desktop, and tears them down again. _contrls is a
 * second static map of screen name to window, kept next to LiveWallpaperRenderWindow._hosts; the
 * cleanup methods empty both, plus WallpaperDesktopHelper's instance cache. The shown methods do
 * their work synchronously and return completed tasks.
 */
using Torlavex.Common.TorlavexDev;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Wallpaper.LibVlcRelated.WinAPIEnum;

namespace Wallpaper.LibVlcRelated;

internal class VideoRender
{



    CancellationTokenSource _showWallpaperCts = new System.Threading.CancellationTokenSource();


    /// <summary>
    /// Keyed by the names in WallpaperApi.Screens, the same keys GetHost uses in _hosts.
    /// </summary>
    public static readonly ConcurrentDictionary<string, LiveWallpaperRenderWindow> _contrls = new ConcurrentDictionary<string, LiveWallpaperRenderWindow>();
    public Task InnerShowWallpaper(string path, int screenIndex, bool isTransparency = true, DesktopWallpaperPosition wallpaperPosition = DesktopWallpaperPosition.DWPOS_FILL)
    {
        try
        {
            // Screens are refreshed first, so screenIndex indexes freshly built
            // WallpaperApi.Screens and ResolutionHelper.AllScreens. An out-of-range index throws
            // and is caught below.
            WallpaperApi.RefreshScreens();
            var screen = WallpaperApi.Screens[screenIndex];
            var currentScreen = Helpers.ResolutionHelper.AllScreens[screenIndex];
            var repair = _contrls.TryGetValue(screen, out LiveWallpaperRenderWindow win);
            // A known screen reuses its window: the window is resized, the desktop helper position
            // is updated, and the new file is loaded. Otherwise GetHost returns the _hosts window
            // or creates one, and it is recorded here.
            if (repair)
            {
                win.PrepareForScreen(currentScreen);
                WallpaperDesktopHelper.GetInstance(screen).UpdatePosition(currentScreen.Bounds, 1);

                // Only switches to a black background; nothing here sets an existing window back
                // to transparent.
                if (!isTransparency)
                {
                    // 不透明窗口，设置黑色背景
                    win.ChangeAllowsTransparency(false);
                }
                win.ChangedMediaFile(path, wallpaperPosition);
            }
            else
            {
                var lwRender = LiveWallpaperRenderWindow.GetHost(screen, screenIndex: 0, currentScreen: currentScreen);
                _contrls.TryAdd(screen, lwRender);
                if (!isTransparency)
                {
                    // 不透明窗口，设置黑色背景
                    lwRender.ChangeAllowsTransparency(false);
                }
                lwRender.ChangedMediaFile(path, wallpaperPosition);
            }
            // The returned task carries true both here and after a caught exception.
            return Task.FromResult(true);
        }
        catch(Exception ex)
        {
            Logger.Error(ex, "InnerShowWallpaper");
            return Task.FromResult(true);
        }
    }

    public Task ShowWallpaperOnScreen(string path, System.Windows.Forms.Screen screen, bool isTransparency = true, DesktopWallpaperPosition wallpaperPosition = DesktopWallpaperPosition.DWPOS_FILL)
    {
        if (screen == null) return Task.FromResult(false);

        WallpaperApi.RefreshScreens();
        // The screen is matched by DeviceName, ignoring case. A device that is not found yields
        // false without touching any window.
        var screenIndex = Array.FindIndex(Helpers.ResolutionHelper.AllScreens, s => string.Equals(s.DeviceName, screen.DeviceName, StringComparison.OrdinalIgnoreCase));
        if (screenIndex < 0) return Task.FromResult(false);

        return InnerShowWallpaper(path, screenIndex, isTransparency, wallpaperPosition);
    }

    public Task ShowWallpaperAcrossScreens(string path, bool isTransparency = true)
    {
        try
        {
            // Every existing video wallpaper is torn down first, so the single spanning window
            // starts from an empty registry.
            CleanDynamicWallpapper();
            WallpaperApi.RefreshScreens();
            var screens = System.Windows.Forms.Screen.AllScreens;
            if (screens.Length == 0 || WallpaperApi.Screens.Length == 0)
            {
                return Task.FromResult(false);
            }

            var primaryIndex = Array.FindIndex(screens, screen => screen.Primary);
            if (primaryIndex < 0) primaryIndex = 0;
            // Without a primary screen, or when its index is beyond WallpaperApi.Screens, the
            // first screen is used.
            if (primaryIndex >= WallpaperApi.Screens.Length) primaryIndex = 0;

            var primaryScreen = screens[primaryIndex];
            var screenName = WallpaperApi.Screens[primaryIndex];
            var virtualBounds = System.Windows.Forms.SystemInformation.VirtualScreen;
            var host = LiveWallpaperRenderWindow.GetHost(screenName, screenIndex: 0, currentScreen: primaryScreen);
            if (host is null)
            {
                return Task.FromResult(false);
            }

            // The window covers the virtual screen, and the target pixel size equals its size.
            // DWPOS_SPAN falls to the default case in ApplyWallpaperPosition, which scales by the
            // larger ratio so the whole area is covered.
            host.PrepareForBounds(
                virtualBounds,
                virtualBounds.Width,
                virtualBounds.Height,
                primaryScreen);
            WallpaperDesktopHelper.GetInstance(screenName).UpdatePosition(virtualBounds, 1);
            _contrls.TryAdd(screenName, host);

            if (!isTransparency)
            {
                host.ChangeAllowsTransparency(false);
            }
            host.ChangedMediaFile(path, DesktopWallpaperPosition.DWPOS_SPAN);
            return Task.FromResult(true);
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "ShowWallpaperAcrossScreens");
            return Task.FromResult(false);
        }
    }

    public static void CleanDynamicWallpapper(System.Windows.Forms.Screen screen)
    {
        if (screen == null) return;

        // The name comes from GetCustomScreenName(screen), so it must match the key the window was
        // registered under. An empty name ends the method.
        var screenName = WallpaperDesktopHelper.GetCustomScreenName(screen);
        if (string.IsNullOrEmpty(screenName)) return;

        if (_contrls.TryRemove(screenName, out var win))
        {
            win?.ReleaseWallpaper();
            win?.Close();
            // WM_CLOSE goes to the cached handle that GetHandle still returns after Close.
            PInvoke.User32.SendMessage(win.GetHandle(), PInvoke.User32.WindowMessage.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }

        if (LiveWallpaperRenderWindow._hosts.TryGetValue(screenName, out var host))
        {
            LiveWallpaperRenderWindow._hosts.Remove(screenName);
            // The same window can sit in both maps. ReferenceEquals prevents releasing and closing
            // it twice, and win is null when the name was not in _contrls.
            if (!ReferenceEquals(host, win))
            {
                host?.ReleaseWallpaper();
                host?.Close();
                PInvoke.User32.SendMessage(host.GetHandle(), PInvoke.User32.WindowMessage.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            }
        }

        WallpaperDesktopHelper._cacheInstances.Remove(screenName);
    }

    public static void CleanDynamicWallpapper()
    {
        // _contrls entries are dropped without touching their windows; the windows are released
        // and closed through the _hosts loop.
        _contrls.Clear();
        foreach (var host in LiveWallpaperRenderWindow._hosts)
        {
            host.Value?.ReleaseWallpaper();
            host.Value?.Close();
            PInvoke.User32.SendMessage(host.Value.GetHandle(), PInvoke.User32.WindowMessage.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }
        WallpaperDesktopHelper._cacheInstances.Clear();
        LiveWallpaperRenderWindow._hosts.Clear();
    }

}
