using System.Windows;
using System.Windows.Controls;

namespace Wallpaper.Views
{
    /// <summary>
    /// Preview_Search.xaml 的交互逻辑
    /// </summary>
    public partial class Preview_Search : UserControl
    {
        public Preview_Search()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Attached in XAML to the ScrollViewer inside the ListView named sv. It also fires when
        /// the content or viewport size changes, not only on scrolling.
        /// </summary>
        private void ListView_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
           
        }
    }
}
