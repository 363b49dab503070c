/*
 * Code-behind for a close-button user control that only loads its XAML layout and has no behavior
 * of its own.
 */
using Wallpaper.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace Wallpaper.Views.Task360.CtrlFolder
{
    /// <summary>
    /// CloseBtnControl.xaml 的交互逻辑
    /// </summary>
    public partial class CloseBtnControl : UserControl
    {
        public CloseBtnControl()
        {
            InitializeComponent();
        }
    }
}
