using System;
using System.Linq;
using Wallpaper.LibVlcRelated;
using Wallpaper.LibVlcRelated.Interface;
using Wallpaper.WebWallpaper;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// Play, pause and clean-up of the windows that show live wallpapers behind the desktop icons.
    /// </summary>
    public static class WallpaperHelper
    {
        /// <summary>
        /// 关闭动态壁纸窗口（视频与网页）
        /// </summary>
        public static void CleanAnimationWindow()
        {
            VideoRender.CleanDynamicWallpapper();
            WebWallpaperManager.Instance.CloseAndCleanWebWallpapper();
        }

        /// <summary>
        /// A closed live wallpaper can leave its last frame (or a white area) on the WorkerW. Setting
        /// each monitor's own wallpaper file again makes Windows repaint the desktop. Failures of the
        /// desktop wallpaper object are ignored.
        /// </summary>
        public static void CleanWhiteScreen()
        {
            try
            {
                var desktopWallpaper = (IDesktopWallpaper)new DesktopWallpaper();
                var count = desktopWallpaper.GetMonitorDevicePathCount();
                for (uint i = 0; i < count; i++)
                {
                    var monitorId = desktopWallpaper.GetMonitorDevicePathAt(i);
                    var file = desktopWallpaper.GetWallpaper(monitorId);
                    if (!string.IsNullOrEmpty(file))
                        desktopWallpaper.SetWallpaper(monitorId, file);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 播放所有屏幕的视频壁纸
        /// </summary>
        public static void SetWallpaperPlay()
        {
            foreach (var host in LiveWallpaperRenderWindow._hosts.Values.ToList())
            {
                host?.Resume();
            }
        }

        /// <summary>
        /// 暂停所有屏幕的视频壁纸
        /// </summary>
        public static void SetWallpaperPause()
        {
            foreach (var host in LiveWallpaperRenderWindow._hosts.Values.ToList())
            {
                host?.Pause();
            }
        }
    }
}
