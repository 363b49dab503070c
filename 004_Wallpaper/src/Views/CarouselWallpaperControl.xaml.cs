/*
 * Code-behind for the carousel wallpaper view. On load it finds the ScrollViewer inside each of
 * the two lists so arrow buttons can scroll them by 20 units, registers ShowCarouselListPosition
 * with VMToUIHelper, shows one of two list grids by the configured carousel type, and hands itself
 * to the view model. Checking the toggle tbCarouseList opens the play list and starts a background
 * task that unchecks it after five one-second samples with the pointer outside; unchecking cancels
 * that task. Three radio handlers switch between custom, dynamic and static modes, the last two
 * only for logged-in VIP users, and a one-shot timer closes the mode popup.
 */
using HandyControl.Controls;
using HandyControl.Tools.Extension;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Wallpaper.Helpers;
using Wallpaper.ViewModels;
using Wallpaper.ViewModel;
using Wallpaper.Tool;
using static System.Collections.Specialized.BitVector32;
using SixLabors.ImageSharp;
using System.Collections.Generic;
using Torlavex.Models.App;
using System.Windows.Input;
using Wallpaper.Tools;
using Wallpaper.Config;
using Torlavex.AppBase;
using Wallpaper.Views.Dialog;

namespace Wallpaper.Views
{

    /// <summary>
    /// CarouselWallpaperControl.xaml 的交互逻辑
    /// </summary>
    public partial class CarouselWallpaperControl : UserControl
    {

        public CarouselWallpaperControl()
        {
            InitializeComponent();
            this.Loaded += CarouselWallpaperControl_Loaded;
            m_ClosePopupTimer.Tick += ClosePopupTimer_Tick; ;
        }

        /// <summary>
        /// Inner ScrollViewer of lvCarousel, found in Loaded; bt_ScrollForward and bt_ScrollBack
        /// use it, so they rely on Loaded having run.
        /// </summary>
        private ScrollViewer scrollViewer;
        public ScrollViewer ScrollViewerLabels;

        #region 列表信息

        private void CarouselWallpaperControl_Loaded(object sender, RoutedEventArgs e)
        {
            // https://stackoverflow.com/questions/12435176/wpf-horizontal-scrolling-of-a-listbox-with-a-mouse-wheel
            scrollViewer = GetDescendantByType(lvCarousel, typeof(ScrollViewer)) as ScrollViewer;
            // Same lookup for lvCarousel2, used by Button_ScrollForward and Button_ScrollBack; it
            // stays null if no ScrollViewer is in that list's visual tree.
            ScrollViewerLabels = GetDescendantByType(lvCarousel2, typeof(ScrollViewer)) as ScrollViewer;
            // Hands ShowCarouselListPosition to VMToUIHelper, so callers of that helper can open
            // the play list and bring an item into view.
            VMToUIHelper.RegisterShowCarouselListItemMethod(ShowCarouselListPosition);

            var str = ConfigHelper.Instance.CarouselType;
            // Only the exact value "Customization" shows gdList; any other value, null included,
            // shows gdList2, titled dynamic for "Video" and static otherwise.
            if (str == "Customization")
            {
                gdList2.Visibility = Visibility.Collapsed;
                gdList.Visibility = Visibility.Visible;
            }
            else
            {
                if (str == "Video")
                {
                    PlayQueueText.Text = LanguageHelper.GetValue("L_DynamicPlayQueue");
                }
                else
                {
                    PlayQueueText.Text = LanguageHelper.GetValue("L_StaticPlayQueue");
                }

                gdList2.Visibility = Visibility.Visible;
                gdList.Visibility = Visibility.Collapsed;
            }

            ViewModelLocator locator = App.Current.Resources["Locator"] as ViewModelLocator;
            // The locator comes from the application resources under the key "Locator"; the view
            // model receives this control itself.
            locator.CarouselWallpaperViewModel.LoadControl(this);


            //准备UI

            if (AppConfigManager.IsRALVOVANMicrosoftStore && AppConfigManager.IsAbroad)
                Subscribe_3.Visibility = Visibility.Collapsed;
        }
        private void bt_ScrollForward(object sender, RoutedEventArgs e)
        {
            // Subtracts 20 from the offset, moving lvCarousel's view toward its start;
            // Button_ScrollForward on the other list adds 20 instead.
            scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset - 20);
        }

