/*
 * Rounded-corner button that adds two images, one meant for the normal state and one for mouse
 * hover, for its own default style to switch between. Its static constructor points the style
 * lookup at this type, so it does not reuse the base button's template.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Wallpaper.CustomControls
{
    public class RadiumCornerHoverImageButton : RadiumCornerButton
    {
        static RadiumCornerHoverImageButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RadiumCornerHoverImageButton), new FrameworkPropertyMetadata(typeof(RadiumCornerHoverImageButton)));
        }

        /// <summary>
        /// Both image properties default to the same packaged image. Hovering therefore shows no
        /// change until at least one of the two images is set.
        /// </summary>
        public static readonly DependencyProperty UnhoverImageProperty =
            DependencyProperty.Register(nameof(UnhoverImage),
                typeof(ImageSource),
                typeof(RadiumCornerHoverImageButton),
                new PropertyMetadata(new BitmapImage(new Uri("pack://application:,,,/Wallpaper;component/Images/动漫@2x.png", UriKind.Absolute)))
                );

        /// <summary>
        /// Each default BitmapImage is created once, when the class loads, and is shared by all
        /// instances that leave the property unset.
        /// </summary>
        public static readonly DependencyProperty HoverImageProperty =
            DependencyProperty.Register(nameof(HoverImage),
                typeof(ImageSource),
                typeof(RadiumCornerHoverImageButton),
                new PropertyMetadata(new BitmapImage(new Uri("pack://application:,,,/Wallpaper;component/Images/动漫@2x.png", UriKind.Absolute)))
                );

        public ImageSource UnhoverImage
        {
            get { return (ImageSource)GetValue(UnhoverImageProperty); }
            set { SetValue(UnhoverImageProperty, value); }
        }

        public ImageSource HoverImage
        {
            get { return (ImageSource)GetValue(HoverImageProperty); }
            set { SetValue(HoverImageProperty, value); }
        }
    }
}
