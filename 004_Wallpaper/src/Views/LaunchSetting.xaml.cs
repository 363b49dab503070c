/*
 * Lets the user pick a display zoom type from a group of radio buttons, change two minute counts
 * shown in labels, and preview the lock screen wallpaper. On load, the radio button whose text
 * equals the saved zoom type is checked. After that, each radio click shows the apply button only
 * while the checked choice differs from the saved one. Applying asks for confirmation, then saves
 * the choice, reports it and shuts the application down.
 */
using System.Windows.Controls;
using System.Windows;
using Wallpaper.Helpers;
using Wallpaper.Models;

namespace Wallpaper.Views
{
    /// <summary>
    /// LaunchSetting.xaml 的交互逻辑
    /// </summary>
    public partial class LaunchSetting : UserControl
    {
        public LaunchSetting()
        {
            InitializeComponent();
            Loaded += LaunchSetting_Loaded;

        }

        private void LaunchSetting_Loaded(object sender, RoutedEventArgs e)
        {
            // Every child of ThreeButtonList must be a RadioButton, because the foreach casts each
            // one and would throw on any other element.
            foreach (RadioButton item in this.ThreeButtonList.Children)
            {
                if (item.Content.ToString() == ConfigHelper.Instance.Zoomtype)
                {
                    item.IsChecked=true;
                    // The checked state now matches the saved setting, so there is nothing to
                    // apply yet.
                    Configurationbutton.Visibility= Visibility.Hidden;
                }
            }
        }

        private void SubTime(object sender, RoutedEventArgs e)
        {
            // The count is read back from the label, which is bound two-way to the saved minutes,
            // so setting it saves the new value.
            int index = int.Parse(this.lblLockTime.Content.ToString());
            // Keeps the count at a minimum of 1: a label showing 2 becomes 1, and a label showing
            // 1 stays 1.
            if (index>1)
            {
                this.lblLockTime.Content = index-1;
            }
            
        }

        private void AddTime(object sender, RoutedEventArgs e)
        {
            // There is no upper bound here, unlike the lower bound in SubTime.
            int index = int.Parse(this.lblLockTime.Content.ToString());
            this.lblLockTime.Content = index + 1;
        }
        /// <summary>
        /// 预览
        /// </summary>
        private void Preview(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            LockScreenHelper.SetLockScreenWallpaper();
        }
        /// <summary>
        /// 应用
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            foreach (RadioButton item in this.ThreeButtonList.Children)
            {
                if (item.IsChecked.GetValueOrDefault())
                {
                    // Asks only for the checked button; choosing Cancel leaves both the saved
                    // setting and the running app unchanged.
                    System.Windows.Forms.DialogResult sureResult =
                        System.Windows.Forms.MessageBox.Show(Wallpaper.Tool.LanguageHelper.GetValue("L_ReStartTip"), Wallpaper.Tool.LanguageHelper.GetValue("L_Setup"),
                            System.Windows.Forms.MessageBoxButtons.OKCancel);
                    if (sureResult == System.Windows.Forms.DialogResult.OK)
                    {
                        ConfigHelper.Instance.Zoomtype = item.Content.ToString();

                        AnalysisReportHelper.Report_FunctionUse("设置缩放比-" + item.Content);
                        // Saving and reporting happen before shutdown, so the choice is stored
                        // even though the app closes right away.
                        App.Current.Shutdown();
                    }
                }
            }
        }

        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            foreach (RadioButton item in this.ThreeButtonList.Children)
            {
                if (item.IsChecked.GetValueOrDefault())
                {
                    // If no button is checked, or the checked one differs from the saved zoom
                    // type, the loop ends without returning and the apply button is shown.
                    if (ConfigHelper.Instance.Zoomtype==item.Content.ToString())
                    {
                        Configurationbutton.Visibility = System.Windows.Visibility.Hidden;
                        return;
                    }
                }
            }
            Configurationbutton.Visibility= Visibility.Visible;
        }

        private void SubTimeCarousel(object sender, RoutedEventArgs e)
        {
            int index = int.Parse(this.lblCarouselTime.Content.ToString());
            // Applies the same lower bound of 1 as SubTime, here to the carousel count label.
            if (index > 1)
            {
                this.lblCarouselTime.Content = index - 1;
            }
        }

        private void AddTimeCarousel(object sender, RoutedEventArgs e)
        {
            int index = int.Parse(this.lblCarouselTime.Content.ToString());
            this.lblCarouselTime.Content = index + 1;
        }
    }
}
