/*
 * Code-behind that only builds the desktop tools page from its XAML, with no logic.
 */
using System.Windows.Controls;

namespace Wallpaper.Views
{
    /// <summary>
    /// 桌面工具页
    /// </summary>
    public partial class Preview_DesktopTools : UserControl
    {
        public Preview_DesktopTools()
        {
            InitializeComponent();
        }
    }
}
