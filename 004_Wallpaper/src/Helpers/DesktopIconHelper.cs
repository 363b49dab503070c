using System;
using System.Runtime.InteropServices;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// Shows or hides the desktop icons: the SysListView32 window titled FolderView inside the
    /// shell's SHELLDLL_DefView.
    /// </summary>
    public static class DesktopIconHelper
    {
        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindowEx(IntPtr hP, IntPtr hC, string sC, string sW);

        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int cmdShow);

        /// <summary>
        /// False when the icon list cannot be found.
        /// </summary>
        public static bool IsDesktopIconVisible()
        {
            IntPtr folderView = FindFolderView();
            return folderView != IntPtr.Zero && IsWindowVisible(folderView);
        }

        /// <summary>
        /// Hides visible icons and shows hidden ones. Does nothing when the icon list cannot be
        /// found.
        /// </summary>
        public static void ToggleDesktopIconVisible()
        {
            IntPtr folderView = FindFolderView();
            if (folderView == IntPtr.Zero)
                return;
            ShowWindow(folderView, IsWindowVisible(folderView) ? SW_HIDE : SW_SHOWNORMAL);
        }

        /// <summary>
        /// SHELLDLL_DefView sits under Progman, or under one of the WorkerW windows once a live
        /// wallpaper has been placed behind the icons.
        /// </summary>
        private static IntPtr FindFolderView()
        {
            IntPtr defView = FindWindowEx(FindWindowEx(IntPtr.Zero, IntPtr.Zero, "Progman", null), IntPtr.Zero, "SHELLDLL_DefView", null);
            IntPtr workerW = IntPtr.Zero;
            while (defView == IntPtr.Zero)
            {
                workerW = FindWindowEx(IntPtr.Zero, workerW, "WorkerW", null);
                if (workerW == IntPtr.Zero)
                    return IntPtr.Zero;
                defView = FindWindowEx(workerW, IntPtr.Zero, "SHELLDLL_DefView", null);
            }
            return FindWindowEx(defView, IntPtr.Zero, "SysListView32", "FolderView");
        }
    }
}