        private void bt_ScrollBack(object sender, RoutedEventArgs e)
        {
            scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + 20);
        }

        /// <summary>
        /// 播放列表：DG拖动到指定角标
        /// </summary>
        /// <param name="index"></param>
        private void ShowCarouselListPosition(int index)
        {
            // Checking the toggle first opens the list and, through tbCarouseList_Checked, starts
            // the auto-close task; index must be a valid position in lvCarousel.Items.
            if (tbCarouseList.IsChecked != true)
            {
                tbCarouseList.IsChecked = true;
            }
            var item = lvCarousel.Items[index];
            lvCarousel.ScrollIntoView(item);
        }

        /// <summary>
        /// Depth-first search returning the first visual, in child order, whose runtime type equals
        /// type exactly, or null; a subclass of the requested type is not matched.
        /// </summary>
        public static Visual GetDescendantByType(Visual element, Type type)
        {
            if (element == null)
            {
                return null;
            }
            if (element.GetType() == type)
            {
                return element;
            }
            Visual foundElement = null;
            // Applying the template first makes a control that is not yet templated expose its
            // template children to VisualTreeHelper.
            if (element is FrameworkElement)
            {
                (element as FrameworkElement).ApplyTemplate();
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                Visual visual = VisualTreeHelper.GetChild(element, i) as Visual;
                foundElement = GetDescendantByType(visual, type);
                if (foundElement != null)
                {
                    break;
                }
            }
            return foundElement;
        }
        #endregion

        #region 播放列表
        private void CarouselPoint_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var vm = this.DataContext.AsViewModel<CarouselWallpaperViewModel>();
            // With no current wallpaper the click does nothing; otherwise it flips the toggle,
            // treating an unset state as unchecked.
            if (vm.CarouselWallpaper.CurrentWallpaper == null)
            {
                return;
            }
            tbCarouseList.IsChecked = !tbCarouseList.IsChecked.GetValueOrDefault();
        }

        /// <summary>
        /// Task and its cancellation source are replaced on every check of the toggle; Unchecked
        /// cancels only the latest pair.
        /// </summary>
        Task checkMouseOverTask;
        CancellationTokenSource checkMouseOverTaskCT;

        void StartCheckIsMouseOver()
        {

            checkMouseOverTaskCT = new CancellationTokenSource();
            var token = checkMouseOverTaskCT.Token;
            token.ThrowIfCancellationRequested();

            //判定5秒鼠标没有移入，则收起
            checkMouseOverTask = Task.Run(() =>
            {
                // i counts only the seconds in which the pointer is outside the control, so the
                // five need not be consecutive: outside 3 s, inside 10 s, outside 2 s closes the
                // list after about 15 s.
                for (int i = 0; i < 5;)
                {
                    if (this.IsMouseOver)
                    { }
                    else
                    {
                        i++;
                    }
                    Task.Delay(1000).Wait();
                    // Cancellation is seen only after each one-second wait, so the task can run up
                    // to a second after Cancel and then returns without unchecking.
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }

                }
                this.Dispatcher.Invoke(() =>
                {
                    if (tbCarouseList.IsChecked == true)
                    {
                        tbCarouseList.IsChecked = false;
                    }
                });
            }, token);

        }

        /// <summary>
        /// One-second timer started by tbCarouseList_MouseEnter; ClosePopupTimer_Tick stops it on
        /// its first tick, so each start yields one check.
        /// </summary>
        private readonly DispatcherTimer m_ClosePopupTimer = new DispatcherTimer()
        {
            Interval = TimeSpan.FromMilliseconds(1000)
        };

        private void tbCarouseList_Checked(object sender, RoutedEventArgs e)
        {
            StartCheckIsMouseOver();
        }

        private void tbCarouseList_Unchecked(object sender, RoutedEventArgs e)
        {
            // https://docs.microsoft.com/zh-cn/dotnet/standard/parallel-programming/how-to-cancel-a-task-and-its-children?redirectedfrom=MSDN#example
            if (checkMouseOverTask.Status == TaskStatus.Running)
            {
                // Cancel is requested only while the task reports Running; once the loop has
                // finished nothing is cancelled.
                checkMouseOverTaskCT.Cancel();
            }
        }
        #endregion

        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            AnalysisReportHelper.Report_FunctionUse("切换到自定义模式");
            // 自定义
            gdList2.Visibility = Visibility.Collapsed;
            gdList.Visibility = Visibility.Visible;
            tbCarouseList.IsChecked = true;
            ToastHelper.ShowMessage(LanguageHelper.GetValue("L_SwitchCustomStaticWallpaper"));
        }
        private async void RadioButton_Click_1(object sender, RoutedEventArgs e)
        {
            AnalysisReportHelper.Report_FunctionUse("订阅动态壁纸轮播");
            // Users not logged in or not VIP get the popup closed, the SubscriptionLimitTip dialog
            // in the "Main" host awaited, and the selection moved back to Customization_1. Setting
            // IsChecked in code raises no Click, so RadioButton_Click does not run and the visible
            // grid stays as it was.
            if (!AppManager.Current.Account.IsLogin || !AppManager.Current.Account.User.IsVip)
            {
                popup.IsOpen = false;
                var vipResult = await HandyControl.Controls.Dialog.Show<SubscriptionLimitTip>("Main").Initialize<SubscriptionLimitTipViewModel>(x => { }).GetResultAsync<int>();
                Customization_1.IsChecked = true;
                return;
            }
            // 动态
            gdList2.Visibility = Visibility.Visible;
            gdList.Visibility = Visibility.Collapsed;
            PlayQueueText.Text = LanguageHelper.GetValue("L_DynamicPlayQueue");
            tbCarouseList.IsChecked = true;
            ToastHelper.ShowMessage(LanguageHelper.GetValue("L_SwitchDynamicPlayQueue"));
        }

        private async void RadioButton_Click_2(object sender, RoutedEventArgs e)
        {
            AnalysisReportHelper.Report_FunctionUse("订阅静态壁纸轮播");
            // Same gate as RadioButton_Click_1; past it, only the queue title and toast text
            // differ.
            if (!AppManager.Current.Account.IsLogin || !AppManager.Current.Account.User.IsVip)
            {
                popup.IsOpen = false;
                var vipResult = await HandyControl.Controls.Dialog.Show<SubscriptionLimitTip>("Main").Initialize<SubscriptionLimitTipViewModel>(x => { }).GetResultAsync<int>();
                Customization_1.IsChecked = true;
                return;
            }
            // 静态
            gdList2.Visibility = Visibility.Visible;
            gdList.Visibility = Visibility.Collapsed;
            PlayQueueText.Text = LanguageHelper.GetValue("L_StaticPlayQueue");
            tbCarouseList.IsChecked = true;
            ToastHelper.ShowMessage(LanguageHelper.GetValue("L_SwitchStaticPlayQueue"));
        }

        private void Button_ScrollForward(object sender, RoutedEventArgs e)
        {
            // Adding 20 moves lvCarousel2's view toward its end, the opposite direction to
            // bt_ScrollForward.
            ScrollViewerLabels.ScrollToHorizontalOffset(ScrollViewerLabels.HorizontalOffset + 20);
        }

        private void Button_ScrollBack(object sender, RoutedEventArgs e)
        {
            ScrollViewerLabels.ScrollToHorizontalOffset(ScrollViewerLabels.HorizontalOffset - 20);
        }

        /// <summary>
        /// An open mode popup closes one second after the pointer enters the toggle, unless the
        /// pointer is then in the popup.
        /// </summary>
        private void tbCarouseList_MouseEnter(object sender, MouseEventArgs e)
        {
            // The timer starts only while the popup is open; entering the toggle with the popup
            // closed does nothing.
            if (popup.IsOpen)
                m_ClosePopupTimer.Start();
        }

        private void tbCarouseList_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the toggle closes the popup at once unless the pointer has moved into it.
            if (!popup.IsMouseOver)
                popup.IsOpen = false;//原鼠标离开判断可能不生效				
        }

        private void ClosePopupTimer_Tick(object _sender, EventArgs _e)
        {
            m_ClosePopupTimer.Stop();
            if (!popup.IsMouseOver)
                popup.IsOpen = false;
        }

        private async void Bound_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            var vm = this.DataContext.AsViewModel<CarouselWallpaperViewModel>();
            // The handler is async void, so the UI thread is released while UpdatingBackground
            // runs.
            await vm.UpdatingBackground();
        }
    }
}
