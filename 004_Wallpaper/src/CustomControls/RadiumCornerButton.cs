/*
 * Button whose default style is looked up by its own type and which exposes a corner radius for
 * that style's template to bind to.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wallpaper.CustomControls
{
    public class RadiumCornerButton : Button
    {
        static RadiumCornerButton()
        {
            // Without this override the control would keep Button's default style and ignore a
            // template written for this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RadiumCornerButton), new FrameworkPropertyMetadata(typeof(RadiumCornerButton)));
        }

        /// <summary>
        /// AffectsRender makes WPF redraw the control whenever the radius changes, and the default
        /// CornerRadius(0) gives square corners.
        /// </summary>
        public static readonly DependencyProperty RadiumCornerProperty =
            DependencyProperty.Register(nameof(RadiumCorner), typeof(CornerRadius), typeof(RadiumCornerButton), new FrameworkPropertyMetadata(new CornerRadius(0), FrameworkPropertyMetadataOptions.AffectsRender));

        public CornerRadius RadiumCorner
        {
            get { return (CornerRadius)GetValue(RadiumCornerProperty); }
            set { SetValue(RadiumCornerProperty, value); }
        }
    }
}
