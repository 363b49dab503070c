/*
 * Startup prompt window that reads and updates the config flag for hiding itself, and turns on
 * auto-launch when confirmed.
 */
using HandyControl.Controls;
using HandyControl.Data;
using HandyControl.Tools.Extension;
using System.Windows;
using System.Drawing.Drawing2D;
using System.Windows.Media.Animation;
using System.Drawing;
using Wallpaper.Helpers;
using Image = System.Windows.Controls.Image;

namespace Wallpaper.Views
{
    /// <summary>
    /// StartUpView.xaml 的交互逻辑
    /// </summary>
    public partial class StartUpView : Window
    {
        public StartUpView()
        {
            InitializeComponent();
            // Assigning true here raises the Checked handler, which writes the same value back to
            // config.
            NotShowBtn.IsChecked = ConfigHelper.Instance.IsNotCurrentlyShowStartUpView;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Okbtn_Click(object sender, RoutedEventArgs e)
        {
            // Only the OK button enables auto-launch; closing with Close_Click leaves it
            // unchanged.
            ConfigHelper.Instance.IsAutoLaunch = true;
            this.Close();
        }

        private void NotShowBtn_Checked(object sender, RoutedEventArgs e)
        {
            ConfigHelper.Instance.IsNotCurrentlyShowStartUpView = NotShowBtn.IsChecked.Value;
        }
    }
}
