/*
 * Hosts a clock in its own window. On load it adds the tool-window extended style to the native
 * handle. UpdateWallpaperClock applies a model's skew angles, positions the content grid as a
 * fraction of the primary screen, and loads the clock content asynchronously through ClockHelper,
 * placing it on the UI thread when it arrives. ClockModel keeps the last non-null model passed in.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;//用于通过SetWindowLong函数设置窗口样式
using System.Windows.Media;
using Wallpaper.DataSource.Model;
using Wallpaper.Helpers;
using System.Windows.Controls;

namespace Wallpaper.Controls
{
    /// <summary>
    /// WallpaperClockView.xaml 的交互逻辑
    /// </summary>
    public partial class WallpaperClockView : Window
    {

        public WallpaperClockModel ClockModel { get; set; }

        #region 将窗体设置为任务窗口类型，以实现虚拟桌面上的置顶显示
        /// <summary>
        /// These Win32 imports read and write the window's extended style bits.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        private static extern int GetWindowLong(IntPtr hwnd, int index);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(
        IntPtr hwnd, // handle to window
        int index, // offset of value to set
        int newStyle // new value
        );

        // extended window style bits
        private const int GWL_EXSTYLE = (-20); //extended style
        private const int WS_EX_TOOLWINDOW = 0x00000080; //工具窗口
        #endregion
        public WallpaperClockView()
        {
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The handle exists only once the native window has been created, so this runs on
            // Loaded rather than in the constructor.
            System.Windows.Interop.WindowInteropHelper wndHelper = new System.Windows.Interop.WindowInteropHelper(this);
            IntPtr hwnd = wndHelper.Handle;
            // The existing bits are read first so the OR below keeps them and only adds
            // WS_EX_TOOLWINDOW.
            int oldWndStyle = GetWindowLong(hwnd, GWL_EXSTYLE);
            //将功能窗口设置为工具窗口类型
            int ret = SetWindowLong(hwnd, GWL_EXSTYLE, oldWndStyle | WS_EX_TOOLWINDOW);
        }

        public void UpdateWallpaperClock(WallpaperClockModel clockModel)
        {
            try
            {
                // A null model leaves the window as it is.
                if (clockModel != null)
                {
                    var sysWidth = SystemParameters.PrimaryScreenWidth;
                    //获取主屏高度
                    var sysHeight = SystemParameters.PrimaryScreenHeight;
                    VerticalAlignment = VerticalAlignment.Top;
                    HorizontalAlignment = HorizontalAlignment.Left;
                    ClockModel = clockModel;

                    // A new skew replaces any earlier render transform on the grid.
                    SkewTransform skewTransform = new SkewTransform();
                    skewTransform.AngleX = clockModel.XAngle;
                    skewTransform.AngleY = clockModel.YAngle;
                    mainGrid.RenderTransform = skewTransform;

                    // The continuation runs off the UI thread, so the result is handed to the
                    // application dispatcher before contentControl is touched; a null result
                    // leaves the old content in place.
                    new ClockHelper().GetClockResource(ClockModel).ContinueWith(task=>
                    {
                        if (task.Result != null)
                        {
                           Application.Current.Dispatcher.Invoke(() =>
                           {
                               contentControl.Content = task.Result;

                           });

                        }
                    });

                    // Model Width and Height act as screen fractions for the left and top margin:
                    // 0.5 and 0.1 on a 1920 by 1080 screen give a left of 960 and a top of 108.
                    // This runs before the loaded content arrives.
                    mainGrid.Margin = new Thickness(sysWidth * ClockModel.Width, sysHeight * ClockModel.Height, 0, 0);
                }
              
            }
            catch (Exception)
            {
            }
        }
    }
}
