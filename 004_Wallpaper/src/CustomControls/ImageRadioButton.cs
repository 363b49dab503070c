/*
 * Radio button defined together with a XAML part that InitializeComponent loads, adding an image
 * property that the XAML can bind to.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Wallpaper.CustomControls
{
    /// <summary>
    /// ImageRadioButton.xaml 的交互逻辑
    /// </summary>
    public partial class ImageRadioButton : RadioButton
    {
        public ImageRadioButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The image defaults to null, so nothing is shown until BackGroundImage is set.
        /// </summary>
        public static readonly DependencyProperty BackGroundImageProperty =
            DependencyProperty.Register("BackGroundImage", typeof(ImageSource), typeof(ImageRadioButton), new PropertyMetadata(null));

        public ImageSource BackGroundImage
        {
            get { return (ImageSource)GetValue(BackGroundImageProperty); }
            set { SetValue(BackGroundImageProperty, value); }
        }
    }
}
