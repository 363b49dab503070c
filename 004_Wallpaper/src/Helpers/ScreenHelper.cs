/*
 * Decides which window zoom level suits the primary screen and, if needed, asks the user to
 * switch. GetEquivalentResolution reads the desktop size in physical pixels through GDI and
 * divides it by the monitor's DPI scale. RecommendScale compares that size with the full and
 * medium window sizes plus a 60-pixel margin. InitScale turns the result into a confirmation
 * dialog and a ConfigHelper.Instance.Zoomtype update.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Wallpaper.Tool;

namespace Wallpaper.Helpers
{
    public static class ScreenHelper
    {
        private const int DESKTOPVERTRES = 117;
        private const int DESKTOPHORZRES = 118;
        private const uint MONITOR_DEFAULTTOPRIMARY = 1;

        [DllImport("Shcore.dll")]
        private static extern int GetDpiForMonitor(IntPtr hmonitor, int dpiType, out uint dpiX, out uint dpiY);

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromPoint(Point pt, uint dwFlags);

        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        public static (int Width, int Height) GetEquivalentResolution()
        {
            // 获取设备上下文
            IntPtr hdc = GetDC(IntPtr.Zero);

            // 获取物理分辨率
            int screenWidth = GetDeviceCaps(hdc, DESKTOPHORZRES);
            int screenHeight = GetDeviceCaps(hdc, DESKTOPVERTRES);

            // 获取主显示器的句柄
            IntPtr monitor = MonitorFromPoint(new Point(0, 0), MONITOR_DEFAULTTOPRIMARY);

            // 获取显示器的缩放比例
            GetDpiForMonitor(monitor, 0, out uint dpiX, out uint dpiY);
            // 96 DPI is the 100% baseline, so 144 DPI gives a scale of 1.5; this horizontal factor
            // is applied to both axes.
            float scaleX = dpiX / 96f;

            // 计算等效于标准DPI的分辨率
            int equivalentWidth = (int)System.Math.Round(screenWidth / scaleX);
            // E.g. 2560×1440 at a scale of 1.5 gives 1707×960 after rounding.
            int equivalentHeight = (int)System.Math.Round(screenHeight / scaleX);

            return (equivalentWidth, equivalentHeight);
        }

        public static int RecommendScale()
        {
            (int currentWidth, int currentHeight) = GetEquivalentResolution();

            // 定义目标分辨率和缩放比的比例关系
            double fullSizeWidth = 1320, fullSizeHeight = 900;
            double mediumSizeScaleRatio = 0.8, smallSizeScaleRatio = 0.65;

            // 计算窗口加边距后的分辨率
            double targetFullSizeWidth = fullSizeWidth + 60, targetFullSizeHeight = fullSizeHeight + 60;
            // Full size needs 1380×960 and medium needs 1116×780 (1320×0.8+60, 900×0.8+60); the
            // small target is never compared, so any size failing the medium test gets 2.
            double targetMediumSizeWidth = fullSizeWidth * mediumSizeScaleRatio + 60, targetMediumSizeHeight = fullSizeHeight * mediumSizeScaleRatio + 60;
            double targetSmallSizeWidth = fullSizeWidth * smallSizeScaleRatio + 60, targetSmallSizeHeight = fullSizeHeight * smallSizeScaleRatio + 60;

            // 根据实际分辨率，判断推荐的缩放比
            if (currentWidth >= targetFullSizeWidth && currentHeight >= targetFullSizeHeight)
            {
                // Both dimensions must fit: 1707×960 passes here, while 1536×864 (1920×1080 at
                // 125%) fails on height and gets 1, since 1536 ≥ 1116 and 864 ≥ 780.
                return 0; // 原始大小
            }
            else if (currentWidth >= targetMediumSizeWidth && currentHeight >= targetMediumSizeHeight)
            {
                return 1; // 中等大小
            }
            else
            {
                return 2; // 小
            }
        }

        public static void InitScale()
        {
            int scale = RecommendScale();
            switch (scale)
            {
                case 0:
                    break;
                case 1:
                    // At level 1 the user is asked only if the current setting equals the
                    // localized Large value; a Small setting is left as it is.
                    if (ConfigHelper.Instance.Zoomtype == LanguageHelper.GetValue("L_Large"))
                    {
                        Wallpaper.Views.Dialog.NpConfirmDialogWindow npConfirmDialogWindow = new Wallpaper.Views.Dialog.NpConfirmDialogWindow(Torlavex.UI.UIEx.GetAppString("L_Screen_Resolution_Tip", "Adjusted to the optimal display mode for you based on screen resolution"));
                       if(npConfirmDialogWindow.ShowDialog()==true)
                        {
                            ConfigHelper.Instance.Zoomtype = LanguageHelper.GetValue("L_Medium");
                        }
                    }
                    break;
                case 2:
                    var Zoomtype =  ConfigHelper.Instance.Zoomtype;
                    // At level 2 any setting other than Small prompts, and only a confirmed dialog
                    // (ShowDialog returning true) changes the stored zoom.
                    if (ConfigHelper.Instance.Zoomtype != LanguageHelper.GetValue("L_Small"))
                    {
                        Wallpaper.Views.Dialog.NpConfirmDialogWindow npConfirmDialogWindow = new Wallpaper.Views.Dialog.NpConfirmDialogWindow(Torlavex.UI.UIEx.GetAppString("L_Screen_Resolution_Tip", "Adjusted to the optimal display mode for you based on screen resolution"));
                        if (npConfirmDialogWindow.ShowDialog() == true)
                        {
                            ConfigHelper.Instance.Zoomtype = LanguageHelper.GetValue("L_Small");
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
