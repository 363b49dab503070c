/*
 * Drives a scrolling list of clock previews that loads more items as the user nears the bottom.
 * Each scroll change shows or hides a back-to-top button based on the offset. When scrolling down
 * past 90 percent of the content, it awaits the view model's AddItems. If that adds nothing while
 * more than 16 items are listed, a localized toast is shown. The back-to-top button finds the
 * first ScrollViewer at or under sv and scrolls it to the top.
 */
using GalaSoft.MvvmLight.Command;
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
    /// Preview_Clock.xaml 的交互逻辑
    /// </summary>
    public partial class Preview_Clock : UserControl
    {
        public Preview_Clock()
        {
            InitializeComponent();
            Loaded+= Preview_Clock_Loaded;


        }

        private void Preview_Clock_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private async void ListView_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // This is the fraction of content reached by the bottom of the viewport, and a zero
            // extent yields 0 to avoid dividing by zero. Example: offset 900, viewport 200 and
            // extent 1200 give 1100/1200 ≈ 0.92, which is above 0.9 and triggers loading.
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
                // Only downward scrolls load items, so scrolling up near the end never requests
                // more.
                if (e.VerticalChange > 0)
                {
                    int bCount = await DataContext.AsViewModel<Preview_ClockComponent>().AddItems();
                    // The tip needs both an empty batch and a list longer than 16 items, so a
                    // short list that runs out shows no toast.
                    if (bCount==0&& DataContext.AsViewModel<Preview_ClockComponent>().BTItems.Count > 16)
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
        /// Searches the visual tree depth-first and returns the first ScrollViewer found, checking
        /// the node itself before its children, or null if there is none.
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
