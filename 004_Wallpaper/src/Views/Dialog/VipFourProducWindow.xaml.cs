/*
 * Code-behind that only loads this window's XAML; it adds no behaviour of its own.
 */
using System.Windows;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// VipFourProducWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VipFourProducWindow : Window
    {
        public VipFourProducWindow()
        {
            InitializeComponent();
        }
    }
}
