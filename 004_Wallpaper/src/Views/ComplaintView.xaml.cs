using System.Windows.Controls;

namespace Wallpaper.Views
{
    /// <summary>
    /// 设置页的投诉页: the complaint form of ComplaintsViewModel, the one ComplaintWindow shows too.
    /// </summary>
    public partial class ComplaintView : UserControl
    {
        public ComplaintView()
        {
            InitializeComponent();
        }
    }
}
