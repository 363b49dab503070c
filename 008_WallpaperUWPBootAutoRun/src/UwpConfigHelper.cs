/*
 * Reads and writes values in the app's local settings container, including the isShowMainWindow
 * flag that decides how the boot launcher starts Wallpaper.exe.
 */
using Windows.Storage;

namespace Wallpaper.UWPBootAutoRun
{
	public class UwpConfigHelper
	{
		/// <summary>
		/// Every Read and Write goes through this container; Read casts to T, so a stored value of
		/// another type throws.
		/// </summary>
		static ApplicationDataContainer _localSettings = Windows.Storage.ApplicationData.Current.LocalSettings;

		// 增 & 改
		public static void Write(string key, object value) => _localSettings.Values[key] = value;

		// 查
		public static T Read<T>(string key, T defaultValue = default(T))
			=> _localSettings.Values.ContainsKey(key) ? (T) _localSettings.Values[key] : defaultValue;

		/// <summary>
		/// 设置开机启动的状态是否显示窗体
		/// </summary>
		/// <param name="isShowMainWindow"></param>
		public static void SetAutoStartCondition(bool isShowMainWindow)
		{
			Write("isShowMainWindow", isShowMainWindow);
		}

		/// <summary>
		/// 是否开机启动显示窗体
		/// </summary>
		/// <returns></returns>
		public static bool IsAutoStartShowMainWindow()
		{
			// A never-written key returns false, so by default the window stays hidden at boot.
			return Read<bool>("isShowMainWindow", false);
		}
	}
}
