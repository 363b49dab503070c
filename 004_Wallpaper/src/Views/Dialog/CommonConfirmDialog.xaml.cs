/*
 * Code-behind that only loads its XAML layout in the constructor, with no fields, handlers or
 * state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Wallpaper.Models;
using Wallpaper.Tools;
using Wallpaper.ViewModels;
using Wallpaper.Config;
using Wallpaper.Helpers;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// CommonConfirmDialog.xaml 的交互逻辑
    /// </summary>
    public partial class CommonConfirmDialog : UserControl
    {
        public CommonConfirmDialog()
        {
            InitializeComponent();
        }
    }
}
