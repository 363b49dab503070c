/*
 * Toggle button whose template must supply a Border named "Bound". When the template is applied,
 * that border gets a 2-pixel red outline if IsSelectButton is true, or a transparent zero-width
 * one otherwise. ToggleBackGroundImage defaults to an image packaged in the Wallpaper assembly, so
 * the template can show a picture before any image is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Wallpaper.CustomControls
{
    [TemplatePart(Name = Bounding, Type = typeof(Border))]
    public class BackgroundImageButton : ToggleButton
    {
        /// <summary>
        /// The default is one BitmapImage built when the class loads, so every instance that leaves
        /// the property unset uses that same image object.
        /// </summary>
        public static readonly DependencyProperty ToggleBackGroundImageProperty =
            DependencyProperty.Register(nameof(ToggleBackGroundImage),
                typeof(ImageSource),
                typeof(BackgroundImageButton),
                new PropertyMetadata(new BitmapImage(new Uri("pack://application:,,,/Wallpaper;component/Images/动漫@2x.png", UriKind.Absolute)))
                );

        public static readonly DependencyProperty IsSelectButtonProperty =
            DependencyProperty.Register(nameof(IsSelectButton), typeof(bool), typeof(BackgroundImageButton), new PropertyMetadata(null));
        private const string Bounding = "Bound";
        private Border _border;

        public ImageSource ToggleBackGroundImage
        {
            get { return (ImageSource)GetValue(ToggleBackGroundImageProperty); }
            set { SetValue(ToggleBackGroundImageProperty, value); }
        }
        public bool IsSelectButton
        {
            get
            {
                return (bool)GetValue(IsSelectButtonProperty);
            }
            set { SetValue(IsSelectButtonProperty, value); }
        }

        static BackgroundImageButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BackgroundImageButton), new FrameworkPropertyMetadata(typeof(BackgroundImageButton)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The `as` cast returns null if the template's "Bound" element is missing or is not a
            // Border.
            _border = GetTemplateChild(Bounding) as Border;
            // The outline is chosen only here, when the template is applied, so a later change to
            // IsSelectButton does not restyle the border through this method.
            if (IsSelectButton)
            {
                _border.BorderBrush = new SolidColorBrush(Colors.Red);
                _border.BorderThickness = new Thickness(2);
            }
            else
            {
                _border.BorderBrush = new SolidColorBrush(Colors.Transparent);
                _border.BorderThickness = new Thickness(0);
            }

        }
    }
}
