/*
 * Persists two per-user flags in a small JSON file under local application data: whether the
 * desktop is arranged at startup, and whether the desktop file-count tip is suppressed. Each
 * setter reads the other flag back from the file before rewriting both, so changing one keeps the
 * other. Reads search for exact text instead of parsing JSON, and a missing or unreadable file
 * counts as false for both flags. Read and write failures are reported through
 * AnalysisReportHelper instead of thrown.
 */
using System;
using System.IO;
using Torlavex.Analysis;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// 自动整理与隐藏开机自启持久化
    /// </summary>
    public static class DesktopArrangeStartupConfigHelper
    {
        private static readonly string ConfigFilePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "TorlaVex Wallpaper",
            "DesktopArrangeStartupConfig.json");

        /// <summary>
        /// 开机自动整理开关变化时通知预览面板刷新开关状态
        /// </summary>
        public static event Action<bool> ArrangeOnStartupChanged;

        /// <summary>
        /// 开启开机自动整理
        /// </summary>
        public static void EnableArrangeOnStartup()
        {
            SetArrangeOnStartup(true);
        }

        /// <summary>
        /// 设置开机自动整理状态并通知订阅方
        /// </summary>
        public static void SetArrangeOnStartup(bool arrangeOnStartup)
        {
            // Reads the current suppress flag first because Save rewrites both keys. The event
            // fires afterwards even when Save failed, since Save swallows its errors.
            Save(arrangeOnStartup, ShouldSuppressDesktopFileCountTip());
            ArrangeOnStartupChanged?.Invoke(arrangeOnStartup);
        }

        /// <summary>
        /// 入口弹窗勾选不再提示，开机自动整理状态保持不变
        /// </summary>
        public static void SuppressDesktopFileCountTip()
        {
            SetSuppressDesktopFileCountTip(true);
        }

        /// <summary>
        /// 设置是否不再提示桌面文件数量
        /// </summary>
        public static void SetSuppressDesktopFileCountTip(bool suppressDesktopFileCountTip)
        {
            // Uses the same read-back as SetArrangeOnStartup, keeping the arrange flag unchanged;
            // no event is raised for this flag.
            Save(ShouldArrangeOnStartup(), suppressDesktopFileCountTip);
        }

        /// <summary>
        /// 启动阶段读取是否开机自动整理
        /// </summary>
        public static bool ShouldArrangeOnStartup()
        {
            try
            {
                if (!File.Exists(ConfigFilePath))
                {
                    return false;
                }

                string configContent = File.ReadAllText(ConfigFilePath);
                // Matches the exact spacing Save writes, one space after the colon, ignoring case.
                // For example, Save(true, false) writes "ArrangeOnStartup": true and this returns
                // true, while the key written as "ArrangeOnStartup":true would read as false.
                return configContent.IndexOf("\"ArrangeOnStartup\": true", StringComparison.OrdinalIgnoreCase) >= 0;
            }
            catch (Exception ex)
            {
                AnalysisReportHelper.Report_Exception(ex, "Read desktop arrange startup config failed");
                return false;
            }
        }

        /// <summary>
        /// 读取是否不再提示桌面文件数量
        /// </summary>
        public static bool ShouldSuppressDesktopFileCountTip()
        {
            try
            {
                if (!File.Exists(ConfigFilePath))
                {
                    return false;
                }

                string configContent = File.ReadAllText(ConfigFilePath);
                // Uses the same exact-text, case-insensitive match as ShouldArrangeOnStartup.
                return configContent.IndexOf("\"SuppressDesktopFileCountTip\": true", StringComparison.OrdinalIgnoreCase) >= 0;
            }
            catch (Exception ex)
            {
                AnalysisReportHelper.Report_Exception(ex, "Read desktop file count tip suppress config failed");
                return false;
            }
        }

        private static void Save(bool arrangeOnStartup, bool suppressDesktopFileCountTip)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));
                // Rewrites the whole file each time with lower-case literals, since
                // bool.ToString() gives True or False. This exact text is the format both readers
                // search for.
                File.WriteAllText(ConfigFilePath, "{\r\n" +
                                                  "  \"ArrangeOnStartup\": " + arrangeOnStartup.ToString().ToLowerInvariant() + ",\r\n" +
                                                  "  \"SuppressDesktopFileCountTip\": " + suppressDesktopFileCountTip.ToString().ToLowerInvariant() + "\r\n" +
                                                  "}");
            }
            catch (Exception ex)
            {
                AnalysisReportHelper.Report_Exception(ex, "Save desktop arrange startup config failed");
            }
        }
    }
}
