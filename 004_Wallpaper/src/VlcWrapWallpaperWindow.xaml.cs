/*
 * Hosts a LibVLC video player as a wallpaper window. Loaded creates the LibVLC instance and
 * MediaPlayer, binds the player to vv, starts the current file and marks the window as a tool
 * window, while Unloaded detaches the events and disposes both. ChangedMediaFile parses new media
 * to read its video size before swapping it in. VideoResolutionAutoAware and
 * WindowsResolutionAutoAware rescale the video and the window, and run again on every
 * display-settings change. Playback position events raise WallpaperSetComplete once per load for
 * wallpapers whose HasClock is 1, and the static CalculateXAxis and CalculateYAxis map a screen's
 * origin into coordinates where the leftmost or topmost screen starts at 0.
 */
using LibVLCSharp.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

using Microsoft.Win32;
using System.Windows.Forms;
using System.Windows.Interop;
using Wallpaper.Interfaces;
using LibVLCSharp.WPF;
using Wallpaper.Models;
using System.Windows;
using System.Windows.Threading;

using Wallpaper.Infrastructure.Enum;

namespace Wallpaper
{
    /// <summary>
    /// VlcWrapWallpaperWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VlcWrapWallpaperWindow : Window,IVideoPlay
    {
        /// <summary>
        /// Created in Loaded, or lazily by VideoResolutionAutoAware, and disposed and set to null
        /// in Unloaded, so both are null outside that lifetime.
        /// </summary>
        LibVLC _libVLC = null;
        MediaPlayer _mediaPlayer = null;

        /// <summary>
        /// Assigned only by ChangedMediaFile while the window is loaded; Loaded plays it only if
        /// the file exists on disk.
        /// </summary>
        String videoFilePath;
        /// <summary>
        /// Set through GetWallpaperInfo; while it is null, position events never raise
        /// WallpaperSetComplete.
        /// </summary>
        Models.Wallpaper CurrentWallpaper;
        DispatcherTimer _timer;

        /// <summary>
        /// Cleared on a display change or new media, and set again by the first Playing event after
        /// that.
        /// </summary>
        private bool isResize = false;
        /// <summary>
        /// Guards WallpaperSetComplete so it fires at most once until Unloaded clears it.
        /// </summary>
        private bool isSetClock = false;
        public bool IsSetClock { get => isSetClock; set => isSetClock = value; }

        /// <summary>
        /// SystemShutdown suppresses the clock callback in position events; the constructor
        /// defaults to VideoWallpaper.
        /// </summary>
        private LibVlcPlayType _currentPlayType;
        public LibVlcPlayType CurrentPlayType { get => _currentPlayType; set => _currentPlayType = value; }

        public VlcWrapWallpaperWindow(LibVlcPlayType type = LibVlcPlayType.VideoWallpaper)
        {
            InitializeComponent();
            this.Loaded += VlcWrapWallpaperWindow_Loaded;
            this.Unloaded += VlcWrapWallpaperWindow_Unloaded;
            // Also removed and re-added in Loaded and removed in Unloaded, so each load cycle
            // holds exactly one subscription.
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;

            // DispatcherTimer raises Tick on the UI thread every second, started at construction
            // rather than at Loaded.
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromSeconds(1);
            _timer.Tick += Timer_Tick;
            _timer.Start();

            CurrentPlayType = type;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {

        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            // Clear the flag, resize the window to the new primary-screen pixel size, then
            // recompute the video scale for the new layout.
            isResize = false;
            WindowsResolutionAutoAware();
            this.VideoResolutionAutoAware();
        }

        private void VlcWrapWallpaperWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            // Handlers are detached before disposal so none stay attached to the disposed player;
            // afterwards Pause and Resume do nothing because the fields are null.
            _mediaPlayer.PositionChanged -= _mediaPlayer_PositionChanged;
            _mediaPlayer.Playing -= _mediaPlayer_Playing;
            SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;

            _libVLC.Dispose();
            _mediaPlayer.Dispose();

            _mediaPlayer = null;
            _libVLC = null;
            // Clearing the flag lets the next load raise WallpaperSetComplete again.
            IsSetClock = false;
        }
        
        public Action<Models.Wallpaper> WallpaperSetComplete { get; set; }
        public Action WallpaperUnloaded { get; set; }

        private void VlcWrapWallpaperWindow_Loaded(object sender, RoutedEventArgs e)
        {
            SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
            // Loads the native libvlc libraries, which must happen before any LibVLC is
            // constructed.
            Core.Initialize();
            // Repeats the input up to 100000 times so the wallpaper loops, lets the decoder pick
            // any hardware acceleration, and drops audio.
            _libVLC = new LibVLC("--input-repeat=100000", "--avcodec-hw=any", "--no-audio");

            // Scale 0 makes VLC fit the video to the output area instead of using a fixed zoom.
            _mediaPlayer = new MediaPlayer(_libVLC)
            {
                Fullscreen = true,
                Scale = 0,
            };

            this.vv.MediaPlayer = _mediaPlayer;

            _mediaPlayer.Playing += _mediaPlayer_Playing;
            _mediaPlayer.PositionChanged += _mediaPlayer_PositionChanged;

            // Skipped when videoFilePath is null or missing; playback then starts later through
            // ChangedMediaFile.
            if (File.Exists(videoFilePath))
            {
                var media = new Media(_libVLC, new Uri(videoFilePath));
                _mediaPlayer.Play(media);
            }

            // ORs WS_EX_TOOLWINDOW into the existing extended style, keeping the other bits, which
            // keeps the window out of the taskbar and the Alt+Tab list.
            WindowInteropHelper helper = new WindowInteropHelper(this);
            IntPtr hwnd = helper.Handle;
            int exStyle = GetWindowLong(hwnd, GWL_EXSTYLE);
            SetWindowLong(hwnd, GWL_EXSTYLE, exStyle | WS_EX_TOOLWINDOW);
        }

        private void _mediaPlayer_PositionChanged(object sender, MediaPlayerPositionChangedEventArgs e)
        {
            // Shutdown playback takes no action here; the clock callback applies only to wallpaper
            // mode.
            if(CurrentPlayType == LibVlcPlayType.SystemShutdown)
            {

            }
            else
            {
                if (CurrentWallpaper == null) return;

                if (CurrentWallpaper?.HasClock == 1 && !IsSetClock)
                {
                    // Player events may arrive off the UI thread, so the callback is queued on the
                    // application dispatcher; IsSetClock is set at once so later position events
                    // do not queue it again.
                    System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        this.WallpaperSetComplete?.Invoke(this.CurrentWallpaper);
                    });
                    IsSetClock = true;
                }
            }
        }

        private void _mediaPlayer_Playing(object sender, EventArgs e)
        {
            // Only the first Playing event after a reset flips the flag; later ones return early.
            if (isResize) return;
            isResize = true;
        }

        /// <summary>
        /// Win32 window-long accessors used to read and write the extended style.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        static extern int GetWindowLong(IntPtr hwnd, int index);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        static extern int SetWindowLong(IntPtr hwnd, int index, int newStyle);

        /// <summary>
        /// Index of the extended window style for GetWindowLong and SetWindowLong.
        /// </summary>
        private const int GWL_EXSTYLE = -20;
        
        /// <summary>
        /// 0x80, the tool-window extended style bit.
        /// </summary>
        private const int WS_EX_TOOLWINDOW = 128;


        /// <summary>
        /// Target screen for multi-monitor scaling; VideoResolutionAutoAware falls back to the
        /// single-screen ratio while it is null.
        /// </summary>
        Screen VlcScreen = null;

        #region 根据当前屏幕 跨屏DPI自适应

        /// <summary>
        /// Returns the monitor handle for a rectangle; dwFlags chooses the result when the
        /// rectangle touches no monitor.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MonitorFromRect")]
        public static extern IntPtr MonitorFromRect([In] ref VlcWrapWallpaperWindow.RECT lprc, int dwFlags);
        
        /// <summary>
        /// Sequential layout matches the Win32 RECT of four 32-bit edges so it can be passed by
        /// ref.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct RECT
        {
            public int Left;    // x position of upper-left corner
            public int Top;     // y position of upper-left corner
            public int Right;   // x position of lower-right corner
            public int Bottom;  // y position of lower-right corner
        }
        #endregion


        /// <summary>
        /// 窗口分辨率自适应
        /// </summary>
        /// <param name="screen"></param>
        public void WindowsResolutionAutoAware(Screen screen = null)
        {
            var currentDpiForSystem = Helpers.ResolutionHelper.GetDpiForSystem();
            var handle = new WindowInteropHelper(this).Handle;

            // Converts the primary screen size from WPF device-independent units to pixels as
            // units × DPI / 96, e.g. 1536 × 120 / 96 = 1920.
            var width = (int)SystemParameters.PrimaryScreenWidth * currentDpiForSystem / 96;
            var height = (int)SystemParameters.PrimaryScreenHeight * currentDpiForSystem / 96;

            Console.WriteLine($"WindowsResolutionAutoAware:ChangeWindowSize {width} +  {height}");
            Helpers.ResolutionHelper.ChangeWindowSize(handle,width, height);
        }

        /// <summary>
        /// 计算X轴
        /// </summary>
        /// <returns></returns>
        public static int CalculateXAxis(Screen VlcScreen)
        {
            // Keyed by DeviceName, so two screens reporting the same name would make Add throw.
            var LocataionList = new Dictionary<string, int>();
            foreach (var item in Helpers.ResolutionHelper.AllScreens)
            {
                LocataionList.Add(item.DeviceName, item.Bounds.Left);
            }

            // Sorting by left edge makes First() the leftmost screen.
            var sortList = LocataionList.OrderBy(o => o.Value).ToDictionary(p => p.Key, p => p.Value);
            var TempDic = new Dictionary<string, int>();

            //负数

            if (sortList.First().Value < 0)
            {
                // When a screen lies left of the origin, every edge is shifted by the leftmost
                // one's magnitude so the leftmost starts at 0: screens at -1920 and 0 become 0 and
                // 1920.
                var size = 0;

                foreach (var item in sortList)
                {
                    size = Math.Abs(sortList.First().Value);
                    TempDic.Add(item.Key, (size + item.Value));
                }

                int left;
                // TryGetValue leaves 0 when VlcScreen's name is not among AllScreens.
                TempDic.TryGetValue(VlcScreen.DeviceName, out left);

                return left;

            }
            else
            {
                // With no negative edge the coordinates already start at 0 or more, so the bounds
                // are returned unchanged.
                return VlcScreen.Bounds.Left;
            }
        }

        /// <summary>
        /// 计算Y轴
        /// </summary>
        /// <returns></returns>
        public static int CalculateYAxis(Screen VlcScreen)
        {
            // Same mapping as CalculateXAxis applied to top edges: screens at -1080 and 0 map to 0
            // and 1080.
            var LocataionList = new Dictionary<string, int>();
            foreach (var item in Helpers.ResolutionHelper.AllScreens)
            {
                LocataionList.Add(item.DeviceName, item.Bounds.Top);
            }

            var sortList = LocataionList.OrderBy(o => o.Value).ToDictionary(p => p.Key, p => p.Value);
            var TempDic = new Dictionary<string, int>();

            //负数

            if (sortList.First().Value < 0)
            {
                var size = 0;

                foreach (var item in sortList)
                {
                    size = Math.Abs(sortList.First().Value);
                    TempDic.Add(item.Key, (size + item.Value));
                }

                int top;
                TempDic.TryGetValue(VlcScreen.DeviceName, out top);

                return top;
            }
            else
            {
                return VlcScreen.Bounds.Top;
            }
        }

        /// <summary>
        /// 解决视频壁纸屏幕自适应
        /// </summary>
        public void VideoResolutionAutoAware()
        {
            Torlavex.Common.TorlavexDev.Logger.Info("VideoResolutionAutoAware 调用", "VideoResolutionAutoAware");
            try
            {
                // Builds the LibVLC instance and player when called before Loaded or after
                // Unloaded; the media is assigned without starting playback.
                if (_libVLC == null)
                {
                    _libVLC = new LibVLC(new String[] { "--input-repeat=100000", "--avcodec-hw=any", "--no-audio" });

                }

                if (_mediaPlayer == null)
                {
                    _mediaPlayer = new MediaPlayer(_libVLC)
                    {
                        Fullscreen = true,
                        Scale = 0f

                    };

                    if (!string.IsNullOrEmpty(videoFilePath))
                    {
                        var media = new Media(_libVLC, new Uri(videoFilePath));
                        _mediaPlayer.Media = media;
                    }
                }

                // The per-screen ratio is used only with several screens and a chosen VlcScreen,
                // and it also receives this window's handle.
                if (Helpers.ResolutionHelper.AllScreens.Length > 1 && VlcScreen != null)
                {
                    UInt32 width = 0;
                    UInt32 height = 0;
                    // Fills width and height with the first video output's pixel size; both start
                    // at 0 in case nothing is read.
                    _mediaPlayer.Size(0, ref width, ref height);

                    var s = Helpers.ResolutionHelper.ScaleRatio(width, height, VlcScreen, new WindowInteropHelper(this).Handle);

                    _mediaPlayer.Scale = (float)s;

                }
                else
                {
                    UInt32 width = 0;
                    UInt32 height = 0;
                    _mediaPlayer.Size(0, ref width, ref height);

                    var s = Helpers.ResolutionHelper.ScaleRatio(width, height);

                    _mediaPlayer.Scale = (float)s;
                }

            }
            catch (Exception)
            {
            }
        }

        private void MediaPlayer_MediaChanged(object sender, MediaPlayerMediaChangedEventArgs e)
        {
            
        }

        #region IWallpaper

        /// <summary>
        /// 设置壁纸
        /// </summary>
        /// <param name="wallpaper"></param>
        public void GetWallpaperInfo(Models.Wallpaper wallpaper)
        {
            // Stored for PositionChanged, which hands it to WallpaperSetComplete.
            this.CurrentWallpaper = wallpaper;
        }
         
        public void ChangedMediaFile(string file)
        {
            // Reset first so the next Playing event marks the new media; when the window is not
            // loaded nothing else happens, not even storing the path.
            isResize = false;
            if (this.IsLoaded)
            {
                this.videoFilePath = file;
                var media = new Media(_libVLC, new Uri(file));
                // Tracks are known only after parsing, so the swap waits for ParsedChanged; any
                // status other than Done leaves the current media untouched.
                media.ParsedChanged += (sender, args) =>
                {
                    if (args.ParsedStatus != MediaParsedStatus.Done)
                    {
                        return;
                    }
                    //查找轨道，确认类型是视频（分splitter 准确匹配）
                    try
                    {
                        // FirstOrDefault yields the default MediaTrack struct when there is no
                        // video track; in that case the player just resumes its current media.
                        var t = media.Tracks.FirstOrDefault(track => track.TrackType == TrackType.Video);
                        if (t.Equals(default(MediaTrack)))
                        {
                            _mediaPlayer.Play();
                            return;
                        }
                        var vWidth = t.Data.Video.Width;
                        var vHeight = t.Data.Video.Height;

                        // Player changes are queued on the window's dispatcher because the parse
                        // event may arrive off the UI thread: stop, swap the media, rescale from
                        // the track's size, then play.
                        this.Dispatcher.InvokeAsync(() =>
                        {
                            try
                            {
                                if (_mediaPlayer.IsPlaying)
                                    _mediaPlayer.Stop();
                                _mediaPlayer.Media = media;

                                var scale = Helpers.ResolutionHelper.ScaleRatio(vWidth, vHeight);

                                _mediaPlayer.Scale = (float)scale;
                                _mediaPlayer.Play();
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                    catch (Exception)
                    {
                    }
                };
                // Starts parsing; the handler above performs the swap once parsing reports Done.
                media.Parse();
            }

        }

        #endregion

        public void Pause()
        {
            // The null-conditional call makes Pause and Resume no-ops outside the Loaded–Unloaded
            // lifetime.
            this._mediaPlayer?.Pause();
        }

        public void Resume()
        {
            this._mediaPlayer?.Play();
        }

        public IntPtr GetHandle()
        {
            // IntPtr.Zero until the window's HWND has been created.
            return new WindowInteropHelper(this).Handle;
        }
    }

    /// <summary>
    /// Plain holder for an X/Y position pair, both starting at 0.
    /// </summary>
    public class ScreenPosition
    {
        public int PositionX = 0;
        public int PositionY = 0;
    }
}
