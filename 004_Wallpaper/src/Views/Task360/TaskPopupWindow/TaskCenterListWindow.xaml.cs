/*
 * Lists the caller's task centre items. The list is bound to the caller's ObservableCollection
 * itself, so items the caller later adds or removes show up while the window is open.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Wallpaper.Models.Task360;

namespace Wallpaper.Views.Task360.TaskPopupWindow
{
    /// <summary>
    /// TaskCenterListWindow.xaml 的交互逻辑：任务中心，已接受任务的完成情况
    /// </summary>
    public partial class TaskCenterListWindow : Window
    {
        public TaskCenterListWindow(ObservableCollection<TaskCenterItem> taskCenterCollection)
        {
            InitializeComponent();
            TaskListBox.ItemsSource = taskCenterCollection;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
