/*
 * Code-behind that only builds this page from its XAML; it has no logic.
 */
using System.Windows.Controls;

namespace Wallpaper.Views
{
    /// <summary>
    /// 鼠标美化页（指针、轨迹、点击特效）
    /// </summary>
    public partial class Preview_Mouse : UserControl
    {
        public Preview_Mouse()
        {
            InitializeComponent();
        }
    }
}
