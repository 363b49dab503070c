using System.Windows;
using System.Windows.Input;

namespace Wallpaper.Views
{
    public static partial class ScrollHelperListBox
    {
        /// <summary>
        /// Scrolls the list's own ScrollViewer by the wheel, even when an element inside it has
        /// taken the wheel, and marks the wheel handled.
        /// </summary>
        private static void ListBox_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollViewer = GetScrollViewer((DependencyObject)sender);
            if (scrollViewer == null)
            {
                return;
            }
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }
    }
}
