// Stand-in for HandyControl's Tag: shows its content with a close button that raises Closed.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace HandyControl.Controls
{
    public class Tag : ContentControl
    {
        public static readonly RoutedEvent ClosedEvent = EventManager.RegisterRoutedEvent(
            "Closed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Tag));

        public event RoutedEventHandler Closed
        {
            add => AddHandler(ClosedEvent, value);
            remove => RemoveHandler(ClosedEvent, value);
        }

        public Tag()
        {
            var panel = new FrameworkElementFactory(typeof(DockPanel));
            var close = new FrameworkElementFactory(typeof(Button));
            close.SetValue(DockPanel.DockProperty, Dock.Right);
            close.SetValue(ContentProperty, "×");
            // Clicking × only raises Closed, and the tag stays in place unless a handler removes
            // it. Unlike HandyControl's Tag, there is no ShowCloseButton to hide the button.
            close.AddHandler(Button.ClickEvent, new RoutedEventHandler((sender, e) => RaiseEvent(new RoutedEventArgs(ClosedEvent, this))));
            panel.AppendChild(close);
            panel.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BorderBrushProperty, Brushes.Gray);
            border.SetValue(Border.BorderThicknessProperty, new Thickness(1));
            border.SetValue(Border.PaddingProperty, new Thickness(4, 2, 4, 2));
            border.AppendChild(panel);
            Template = new ControlTemplate(typeof(Tag)) { VisualTree = border };
        }
    }
}
