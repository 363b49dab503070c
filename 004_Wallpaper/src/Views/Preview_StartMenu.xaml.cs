/*
 * Code-behind for a start-menu preview list that loads more items as the user nears the bottom and
 * offers a back-to-top button. The scroll handler measures how far down the viewport reaches and
 * shows the button once the offset passes 400. On a downward scroll past 90% it asks the view
 * model, taken from DataContext, to append items. Clicking the button finds the first ScrollViewer
 * inside sv by a depth-first search of the visual tree and scrolls it to the top.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Wallpaper.Tool;
using Wallpaper.Tools;
using Wallpaper.ViewModels;

namespace Wallpaper.Views
{
    /// <summary>
    /// Preview_StartMenu.xaml 的交互逻辑
    /// </summary>
    public partial class Preview_StartMenu : UserControl
    {
        public Preview_StartMenu()
        {
            InitializeComponent();
            this.Loaded += Preview_StartMenu_Loaded;
        }

        private void Preview_StartMenu_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private async void ListView_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Fraction of the content reached by the bottom of the viewport. For example, offset
            // 900, viewport 200 and extent 1200 give 1100 / 1200 ≈ 0.917, which passes the 0.9
            // threshold. An empty extent yields 0 instead of dividing by zero.
            double percent = e.ExtentHeight == 0 ? 0 : (e.VerticalOffset + e.ViewportHeight) / e.ExtentHeight;
            if (e.VerticalOffset > 400 || e.ViewportHeight > int.MaxValue)
            {
                this.btBack_Top_Click.Visibility = Visibility.Visible;
            }
            else
            {
                this.btBack_Top_Click.Visibility = Visibility.Collapsed;
            }
            if (percent > 0.9)
            {
                // Only downward movement requests more items, so scrolling up or an event with no
                // vertical change does not load another page.
                if (e.VerticalChange > 0)
                {
                    var viewModel = this.DataContext.AsViewModel<Preview_StartMenuViewModel>();
                    // The handler is async void, so it yields here, and later scroll events can
                    // start further AddItems calls before this one finishes.
                    int count = await viewModel.AddItems();
                    // A zero count means nothing new was added; the toast appears only when the
                    // list already holds more than 16 items.
                    if (count == 0 && viewModel.BTItems.Count > 16)
                    {
                        Wallpaper.Helpers.ToastHelper.ShowMessage(LanguageHelper.GetValue("L_MoreMouseTip"));
                    }
                }
            }
        }
        private void Back_Top_Click(object sender, RoutedEventArgs e)
        {
            ScrollToTop();
        }
        private void ScrollToTop()
        {
            var scrollViewer = FindScrollViewer(sv);
            scrollViewer?.ScrollToTop();
        }
        /// <summary>
        /// Searches depth-first in child order: it returns depObj itself if it is a ScrollViewer,
        /// otherwise the first match among its descendants, or null when there is none.
        /// </summary>
        private ScrollViewer FindScrollViewer(DependencyObject depObj)
        {
            if (depObj is ScrollViewer) return depObj as ScrollViewer;
            //对子元素进行递归遍历，查找ScrollViewer
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                ScrollViewer result = (FindScrollViewer(child));
                if (result != null) return result;
            }
            return null;
        }
    }
}
