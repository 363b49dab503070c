/*
 * A VIP wallpaper prompt window that does not act on its own buttons: close and buy clicks are
 * only forwarded as events to subscribers. On load it adds the tool-window extended style through
 * user32, so the window is kept out of the taskbar and Alt+Tab list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Wallpaper.Views
{
    /// <summary>
    /// VipWallpaperTips.xaml 的交互逻辑
    /// </summary>
    public partial class VipWallpaperTips : Window
    {
        public VipWallpaperTips()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both events are raised with no arguments. If nothing subscribes, the clicks do nothing,
        /// so the owner must attach handlers to close the window or start a purchase.
        /// </summary>
        public event Action OnBuyButtonClick;
        public event Action OnCloseButtonClick;
        private // 导入 Windows API 函数
            const int GWL_EX_STYLE = -20;
        private const int WS_EX_APPWINDOW = 0x00040000;
        private const int WS_EX_TOOLWINDOW = 0x00000080;

        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            OnCloseButtonClick?.Invoke();
        }

        private void Vip_Click(object sender, RoutedEventArgs e)
        {
            OnBuyButtonClick?.Invoke();
        }

        private void VipWallpaperTipsWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var helper = new WindowInteropHelper(this);
            IntPtr handle = helper.Handle;

            // The current extended style is read first and OR-ed with the tool-window bit, so bits
            // already set are kept. The handle exists by the time Loaded fires.
            int exStyle = GetWindowLong(handle, GWL_EX_STYLE);
            SetWindowLong(handle, GWL_EX_STYLE, exStyle | WS_EX_TOOLWINDOW); // 添加 WS_EX_TOOLWINDOW 样式
        }
    }
}
