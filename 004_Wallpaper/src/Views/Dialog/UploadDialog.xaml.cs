/*
 * Upload dialog code-behind that turns UI events into calls on the UploadViewModel obtained from
 * its DataContext: picking a file, adding and removing tags, choosing a category and opening
 * links. Each handler fetches the view model again through AsViewModel, so the handlers rely on
 * the DataContext holding one whenever an event fires. Tag entry is committed by Enter or by the
 * text box losing focus, and both paths call the same view model method.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Wallpaper.Tools;
using Wallpaper.ViewModels;

namespace Wallpaper.Views.Dialog
{
	/// <summary>
	/// UploadDialog.xaml 的交互逻辑
	/// </summary>
	public partial class UploadDialog : UserControl
	{
		public UploadDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 点击上传文件
		/// </summary>
		private void Border_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.DataContext.AsViewModel<UploadViewModel>().UploadWallpaperSelect();
		}

		/// <summary>
		/// 按下Enter键添加tag
		/// </summary>
		private void tbTag_KeyDown(object sender, KeyEventArgs e)
		{
			// Key.Return and Key.Enter are the same enum value, so this catches the Enter key and
			// commits the tag just as losing focus does.
			if (e.Key == Key.Return)
			{
				this.DataContext.AsViewModel<UploadViewModel>().OnWallpaperTagLostFocus();
			}
		}

		/// <summary>
		/// 点击输入框获取焦点
		/// </summary>
		private void tbTag_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Clicking the tag box tells the view model that tag entry has started.
			this.DataContext.AsViewModel<UploadViewModel>().OnWallpaperTagGotFocus();
		}

		/// <summary>
		/// 鼠标点击text表外侧触发离开聚焦，添加tag
		/// </summary>
		private void TextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			this.DataContext.AsViewModel<UploadViewModel>().OnWallpaperTagLostFocus();
		}

		/// <summary>
		/// 移除tag
		/// </summary>
		private void Tag_Closed(object sender, System.EventArgs e)
		{
			// The as-cast ignores close events raised by anything other than a HandyControl Tag.
			// The tag's Content text identifies which tag to remove.
			var tag = sender as HandyControl.Controls.Tag;
			if (tag != null) {
				this.DataContext.AsViewModel<UploadViewModel>().OnRemoveWallpaperTag(tag.Content.ToString());
			}
		}

		

		private void RadioButton_Checked(object sender, RoutedEventArgs e)
		{
			if(sender is RadioButton radio)
			{
				// The category is passed as the radio button's Content text, so the displayed
				// label is what identifies it.
				this.DataContext.AsViewModel<UploadViewModel>().OnWallpaperCategorySelected(radio.Content.ToString());
			}
		}

		private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			// UseShellExecute lets the shell open the link's URI in the default browser instead of
			// treating it as an executable path.
			Process.Start(new ProcessStartInfo(e.Uri.ToString()) { UseShellExecute = true });
		}
	}
}
