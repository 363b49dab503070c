/*
 * Pairs a color text with a brush parsed from it anew on every read of ColorBg, e.g. "#FF0000"
 * gives solid red.
 */
using System.Windows.Media;

namespace Wallpaper.Models
{
    public class TaskBarColorModel
    {
        private string colorText;
        public string ColorText
        {
            get => colorText;
            set => colorText = value;
        }

        public Brush ColorBg => new SolidColorBrush((Color)ColorConverter.ConvertFromString(ColorText));
    }
}
