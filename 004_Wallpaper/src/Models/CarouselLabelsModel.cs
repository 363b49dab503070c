using System.ComponentModel;
using System.Windows.Media;

namespace Wallpaper.Models
{
    /// <summary>
    /// A category label of the carousel; the user picks the categories it plays from. PropertyChanged.Fody
    /// raises the changes of its properties.
    /// </summary>
    public class CarouselLabelsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The category name, as the catalogue and the saved subscription hold it.
        /// </summary>
        public string Title { get; set; }

        public bool IsSelect { get; set; }

        public ImageSource BackgroundBrush { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
