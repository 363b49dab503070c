/*
 * Holds one clock widget's settings: an identifier, screen position, lock flag, background opacity
 * and colour, font colour, 12-hour and seconds display options, and size template, exposed as
 * plain get/set properties that raise no change notifications.
 */
using Wallpaper.Enums;
using System.Windows;
using System.Windows.Media;

namespace Wallpaper.Models
{
    public class ClockSettingModel
    {
        private string guid;
        public string Guid { get => guid; set => guid = value; }

        private Point clockinitializationpoint;
        public Point ClockInitializationPoint { get => clockinitializationpoint; set => clockinitializationpoint = value; }

        private bool islockclock;
        public bool IsLockcLock { get => islockclock; set => islockclock = value; }

        private double backgroundopacity;
        public double BackgroundOpacity { get => backgroundopacity; set => backgroundopacity = value; }

        /// <summary>
        /// The default background is a dark grey at alpha 128 of 255, about half transparent;
        /// FontColor has no default and stays null until set.
        /// </summary>
        private SolidColorBrush componentbackgroundcolor = new SolidColorBrush(Color.FromArgb(128, 25, 25, 30));
        public SolidColorBrush ComponentBackgroundColor { get => componentbackgroundcolor; set => componentbackgroundcolor = value; }

        private SolidColorBrush fontcolor;
        public SolidColorBrush FontColor { get => fontcolor; set => fontcolor = value; }

        private bool is12hour;
        public bool Is12Hour { get => is12hour; set => is12hour = value; }

        private bool isshowsecond;
        public bool IsShowSecond { get => isshowsecond; set => isshowsecond = value; }


        private ClockSizeType templatesize;
        public ClockSizeType TemplateSize { get => templatesize; set => templatesize = value; }


        public ClockSettingModel()
        {

        }
    }
}
