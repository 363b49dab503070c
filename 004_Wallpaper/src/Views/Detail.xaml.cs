/*
 * Shows the detail view of one wallpaper. A network video is played through a VLC video source
 * bound to an Image, with play/pause, seek, volume and mute controls; image and web wallpapers
 * show a still picture. Loading starts from Loaded or from the loading circle collapsing, and
 * LoadWallpaper keeps CurrentWallPaper so the same video is not rebuilt. Player events arrive
 * through the Dispatcher and update the slider, time labels and icons, while syncingPosition stops
 * those updates from seeking. Unloading detaches handlers, clears state and disposes the player on
 * a worker thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Vlc.DotNet.Wpf;
using Vlc.DotNet.Core;
using Wallpaper.Config;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Models;
using Wallpaper.Tools;
using Wallpaper.ViewModel;

namespace Wallpaper.Views
{
    /// <summary>
    /// Detail.xaml 的交互逻辑
    /// </summary>
    public partial class Detail : UserControl
    {
        /// <summary>
        /// Owns the VLC player for the current video; null until a video loads, replaced on each
        /// new video and cleared on unload.
        /// </summary>
        private VlcVideoSourceProvider sourceProvider;
        /// <summary>
        /// True only while MediaPlayer_TimeChanged writes sdPosition, so Slider_ValueChanged does
        /// not treat that write as a user seek.
        /// </summary>
        private bool syncingPosition;
        public Detail()
        {
            InitializeComponent();
            this.Loaded += Detail_Loaded;
            this.Unloaded += Detail_Unloaded;
        }

        private void Detail_Unloaded(object sender, RoutedEventArgs e)
        {
            // Kept in a local because the field is set to null before the background task runs.
            var provider = sourceProvider;
            DetachPlayerHandlers(provider);
            sourceProvider = null;
            // Clearing it lets a later load of the same wallpaper rebuild the player instead of
            // returning early on the GUID check.
            CurrentWallPaper = null;
            // Disposal runs on a thread-pool task so the UI thread does not wait for player
            // teardown; handlers are detached first so late events do not reach this control.
            Task.Run(() =>
            {
                provider?.Dispose();
            });
        }

        /// <summary>
        /// Removes the four handlers that LoadWallpaper attaches; does nothing when the provider or
        /// its player is null.
        /// </summary>
        private void DetachPlayerHandlers(VlcVideoSourceProvider provider)
        {
            var player = provider?.MediaPlayer;
            if (player == null) return;
            player.Playing -= MediaPlayer_Playing;
            player.Paused -= MediaPlayer_Paused;
            player.Stopped -= MediaPlayer_Stopped;
            player.TimeChanged -= MediaPlayer_TimeChanged;
        }

        private void Detail_Loaded(object sender, RoutedEventArgs e)
        {
            var vm = DataContext.AsViewModel<DetailViewModel>();

            // Same condition as LoadingCircle_IsVisibleChanged; whichever fires first starts
            // loading, and the GUID check in LoadWallpaper stops a second video build.
            if (lcLoading.Visibility == Visibility.Collapsed && !string.IsNullOrEmpty(vm.Wallpaper.Detail))
            {
                LoadWallpaper();
            }

            if (vm.Wallpaper.Type == WallpaperType.Image || vm.Wallpaper.Type == WallpaperType.Web)
            {
                Previewtitle.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Integer division truncates toward the lower unit: 1,536 → "1KB", 5,000,000 → 5,000,000 /
        /// 1,048,576 = 4.77 → "4MB". Zero or negative sizes match no branch and return null.
        /// </summary>
        private string FotmatFileBytes(long size)
        {
            if (size > 0 && size < 1024)
            {
                return size.ToString() + "Byte";
            }
            else if (size >= 1024 && size < 1048576)
            {
                var sizeKB = (int)(size / 1024);
                return sizeKB.ToString() + "KB";
            }
            else if (size >= 1048576 && size < 1073741824)
            {
                var sizeMB = (int)(size / 1048576);
                return sizeMB.ToString() + "MB";
            }
            else if (size >= 1073741824)
            {
                var sizeGB = (int)(size / 1073741824);
                return sizeGB.ToString() + "GB";
            }
            return null;
        }

        /// <summary>
        /// Returns 0 when the file does not exist, which FotmatFileBytes turns into null.
        /// </summary>
        private long GetFileBytes(string file)
        {
            if (File.Exists(file))
            {

                FileInfo fileInfo = new FileInfo(file);
                return fileInfo.Length;
            }
            return 0;
        }
        private void ListBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var verticalOffset = e.VerticalOffset;
            var maxVerticalOffset = e.ExtentHeight;
            var height = e.ViewportHeight;

            // Fraction of the content above the viewport's bottom edge: offset 900, viewport 100,
            // extent 1000 gives 1.0. A zero extent gives 0 instead of dividing by zero.
            var percentageViewed = maxVerticalOffset != 0 ? (verticalOffset + height) / maxVerticalOffset : 0;
            // Each scroll event past 90% that moves down asks the view model for more associated
            // wallpapers.
            if (percentageViewed > 0.9)
                if (e.VerticalChange > 0)
                {
                    DataContext.AsViewModel<DetailViewModel>().AddAssociationWallpaper();
                }
        }

        /// <summary>
        /// Serialises the check and replacement of CurrentWallPaper and sourceProvider.
        /// </summary>
        private object _lockObject = new object();
        /// <summary>
        /// The wallpaper whose video is currently loaded; only video wallpapers set it.
        /// </summary>
        public Wallpaper.Models.Wallpaper CurrentWallPaper { get; set; }
        private async void LoadWallpaper()
        {
            try
            {
                var vm = DataContext.AsViewModel<DetailViewModel>();
                if (vm.Wallpaper.Type == WallpaperType.VideoNetwork)
                {
                    lock (_lockObject)
                    {
                        // A repeat trigger for the wallpaper already playing returns here, before
                        // the player is rebuilt.
                        if (CurrentWallPaper != null)
                        {
                            if (CurrentWallPaper.GUID == vm.Wallpaper.GUID)
                                return;
                        }
                        CurrentWallPaper = vm.Wallpaper;
                        bdVideoController.Visibility = Visibility.Visible;
                        // The old player is unhooked and disposed before a new one is made, so
                        // only one player sends events to this control.
                        DetachPlayerHandlers(sourceProvider);
                        sourceProvider?.Dispose();

                        var currentAssembly = Assembly.GetEntryAssembly();
                        var currentDirectory = new FileInfo(currentAssembly.Location).DirectoryName;

                        // Native libvlc is loaded from libvlc\win-x64 (win-x86 in a 32-bit
                        // process) beside the entry assembly.
                        var libDirectory =
                            new DirectoryInfo(Path.Combine(currentDirectory, "libvlc", Environment.Is64BitProcess ? "win-x64" : "win-x86"));
                        // The provider raises its VideoSource changes on this control's
                        // Dispatcher.
                        sourceProvider = new VlcVideoSourceProvider(this.Dispatcher);

                        sourceProvider.CreatePlayer(libDirectory);
                        // Video frames go to the same mediaImage that shows still pictures,
                        // through a binding to the provider's VideoSource.
                        mediaImage.SetBinding(Image.SourceProperty, new System.Windows.Data.Binding("VideoSource")
                        {
                            Source = sourceProvider
                        });
                        // Handlers are attached before Play so the first Playing event reaches
                        // them.
                        sourceProvider.MediaPlayer.Playing += MediaPlayer_Playing;
                        sourceProvider.MediaPlayer.Paused += MediaPlayer_Paused;
                        sourceProvider.MediaPlayer.Stopped += MediaPlayer_Stopped;
                        sourceProvider.MediaPlayer.TimeChanged += MediaPlayer_TimeChanged;
                        sourceProvider.MediaPlayer.Play(new Uri(vm.Wallpaper.Detail));

                        CurrentWallPaper = vm.Wallpaper;
                    }
                }
                else
                {
                    // Still wallpapers hide the video controls.
                    bdVideoController.Visibility = Visibility.Collapsed;
                    if (vm.Wallpaper.Type == WallpaperType.Web)
                    {
                        // Web wallpapers show their Preview file; a missing path leaves the
                        // previous source in place.
                        SetImageSourceNoLock(mediaImage, vm.Wallpaper.Preview);
                    }
                    else
                    {
                        mediaImage.Source = new BitmapImage(new System.Uri(vm.Wallpaper.Detail));
                    }
                }

                // Runs for every type; once the wallpaper's Width, Height and Bytes are filled,
                // the labels are updated.
                await vm.Wallpaper.GetWallpaperSize();
                tbDimension.Text = $"{vm.Wallpaper.Width} * {vm.Wallpaper.Height} ";
                tbFileSize.Text = FotmatFileBytes(vm.Wallpaper.Bytes);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// OnLoad reads the whole image during EndInit, so the file is not kept open afterwards;
        /// Freeze makes the bitmap immutable so any thread may use it.
        /// </summary>
        private void SetImageSourceNoLock(Image imageControl, string path)
        {
            if (string.IsNullOrEmpty(path)|| !File.Exists(path)) return;
            var bi = new BitmapImage();
            bi.BeginInit();
            bi.CacheOption = BitmapCacheOption.OnLoad;      // 关键设置
            bi.UriSource = new Uri(path);
            bi.EndInit();
            bi.Freeze(); // 使之跨线程安全（可选）
            imageControl.Source = bi;
        }

        /// <summary>
        /// BeginInvoke queues the update without blocking the player's thread. Slider is in
        /// percent: time 30,000 ms of length 120,000 gives 25.
        /// </summary>
        private void MediaPlayer_TimeChanged(object sender, VlcMediaPlayerTimeChangedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                var time = e.NewTime;
                if (sourceProvider?.MediaPlayer != null && sourceProvider.MediaPlayer.Length > 0)
                {
                    syncingPosition = true;
                    sdPosition.Value = (double)time / sourceProvider.MediaPlayer.Length * 100;
                    syncingPosition = false;
                }

                var timespan = TimeSpan.FromMilliseconds((double)time);
                rCurrentTime.Text = timespan.ToString(@"mm\:ss");
            }));
        }

        /// <summary>
        /// On stop the time label resets to 00:00, the play icon shows, and Play is called again so
        /// the video loops.
        /// </summary>
        private void MediaPlayer_Stopped(object sender, VlcMediaPlayerStoppedEventArgs e)
        {
            try
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        sourceProvider.MediaPlayer.Time = 0;
                        var timespan = TimeSpan.FromMilliseconds((double)0);
                        var Time = timespan.ToString(@"mm\:ss");
                        rCurrentTime.Text = Time;
                        imgPause.Visibility = Visibility.Hidden;
                        imgPlay.Visibility = Visibility.Visible;
                        sdPosition.Value = sourceProvider.MediaPlayer.Position;
                        sourceProvider?.MediaPlayer?.Play();
                    }
                    catch (Exception)
                    {

                    }
                }));
            }
            catch (Exception exx)
            {

            }

        }

        /// <summary>
        /// Maps the player's 0–1 position to the 0–100 slider: 0.42 gives 42.
        /// </summary>
        private void MediaPlayer_PositionChanged(object sender, VlcMediaPlayerPositionChangedEventArgs e)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                sdPosition.Value = e.NewPosition * 100;
                var timespan = TimeSpan.FromMilliseconds(sourceProvider.MediaPlayer.Time);
                var Time = timespan.ToString(@"mm\:ss");
                rCurrentTime.Text = Time;
            }));
        }

        private void MediaPlayer_Paused(object sender, VlcMediaPlayerPausedEventArgs e)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                imgPause.Visibility = Visibility.Hidden;
                imgPlay.Visibility = Visibility.Visible;
            }));
        }

        /// <summary>
        /// Shows the pause icon and the total length: 125,000 ms displays as "02:05".
        /// </summary>
        private void MediaPlayer_Playing(object sender, VlcMediaPlayerPlayingEventArgs e)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                imgPause.Visibility = Visibility.Visible;
                imgPlay.Visibility = Visibility.Hidden;
                var timespan = TimeSpan.FromMilliseconds(sourceProvider.MediaPlayer.Length);
                var totalTime = timespan.ToString(@"mm\:ss");
                rTotalTime.Text = totalTime;
            }));
        }



        /// <summary>
        /// Second trigger for loading, when the loading circle's visibility changes.
        /// </summary>
        private void LoadingCircle_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var vm = DataContext.AsViewModel<DetailViewModel>();
            if (lcLoading.Visibility == Visibility.Collapsed && !string.IsNullOrEmpty(vm.Wallpaper.Detail))
            {
                LoadWallpaper();
            }
        }

        /// <summary>
        /// Slider is 0–100, Position is 0–1: dragging to 60 sets Position 0.6. Values equal to the
        /// current position are not written back.
        /// </summary>
        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!syncingPosition && e.NewValue != sourceProvider.MediaPlayer.Position * 100)
            {
                sourceProvider.MediaPlayer.Position = (float)e.NewValue / 100;
            }
        }

        /// <summary>
        /// Playing pauses, Ended restarts the Detail URI, Paused resumes; any other state does
        /// nothing.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (sourceProvider?.MediaPlayer?.State == Vlc.DotNet.Core.Interops.Signatures.MediaStates.Playing)
            {
                sourceProvider?.MediaPlayer?.Pause();
            }
            else if (sourceProvider?.MediaPlayer?.State == Vlc.DotNet.Core.Interops.Signatures.MediaStates.Ended)
            {
                var vm = DataContext.AsViewModel<DetailViewModel>();
                sourceProvider?.MediaPlayer?.Play(new Uri(vm.Wallpaper.Detail));
            }
            else if (sourceProvider?.MediaPlayer?.State == Vlc.DotNet.Core.Interops.Signatures.MediaStates.Paused)
            {
                sourceProvider?.MediaPlayer?.Play();
            }
        }

        /// <summary>
        /// Raising the volume above zero switches the icon to unmuted when imgMute has the
        /// control's own visibility.
        /// </summary>
        private void Slider_ValueChanged_1(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (sourceProvider != null && sourceProvider.MediaPlayer != null && sourceProvider.MediaPlayer.Audio != null)
            {
                sourceProvider.MediaPlayer.Audio.Volume = (int)e.NewValue;
                if ((int)e.NewValue > 0 && imgMute.Visibility == this.Visibility)
                {
                    imgMute.Visibility = Visibility.Hidden;
                    imgNoMute.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Drives volume through sdVolume so Slider_ValueChanged_1 applies it; unmuting sets 50,
        /// not the previous level.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (imgMute.Visibility == this.Visibility)
            {
                imgMute.Visibility = Visibility.Hidden;
                imgNoMute.Visibility = Visibility.Visible;
                sdVolume.Value = 50;
            }
            else
            {
                imgMute.Visibility = Visibility.Visible;
                imgNoMute.Visibility = Visibility.Hidden;
                sdVolume.Value = 0;
            }
        }

        /// <summary>
        /// A configuration flag picks one of two policy pages; UseShellExecute hands the URL to the
        /// shell so the default browser opens it.
        /// </summary>
        private void privacyBtn_Click(object sender, RoutedEventArgs e)
        {
            string url = string.Empty;
            if (AppConfigManager.IsYSGMicrosoftStore)
            {
                url = "https://www.privacy-pages.example/moreapps/privacy_policy/wallpaper/copyright2.html ";
            }
            else
            {
                url = "https://www.privacy-pages.example/moreapps/privacy_policy/wallpaper/copyright.html";
            }
            Process.Start(new ProcessStartInfo()
            {
                FileName = url,
                UseShellExecute = true
            });
        }
    }
}
