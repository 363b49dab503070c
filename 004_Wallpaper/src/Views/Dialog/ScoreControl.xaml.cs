/*
 * Code-behind that only loads the control's XAML; it holds no rating or closing logic itself.
 */
using System.Windows.Controls;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// ScoreControl.xaml 的交互逻辑：评分弹窗，ScoreViewModel 给出结果并关闭
    /// </summary>
    public partial class ScoreControl : UserControl
    {
        public ScoreControl()
        {
            InitializeComponent();
        }
    }
}
