/*
 * Attached properties that reroute mouse-wheel input and scroll positions between nested WPF
 * controls. Each property's change callback subscribes or unsubscribes handlers on the element it
 * is set on, so setting the property in XAML is the only setup needed. ScrollEventBehavior
 * re-raises the wheel as MouseWheel on a ListView found by walking up the tree.
 * ScrollViewerBehavior marks the preview wheel handled and re-raises it as a bubbling MouseWheel.
 * ScrollSyncBehavior copies a ListView's inner vertical offset to the nearest enclosing
 * ScrollViewer once the ListView has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Wallpaper.Views
{
    public static class ScrollEventBehavior
    {
        public static readonly DependencyProperty AttachScrollEventProperty =
            DependencyProperty.RegisterAttached("AttachScrollEvent", typeof(bool), typeof(ScrollEventBehavior),
                new PropertyMetadata(false, OnAttachScrollEventChanged));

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
            // Only ListView targets react: true subscribes the handler and false unsubscribes it;
            // other element types are ignored.
            if (d is ListView listBox && e.NewValue is bool attach)
            {
                if (attach)
                {
                    listBox.PreviewMouseWheel += ListBox_PreviewMouseWheel;
                }
                else
                {
                    listBox.PreviewMouseWheel -= ListBox_PreviewMouseWheel;
                }
            }
        }

        private static void ListBox_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var innerListBox = sender as ListView;

            // Find the top-level ListBox
            var outerListBox = FindTopLevelListBox(innerListBox);

            if (outerListBox != null)
            {
                // Create a new MouseWheel event and raise it for the outer ListBox
                var wheelArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                {
                    RoutedEvent = Mouse.MouseWheelEvent,
                    Source = innerListBox
                };
                outerListBox.RaiseEvent(wheelArg);
            }
        }

        private static ListView FindTopLevelListBox(DependencyObject currentListBox)
        {
            // Walks up the parents until it reaches a ListView or the tree root; returns null when
            // no ListView is found.
            while (currentListBox != null && !(currentListBox is ListView))
            {
                currentListBox = System.Windows.Media.VisualTreeHelper.GetParent(currentListBox);
            }

            return currentListBox as ListView;
        }
    }


    public static partial class ScrollHelperListBox
    {
        public static readonly DependencyProperty EnableScrollHandlingProperty =
        DependencyProperty.RegisterAttached("EnableScrollHandling", typeof(bool), typeof(ScrollHelperListBox), new PropertyMetadata(false, OnEnableScrollHandlingChanged));

        public static bool GetEnableScrollHandling(DependencyObject obj)
        {
            return (bool)obj.GetValue(EnableScrollHandlingProperty);
        }

        public static void SetEnableScrollHandling(DependencyObject obj, bool value)
        {
            obj.SetValue(EnableScrollHandlingProperty, value);
        }

        private static void OnEnableScrollHandlingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // handledEventsToo: true makes the handler run even after an inner element marks the
            // preview wheel handled. Any non-true value on a ListView, including false, removes
            // the handler; a new delegate to the same static method compares equal, so it removes
            // the one added earlier.
            if (d is ListView listView && e.NewValue is bool && (bool)e.NewValue)
            {
                listView.AddHandler(ListView.PreviewMouseWheelEvent, new MouseWheelEventHandler(ListBox_PreviewMouseWheel), handledEventsToo: true);
            }
            else if (d is ListView removedListView)
            {
                // Handle the case where the attached property is turned off.
                removedListView.RemoveHandler(ListView.PreviewMouseWheelEvent, new MouseWheelEventHandler(ListBox_PreviewMouseWheel));
            }
        }

        private static ScrollViewer GetScrollViewer(DependencyObject depObj)
        {
            // Depth-first search: the object itself is checked first, then each child in order,
            // returning the first ScrollViewer found or null.
            if (depObj is ScrollViewer) return depObj as ScrollViewer;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                var child = VisualTreeHelper.GetChild(depObj, i);

                var result = GetScrollViewer(child);
                if (result != null) return result;
            }
            return null;
        }
    }


    public static class ScrollViewerBehavior
    {
        public static readonly DependencyProperty BubbleScrollProperty =
      DependencyProperty.RegisterAttached(
          "BubbleScroll",
          typeof(bool),
          typeof(ScrollViewerBehavior),
          new PropertyMetadata(false, OnBubbleScrollChanged));

        public static bool GetBubbleScroll(DependencyObject obj)
        {
            return (bool)obj.GetValue(BubbleScrollProperty);
        }

        public static void SetBubbleScroll(DependencyObject obj, bool value)
        {
            obj.SetValue(BubbleScrollProperty, value);
        }

        private static void OnBubbleScrollChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is UIElement element)
            {
                if ((bool)e.NewValue)
                {
                    element.PreviewMouseWheel += OnPreviewMouseWheel;
                }
                else
                {
                    element.PreviewMouseWheel -= OnPreviewMouseWheel;
                }
            }
        }

        private static void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The Handled check skips wheel input that something earlier already consumed. Marking
            // the preview handled also suppresses the paired MouseWheel, so inner ScrollViewers do
            // not scroll. The re-raised MouseWheel then starts at sender and bubbles only to its
            // ancestors.
            if (!e.Handled)
            {
                e.Handled = true;
                var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                {
                    RoutedEvent = UIElement.MouseWheelEvent
                };
                ((UIElement)sender).RaiseEvent(eventArg);
            }
        }
    }


    public class ScrollSyncBehavior
    {
        public static readonly DependencyProperty EnableSyncProperty =
            DependencyProperty.RegisterAttached("EnableSync", typeof(bool), typeof(ScrollSyncBehavior), new PropertyMetadata(false, OnEnableSync));

        public static bool GetEnableSync(DependencyObject obj) =>
            (bool)obj.GetValue(EnableSyncProperty);

        public static void SetEnableSync(DependencyObject obj, bool value) =>
            obj.SetValue(EnableSyncProperty, value);

        private static void OnEnableSync(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The wiring waits for Loaded because the template ScrollViewer and the visual parents
            // exist only once the ListView is in the tree.
            if (d is ListView listView && e.NewValue is bool && (bool)e.NewValue)
            {
                listView.Loaded += (s, args) =>
                {
                    // innerScrollViewer is the first ScrollViewer below the ListView, and
                    // outerScrollViewer is the nearest ScrollViewer above it; if either is
                    // missing, nothing is hooked.
                    var innerScrollViewer = FindVisualChild<ScrollViewer>(listView);
                    var outerScrollViewer = FindParentScrollViewer(listView);
                    if (innerScrollViewer != null && outerScrollViewer != null)
                    {
                        innerScrollViewer.ScrollChanged += (sender, scrollArgs) =>
                        {
                            // Only the vertical offset is copied: when the inner list reaches
                            // offset 300, the outer viewer is moved to 300 as well.
                            outerScrollViewer.ScrollToVerticalOffset(scrollArgs.VerticalOffset);
                        };
                    }
                };
            }
        }

        private static ScrollViewer FindParentScrollViewer(DependencyObject obj)
        {
            while (obj != null)
            {
                if (obj is ScrollViewer viewer)
                    return viewer;
                obj = VisualTreeHelper.GetParent(obj);
            }
            return null;
        }

        private static T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            // Depth-first: a matching child is returned before its own children are searched; a
            // null input or no match gives null.
            if (obj == null) return null;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                var child = VisualTreeHelper.GetChild(obj, i);
                if (child is T tChild) return tChild;
                var childOfChild = FindVisualChild<T>(child);
                if (childOfChild != null) return childOfChild;
            }
            return null;
        }
    }
}
