// Stand-in for HandyControl's Dialog: shows a content over the dialog host that registered a
// token (hc:Dialog.Token="Main" on a Panel), or in a small window when no host has that token.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using HandyControl.Interactivity;

namespace HandyControl.Controls
{
    public class Dialog : ContentControl
    {
        private static readonly Dictionary<string, WeakReference<Panel>> Hosts = new Dictionary<string, WeakReference<Panel>>();

        public static readonly DependencyProperty TokenProperty = DependencyProperty.RegisterAttached(
            "Token", typeof(string), typeof(Dialog), new PropertyMetadata(null, OnTokenChanged));

        public static void SetToken(DependencyObject element, string value) => element.SetValue(TokenProperty, value);

        public static string GetToken(DependencyObject element) => (string)element.GetValue(TokenProperty);

        private static void OnTokenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Panel panel && e.NewValue is string token && !string.IsNullOrEmpty(token))
            {
                Hosts[token] = new WeakReference<Panel>(panel);
            }
        }

        private Panel _host;
        private Window _window;

        public Dialog()
        {
            // A dimmed layer over the host that takes the clicks, with the content in its middle.
            var presenter = new FrameworkElementFactory(typeof(ContentPresenter));
            presenter.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            presenter.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            var layer = new FrameworkElementFactory(typeof(Border));
            layer.SetValue(Border.BackgroundProperty, new SolidColorBrush(Color.FromArgb(0x80, 0, 0, 0)));
            layer.AppendChild(presenter);
            Template = new ControlTemplate(typeof(Dialog)) { VisualTree = layer };
            CommandBindings.Add(new CommandBinding(ControlCommands.Close, (sender, e) => Close()));
        }

        public bool IsClosed { get; private set; }

        internal event EventHandler Closed;

        public static Dialog Show<T>(string token = "") where T : new() => Show(new T(), token);

        public static Dialog Show(object content, string token = "")
        {
            var dialog = new Dialog { Content = content };
            Panel host = null;
            // HandyControl's Dialog first closes a dialog already open on the same token; this
            // stub does not, so a second Show with that token stacks another dialog on top.
            if (!string.IsNullOrEmpty(token) && Hosts.TryGetValue(token, out var reference))
            {
                reference.TryGetTarget(out host);
            }
            if (host != null)
            {
                // Spans every row and column of the host, on top of what it holds.
                Grid.SetRowSpan(dialog, int.MaxValue);
                Grid.SetColumnSpan(dialog, int.MaxValue);
                Panel.SetZIndex(dialog, int.MaxValue);
                dialog._host = host;
                host.Children.Add(dialog);
            }
            else
            {
                // With no registered host, HandyControl places the dialog over the active window's
                // adorner layer; this stub opens a separate borderless window owned by the active
                // window instead.
                var owner = Application.Current?.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive);
                dialog._window = new Window
                {
                    Content = dialog,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    WindowStyle = WindowStyle.None,
                    ResizeMode = ResizeMode.NoResize,
                    ShowInTaskbar = false,
                    Owner = owner,
                    WindowStartupLocation = owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen
                };
                dialog._window.Closed += (sender, e) => dialog.Close();
                dialog._window.Show();
            }
            return dialog;
        }

        internal void Close()
        {
            if (IsClosed)
                return;
            IsClosed = true;
            _host?.Children.Remove(this);
            _host = null;
            var window = _window;
            _window = null;
            window?.Close();
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}
