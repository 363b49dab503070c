using System;
using System.Diagnostics;
using Torlavex.Common.TorlavexDev;
using Windows.ApplicationModel;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// Helpers for the Microsoft Store (UWP package) build.
    /// </summary>
    public static class UwpHelper
    {
        /// <summary>
        /// TaskId of the windows.startupTask extension in the package manifest; its executable is
        /// the start-at-logon starter Wallpaper.UWPBootAutoRun.exe.
        /// </summary>
        public const string StartupTaskId = "WallpaperStartupTask";

        /// <summary>
        /// Process name of WPS Presentation (wpp.exe).
        /// </summary>
        private const string WppProcessName = "wpp";

        /// <summary>
        /// 开启开机自启（商店版）。用户在系统设置里关掉过的任务不能由应用再打开，此时保持关闭。
        /// </summary>
        public static async void EnableAutoStart_UWP()
        {
            try
            {
                var task = await StartupTask.GetAsync(StartupTaskId);
                if (task.State == StartupTaskState.Disabled)
                    await task.RequestEnableAsync();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "EnableAutoStart_UWP");
            }
        }

        /// <summary>
        /// 关闭开机自启（商店版）
        /// </summary>
        public static async void DisableAutoStart_UWP()
        {
            try
            {
                var task = await StartupTask.GetAsync(StartupTaskId);
                task.Disable();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "DisableAutoStart_UWP");
            }
        }

        /// <summary>
        /// 检查 WPP 运行状态：WPS 演示在运行时调用 wppRunning，否则（纯播放模式）调用 purePlay
        /// </summary>
        public static void CheckStatus(Action purePlay, Action wppRunning)
        {
            var processes = Process.GetProcessesByName(WppProcessName);
            var isWppRunning = processes.Length > 0;
            foreach (var process in processes)
            {
                process.Dispose();
            }

            if (isWppRunning)
                wppRunning?.Invoke();
            else
                purePlay?.Invoke();
        }
    }
}
