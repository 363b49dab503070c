/*
 * Code-behind that only loads the view's XAML layout in the constructor and adds no fields,
 * handlers or state.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// AddingCarouselsTutorial.xaml 的交互逻辑
    /// </summary>
    public partial class AddingCarouselsTutorial : UserControl
    {
        public AddingCarouselsTutorial()
        {
            InitializeComponent();
        }
    }
}
