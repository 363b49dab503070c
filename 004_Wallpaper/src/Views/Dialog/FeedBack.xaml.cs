/*
 * Feedback prompt view. The OK handler opens a survey page in the default browser and reports the
 * click for usage analytics. OK and Cancel both append Version to the stored list of versions for
 * which the prompt is suppressed when the no-more-tip option is checked.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Wallpaper.Config;
using Wallpaper.Helpers;

namespace Wallpaper.Views.Dialog
{
	/// <summary>
	/// FeedBack.xaml 的交互逻辑
	/// </summary>
	public partial class FeedBack : UserControl
	{
		/// <summary>
		/// Not assigned in this class; whatever value it holds when a button is clicked is what
		/// gets stored in the ignore list.
		/// </summary>
		public string Version;

		public FeedBack()
		{
			InitializeComponent();
		}

		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
            // IsChecked is a nullable bool, and .Value expects it to hold true or false.
            if (rbNoMoreTip.IsChecked.Value)
            {
                // The stored array is copied into a list, extended and written back as a new
                // array, so the setter receives the whole updated list. Clicking again adds the
                // same version again.
                var config = new List<string>(ConfigHelper.Instance.IgnorantFeedBackVersion);
                config.Add(Version);
                ConfigHelper.Instance.IgnorantFeedBackVersion = config.ToArray();
            }
		}

		private void OK_Click(object sender, RoutedEventArgs e)
		{

			// UseShellExecute is needed so the shell opens the URL with its default handler.
			// Without it, .NET Core would try to run the URL as an executable.
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://feedback.example/survey") { UseShellExecute = true });
            AnalysisReportHelper.Report_FunctionUse("反馈弹窗点击");
            if (rbNoMoreTip.IsChecked.Value)
            {
                var config = new List<string>(ConfigHelper.Instance.IgnorantFeedBackVersion);
                config.Add(Version);
                ConfigHelper.Instance.IgnorantFeedBackVersion = config.ToArray();
            }
        }
	}
}
