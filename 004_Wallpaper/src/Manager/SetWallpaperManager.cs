using System.Drawing;
using System.Runtime.InteropServices;
using Wallpaper.Helpers;
using Wallpaper.LibVlcRelated;
using Wallpaper.LibVlcRelated.Interface;
using Wallpaper.LibVlcRelated.WinAPIEnum;
using Wallpaper.WebWallpaper;
using WindowsScreen = System.Windows.Forms.Screen;

namespace Wallpaper.Manager
{
    /// <summary>
    /// Applies a downloaded wallpaper file: a picture through the Windows desktop wallpaper object,
    /// a video through VideoRender behind the desktop icons. A null screen means every screen.
    /// </summary>
    public class SetWallpaperManager
    {
        public static SetWallpaperManager Instance { get; } = new SetWallpaperManager();

        private readonly VideoRender _videoRender = new VideoRender();

        private SetWallpaperManager()
        {
        }

        /// <summary>
        /// 设置静态壁纸：先关闭该屏幕（或全部屏幕）的视频与网页壁纸，再交给 Windows 桌面壁纸对象
        /// </summary>
        public void SetStaticWalpaper(string path, Models.Wallpaper wallpaper, WindowsScreen screen = null)
        {
            if (screen == null)
            {
                WallpaperHelper.CleanAnimationWindow();
            }
            else
            {
                VideoRender.CleanDynamicWallpapper(screen);
                WebWallpaperManager.Instance.CloseAndCleanWebWallpapper(screen);
            }

            var desktopWallpaper = (IDesktopWallpaper)new DesktopWallpaper();
            desktopWallpaper.SetPosition(GetWallpaperPosition(ConfigHelper.Instance.SetWallpaperWay));
            if (screen == null)
            {
                // A null monitor id sets the file on every monitor.
                desktopWallpaper.SetWallpaper(null, path);
                return;
            }

            // A screen no monitor matches is left unchanged rather than falling back to all.
            var monitorId = FindMonitorId(desktopWallpaper, screen.Bounds);
            if (monitorId != null)
                desktopWallpaper.SetWallpaper(monitorId, path);
        }

        /// <summary>
        /// 按设置的壁纸方式播放视频壁纸：指定屏幕，或每个屏幕各放一份
        /// </summary>
        public void SetByWallpaperWay(string path, Models.Wallpaper wallpaper, WindowsScreen screen = null)
        {
            var position = GetWallpaperPosition(ConfigHelper.Instance.SetWallpaperWay);
            if (screen != null)
            {
                _videoRender.ShowWallpaperOnScreen(path, screen, true, position);
                return;
            }

            var screenCount = WindowsScreen.AllScreens.Length;
            for (int i = 0; i < screenCount; i++)
            {
                _videoRender.InnerShowWallpaper(path, i, true, position);
            }
        }

        /// <summary>
        /// 清除桌面缓存：退出时关闭动态壁纸窗口，并让桌面重绘为系统壁纸
        /// </summary>
        public void CleanDesktopCache()
        {
            WallpaperHelper.CleanAnimationWindow();
            WallpaperHelper.CleanWhiteScreen();
        }

        /// <summary>
        /// The set-wallpaper way of the settings page (SetWallpaperWayEnum, WayIndex 1 to 3):
        /// 1 fill, 2 fit, 3 stretch. Any other value fills.
        /// </summary>
        public static DesktopWallpaperPosition GetWallpaperPosition(int setWallpaperWay)
        {
            switch (setWallpaperWay)
            {
                case 2:
                    return DesktopWallpaperPosition.DWPOS_FIT;
                case 3:
                    return DesktopWallpaperPosition.DWPOS_STRETCH;
                default:
                    return DesktopWallpaperPosition.DWPOS_FILL;
            }
        }

        /// <summary>
        /// The id of the monitor whose rectangle equals bounds (Screen.Bounds), or null when none
        /// does. Only indexes below GetMonitorDevicePathCount are asked; a monitor id that is not
        /// attached now fails GetMonitorRECT and is skipped.
        /// </summary>
        public static string FindMonitorId(IDesktopWallpaper desktopWallpaper, Rectangle bounds)
        {
            var count = desktopWallpaper.GetMonitorDevicePathCount();
            for (uint i = 0; i < count; i++)
            {
                try
                {
                    var monitorId = desktopWallpaper.GetMonitorDevicePathAt(i);
                    var rect = desktopWallpaper.GetMonitorRECT(monitorId);
                    if (Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom) == bounds)
                        return monitorId;
                }
                catch (COMException)
                {
                }
            }
            return null;
        }
    }
}
