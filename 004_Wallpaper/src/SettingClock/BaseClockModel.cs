using System.Windows.Media;

namespace SettingClock
{
    /// <summary>
    /// What a clock is drawn with. ClockSettingModel keeps the same values per clock GUID.
    /// </summary>
    public class BaseClockModel
    {
        /// <summary>
        /// Opacity of the clock's background, a fraction from 0 to 1.
        /// </summary>
        public double Opacity { get; set; } = 0.5;

        public SolidColorBrush Foreground { get; set; } = new SolidColorBrush(Colors.White);

        public bool Is12H { get; set; }

        /// <summary>
        /// Name of a Wallpaper.Enums.ClockSizeType member: Medium, Big or Small.
        /// </summary>
        public string UseClockStyle { get; set; } = "Medium";
    }
}
