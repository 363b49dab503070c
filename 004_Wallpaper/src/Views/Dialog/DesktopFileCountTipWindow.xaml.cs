/*
 * Tip dialog whose checkbox stores whether to suppress this tip. Its arrange button sends an
 * analytics event, turns on auto-launch and arranging at startup, starts arranging, shows the
 * returned message as a toast and then closes. Dragging anywhere except a button moves the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Wallpaper.Helpers;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// DesktopFileCountTipWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DesktopFileCountTipWindow : Window
    {
        public DesktopFileCountTipWindow()
        {
            InitializeComponent();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks inside a button or its content are left to the button, because DragMove would
            // capture the mouse and swallow the click.
            if (IsFromButton(e.OriginalSource as DependencyObject))
            {
                return;
            }

            try
            {
                // DragMove throws InvalidOperationException if the left mouse button is already
                // released when it runs, and that case is ignored.
                DragMove();
            }
            catch (System.InvalidOperationException)
            {
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void DoNotPromptAgainCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            DesktopArrangeStartupConfigHelper.SetSuppressDesktopFileCountTip(true);
        }

        private void DoNotPromptAgainCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            DesktopArrangeStartupConfigHelper.SetSuppressDesktopFileCountTip(false);
        }

        private void ArrangeButton_Click(object sender, RoutedEventArgs e)
        {
            AnalysisReportHelper.SendEvent("DesktopFilesCountMoreThan30Files_StartStorage");
            ConfigHelper.Instance.IsAutoLaunch = true;
            DesktopArrangeStartupConfigHelper.EnableArrangeOnStartup();
            DesktopArrangeOnlyHelper.Start(out string message);
            ToastHelper.ShowMessage(message);
            Close();
        }

        private static bool IsFromButton(DependencyObject source)
        {
            while (source != null)
            {
                if (source is ButtonBase)
                {
                    return true;
                }

                // Walking up the visual tree makes a click on text or an icon inside a button
                // still count as a button click.
                source = VisualTreeHelper.GetParent(source);
            }

            return false;
        }
    }
}
