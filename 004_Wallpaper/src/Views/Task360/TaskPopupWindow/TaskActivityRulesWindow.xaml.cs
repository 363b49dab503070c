/*
 * Window code-behind that builds its content from the XAML layout in the constructor and closes
 * itself whenever the CloseButton_Click handler is raised.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wallpaper.Views.Task360.TaskPopupWindow
{
    /// <summary>
    /// TaskActivityRulesWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TaskActivityRulesWindow : Window
    {
        public TaskActivityRulesWindow()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
