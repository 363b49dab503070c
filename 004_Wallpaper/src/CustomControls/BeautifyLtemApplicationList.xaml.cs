/*
 * Code-behind for a WPF user control whose constructor only builds the content declared in its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wallpaper.CustomControls
{
    /// <summary>
    /// BeautifyLtemApplicationList.xaml 的交互逻辑
    /// </summary>
    public partial class BeautifyLtemApplicationList : UserControl
    {
        public BeautifyLtemApplicationList()
        {
            // Loads the XAML markup; without this call the control shows no content.
            InitializeComponent();
        }
    }
}
