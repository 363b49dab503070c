using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace SettingClock
{
    /// <summary>
    /// The desktop clock: a time and date face built from ClockModel. Changes to ClockModel show
    /// after SetControl.
    /// </summary>
    public class BaseClock
    {
        private ContentControl control;
        private Border face;
        private TextBlock timeText;
        private TextBlock dateText;
        private DispatcherTimer timer;

        public BaseClockModel ClockModel { get; set; } = new BaseClockModel();

        /// <summary>
        /// Builds the face on first use and returns the same control afterwards. While shown, the
        /// time is refreshed every second on the calling (UI) thread.
        /// </summary>
        public Control GetControl()
        {
            if (control != null)
                return control;

            timeText = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };
            dateText = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };
            var panel = new StackPanel { Margin = new Thickness(16, 8, 16, 8) };
            panel.Children.Add(timeText);
            panel.Children.Add(dateText);
            face = new Border { CornerRadius = new CornerRadius(8), Child = panel };
            control = new ContentControl { Content = face };

            timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            timer.Tick += (sender, e) => ShowTime();
            // Ticks only while the face is shown, so a closed clock window does not keep it alive.
            control.Loaded += (sender, e) => timer.Start();
            control.Unloaded += (sender, e) => timer.Stop();
            SetControl();
            return control;
        }

        /// <summary>
        /// Applies ClockModel to the face. Does nothing before GetControl has built it.
        /// </summary>
        public void SetControl()
        {
            if (control == null)
                return;

            face.Background = new SolidColorBrush(Color.FromArgb((byte)Math.Round(Math.Max(0, Math.Min(1, ClockModel.Opacity)) * 255), 0, 0, 0));
            timeText.Foreground = ClockModel.Foreground;
            dateText.Foreground = ClockModel.Foreground;
            // Big, Medium and Small; any other name draws the medium size.
            var timeSize = ClockModel.UseClockStyle switch
            {
                "Big" => 96d,
                "Small" => 40d,
                _ => 64d,
            };
            timeText.FontSize = timeSize;
            dateText.FontSize = timeSize / 4;
            ShowTime();
        }

        /// <summary>
        /// Puts ClockModel back to the clock's defaults and redraws.
        /// </summary>
        public void DefaultControl()
        {
            ClockModel = new BaseClockModel();
            SetControl();
        }

        private void ShowTime()
        {
            var now = DateTime.Now;
            timeText.Text = ClockModel.Is12H ? now.ToString("hh:mm tt") : now.ToString("HH:mm");
            dateText.Text = now.ToString("yyyy-MM-dd dddd");
        }
    }
}
