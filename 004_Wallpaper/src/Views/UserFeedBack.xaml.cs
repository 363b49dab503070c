using System.Windows;
using System.Windows.Controls;
using Torlavex.AppBase;
using Wallpaper.Config;
using Wallpaper.Helper.DataCollection;
using Wallpaper.I18n;
using Wallpaper.Server.Service;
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
        /// Only loads the XAML, whose layout is an empty Grid, so this panel shows nothing yet.
        /// </summary>
        public UserFeedBack()
        {
            InitializeComponent();
        }
    }
}
