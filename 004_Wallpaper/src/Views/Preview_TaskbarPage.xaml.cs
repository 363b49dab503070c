/*
 * Code-behind that only builds this page from its XAML; it adds no logic.
 */
using System.Windows.Controls;

namespace Wallpaper.Views
{
    /// <summary>
    /// 任务栏美化页，承载 Preview_Taskbar
    /// </summary>
    public partial class Preview_TaskbarPage : UserControl
    {
        public Preview_TaskbarPage()
        {
            InitializeComponent();
        }
    }
}
