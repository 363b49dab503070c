/*
 * Code-behind for an about panel. When the control loads, it shows the invoice button only for VIP
 * users on two channels, and writes the assembly version and a channel suffix into text blocks.
 * The other handlers open a clicked link through the shell, open a complaint dialog, and open an
 * invoice dialog owned by and centered on the main window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Wallpaper.Config;
using Wallpaper.Helpers;
using Wallpaper.Tool;
using Torlavex.Models.App;
using Torlavex.AppBase;

namespace Wallpaper.Views
{
    /// <summary>
    /// AboutUs.xaml 的交互逻辑
    /// </summary>
    public partial class AboutUs : UserControl
    {
        public AboutUs()
        {
            InitializeComponent();
            // Visibility and texts are filled on each Loaded, reading the account and channel
            // state at that moment.
            this.Loaded += AboutUs_Loaded;
        }

        private void AboutUs_Loaded(object sender, RoutedEventArgs e)
        {
            // Invoice button only for VIP users on the FENREREN or BD channels; every other user or
            // channel gets it collapsed.
            if (AppManager.Current.Account.User.IsVip && (AppConfigManager.PackageChannel == PublishPlatform.FENREREN || AppConfigManager.PackageChannel == PublishPlatform.BD))
            {
                IssueAnInvoiceBtn.Visibility = Visibility.Visible;
            }
            else
            {
                IssueAnInvoiceBtn.Visibility = Visibility.Collapsed;
            }

            tbVersion.Text = System.Windows.Application.ResourceAssembly.GetName().Version.ToString(); //显示软件的版本

            tbChannel.Text = PublishPlatformEx.GetPaymentSuffix(AppConfigManager.PackageChannel);

        }
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // UseShellExecute makes the system open the URI with its registered handler, such as
            // the default browser.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.ToString()) { UseShellExecute = true });
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            var win = new ComplaintWindow();
            win.ShowDialog();
        }

        private void IssueAnInvoiceBtn_Click(object sender, RoutedEventArgs e)
        {
            IssueAnInvoiceWindow win = new IssueAnInvoiceWindow();
            // Owner plus CenterOwner centers the dialog on the main window; ShowDialog blocks
            // until it closes.
            win.Owner = Application.Current.MainWindow;
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            win.ShowInTaskbar = false;
            win.ShowDialog();
        }
    }
}
