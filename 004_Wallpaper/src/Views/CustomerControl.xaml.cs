/*
 * Code-behind that only builds this settings page from its XAML; it adds no logic of its own.
 */
using System.Windows.Controls;

namespace Wallpaper.Views
{
    /// <summary>
    /// 设置页的客服页
    /// </summary>
    public partial class CustomerControl : UserControl
    {
        public CustomerControl()
        {
            InitializeComponent();
        }
    }
}
