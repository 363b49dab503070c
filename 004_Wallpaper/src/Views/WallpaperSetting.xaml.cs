using System.Windows;
using System.Windows.Controls;

namespace Wallpaper.Views
{
    /// <summary>
    /// WallpaperSetting.xaml 的交互逻辑
    /// </summary>
    public partial class WallpaperSetting : UserControl
    {
        public WallpaperSetting()
        {
            // Loads WallpaperSetting.xaml: the switches of the Locator's ConfigViewModel.
            InitializeComponent();
        }
    }
}
