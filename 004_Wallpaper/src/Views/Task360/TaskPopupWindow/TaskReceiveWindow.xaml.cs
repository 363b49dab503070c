/*
 * Shows one task by making it the window's DataContext, so the XAML bindings read its fields. The
 * flag only toggles the completed text, which is Collapsed when false and then takes no space.
 */
using System.Windows;
using Wallpaper.Models.Task360;

namespace Wallpaper.Views.Task360.TaskPopupWindow
{
    /// <summary>
    /// TaskReceiveWindow.xaml 的交互逻辑：领取任务后显示任务内容，任务完成时显示已完成
    /// </summary>
    public partial class TaskReceiveWindow : Window
    {
        public TaskReceiveWindow(TaskCenterItem task, bool taskCompletion)
        {
            InitializeComponent();
            DataContext = task;
            CompletedText.Visibility = taskCompletion ? Visibility.Visible : Visibility.Collapsed;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
