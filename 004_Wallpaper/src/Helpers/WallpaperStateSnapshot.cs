using System;
using System.Collections.Generic;
using System.IO;
using Wallpaper.LibVlcRelated.Interface;
using Wallpaper.LibVlcRelated.WinAPIEnum;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// The desktop as it was before a wallpaper or theme was tried: each monitor's Windows
    /// wallpaper file and position, and the saved wallpaper settings. VIP tips restore it when a
    /// non-VIP user declines.
    /// </summary>
    public class WallpaperStateSnapshot
    {
        private string _wallpaperGuid;
        private Dictionary<string, string> _screenWallpaperGuids;
        private int _wallpaperArrangement;
        private DesktopWallpaperPosition? _position;
        private readonly List<KeyValuePair<string, string>> _monitorFiles = new List<KeyValuePair<string, string>>();

        private WallpaperStateSnapshot()
        {
        }

        /// <summary>
        /// When the desktop wallpaper object cannot be read, only the settings are kept.
        /// </summary>
        public static WallpaperStateSnapshot Capture()
        {
            var snapshot = new WallpaperStateSnapshot
            {
                _wallpaperGuid = ConfigHelper.Instance.WallpaperGuid,
                _screenWallpaperGuids = new Dictionary<string, string>(ConfigHelper.Instance.ScreenWallpaperGuids),
                _wallpaperArrangement = ConfigHelper.Instance.WallpaperArrangement
            };
            try
            {
                var desktopWallpaper = (IDesktopWallpaper)new DesktopWallpaper();
                snapshot._position = desktopWallpaper.GetPosition();
                var count = desktopWallpaper.GetMonitorDevicePathCount();
                for (uint i = 0; i < count; i++)
                {
                    var monitorId = desktopWallpaper.GetMonitorDevicePathAt(i);
                    snapshot._monitorFiles.Add(new KeyValuePair<string, string>(monitorId, desktopWallpaper.GetWallpaper(monitorId)));
                }
            }
            catch (Exception)
            {
            }
            return snapshot;
        }

        /// <summary>
        /// Closes the video and web wallpaper windows, sets each monitor's captured file again
        /// (files deleted since are skipped) and writes the captured settings back. A live wallpaper
        /// that was playing at capture time is not started again: its screen shows the Windows
        /// wallpaper.
        /// </summary>
        public void Restore()
        {
            WallpaperHelper.CleanAnimationWindow();
            try
            {
                var desktopWallpaper = (IDesktopWallpaper)new DesktopWallpaper();
                if (_position.HasValue)
                    desktopWallpaper.SetPosition(_position.Value);
                foreach (var monitorFile in _monitorFiles)
                {
                    if (!string.IsNullOrEmpty(monitorFile.Value) && File.Exists(monitorFile.Value))
                        desktopWallpaper.SetWallpaper(monitorFile.Key, monitorFile.Value);
                }
            }
            catch (Exception)
            {
            }

            ConfigHelper.Instance.WallpaperGuid = _wallpaperGuid ?? string.Empty;
            ConfigHelper.Instance.ScreenWallpaperGuids = _screenWallpaperGuids;
            ConfigHelper.Instance.WallpaperArrangement = _wallpaperArrangement;
        }
    }
}
