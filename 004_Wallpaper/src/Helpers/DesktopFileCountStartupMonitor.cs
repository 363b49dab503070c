using System;
using System.IO;
using System.Linq;
using Wallpaper.Views.Dialog;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// At start-up, offers desktop arrange when the desktop holds more than 30 files.
    /// </summary>
    public static class DesktopFileCountStartupMonitor
    {
        private const int DesktopFileCountLimit = 30;

        /// <summary>
        /// Called on the UI thread once the main window is shown. No tip after "do not prompt
        /// again", nor when the desktop is already arranged on every start.
        /// </summary>
        public static void Start()
        {
            if (DesktopArrangeStartupConfigHelper.ShouldSuppressDesktopFileCountTip() || DesktopArrangeStartupConfigHelper.ShouldArrangeOnStartup())
                return;
            if (GetDesktopFileCount() <= DesktopFileCountLimit)
                return;
            new DesktopFileCountTipWindow().Show();
        }

        /// <summary>
        /// The desktop shows the user's desktop folder and the public one together; hidden
        /// entries such as desktop.ini are not shown, so they are not counted.
        /// </summary>
        private static int GetDesktopFileCount()
        {
            int count = 0;
            foreach (var folder in new[] { Environment.SpecialFolder.DesktopDirectory, Environment.SpecialFolder.CommonDesktopDirectory })
            {
                try
                {
                    var directory = new DirectoryInfo(Environment.GetFolderPath(folder));
                    if (directory.Exists)
                        count += directory.EnumerateFileSystemInfos().Count(v => (v.Attributes & FileAttributes.Hidden) == 0);
                }
                catch (Exception ex)
                {
                    AnalysisReportHelper.Report_Exception(ex, "Count desktop files failed");
                }
            }
            return count;
        }
    }
}
