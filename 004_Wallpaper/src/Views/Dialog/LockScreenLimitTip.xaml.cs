/*
 * Code-behind that only loads its XAML layout in the constructor; the class declares no fields,
 * handlers or state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Interop;
using Wallpaper.Config;
using Wallpaper.Helpers;
using Wallpaper.Models;
using Wallpaper.Tools;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// LockScreenLimitTip.xaml 的交互逻辑
    /// </summary>
    public partial class LockScreenLimitTip : UserControl
    {
        public LockScreenLimitTip()
        {
            InitializeComponent();
        }
    }
}
