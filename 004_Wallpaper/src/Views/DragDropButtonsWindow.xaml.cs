/*
 * Runs a small floating pendant window that is made a tool window and reparented under the
 * desktop's SHELLDLL_DefView window when it loads. Dragging with the left button moves it sideways
 * between 150 and the screen's right edge and pulls BdHomePage down by up to 60. Releasing after a
 * full pull goes to the next carousel wallpaper, or shows a tip when there is at most one. A
 * right-click opens a feature popup, and the IsPopup and IsDormancy flags decide which mouse
 * handlers act and which pendant image is shown. The desktop-icon label is updated through a
 * static property whose setter fires a static action joined by every instance.
 */
using System;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Wallpaper.Helpers;
using Wallpaper.ViewModel;
using Wallpaper.ViewModels;
using Microsoft.Win32;
using Wallpaper.Views.Dialog;
using MessageBox = System.Windows.MessageBox;
using Wallpaper.Models;
using Wallpaper.Tool;

namespace Wallpaper.Views
{
    /// <summary>
    /// DragDropButtonsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DragDropButtonsWindow : Window
    {
        /// <summary>
        /// The press point is stored in window coordinates. During a drag only its Y is moved
        /// forward, so vertical movement is the change since the last move. Horizontal movement is
        /// the offset from the press point, which stays small because the window follows the
        /// cursor.
        /// </summary>
        private System.Windows.Point startPoint, endPoint;
        /// <summary>
        /// The primary screen size in device-independent units, read once when the type is
        /// initialized and used as the right-hand limit for dragging.
        /// </summary>
        public static double ScreenWidth = SystemParameters.PrimaryScreenWidth;
        public static double ScreenHeight = SystemParameters.PrimaryScreenHeight;
        /// <summary>
        /// True while the right-click popup is open. It blocks dragging, the release logic and
        /// double-click activation, and is cleared on deactivation or a click on BdHomePage.
        /// </summary>
        public bool IsPopup = false;
        /// <summary>
        /// Set by the hide item. While true, play-status image updates and the release logic are
        /// skipped, and the next left press wakes the pendant.
        /// </summary>
        public bool IsDormancy = false;
        /// <summary>
        /// 有效宽度
        /// </summary>
        private const double NormalWidth = 76.0;

        /// <summary>
        /// 展开宽度
        /// </summary>
        private const double SpreadWidth = 172.0;

        /// <summary>
        /// 缩小宽度
        /// </summary>
        private const double DownsizingWidth = 30.0;
        /// <summary>
        /// A static multicast delegate. Each constructed window adds its own DesktopIconChangeText,
        /// so one change of DesktopIconVisibleOnLoad relabels every instance.
        /// </summary>
        private static System.Action DesktopIconAction;

        /// <summary>
        /// 展开的时候显示，否则隐藏
        /// </summary>
        public Dialog.PendantTipsWindows PendantTips;

        #region WindowsAPI
        // The GWL_EXSTYLE constant for SetWindowLong
        private const int GWL_EXSTYLE = -20;

        // The WS_EX_TOOLWINDOW extended window style for SetWindowLong
        private const int WS_EX_TOOLWINDOW = 0x00000080;

        // Callback function for EnumChildWindows
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        // Returns a reference to the desktop window
        [DllImport("user32.dll")]
        private static extern IntPtr GetDesktopWindow();

        // Shows or hides the current window
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int cmdShow);

