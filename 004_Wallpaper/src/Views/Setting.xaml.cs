/*
 * Settings panel whose radio buttons each place one page in nv. Each page is created on its first
 * selection and reused afterwards for the life of this Setting instance. The static Setup flag
 * decides whether a new instance opens on the base setup choice or on the feedback page.
 * ShowSettings keeps at most one open dialog in the "Main" host.
 */
using HandyControl.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Wallpaper.Views
{
    /// <summary>
    /// Setting.xaml 的交互逻辑
    /// </summary>
    public partial class Setting : UserControl
    {
        /// <summary>
        /// Static, so it tracks the single open dialog across all Setting instances.
        /// </summary>
        private static HandyControl.Controls.Dialog dialog;
        private UserFeedBack feedBack;
        private AboutUs aboutUs;
        private LaunchSetting launchSetting;
        private WallpaperSetting wallpaperSetting;
        private CustomerControl customerService;
        private ComplaintView _complaint;

        /// <summary>
        /// Static and shared by every instance; when false, a newly built Setting opens on the
        /// feedback page instead.
        /// </summary>
        public static bool Setup = true;
        public Setting()
        {
            InitializeComponent();
            // Setting IsChecked in code raises Checked but not Click, so the launch settings page
            // is loaded here directly; the feedback branch then replaces it.
            RadioButton_Click2(null, null);
            if (Setup)
            {
                this.BaseSetup.IsChecked = true;
            }
            else
            {
                Feedback.IsChecked = true;
                nv.Content = feedBack ?? (feedBack = new UserFeedBack());
            }
        }

        public static void ShowSettings(string control = "")
        {
            // A new dialog is shown only when none exists or the previous one has closed;
            // otherwise the call does nothing.
            if (dialog == null || dialog.IsClosed) dialog = HandyControl.Controls.Dialog.Show(new Setting(), "Main");
        }





        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            // The ?? assignment creates the page only on first use and keeps that instance, so its
            // state survives switching between pages.
            nv.Content = feedBack ?? (feedBack = new UserFeedBack());

        }

        private void RadioButton_Click1(object sender, RoutedEventArgs e)
        {
            nv.Content = aboutUs ?? (aboutUs = new AboutUs());

        }


        private void RadioButton_Click2(object sender, RoutedEventArgs e)
        {
            nv.Content = launchSetting ?? (launchSetting = new LaunchSetting());
        }

        private void RadioButton_Click3(object sender, RoutedEventArgs e)
        {
            nv.Content = wallpaperSetting ?? (wallpaperSetting = new WallpaperSetting());
        }

        private void RadioButton_Click4(object sender, RoutedEventArgs e)
        {
            nv.Content = customerService ?? (customerService = new CustomerControl());
        }
        private void RadioButton_Click5(object sender, RoutedEventArgs e)
        {
            nv.Content = _complaint ?? (_complaint = new ComplaintView());
        }
    }
}
