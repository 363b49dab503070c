/*
 * Lists taskbar-style file explorer previews and fetches further items when the user scrolls close
 * to the end. On every scroll change the back-to-top button is toggled at an offset of 400. A
 * downward move beyond 90 percent of the content awaits the view model's AddItems. An empty batch
 * with more than 16 items present shows a localized toast. Scrolling to the top goes through the
 * first ScrollViewer found under sv.
 */
using System;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Wallpaper.Helpers;
using Wallpaper.Models;
using Wallpaper.Tools;
using Wallpaper.ViewModels;

namespace Wallpaper.Views
{
    /// <summary>
    /// Preview_FileExplorer.xaml 的交互逻辑
    /// </summary>
    public partial class Preview_FileExplorer : UserControl
    {
        public Preview_FileExplorer()
        {
            InitializeComponent();
            Loaded+= Preview_FileExplorer_Loaded;


        }

        private void Preview_FileExplorer_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private async void ListView_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Measures how far the bottom of the viewport has reached, with a zero extent mapped
            // to 0. Example: offset 1500, viewport 400 and extent 2000 give 0.95, which exceeds
            // 0.9 and loads more.
            var percent = e.ExtentHeight == 0 ? 0 : (e.VerticalOffset + e.ViewportHeight) / e.ExtentHeight;

            if (e.VerticalOffset > 400 || e.ViewportHeight > int.MaxValue)
            {
                btBack_Top_Click.Visibility = Visibility.Visible;
                
            }
            else
            {
                btBack_Top_Click.Visibility = Visibility.Hidden;
                
            }
            if (percent > 0.9)
            {
                // Only positive vertical change counts, so scrolling upward inside the last 10
                // percent does not load.
                if (e.VerticalChange > 0)
                {
                    int bCount = await DataContext.AsViewModel<Preview_FileExplorerViewModel>().AddItems();
                    // An empty batch alone is not enough; the list must also hold more than 16
                    // items before the tip is shown.
                    if (bCount==0&& DataContext.AsViewModel<Preview_FileExplorerViewModel>().BTItems.Count > 16)
                    {
                        Wallpaper.Helpers.ToastHelper.ShowMessage(Wallpaper.Tool.LanguageHelper.GetValue("L_MoreTaskBarTip"));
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
            if (scrollViewer != null)
            {
                scrollViewer.ScrollToTop();
            }
        }

        /// <summary>
        /// Walks the visual tree depth-first and returns the first ScrollViewer met, or null when
        /// the subtree has none, in which case ScrollToTop does nothing.
        /// </summary>
        private ScrollViewer FindScrollViewer(DependencyObject depObj)
        {
            if (depObj is ScrollViewer scrollViewer)
            {
                return scrollViewer;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                ScrollViewer foundScrollViewer = FindScrollViewer(child);
                if (foundScrollViewer != null)
                {
                    return foundScrollViewer;
                }
            }

            return null;
        }
    }
}
