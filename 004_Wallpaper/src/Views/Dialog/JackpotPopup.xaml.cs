/*
 * Code-behind for the JackpotPoPup view, which loads its XAML layout in the constructor and keeps
 * no state of its own.
 */
using Torlavex.Analysis;
using System.Windows;
using System.Windows.Controls;
using Wallpaper.Config;
using Wallpaper.ViewModels;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// JackpotPopup.xaml 的交互逻辑
    /// </summary>
    public partial class JackpotPoPup : UserControl
    {
        public JackpotPoPup()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
