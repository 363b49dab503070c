using System.Windows;
using System.Windows.Controls;
using Wallpaper.Tools;
using Wallpaper.ViewModel;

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
            // Near the bottom and moving down, the next page of results is loaded.
            double d = e.ExtentHeight != 0 ? (e.VerticalOffset + e.ViewportHeight) / e.ExtentHeight : 0;
            if (d > 0.9 && e.VerticalChange > 0)
            {
                DataContext.AsViewModel<PreviewBase>().AddItemsToWallpapers(false);
            }
        }
    }
}
