/*
 * A popup that sets its height on load by comparing the configured zoom setting against localized
 * size labels. Its close button closes it.
 */
using System.Windows;
using Wallpaper.Helpers;
using Wallpaper.Tool;

namespace Wallpaper.Views.Dialog {
    /// <summary>
    /// RetainPopupWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RetainPopupWindow : Window {

        /// <summary>
        /// Base height, used for the large setting and for any value that matches no label.
        /// </summary>
        double acHeight = 650;
        public RetainPopupWindow() {
            InitializeComponent();
            this.Loaded += RetainPopupWindow_Loaded;
        }

        private void RetainPopupWindow_Loaded(object sender, RoutedEventArgs e) {
            // For example, the medium label gives 650 * 0.9 = 585, and the small label gives 650 *
            // 0.7 = 455.
            if (ConfigHelper.Instance.Zoomtype.Equals(LanguageHelper.GetValue("L_Large"))) {
                this.Height = acHeight;
            } else if (ConfigHelper.Instance.Zoomtype.Equals(LanguageHelper.GetValue("L_Medium"))) {
                this.Height = acHeight * 0.9;
            } else if (ConfigHelper.Instance.Zoomtype.Equals(LanguageHelper.GetValue("L_Small"))) {
                this.Height = acHeight * 0.7;
            } else {
                this.Height = acHeight;
            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }
    }
}
