/*
 * Code-behind for a tip window: its OK button shuts down the whole WPF application, while the
 * close and cancel buttons only close this window.
 */
using System.Windows;

namespace Wallpaper.Views
{
    /// <summary>
    /// ChangeSetWayTipView.xaml 的交互逻辑
    /// </summary>
    public partial class ChangeSetWayTipView
    {
        public ChangeSetWayTipView()
        {
            InitializeComponent();
        }
        private void Okbtn_Click(object sender, RoutedEventArgs e)
        {
            // This ends the entire application, not just this dialog.
            System.Windows.Application.Current.Shutdown();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Cancelbtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }

}
