/*
 * Code-behind for a header control whose hyperlinks open their target address outside the
 * application.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Wallpaper.Views.OrderCenter
{
    public partial class OrderTopControl : UserControl
    {
        public OrderTopControl()
        {
            this.InitializeComponent();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // UseShellExecute lets the shell open a URL with its default handler instead of
            // running it as an executable.
            Process.Start(new ProcessStartInfo(e.Uri.ToString()) { UseShellExecute = true });
        }
    }
}
