/*
 * Hosts a clock as a borderless desktop widget. The window is hidden from Alt+Tab, kept at the
 * bottom of the z-order and sized to the first screen's working area. On load it runs the view
 * model's LoadCommand and is then reparented under the desktop shell view. A border inside
 * containerCanvas can be dragged with the left button, and each move clamps it inside the window.
 * On release the clamped position goes to RecordPointCommand unless toggleButton is checked.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Input;
using Wallpaper.ViewModels;
using Wallpaper.Tools;
using Wallpaper.Helpers;
using System.IO;
using Path = System.IO.Path;
using System.Windows.Threading;
namespace Wallpaper.Views
{
    /// <summary>
    /// ClockComponent.xaml 的交互逻辑
    /// </summary>
    public partial class ClockComponent : Window
    {
        /// <summary>
        /// FindWindowEx and SetParent are used only in ClockComponent_Loaded to place this window
        /// under the desktop shell window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindowEx", SetLastError = true)]
        static extern IntPtr FindWindowEx(IntPtr hP, IntPtr hC, string sC, string sW);

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        /// <summary>
        /// Pointer position inside bor, captured on mouse down. It is subtracted from canvas
        /// coordinates so the element keeps its grab point instead of snapping its top-left corner
        /// to the cursor.
        /// </summary>
        private Point mouseOffset;
        public ClockComponent()
        {
            InitializeComponent();
            WindowHelper.SetAltTabVisible(this, false);
            WindowHelper.SetAlwaysOnBottom(this);

            // When the system work area changes, OnSourceInitialized is replayed so the window is
            // resized to the new working area.
            SystemParameters.StaticPropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(SystemParameters.WorkArea))
                    OnSourceInitialized(EventArgs.Empty);
            };

            this.Loaded += ClockComponent_Loaded;
            this.ContentRendered += ClockComponent_ContentRendered;
        }

        private void ClockComponent_ContentRendered(object sender, EventArgs e)
        {
        }

        private void ClockComponent_Loaded(object sender, RoutedEventArgs e)
        {
            this.DataContext.AsViewModel<ClockComponentViewModel>().LoadCommand.Execute(this);

            // Progman is the top-level desktop window and SHELLDLL_DefView is its child holding
            // the icon view. Making this window a child of it draws the clock in the desktop layer
            // rather than as an ordinary top-level window.
            var hListView = FindWindowEx(IntPtr.Zero, IntPtr.Zero, "Progman", null);
            hListView = FindWindowEx(hListView, IntPtr.Zero, "SHELLDLL_DefView", null);
            System.Windows.Interop.WindowInteropHelper wndHelper = new System.Windows.Interop.WindowInteropHelper(this);
            SetParent(wndHelper.Handle, hListView);
        }
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // Only the first entry of Screen.AllScreens is used, so with several monitors the
            // clock covers just that display's working area.
            this.ResizeAndMoveWindow(System.Windows.Forms.Screen.AllScreens[0].WorkingArea);
        }

        private void Border_MouseDown(object sender, MouseButtonEventArgs e) // 戳控件. 得到他们相对于控件的坐标
        {
            this.mouseOffset = e.GetPosition(this.bor);

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Capturing the pointer keeps MouseMove and MouseUp arriving at the border even if
                // the cursor leaves it during a fast drag.
                Mouse.Capture((UIElement)sender);
            }
        }

        private void Border_MouseMove(object sender, MouseEventArgs e)
        {

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // A checked toggleButton locks the position, so the move is ignored.
                if (toggleButton.IsChecked == true)
                {
                    return;
                }
                Point tmpP = e.GetPosition(containerCanvas); // 拿到相对于容器的坐标，相对容器

                double left = tmpP.X - this.mouseOffset.X; // 控件的 X 放到 容器的 X - 控件本身的 X
                double top = tmpP.Y - this.mouseOffset.Y; // 控件的 Y - 控件本身的 Y
                // This clamps the element to the window. For example, with a window 800 wide, an
                // element 200 wide, pointer X 750 and offset 50, left is 700. Since 700 + 200 >=
                // 800, left becomes 600. The zero clamp runs first here, so an element wider than
                // the window ends with a negative left.
                if (left <= 0)
                {
                    left = 0;
                }
                if ((left + (sender as FrameworkElement).ActualWidth) >= this.ActualWidth)
                {
                    left = this.ActualWidth - (sender as FrameworkElement).ActualWidth;
                }

                if (top <= 0)
                {
                    top = 0;
                }
                if ((top + (sender as FrameworkElement).ActualHeight) >= this.ActualHeight)
                {
                    top = this.ActualHeight - (sender as FrameworkElement).ActualHeight;
                }

                Canvas.SetLeft((UIElement)sender, left);
                Canvas.SetTop((UIElement)sender, top);

            }


        }

        private void Border_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Released)
            {
                // Capture is released before the lock check, so the pointer is freed even when
                // dragging is locked.
                Mouse.Capture(null);
                if (toggleButton.IsChecked == true)
                {
                    return;
                }
                Point tmpP = e.GetPosition(containerCanvas); // 拿到相对于容器的坐标，相对容器

                double left = tmpP.X - this.mouseOffset.X; // 控件的 X 放到 容器的 X - 控件本身的 X
                double top = tmpP.Y - this.mouseOffset.Y; // 控件的 Y - 控件本身的 Y
                // Same clamping as in MouseMove, but the far-edge checks run before the zero
                // checks, so an element larger than the window is stored at 0.
                if ((left + (sender as FrameworkElement).ActualWidth) >= this.ActualWidth)
                {
                    left = this.ActualWidth - (sender as FrameworkElement).ActualWidth;
                }
                if ((top + (sender as FrameworkElement).ActualHeight) >= this.ActualHeight)
                {
                    top = this.ActualHeight - (sender as FrameworkElement).ActualHeight;
                }

                if (left <= 0)
                {
                    left = 0;
                }
                if (top <= 0)
                {
                    top = 0;
                }
                // Only the release position reaches the view model. Intermediate moves only set
                // the Canvas attached properties.
                this.DataContext.AsViewModel<ClockComponentViewModel>().RecordPointCommand.Execute(new Point() { X = left, Y = top });
            }

        }
    }
}
