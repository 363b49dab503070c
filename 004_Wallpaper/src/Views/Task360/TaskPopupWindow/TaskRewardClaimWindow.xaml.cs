/*
 * Lists the caller's reward records. The list is bound to the caller's ObservableCollection
 * itself, so records added while the window is open appear without reopening it.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Wallpaper.Models.Task360;

namespace Wallpaper.Views.Task360.TaskPopupWindow
{
    /// <summary>
    /// TaskRewardClaimWindow.xaml 的交互逻辑：任务奖品领取记录
    /// </summary>
    public partial class TaskRewardClaimWindow : Window
    {
        public TaskRewardClaimWindow(ObservableCollection<TaskRewardRecord> taskRewardRecords)
        {
            InitializeComponent();
            RecordListBox.ItemsSource = taskRewardRecords;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