        // Returns a value indicating wether the current window is visible
        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        // 获取窗体属性
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        /// <summary>
        /// Copies the window caption into the buffer and returns its length, or 0 when there is no
        /// caption or the call fails.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        /// <summary>
        /// Used with GWL_EXSTYLE to read the extended style bits so new bits can be ORed in without
        /// losing the existing ones.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hwnd, int index);
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hwnd, int index, int newStyle);

        // 找窗口、设置窗口关系
        /// 返回值:hWnd 句柄  hP父窗口（为null则从桌面找）  hC子窗口（为null则第一个找到的）  sC类名  sW窗口名
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindowEx(IntPtr hP, IntPtr hC, string sC, string sW);
        /// <summary>
        /// Calls the callback for each child window until the callback returns false.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool EnumChildWindows(IntPtr hwndParent, EnumWindowsProc lpEnumFunc, IntPtr lParam);

        /// <summary>
        /// Makes the first window a child of the second, so it is placed and drawn inside it.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        #endregion

        /// <summary>
        /// When true, the next FolderView match in FindSysListView32 flips that view's visibility
        /// once and then resets this flag.
        /// </summary>
        private static bool ToggleVisibleWhenFindHandle;
        /// <summary>
        /// Static backing field shared by all instances, read and written only through
        /// DesktopIconVisibleOnLoad.
        /// </summary>
        private static bool desktopiconvisibleonload;
        /// <summary>
        /// Cleared by the hide item and set back to true on the next left or right mouse press.
        /// </summary>
        private bool StartupHookProc = true;

        /// <summary>
        /// Wires the hover, press, load, render and close handlers and places the window 500 units
        /// left of the primary screen's right edge at the top.
        /// </summary>
        public DragDropButtonsWindow()
        {
            InitializeComponent();
            DesktopIconAction += DesktopIconChangeText;

            BdHomePage.MouseEnter += BdHomePage_MouseEnter;
            BdHomePage.MouseLeave += BdHomePage_MouseLeave;
            BdHomePage.MouseDown += BdHomePage_MouseDown;
            this.Left = SystemParameters.PrimaryScreenWidth - 500;
            this.Top = 0;
            this.Loaded += FloatingWindow_Loaded;
            this.Closed += MainWindow_Closed;
            this.ContentRendered += DragDropButtonsWindow_ContentRendered;
            // A static event, so the Closed handler removes this subscription.
            Models.Wallpaper.PlayStatusChanged += Wallpaper_PlayStatusChanged;
            Console.WriteLine(Helpers.Utils.DpiRatio());
        }

        /// <summary>
        /// First reads the real desktop-icon state so the label matches the system. It then shows
        /// the tutorial tip only while the config flag is false, and sets the flag at once so the
        /// tip appears a single time. The tip is owned by this window and placed 50 right and 80
        /// below its corner.
        /// </summary>
        private void DragDropButtonsWindow_ContentRendered(object sender, EventArgs e)
        {
            DesktopIconVisibleOnLoad = DesktopIconHelper.IsDesktopIconVisible();
            if (!ConfigHelper.Instance.IsNewUsersDisplayingTutorials)
            {
                AnalysisReportHelper.Report_FunctionUse("挂件-教程");
                ConfigHelper.Instance.IsNewUsersDisplayingTutorials = true;
                DrawingOfPendant.Source = new BitmapImage(new Uri(@"pack://application:,,,/Wallpaper;component/Images/挂件-提示@2x.png", UriKind.RelativeOrAbsolute));
                PendantTips = new PendantTipsWindows(TutorialEnum.FirstTime);
                PendantTips.Owner = this;
                PendantTips.Left = this.Left + 50;
                PendantTips.Top = this.Top + 80;
                PendantTips.Show();
            }
        }

        /// <summary>
        /// When icons are visible the label offers to hide them, otherwise to show them.
        /// </summary>
        private void DesktopIconChangeText()
        {
            if (DesktopIconVisibleOnLoad)
            {
                HideDesktopICONS.Text = LanguageHelper.GetValue("L_HideDesktopIcon");
            }
            else
            {
                HideDesktopICONS.Text = LanguageHelper.GetValue("L_ShowDesktopIcon");
            }
        }

        /// <summary>
        /// Dispatcher.Invoke runs the update on the application's UI thread, which owns these
        /// elements. While dormant, the hidden image is kept and nothing changes.
        /// </summary>
        private void Wallpaper_PlayStatusChanged()
        {
            App.Current.Dispatcher.Invoke(() =>
            {
                if (!IsDormancy)
                {
                    // When paused, the pendant shows the paused image and the popup item offers to
                    // play. Otherwise it shows the default image and offers to pause.
                    if (ViewModelLocator.Instance.CarouselWallpaperViewModel.IsDynamicWallpaperPause)
                    {
                        DrawingOfPendant.Source = new BitmapImage(new Uri(@"pack://application:,,,/Wallpaper;component/Images/挂件-播放暂停@2x.png", UriKind.RelativeOrAbsolute));
                        PopupPlay.Source = new BitmapImage(new Uri(@"pack://application:,,,/Wallpaper;component/Images/暂停@2x(1).png", UriKind.RelativeOrAbsolute));
                        PopupPlayText.Text = LanguageHelper.GetValue("L_PlayDynamicWallpaper");
                    }
                    else
                    {
                        DrawingOfPendant.Source = new BitmapImage(new Uri(@"pack://application:,,,/Wallpaper;component/Images/挂件-默认@2x.png", UriKind.RelativeOrAbsolute));
                        PopupPlay.Source = new BitmapImage(new Uri(@"pack://application:,,,/Wallpaper;component/Images/播放@1x.png", UriKind.RelativeOrAbsolute));
                        PopupPlayText.Text = LanguageHelper.GetValue("L_PauseDynamicWallpaper");
                    }
                }
            });
        }

        /// <summary>
        /// bdHomeControl is visible only while the pointer is over BdHomePage.
        /// </summary>
        private void BdHomePage_MouseLeave(object sender, MouseEventArgs e)
        {

            bdHomeControl.Visibility = Visibility.Collapsed;

        }

        private void BdHomePage_MouseEnter(object sender, MouseEventArgs e)
        {

            bdHomeControl.Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Makes BdHomePage visible and fixes the window height at 100.
        /// </summary>
        public void ShowHomePage()
        {
            BdHomePage.Visibility = Visibility.Visible;
            this.Height = 100;
        }

        /// <summary>
        /// The window handle exists by Loaded, so the extended style and the parent can be changed
        /// here.
        /// </summary>
        private void FloatingWindow_Loaded(object sender, RoutedEventArgs e)
        {
            WindowInteropHelper helper = new WindowInteropHelper(this);
            IntPtr myHandle = helper.Handle;

            // 获取窗口属性
            int nExStyle = GetWindowLong(myHandle, GWL_EXSTYLE);
            // 设置窗口属性，避免出现在alt+tab窗口列表
            SetWindowLong(myHandle, GWL_EXSTYLE, nExStyle | WS_EX_TOOLWINDOW);

            // Looks up the top-level Progman window and then its SHELLDLL_DefView child. If either
            // is missing, the handle is IntPtr.Zero.
            IntPtr progman = FindWindowEx(IntPtr.Zero, IntPtr.Zero, "Progman", null);
            progman = FindWindowEx(progman, IntPtr.Zero, "SHELLDLL_DefView", null);

            // After this the pendant is a child of the desktop view window and no longer a normal
            // top-level window.
            SetParent(new WindowInteropHelper(this).Handle, progman);
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && !IsPopup)
            {

                // Capturing the mouse keeps move events coming when the cursor leaves BdHomePage
                // during a fast drag.
                BdHomePage.CaptureMouse();
                endPoint = e.GetPosition(this);
                // The value is positive when the cursor is left of the press point, so Left -=
                // moving shifts the window left.
                double moving = startPoint.X - endPoint.X;
                double LongitudinalMovement = startPoint.Y - endPoint.Y;
                startPoint.Y = endPoint.Y;
                // Only downward movement (a negative delta) grows the top margin, and it is capped
                // at 60. For example, a margin of 45 with a delta of -10 becomes 55; a further -10
                // would give 65, so it is set to 60.
                if (LongitudinalMovement < 0)
                {

                    App.Current.Dispatcher.Invoke(() =>
                    {
                        if (BdHomePage.Margin.Top - LongitudinalMovement < 60)
                        {
                            BdHomePage.Margin = new Thickness()
                            {
                                Left = 5,
                                Right = 5,
                                Top = BdHomePage.Margin.Top - LongitudinalMovement
                            };
                        }
                        else
                        {
                            BdHomePage.Margin = new Thickness()
                            {
                                Left = 5,
                                Right = 5,
                                Top = 60
                            };
                        }
                    });
                }
                // The window's Top is never moved by dragging. This only pins it at 0.
                if (this.Top - LongitudinalMovement <= 0)
                {
                    this.Top = 0;
                }
                // Keeps Left between 150 and ScreenWidth - ActualWidth. For example, with a screen
                // 1920 wide, a width of 76, Left at 1800 and moving at -60, the sum 1860 + 76
                // exceeds 1920, so Left becomes 1844.
                if (Left - moving + ActualWidth <= ScreenWidth)
                {
                    if (Left - moving >= 150)
                    {
                        Left -= moving;
                    }
                    else
                    {
                        Left = 150;
                    }
                }
                else
                {
                    Left = ScreenWidth - this.ActualWidth;
                }
                //防呆代码，防止UI位置计算出现BUG，被拖出屏幕
                if (Left <= 150)
                {
                    Left = 150;
                }
            }
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Records the press point that Window_MouseMove measures from.
            startPoint = e.GetPosition(this);

            #region Check for `StartupHookProc`
            if (!StartupHookProc)
            {
                StartupHookProc = true;
            }
            #endregion

            // Any left press wakes a dormant pendant. It shows the line again, restores the margin
            // with a top of 45 and a bottom of 30, and sets the default image without checking
            // play status.
            if (IsDormancy)
            {
                IsDormancy = false;
                line.Visibility = Visibility.Visible;
                BdHomePage.Margin = new Thickness
                {
                    Left = 5,
                    Right = 5,
                    Top = 45,
                    Bottom = 30
                };
                DrawingOfPendant.Source = new BitmapImage(new Uri(@"pack://application:,,,/Wallpaper;component/Images/挂件-默认@2x.png", UriKind.RelativeOrAbsolute));

            }
        }

        /// <summary>
        /// The release logic runs only when the pendant is neither dormant nor showing the popup.
        /// Both branches snap Top to 0 and the margin back to a top of 45.
        /// </summary>
        private void Window_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (!IsDormancy && !IsPopup)
            {
                BdHomePage.ReleaseMouseCapture();
                endPoint = e.GetPosition(this);
                Console.WriteLine(BdHomePage.Margin.Top);
                // 60 is the cap set by Window_MouseMove, so only a full pull takes the else branch
                // and acts.
                if (BdHomePage.Margin.Top < 60)
                {
                    Top = 0;
                    BdHomePage.Margin = new Thickness()
                    {
                        Left = 5,
                        Right = 5,
                        Top = 45,
                    };
                }
                else
                {
                    Top = 0;
                    BdHomePage.Margin = new Thickness()
                    {
                        Left = 5,
                        Right = 5,
                        Top = 45,
                    };

                    // With at most one carousel wallpaper there is nothing to switch to, so the
                    // shared OnlyOnePendantTips window is shown unless this instance created a
                    // tutorial tip. Otherwise NextCommand advances the carousel.
                    if (ViewModelLocator.Instance.CarouselWallpaperViewModel.CarouselWallpaper.Wallpapers.Count <= 1)
                    {
                        if (PendantTips == null)
                        {
                            AnalysisReportHelper.Report_FunctionUse("挂件-提示");
                            DrawingOfPendant.Source = new BitmapImage(new Uri(@"pack://application:,,,/Wallpaper;component/Images/挂件-提示@2x.png", UriKind.RelativeOrAbsolute));
                            ViewModelLocator.Instance.MainWindowViewModel.OnlyOnePendantTips.Owner = this;
                            ViewModelLocator.Instance.MainWindowViewModel.OnlyOnePendantTips.Left = this.Left + 50;
                            ViewModelLocator.Instance.MainWindowViewModel.OnlyOnePendantTips.Top = this.Top + 80;
                            ViewModelLocator.Instance.MainWindowViewModel.OnlyOnePendantTips.Show();

                        }
                    }
                    else
                    {
                        AnalysisReportHelper.Report_FunctionUse("挂件-下拉");
                        ViewModelLocator.Instance.CarouselWallpaperViewModel.NextCommand.Execute(null);
                    }

                }
            }
        }

        /// <summary>
        /// Marking the event handled stops it from going further. Opening the popup and setting
        /// IsPopup blocks dragging until the popup is dismissed.
        /// </summary>
        private void Window_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;

            #region Check for `StartupHookProc`
            if (!StartupHookProc)
            {
                StartupHookProc = true;
            }
            #endregion

            PopupFeatures.IsOpen = true;
            IsPopup = true;
            DrawingOfPendant.Source = new BitmapImage(new Uri(@"pack://application:,,,/Wallpaper;component/Images/挂件-右键@2x.png", UriKind.RelativeOrAbsolute));
        }

        /// <summary>
        /// The setter invokes DesktopIconAction on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        private static bool DesktopIconVisibleOnLoad
        {
            get => desktopiconvisibleonload;
            set
            {
                desktopiconvisibleonload = value;
                DesktopIconAction?.Invoke();
            }
        }

        /// <summary>
        /// An EnumChildWindows callback that matches a child with the class SysListView32 and the
        /// caption FolderView. It reads the child's visibility, optionally flips it with ShowWindow
        /// (0 hides, 1 shows), and stores the result. It always returns true, so enumeration
        /// continues.
        /// </summary>
        private static bool FindSysListView32(IntPtr hWnd, IntPtr lparam)
        {
            StringBuilder className = new StringBuilder(1024);
            if (GetClassName(hWnd, className, className.Capacity) != 0)
            {
                if (className.ToString() == "SysListView32")
                {
                    StringBuilder textBuilder = new StringBuilder(1024);
                    if (GetWindowText(hWnd, textBuilder, textBuilder.Capacity) != 0)
                    {
                        if (textBuilder.ToString() == "FolderView")
                        {
                            bool Visible = IsWindowVisible(hWnd);
                            if (ToggleVisibleWhenFindHandle)
                            {
                                ShowWindow(hWnd, Visible ? 0 : 1);
                                ToggleVisibleWhenFindHandle = false;
                                Visible = !Visible;
                            }
                            DesktopIconVisibleOnLoad = Visible;
                        }
                    }
                }
            }
            return true;
        }

        private async void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AnalysisReportHelper.Report_FunctionUse("挂件-开启锁屏");
            LockScreenHelper.SetLockScreenWallpaper();
        }

        /// <summary>
        /// Runs the carousel view model's play/pause command. This handler does not change any
        /// images.
        /// </summary>
        private void PopupPlay_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModelLocator.Instance.CarouselWallpaperViewModel.PlayOrPauseDynamicWallpaperCommand.Execute(null);
        }

        /// <summary>
        /// Brings the main window forward: activates it, restores it from minimized, and shows it.
        /// </summary>
        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnalysisReportHelper.Report_FunctionUse("挂件-打开主页面");
            App.Current.MainWindow.Activate();
            App.Current.MainWindow.WindowState = WindowState.Normal;
            App.Current.MainWindow.Show();
        }

        /// <summary>
        /// After toggling, it reads the actual state again instead of inverting the old value, so
        /// the label and the report match the system.
        /// </summary>
        private void TextBlock_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            DesktopIconHelper.ToggleDesktopIconVisible();

            DesktopIconVisibleOnLoad = DesktopIconHelper.IsDesktopIconVisible();
            if (DesktopIconVisibleOnLoad) AnalysisReportHelper.Report_FunctionUse("挂件-显示桌面图标");
            else AnalysisReportHelper.Report_FunctionUse("挂件-隐藏桌面图标");
        }

        /// <summary>
        /// Removes the static PlayStatusChanged subscription so the closed window no longer handles
        /// it.
        /// </summary>
        private void MainWindow_Closed(object sender, EventArgs e)
        {
            Models.Wallpaper.PlayStatusChanged -= Wallpaper_PlayStatusChanged;

        }

        /// <summary>
        /// Hides the pendant. It marks the event handled, collapses the line, zeroes the margin,
        /// shows the hidden image, sets the pendant dormant and closes the popup.
        /// </summary>
        private void TextBlock_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            AnalysisReportHelper.Report_FunctionUse("挂件-隐藏挂件");
            e.Handled = true;
            line.Visibility = Visibility.Collapsed;
            BdHomePage.Margin = new Thickness()
            {
                Left = 5,
                Right = 5,
                Top = 0,
                Bottom = 0,
            };
            DrawingOfPendant.Source = new BitmapImage(new Uri(@"pack://application:,,,/Wallpaper;component/Images/挂件-隐藏@2x.png", UriKind.RelativeOrAbsolute));
            IsDormancy = true;

            StartupHookProc = false;

            PopupFeatures.IsOpen = false;
        }

        /// <summary>
        /// Only activates and restores the main window, and does nothing while the popup is open.
        /// </summary>
        private void DragDropButtons_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!IsPopup)
            {
                App.Current.MainWindow.Activate();
                App.Current.MainWindow.WindowState = WindowState.Normal;
            }

        }

        /// <summary>
        /// This handler and the next differ only in the Setting.Setup value they set before calling
        /// ShowSettings.
        /// </summary>
        private void TextBlock_MouseLeftButtonDown_2(object sender, MouseButtonEventArgs e)
        {
            AnalysisReportHelper.Report_FunctionUse("挂件-右键进入设置");
            App.Current.MainWindow.Activate();
            App.Current.MainWindow.WindowState = WindowState.Normal;
            App.Current.MainWindow.Show();
            Setting.Setup = true;
            Setting.ShowSettings("");
        }

        private void TextBlock_MouseLeftButtonDown_3(object sender, MouseButtonEventArgs e)
        {
            AnalysisReportHelper.Report_FunctionUse("挂件-右键进入意见反馈");
            App.Current.MainWindow.Activate();
            App.Current.MainWindow.WindowState = WindowState.Normal;
            App.Current.MainWindow.Show();
            Setting.Setup = false;
            Setting.ShowSettings("");
        }

        /// <summary>
        /// Losing activation closes the popup and clears IsPopup. When IsPendantTipsClose is true,
        /// the image is set from PlayStatus: NormalOperation or AutoPause gives the default image,
        /// and any other status gives the paused image.
        /// </summary>
        private void DragDropButtons_Deactivated(object sender, EventArgs e)
        {
            PopupFeatures.IsOpen = false;
            IsPopup = false;
            if (ViewModelLocator.Instance.MainWindowViewModel.IsPendantTipsClose)
            {
                if (Models.Wallpaper.PlayStatus == WallpaperPlayStatus.NormalOperation || WallpaperPlayStatus.AutoPause == Models.Wallpaper.PlayStatus)
                {
                    DrawingOfPendant.Source = new BitmapImage(new Uri(@"pack://application:,,,/Wallpaper;component/Images/挂件-默认@2x.png", UriKind.RelativeOrAbsolute));
                }
                else
                {
                    DrawingOfPendant.Source = new BitmapImage(new Uri(@"pack://application:,,,/Wallpaper;component/Images/挂件-播放暂停@2x.png", UriKind.RelativeOrAbsolute));
                }
            }
        }

        /// <summary>
        /// 非主界面状态，点击回到标准状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BdHomePage_MouseDown(object sender, EventArgs e)
        {
            // Acts only while the popup is open, using the same image choice as the Deactivated
            // handler.
            if (IsPopup)
            {
                PopupFeatures.IsOpen = false;
                IsPopup = false;
                if (Models.Wallpaper.PlayStatus == WallpaperPlayStatus.NormalOperation || WallpaperPlayStatus.AutoPause == Models.Wallpaper.PlayStatus)
                {
                    DrawingOfPendant.Source = new BitmapImage(new Uri(@"pack://application:,,,/Wallpaper;component/Images/挂件-默认@2x.png", UriKind.RelativeOrAbsolute));
                }
                else
                {
                    DrawingOfPendant.Source = new BitmapImage(new Uri(@"pack://application:,,,/Wallpaper;component/Images/挂件-播放暂停@2x.png", UriKind.RelativeOrAbsolute));
                }
            }
        }
    }
}
