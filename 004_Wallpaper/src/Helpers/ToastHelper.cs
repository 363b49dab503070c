using System.Windows;
using HandyControl.Controls;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// Short notices for the user, shown as a HandyControl growl on the desktop, so they also show
    /// while the main window is hidden.
    /// </summary>
    public static class ToastHelper
    {
        /// <summary>
        /// May be called from any thread; the growl is shown on the UI thread.
        /// </summary>
        public static void ShowMessage(string message)
        {
            Application.Current?.Dispatcher.Invoke(() => Growl.InfoGlobal(message));
        }
    }
}
