/*
 * Popup window whose height is scaled from a 620 base according to the configured zoom level, and
 * whose close button ends the whole application.
 */
using HandyControl.Controls;
using HandyControl.Data;
using HandyControl.Tools.Extension;
using System;
using System.Windows;
using System.Drawing.Drawing2D;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Drawing;
using Wallpaper.Helpers;
using Image = System.Windows.Controls.Image;
using Point = System.Drawing.Point;
using System.Drawing.Imaging;
using System.Windows.Threading;
using Wallpaper.Tool;

namespace Wallpaper.Views
{
    /// <summary>
    /// PromotionPopup.xaml 的交互逻辑
    /// </summary>
    public partial class PromotionPopup : System.Windows.Window
    {
        /// <summary>
        /// Base height in device-independent units, used as is for the large zoom level and scaled
        /// down for the medium and small levels.
        /// </summary>
        double acHeight = 620;
        public PromotionPopup()
        {
            InitializeComponent();
            Loaded += PromotionPopup_Loaded;
        }

        private void PromotionPopup_Loaded(object sender, RoutedEventArgs e)
        {
            // Zoomtype is compared with localized strings, so a match needs it to equal the text
            // the current language returns for each key; any other value falls back to the full
            // height. For example, Medium gives 620 × 0.9 = 558 and Small gives 620 × 0.7 = 434.
            if (ConfigHelper.Instance.Zoomtype.Equals(LanguageHelper.GetValue("L_Large")))
            {
                this.Height = acHeight;
            }
            else if (ConfigHelper.Instance.Zoomtype.Equals(LanguageHelper.GetValue("L_Medium")))
            {
                this.Height = acHeight * 0.9;
            }
            else if (ConfigHelper.Instance.Zoomtype.Equals(LanguageHelper.GetValue("L_Small")))
            {
                this.Height = acHeight * 0.7;
            }
            else
            {
                this.Height = acHeight;
            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            // Closing the popup also shuts down the application, not just this window.
            Application.Current.Shutdown();
        }
    }
}
