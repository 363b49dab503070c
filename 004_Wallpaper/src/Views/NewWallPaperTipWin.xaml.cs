using System.Windows;
using Wallpaper.Tools;
using Wallpaper.ViewModels;

namespace Wallpaper.Views
{
    /// <summary>
    /// 新壁纸推送弹窗: shows NewWallPaperTipViewModel.NewCount in the bottom-right corner; opening
    /// the newest wallpapers closes it through the view model's CloseCommand.
    /// </summary>
    public partial class NewWallPaperTipWin : Window
    {
        public NewWallPaperTipWin()
        {
            InitializeComponent();
            this.DataContext.AsViewModel<NewWallPaperTipViewModel>().CloseCommand = Close;
            this.Loaded += (sender, e) =>
            {
                var workingArea = SystemParameters.WorkArea;
                this.Left = workingArea.Right - this.Width;
                this.Top = workingArea.Bottom - this.Height;
            };
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
