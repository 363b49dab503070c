/*
 * Although the name says Control, this type is a Window; its code-behind only loads the XAML.
 */
using System.Windows;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// VipThreeProductControl.xaml 的交互逻辑
    /// </summary>
    public partial class VipThreeProductControl : Window
    {
        public VipThreeProductControl()
        {
            InitializeComponent();
        }
    }
}
