/*
 * Code-behind for a top-level Window, not a UserControl, that only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// MicrosoftVipView.xaml 的交互逻辑
    /// </summary>
    public partial class MicrosoftVipView : Window
    {
        public MicrosoftVipView()
        {
            InitializeComponent();
        }
    }
}
