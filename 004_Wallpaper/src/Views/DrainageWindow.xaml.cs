/*
 * Shows a promotion window in the bottom-right corner of the work area. Dismissing it records the
 * close and sets a DontNotify value from how many times it has been dismissed. Accepting it
 * records the click and opens a store link.
 */
using System.Windows;
using System.Windows.Controls;
using Wallpaper.Helpers;

namespace Wallpaper.Views
{
    /// <summary>
    /// DrainageWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DrainageWindow : Window
    {

        public DrainageWindow()
        {
            InitializeComponent();
            this.Loaded += Window_Loaded;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The work area excludes the taskbar, so the window sits just above it.
            var workingArea = SystemParameters.WorkArea;
            this.Left = workingArea.Right - this.Width;
            this.Top = workingArea.Bottom - this.Height;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            AnalysisReportHelper.ClosePromotion("");
            // For example, on the first dismissal ExitsPromotion is 0, so DontNotify becomes 7 and
            // the counter then becomes 1. The fifth and later dismissals leave DontNotify
            // unchanged.
            switch (ConfigHelper.Instance.ExitsPromotion)
            {
                case 0:
                    ConfigHelper.Instance.DontNotify = 7;
                    break;
                case 1:
                    ConfigHelper.Instance.DontNotify = 30;
                    break;
                case 2:
                    ConfigHelper.Instance.DontNotify = 180;
                    break;
                case 3:
                    ConfigHelper.Instance.DontNotify = 360;
                    break;
                default:
                    break;
            }
            ConfigHelper.Instance.ExitsPromotion++;
            this.Close();
        }

        private async void Button_Click_1(object sender, RoutedEventArgs e)
        {
            AnalysisReportHelper.ClickPromotion("");
            string url = "ms-windows-store://pdp/?productid=YOUR_PRODUCT_ID";
            if (string.IsNullOrWhiteSpace(url)) return;
            // Starts the URI so its registered protocol handler opens it. The Process object is
            // disposed right after starting, and the window then closes.
            using (var process = new System.Diagnostics.Process())
            {
                process.StartInfo = new System.Diagnostics.ProcessStartInfo(url);
                process.Start();
            }
            this.Close();
        }
    }
}
