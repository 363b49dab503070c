/*
 * A modal confirm window: the caller passes the message text to the constructor and reads the
 * answer from ShowDialog's return value.
 */
using System.Windows;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// 确认弹窗：显示一条消息，确定时 ShowDialog 返回 true，取消时返回 false
    /// </summary>
    public partial class NpConfirmDialogWindow : Window
    {
        public NpConfirmDialogWindow(string message)
        {
            InitializeComponent();
            tbMessage.Text = message;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult also closes a window opened with ShowDialog; on a window opened
            // with Show, WPF throws instead.
            DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
