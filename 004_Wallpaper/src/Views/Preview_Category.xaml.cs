/*
 * Lists wallpapers of a category and loads the next page as the user scrolls near the bottom.
 * _canScrollTrigger blocks further loads while one runs, and a ten-second one-shot timer
 * re-enables loading after a load that returned nothing. The back-to-top button scrolls the first
 * ScrollViewer found under sv.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Wallpaper.Tools;
using Wallpaper.ViewModel;

namespace Wallpaper.Views
{
    /// <summary>
    /// Preview_Category.xaml 的交互逻辑
    /// </summary>
    public partial class Preview_Category : UserControl
    {
        /// <summary>
        /// False while a page loads and during the wait after an empty load.
        /// </summary>
        private bool _canScrollTrigger = true;
        private System.Windows.Threading.DispatcherTimer _scrollThrottleTimer;
        public Preview_Category()
        {
            InitializeComponent();
            // One-shot: the Tick re-enables loading and stops the timer, so it fires once per
            // Start.
            _scrollThrottleTimer = new System.Windows.Threading.DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(10)
            };
            _scrollThrottleTimer.Tick += (s, e) => {
                _canScrollTrigger = true;
                _scrollThrottleTimer.Stop();
            };
            this.Loaded += Preview_Category_Loaded;
        }
        private void Preview_Category_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Near the bottom and moving down, the next page is loaded. While a page loads, and for
        /// ten seconds after a load that brought nothing, scrolling loads no more.
        /// </summary>
        private async void ListView_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Fraction of content above the viewport's bottom edge; zero extent gives 0.
            double d = e.ExtentHeight != 0 ? (e.VerticalOffset + e.ViewportHeight) / e.ExtentHeight : 0;
            if (d > 0.9 && e.VerticalChange > 0 && _canScrollTrigger)
            {
                _canScrollTrigger = false;
                // The flag stays false across the await, so scroll events during the load do
                // nothing.
                int count = await DataContext.AsViewModel<PreviewBase>().AddItemsToWallpapers(false);
                if (count == 0)
                {
                    _scrollThrottleTimer.Start();
                }
                else
                {
                    _canScrollTrigger = true;
                }
            }
        }

        private bool IsItemVisible(ListView listView, object item)
        {
            // Returns false when no container exists, as for items whose containers were not
            // generated.
            var container = listView.ItemContainerGenerator.ContainerFromItem(item) as ListViewItem;
            if (container == null)
                return false;

            // 计算该项目相对 ListView 的位置
            Point itemPosition = container.TransformToAncestor(listView)
                .Transform(new Point(0, 0));

            // 判断项是否在 ListView 可见区域内
            Rect itemRect = new Rect(itemPosition, container.RenderSize);
            Rect viewRect = new Rect(0, 0, listView.ActualWidth, listView.ActualHeight);

            // Any overlap counts, so a partly shown item is visible.
            return viewRect.IntersectsWith(itemRect);
        }

        private void Back_Top_Click(object sender, RoutedEventArgs e)
        {
            ScrollToTop();
        }

        private void ScrollToTop()
        {
            var scrollViewer = FindScrollViewer(sv);
            if (scrollViewer != null)
            {
                scrollViewer.ScrollToTop(); // 滚动到顶部
            }
        }

        /// <summary>
        /// Depth-first search returning the first ScrollViewer, including depObj itself.
        /// </summary>
        private ScrollViewer FindScrollViewer(DependencyObject depObj)
        {
            if (depObj is ScrollViewer) return (ScrollViewer)depObj;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                var child = VisualTreeHelper.GetChild(depObj, i);
                var result = FindScrollViewer(child);
                if (result != null) return result;
            }

            return null;
        }
    }
}
