/*
 * A WPF window built from its XAML markup, with a click handler that closes the window.
 */
using System.Windows;

namespace Wallpaper.Views
{
    /// <summary>
    /// IssueAnInvoiceWindow.xaml 的交互逻辑
    /// </summary>
    public partial class IssueAnInvoiceWindow : Window
    {
        public IssueAnInvoiceWindow()
        {
            // This must run before any element named in the XAML is used.
            InitializeComponent();
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
