/*
 * Displays icon previews in a list that requests more items on demand. Scroll changes toggle the
 * back-to-top button once the offset passes 400. A downward scroll beyond 90 percent of the
 * content awaits AddItems on the view model. If nothing is added while more than 16 items are
 * shown, a localized toast appears. The back-to-top action locates the ScrollViewer under sv and
 * scrolls it up.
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
    /// Preview_Icon.xaml 的交互逻辑
    /// </summary>
    public partial class Preview_Icon : UserControl
    {
        public Preview_Icon()
        {
            InitializeComponent();
            Loaded+= Preview_Icon_Loaded;


        }

        private void Preview_Icon_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private async void ListView_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Avoids dividing by zero when the extent is empty. For example, offset 0, viewport
            // 600 and extent 600 give 1.0, but nothing loads unless the scroll also moved down.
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
                // Restricting loading to downward scrolls keeps upward movement near the end from
                // requesting new items.
                if (e.VerticalChange > 0)
                {
                    int bCount = await DataContext.AsViewModel<Preview_IconViewModel>().AddItems();
                    // The toast needs a zero result from AddItems and more than 16 listed items,
                    // so a short list that stops growing stays silent.
                    if (bCount==0&& DataContext.AsViewModel<Preview_IconViewModel>().BTItems.Count > 16)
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
        /// Checks the node first, then recurses through its children in order, returning the first
        /// ScrollViewer found or null if none exists.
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
