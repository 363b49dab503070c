/*
 * Window code-behind that builds its XAML content in the constructor and shuts the window whenever
 * the CloseButton_Click handler runs.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wallpaper.Views.Task360
{
    /// <summary>
    /// TaskVipView.xaml 的交互逻辑
    /// </summary>
    public partial class TaskVipView : Window
    {
        public TaskVipView()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
