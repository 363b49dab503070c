using System.Windows;
using System.Windows.Controls;
using Torlavex.AppBase;
using Wallpaper.Config;
using Wallpaper.Services;
using Wallpaper.Tool;

namespace Wallpaper.Views
{
    /// <summary>
    /// UserFeedBack.xaml 的交互逻辑
    /// </summary>
    public partial class UserFeedBack : UserControl
    {
        /// <summary>
        /// Only loads the XAML: the feedback form, bound to the Locator's UserFeedBackViewModel.
        /// </summary>
        public UserFeedBack()
        {
            InitializeComponent();
        }
    }
}
