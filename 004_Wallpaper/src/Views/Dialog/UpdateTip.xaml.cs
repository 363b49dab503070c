/*
 * Update prompt view. Its OK handler reports the click for usage analytics. When the no-more-tip
 * option is checked, it also appends Version to the stored list of ignored update versions.
 */
using Torlavex.Analysis;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Wallpaper.Config;
using Wallpaper.Helpers;
using Wallpaper.Tools;
using Wallpaper.ViewModels;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// UpdateTip.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateTip : UserControl
    {
        /// <summary>
        /// The value written to the ignore list, so it needs to hold the offered version before OK
        /// is clicked.
        /// </summary>
        public string Version { get; set; }

        public UpdateTip()
        {
            InitializeComponent();
        }

        private void bt_OK(object sender, RoutedEventArgs e)
        {
            AnalysisReportHelper.Report_FunctionUse("升级弹窗点击");
            if (rbNoMoreTip.IsChecked.Value)
            {
                // The stored array is copied into a list, extended and written back as a new
                // array, so the setter receives the full list. Repeated clicks add duplicate
                // entries.
                var config = new List<string>(ConfigHelper.Instance.IgnorantUpdateVersion);
                config.Add(Version);
                ConfigHelper.Instance.IgnorantUpdateVersion = config.ToArray();
            }
        }
    }
}
