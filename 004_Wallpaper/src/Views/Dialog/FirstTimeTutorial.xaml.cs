/*
 * Code-behind that loads its XAML layout. It also declares a static HandyControl Dialog field that
 * every instance shares.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// FirstTimeTutorial.xaml 的交互逻辑
    /// </summary>
    public partial class FirstTimeTutorial : UserControl
    {
        static HandyControl.Controls.Dialog dialog;
        public FirstTimeTutorial()
        {
            InitializeComponent();
        }
    }
}
