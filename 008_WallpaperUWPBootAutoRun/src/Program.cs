/*
 * Launches Wallpaper.exe from this program's folder, adding the DoNotDisplayMainWindow argument
 * unless the stored setting asks for the main window.
 */
using System;
using System.Diagnostics;
using Windows.Storage;
using Windows.System;

namespace Wallpaper.UWPBootAutoRun
{
	class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			// 设置为开机启动时显示主窗口
			if (UwpConfigHelper.IsAutoStartShowMainWindow())
			{
				StartNameUwpProcess("Wallpaper.exe");
			}
			// 否则开机启动时不显示主窗口
			else
			{
				// 开机自启动没有弹出窗体
				StartNameUwpProcess("Wallpaper.exe","DoNotDisplayMainWindow");
			}
		}

		// 启动普通exe程序
		public static void StartNameUwpProcess(string appName,string arguments="")
		{
			// Any launch failure, such as a missing executable, is swallowed, so Main simply
			// exits.
			try
			{
				// Resolved against the base directory, so the launch does not depend on the
				// current working directory.
				string appPath= System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, appName);
				Process p = new Process();
				p.StartInfo.FileName = appPath;
				p.StartInfo.Arguments = arguments;
				p.StartInfo.UseShellExecute = true;
				p.StartInfo.RedirectStandardOutput = false;
				p.StartInfo.RedirectStandardError = false;
				p.Start();
			}
			catch (Exception e)
			{
				// ignored
			}
		}
	}
}
