using System;
using System.IO;
using System.Linq;
using System.Windows.Threading;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// 锁屏壁纸：一个复用的 LockScreenWindow，锁屏文件路径保存在 ConfigHelper.LockScreenImage
    /// </summary>
    public static class LockScreenHelper
    {
        private static readonly string[] VideoExtensions = { ".mp4", ".m4v", ".mov", ".avi", ".wmv", ".mkv", ".flv", ".webm" };

        private static LockScreenWindow _lockWindow;

        /// <summary>
        /// True once auto-lock has shown the lock screen in the current idle period.
        /// </summary>
        private static bool _autoLockShown;

        /// <summary>
        /// True while the lock window is meant to be up; LockScreenWindow clears it when it is
        /// cleaned or closed, which also stops its timed rotation.
        /// </summary>
        public static bool IsLockWindowShow { get; set; }

        /// <summary>
        /// Created on first use with its rotation loop; the window hides instead of closing, so this
        /// one instance lasts for the whole run.
        /// </summary>
        private static LockScreenWindow LockWindow
        {
            get
            {
                if (_lockWindow == null)
                {
                    _lockWindow = new LockScreenWindow();
                    _lockWindow.StartCirculation();
                }
                return _lockWindow;
            }
        }

        /// <summary>
        /// 设置锁屏壁纸（图片或视频），不显示锁屏
        /// </summary>
        public static void ChangeWallpaper(string path, Models.Wallpaper wallpaper)
        {
            if (string.IsNullOrEmpty(path)) return;
            ConfigHelper.Instance.LockScreenImage = path;
            LockWindow.ChangeWallpaper(path, IsVideoFile(path));
        }

        /// <summary>
        /// 立即显示锁屏。没有设置过锁屏壁纸（或文件已删除）时不显示。
        /// </summary>
        public static void SetLockScreenWallpaper()
        {
            var path = ConfigHelper.Instance.LockScreenImage;
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return;
            LockWindow.ChangeWallpaper(path, IsVideoFile(path));
            IsLockWindowShow = true;
            LockWindow.Show();
        }

        /// <summary>
        /// Undoes the lock-screen wallpaper: hides the window and forgets the file and its GUID.
        /// </summary>
        public static void CleanLockWindow()
        {
            _lockWindow?.CleanWindow();
            IsLockWindowShow = false;
            ConfigHelper.Instance.LockScreenImage = null;
            ConfigHelper.Instance.LockScreenGuid = string.Empty;
        }

        /// <summary>
        /// Started once when the program starts: every few seconds asks Windows how long there has
        /// been no input, and shows the lock screen when AutoLock is on and AutoLockTime minutes
        /// have passed.
        /// </summary>
        public static void StartAutoLock()
        {
            var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(5) };
            timer.Tick += (sender, e) =>
            {
                var info = new global::Windows.Win32.UI.Input.KeyboardAndMouse.LASTINPUTINFO { cbSize = 8 };
                if (!global::Windows.Win32.PInvoke.GetLastInputInfo(ref info)) return;
                long idleMilliseconds = unchecked((uint)Environment.TickCount - info.dwTime);
                if (IsAutoLockDue(ConfigHelper.Instance.AutoLock, ConfigHelper.Instance.AutoLockTime, idleMilliseconds))
                    SetLockScreenWallpaper();
            };
            timer.Start();
        }

        /// <summary>
        /// True once per idle period: when auto-lock is on and the idle time reaches the set
        /// minutes. New input (an idle time below the minutes) starts a new period.
        /// </summary>
        public static bool IsAutoLockDue(bool autoLock, int autoLockMinutes, long idleMilliseconds)
        {
            if (idleMilliseconds < autoLockMinutes * 60000L)
            {
                _autoLockShown = false;
                return false;
            }
            if (!autoLock || _autoLockShown) return false;
            _autoLockShown = true;
            return true;
        }

        private static bool IsVideoFile(string path)
        {
            var extension = Path.GetExtension(path);
            return VideoExtensions.Any(v => string.Equals(v, extension, StringComparison.OrdinalIgnoreCase));
        }
    }
}
