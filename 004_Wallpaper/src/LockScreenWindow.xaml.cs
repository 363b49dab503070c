/*
 * Drives a lock-screen window that shows the current wallpaper either as a still image or as a
 * muted, repeating video played through libvlc. It also has a drop-down panel for browsing
 * wallpaper categories and their previews. The window is reused: closing it only hides it, and a
 * static flag on LockScreenHelper is cleared by both Window_Closed and CleanWindow. Showing the
 * window selects the first category, which loads up to ten previews into MoreWallpapers, and
 * picking or paging through a preview sets it as the lock screen. StartCirculation runs a separate
 * endless background loop that swaps in random wallpapers while the window is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Vlc.DotNet.Wpf;
using Vlc.DotNet.Core.Interops.Signatures;
using HandyControl.Tools.Extension;
using Wallpaper.DataSource.Helper;
using Wallpaper.Helpers;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Models;
using Wallpaper.Tool;
using Wallpaper.Views;

namespace Wallpaper
{
    /// <summary>
    /// LockScreenWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LockScreenWindow : Window, INotifyPropertyChanged
    {
        public LockScreenWindow()
        {
            InitializeComponent();

            // Removing the handler before adding it keeps it attached only once.
            this.Closed -= Window_Closed;
            this.Closed += Window_Closed;

            var app = Assembly.GetEntryAssembly();
            // libvlc is looked up next to the entry assembly, under libvlc\win-x64 (win-x86 in a
            // 32-bit process).
            string applicationPath = new FileInfo(app.Location).DirectoryName;
            // Default installation path of VideoLAN.LibVLC.Windows
            var libDirectory = new DirectoryInfo(System.IO.Path.Combine(applicationPath , "libvlc" ,Environment.Is64BitProcess ? "win-x64" : "win-x86"));

            sourceProvider = new VlcVideoSourceProvider(this.Dispatcher);
            sourceProvider.CreatePlayer(libDirectory,"--no-audio", "--input-repeat=10"); //循环播放10次视频
            // The Vedio image follows the provider's VideoSource through this binding, so frames
            // the player publishes appear in it.
            Vedio.SetBinding(Image.SourceProperty, new Binding("VideoSource") {Source = this.sourceProvider});

            IsVisibleChanged += (sender, e) =>
            {
                //隐藏时自动关闭更多弹窗（20200309：产品要求）,进入锁定状态
                if (!IsVisible)
                {
                    tbMore.IsChecked = false;
                    if (ConfigHelper.Instance.UnlockWithPassword)
                        LockWorkStation();
                }
                else//显示锁屏
                {
                    Activate();
                    Focus();
                    // Selecting the first category fires moreListbox_SelectionChanged, which
                    // reloads the previews. Clearing moreList's selection makes
                    // UserSelectMoreWallpaper return early, so showing the window never sets a
                    // wallpaper by itself.
                    moreListbox.SelectedIndex = 0;
                    moreList.SelectedIndex = -1;
                }
            };
            // A CirculationType of 1 shows the single-step icon and any other value shows the
            // automatic icon, matching the toggle in ChangeCarouselType.
            if (ConfigHelper.Instance.CirculationType == 1)//逐张
            {
                AutoCirculation.Visibility = Visibility.Hidden;
                SingleCirculation.Visibility = Visibility.Visible;
            }
            else
            {
                AutoCirculation.Visibility = Visibility.Visible;
                SingleCirculation.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// This Win32 call locks the workstation, so the user must sign in again.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool LockWorkStation();

        private void Window_Closed(object sender, System.EventArgs e)
        {
            // This runs only when a close is not cancelled. OnClosing cancels every close, which
            // is why CleanWindow clears the flag itself.
            LockScreenHelper.IsLockWindowShow = false;
        }

        private static string lastWallpaper;
        private DateTime nowTime = DateTime.Now;

        public DateTime NowTime
        {
            get => nowTime;
            set
            {
                // The notification is skipped when the time is unchanged.
                if (DateTime.Equals(nowTime, value)) return;
                Set("NowTime", ref nowTime, value);
            }
        }

        private VlcVideoSourceProvider sourceProvider;
        private Models.Wallpaper[] moreWallpapers;

        public Models.Wallpaper[] MoreWallpapers
        {
            get => moreWallpapers;
            set
            {
                if (Equals(moreWallpapers, value)) return;
                Set("MoreWallpapers", ref moreWallpapers, value);
            }
        }

        private List<string> categorys;

        public List<string> Categorys
        {
            get => categorys;
            set
            {
                if (Equals(categorys, value)) return;
                Set("Categorys", ref categorys, value);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Assigns the field and raises PropertyChanged by name without comparing values, so each
        /// property setter compares first to avoid redundant notifications.
        /// </summary>
        private void Set<T>(string propertyName, ref T field, T value)
        {
            field = value;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Any key, not only Escape, hides the window, and marking the event handled keeps the
            // key from reaching child controls.
            Hide();
            e.Handled = true;
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            // A click inside the more panel opens it and a click anywhere else closes it.
            tbMore.IsChecked = moreBorder.IsMouseOver;
        }


        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Cancelling the close and hiding instead keeps this instance and its video player
            // alive for the next time the lock screen is shown.
            Hide();
            e.Cancel = true;
        }

        //esc关闭
        private void HideWindow(object sender, RoutedEventArgs e)
        {
            this.CleanWindow();
            AnalysisReportHelper.Report_LockScreenEvent("ESC");
        }

        private void window_Loaded(object sender, RoutedEventArgs e)
        {
            var temp= Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_1.ToList();
            // When the list holds the front-page label, its first three entries are dropped, so
            // the list box starts at the fourth category.
            if (temp.Contains(LanguageHelper.GetValue("L_FrontPage")))
            {
                temp = temp.Skip(3).ToList();
            }
            Categorys = temp;

        }


        //打开主窗口
        private void ShowSettings(object sender, MouseButtonEventArgs e)
        {
            // Hides the lock screen and restores the main window from a minimized state before its
            // settings page is opened.
            Hide();
            Application.Current.MainWindow.Show(); 
            Application.Current.MainWindow.WindowState = System.Windows.WindowState.Normal;
            Setting.Setup = true;
            Setting.ShowSettings();
            AnalysisReportHelper.Report_LockScreenEvent("ShowSettings");
        }

        //显示更多壁纸
        private void ShowMore(object sender, RoutedEventArgs e)
        {
            // Full opacity and a 56-unit top margin bring the panel up, and HideMode restores 0.6
            // opacity and a 200-unit margin.
            moreBorder.Opacity = 1;
            moreListbox.Visibility = Visibility.Visible;
            moreBorder.Margin = new Thickness(0, 56, 0, 0);
            moreGrid.Visibility = Visibility.Visible;
            AnalysisReportHelper.Report_LockScreenEvent("ShowMore");
        }

        //隐藏更多
        private void HideMode(object sender, RoutedEventArgs e)
        {
            moreBorder.Opacity = 0.6;
            moreListbox.Visibility = Visibility.Hidden;
            moreBorder.Margin = new Thickness(0, 200, 0, 0);
            moreGrid.Visibility = Visibility.Hidden;
        }

        //更多壁纸列表选择改变，监听点击缩略图设置壁纸
        private async void UserSelectMoreWallpaper(object sender, SelectionChangedEventArgs e)
        {
            // An index of -1 means nothing is selected, as happens right after the window is
            // shown, so nothing is applied.
            if (moreList.SelectedIndex < 0)
            {
                return;
            }

            // The category, arrow and preview controls stay disabled while the wallpaper is
            // applied and for 500 ms after it. This keeps a second selection from starting before
            // this one finishes.
            CanChangeWallpaper(false);
            var currWallpaper = MoreWallpapers[moreList.SelectedIndex];
            await currWallpaper.SetAsLockScreen();
            AnalysisReportHelper.Report_LockScreenEvent("UserSelectMoreWallpaper");
            await Task.Delay(500);
            CanChangeWallpaper(true);
        }

        //上一页
        private void ClickLeft(object sender, MouseButtonEventArgs e)
        {
            if (moreList.SelectedIndex > 0)
            {
                // Moving the selection fires UserSelectMoreWallpaper, so paging also applies the
                // wallpaper at the new index.
                moreList.SelectedIndex -= 1;
                AnalysisReportHelper.Report_LockScreenEvent("LastPage");
            }
        }

        //下一页
        private void ClickRight(object sender, MouseButtonEventArgs e)
        {
            // With ten previews the last reachable index is 9, and at the last item the click does
            // nothing.
            if (moreList.SelectedIndex < moreList.Items.Count - 1)
            {
                moreList.SelectedIndex += 1;
                AnalysisReportHelper.Report_LockScreenEvent("NextPage");
            }
        }

        private void ChangeCarouselType(object sender, MouseButtonEventArgs e)
        {
            // Toggles between 0 and 1, and any value other than 0 becomes 0.
            if (ConfigHelper.Instance.CirculationType == 0) //当前是规则轮询
            {
                ConfigHelper.Instance.CirculationType = 1;
                AutoCirculation.Visibility = Visibility.Hidden;
                SingleCirculation.Visibility = Visibility.Visible;
            }
            else //当前是逐张轮询
            {
                ConfigHelper.Instance.CirculationType = 0;
                AutoCirculation.Visibility = Visibility.Visible;
                SingleCirculation.Visibility = Visibility.Hidden;
            }

            AnalysisReportHelper.Report_CarouselType(ConfigHelper.Instance.CirculationType);
        }

        private async void moreListbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (moreListbox.SelectedItem != null)
            {
                var selectedValue = moreListbox.SelectedItem as string;
                // A category's model number is its position in the full list minus 3, mirroring
                // the three entries window_Loaded drops. For example, with entries [a, b, c, d],
                // selecting d gives 3 - 3 = 0.
                var categoryIndex = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_1
                    .IndexOf(selectedValue) - 3;
                // Up to 10 previews, never more than the category holds (the lookup indexes that
                // many entries).
                var count = Math.Min(10, Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.WallpaperModels
                    .Count(v => v.Type == (int)Infrastructure.Enum.WallpaperType.Picture && v.Category == categoryIndex));
                // Assigning a different array raises PropertyChanged for MoreWallpapers.
                MoreWallpapers =
                    await Models.Wallpaper.GetCirculationPreviewWallpaperFormInternet(
                        Infrastructure.Enum.WallpaperType.Picture, categoryIndex, count);
            }
        }

        /// <summary>
        /// Enables or disables the category list, both arrows and the preview list together.
        /// </summary>
        public void CanChangeWallpaper(bool canChange)
        {
            moreListbox.IsEnabled = canChange;
            RightBorder.IsEnabled = canChange;
            LeftBorder.IsEnabled = canChange;
            moreList.IsEnabled = canChange;
        }

        public void StartCirculation()
        {
            // Each call starts its own endless loop on a thread-pool thread, and nothing in this
            // class stops it.
            Task.Run(async () =>
            {
                while (true)
                {
                    // Non-VIP accounts only wait 100 seconds and check again. VIP accounts wait
                    // AutoCarouselTime minutes, e.g. 5 gives 5 * 60 * 1000 = 300000 ms.
                    int time = 100 * 1000;
                    if (Torlavex.AppBase.AppManager.Current.Account.User.IsVip)
                    {
                        time = ConfigHelper.Instance.AutoCarouselTime * 60 * 1000; //x分钟轮播
                        await Task.Delay(time);

                        // The wallpaper changes only if, after the wait, the lock screen is shown,
                        // automatic carousel is on and CirculationType is 0.
                        if (LockScreenHelper.IsLockWindowShow)
                        {
                            if (ConfigHelper.Instance.AutoCarousel && ConfigHelper.Instance.CirculationType == 0)
                            {
                                var item = await Models.Wallpaper.GetRandomWallpaperFormInternet(Infrastructure.Enum.WallpaperType.Picture);
                                // Setting the lock screen touches the UI, so it is marshalled to
                                // the application dispatcher.
                                Application.Current.Dispatcher?.Invoke(async () => { await item.SetAsLockScreen(); });
                                AnalysisReportHelper.Report_ChangeLockScreen();
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(time);
                    }
                }
            });
        }

        public async void ChangeWallpaper(string path, bool isVedio)
        {
            // Any exception thrown here is caught and discarded, so callers are never told of a
            // failure.
            try
            {
                // Video and picture are exclusive, and each branch hides the other element before
                // showing its own.
                if (isVedio)
                {
                    Picture.Visibility = Visibility.Hidden;
                    sourceProvider.MediaPlayer.Play(new System.Uri(path));
                    // Waits in 100 ms steps until playback has begun before showing the video
                    // image, and gives up if the media ends or cannot be played.
                    while (!sourceProvider.MediaPlayer.IsPlaying())
                    {
                        var state = sourceProvider.MediaPlayer.State;
                        if (state == MediaStates.Error || state == MediaStates.Ended)
                            return;
                        await Task.Delay(100);
                    }
                     Vedio.Show();
                }
                else
                {
                    Vedio.Hide();
                    Picture.Visibility = Visibility.Visible;
                    Picture.Source = ImageSourceHelper.GetBitImageSource(path);
                }

                
            }
            catch (Exception e)
            {
            }
        }

        public void CleanWindow()
        {
            try
            {
                Vedio.Hide();
                
                // OnClosing cancels this Close and turns it into a Hide, so Window_Closed does not
                // run from here and the flag is cleared on the next line.
                Close();
                
                LockScreenHelper.IsLockWindowShow = false;
            }
            catch (Exception e)
            {
            }
       }
    }
}
