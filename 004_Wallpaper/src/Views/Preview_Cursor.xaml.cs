/*
 * Shows cursor previews in a list that grows on demand while scrolling. A back-to-top button
 * appears once the vertical offset passes 400. A downward scroll past 90 percent of the extent
 * awaits AddItems on the view model. A result of 0 with more than 16 items already listed shows a
 * localized tip. Back_Top_Click reaches the list's ScrollViewer by searching the visual tree from
 * sv.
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
    /// Preview_Cursor.xaml 的交互逻辑
    /// </summary>
    public partial class Preview_Cursor : UserControl
    {
        public Preview_Cursor()
        {
            InitializeComponent();
            Loaded+= Preview_Cursor_Loaded;


        }

        private void Preview_Cursor_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private async void ListView_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Guards against a zero extent, which yields 0 instead of a division by zero. For
            // example, offset 300, viewport 500 and extent 1000 give 0.8, so nothing loads yet.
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
                // Requires downward movement, so the load is not repeated while the user scrolls
                // back up near the bottom.
                if (e.VerticalChange > 0)
                {
                    int bCount = await DataContext.AsViewModel<Preview_CursorViewModel>().AddItems();
                    // AddItems returning 0 means this request added nothing, and the toast appears
                    // only once the list already holds more than 16 items.
                    if (bCount==0&& DataContext.AsViewModel<Preview_CursorViewModel>().BTItems.Count > 16)
                    {
                        Wallpaper.Helpers.ToastHelper.ShowMessage(Wallpaper.Tool.LanguageHelper.GetValue("L_MoreMouseTip"));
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
        /// Recursive depth-first lookup: sv itself is returned if it is a ScrollViewer, otherwise
        /// its descendants are tried in child order until one matches.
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
