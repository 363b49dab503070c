/*
 * Code-behind that only loads its XAML layout and holds no state or handlers.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// CustomerService.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerService : UserControl
    {
        public CustomerService()
        {
            InitializeComponent();
        }
    }
}
