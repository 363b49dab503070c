/*
 * A topmost popup that, once its content has rendered, shows the bubble text from the shared data
 * source in its element named Content. Closing it sets the main window view model's
 * IsBubblePopupClose flag. One button closes it, and the other brings the application's main
 * window forward.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Wallpaper.Views.Dialog {
    /// <summary>
    /// BubblePopup.xaml 的交互逻辑
    /// </summary>
    public partial class BubblePopup : Window {
        public BubblePopup() {
            InitializeComponent();
            Topmost = true;
            this.ContentRendered += BubblePopup_ContentRendered;
            this.Closing += BubblePopup_Closing;
        }

        private void BubblePopup_Closing(object sender, CancelEventArgs e) {
            ViewModel.ViewModelLocator.Instance.MainWindowViewModel.IsBubblePopupClose = true;
        }

        private void BubblePopup_ContentRendered(object sender, System.EventArgs e) {
            // The text is read here rather than in the constructor, so it is set only once the
            // window has rendered.
            Content.Text = DataSource.Helper.Tencent_Oss_DataSourceHelper.Instance.dataSource.BubbleText.BubbleText;
        }

        private void Close_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }

        private void Button_Click(object sender, RoutedEventArgs e) {
            Application.Current.MainWindow.Activate();
            // Setting Normal restores the main window if it was minimized or maximized.
            Application.Current.MainWindow.WindowState = WindowState.Normal;
        }
    }
}
