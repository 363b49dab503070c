/*
 * Code-behind that only loads its XAML layout and keeps no fields, handlers or state.
 */
using System.Windows;
using System.Windows.Controls;
using Wallpaper.Config;
using Wallpaper.ViewModels;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// LoginView.xaml 的交互逻辑
    /// </summary>
    public partial class LoginView : UserControl
    {
        public LoginView()
        {
            InitializeComponent();
        }
    }
}
