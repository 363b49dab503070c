// Stand-in for HandyControl's Growl: InfoGlobal shows a short notice in a small window at the
// bottom right of the work area, and closes it after a few seconds.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace HandyControl.Controls
{
    public static class Growl
    {
        public static void InfoGlobal(string message)
        {
            // Each call opens its own window at the same corner, so several notices overlap,
            // whereas HandyControl's Growl stacks them in one panel.
            var window = new Window
            {
                Content = new Border
                {
                    Padding = new Thickness(16, 10, 16, 10),
                    Background = new SolidColorBrush(Color.FromArgb(0xE6, 0x20, 0x20, 0x20)),
                    Child = new TextBlock { Text = message, Foreground = Brushes.White, TextWrapping = TextWrapping.Wrap, MaxWidth = 320 }
                },
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                ShowActivated = false,
                Topmost = true
            };
            window.Loaded += (sender, e) =>
            {
                var area = SystemParameters.WorkArea;
                window.Left = area.Right - window.ActualWidth - 16;
                window.Top = area.Bottom - window.ActualHeight - 16;
            };
            var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3) };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                window.Close();
            };
            window.Show();
            timer.Start();
        }
    }
}
