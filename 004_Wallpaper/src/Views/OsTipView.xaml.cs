/*
 * Code-behind for a Border-based tip view whose constructor only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using Wallpaper.Helpers;
using Wallpaper.Models;
using Wallpaper.Tools;

namespace Wallpaper.Views
{
    /// <summary>
    /// OsTipView.xaml 的交互逻辑
    /// </summary>
    public partial class OsTipView : Border
    {
        public OsTipView()
        {
            InitializeComponent();
        }
    }
}
