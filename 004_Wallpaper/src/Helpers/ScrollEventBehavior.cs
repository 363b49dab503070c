/*
 * Attached boolean property that, when set to true on a ListBox, hooks its PreviewMouseWheel. Each
 * wheel movement is then re-raised as a MouseWheel event on the ListBox found by walking up the
 * visual tree. Setting it to false unhooks the handler; on other element types the value is stored
 * but has no effect.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Wallpaper.Helpers
{
    public static class ScrollEventBehavior
    {
        public static readonly DependencyProperty AttachScrollEventProperty =
            DependencyProperty.RegisterAttached("AttachScrollEvent", typeof(bool), typeof(ScrollEventBehavior), new PropertyMetadata(false, OnAttachScrollEventChanged));

        public static bool GetAttachScrollEvent(DependencyObject obj)
        {
            return (bool)obj.GetValue(AttachScrollEventProperty);
        }

        public static void SetAttachScrollEvent(DependencyObject obj, bool value)
        {
            obj.SetValue(AttachScrollEventProperty, value);
        }

        private static void OnAttachScrollEventChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ListBox listBox && e.NewValue is bool value)
            {
                // The callback runs only on a real value change, so repeated true assignments do
                // not stack handlers.
                if (value)
                {
                    // 附加事件
                    listBox.PreviewMouseWheel += ListBox_PreviewMouseWheel;
                }
                else
                {
                    // 移除事件
                    listBox.PreviewMouseWheel -= ListBox_PreviewMouseWheel;
                }
            }
        }

        private static void ListBox_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (!(sender is ListBox currentListBox))
                return;

            ListBox topLevelListBox = FindTopLevelListBox(currentListBox);

            if (topLevelListBox != null)
            {
                // The copy keeps the original device, timestamp and delta and reports the inner
                // list box as Source; the original event is not marked handled, so it also
                // continues its own route.
                MouseWheelEventArgs newEventArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                {
                    RoutedEvent = UIElement.MouseWheelEvent,
                    Source = currentListBox
                };

                topLevelListBox.RaiseEvent(newEventArgs);
            }
        }

        private static ListBox FindTopLevelListBox(DependencyObject currentListBox)
        {
            // The walk stops at the first ListBox, and that test includes the starting element, so
            // when called with a ListBox it returns that same list box.
            while (currentListBox != null && !(currentListBox is ListBox))
            {
                currentListBox = VisualTreeHelper.GetParent(currentListBox);
            }
            return currentListBox as ListBox;
        }
    }
}
