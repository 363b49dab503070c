/*
 * Hosts LibVLC video playback for one screen name in a WPF window, and keeps a static registry of
 * these windows keyed by screen name. GetHost creates and registers a window on first request: it
 * sizes the window while it is invisible, shows it, passes its handle to the desktop helper, then
 * applies the bounds again and reveals it. ChangedMediaFile creates the LibVLC instance and main
 * player when they are missing and starts playback. When parsing finishes, it sizes the picture
 * for the chosen wallpaper position, or for tiling builds extra players laid out on tileCanvas. A
 * version counter is bumped on every media change and on release, so callbacks that belong to a
 * replaced file can tell they are out of date. Stop, Pause and Resume act on the main player and
 * on every tile player together.
 */
using LibVLCSharp.Shared;
using Torlavex.Common.TorlavexDev;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Wallpaper.Helpers;
using Wallpaper.LibVlcRelated.WinAPIEnum;
using Point = System.Windows.Point;
using WindowsScreen = System.Windows.Forms.Screen;

namespace Wallpaper.LibVlcRelated;


public partial class LiveWallpaperRenderWindow : Window
{

    private readonly string _screenName;

    /// <summary>
    /// GetHost only adds a window for a name that is not yet present, so each name maps to at most
    /// one window created there. VideoRender's cleanup methods remove the entries.
    /// </summary>
    public static readonly Dictionary<string, LiveWallpaperRenderWindow> _hosts = new();

    public LiveWallpaperRenderWindow(string screenName)
    {

        InitializeComponent();
        _screenName = screenName;
        // Manual startup location lets the Left and Top values set in PrepareForBounds decide
        // where the window goes.
        this.WindowStartupLocation = WindowStartupLocation.Manual;
        this.WindowState = WindowState.Normal;
    }

    public WindowsScreen CurrentScreen { get; set; }

    private nint lastWallpaperHandle;
    public LibVLC _libVLC;

    public MediaPlayer _mediaPlayer;
    /// <summary>
    /// ChangedMediaFile captures this value after incrementing it. IsCurrentMediaPlayer compares
    /// the captured value against the current one, so a later change or a ReleaseWallpaper makes
    /// earlier callbacks give up.
    /// </summary>
    private int _mediaChangeVersion;
    /// <summary>
    /// Target size in physical pixels, stored by PrepareForBounds. While it is zero,
    /// ApplyWallpaperPosition falls back to the window's Width and Height.
    /// </summary>
    private double _targetPixelWidth;
    private double _targetPixelHeight;
    /// <summary>
    /// Players and media for tiles after the first. The first tile reuses _mediaPlayer, so that
    /// player is never in these lists, and ClearTilePlayers disposes only what is listed here.
    /// </summary>
    private readonly List<MediaPlayer> _tileMediaPlayers = new();
    private readonly List<Media> _tileMedia = new();
    /// <summary>
    /// Stored by ChangedMediaFile and read later by ApplyWallpaperPosition once parsing completes.
    /// </summary>
    private DesktopWallpaperPosition _wallpaperPosition = DesktopWallpaperPosition.DWPOS_FILL;



    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            if (!this.CreatelibVLC())
            {
                return;
            }

            if (_mediaPlayer is null)
            {
                return;
            }

            var videoView = this.vv;
            videoView.MediaPlayer = _mediaPlayer;
            // Removing before adding keeps a single subscription if Loaded runs more than once.
            _mediaPlayer.PositionChanged -= _mediaPlayer_PositionChanged;
            _mediaPlayer.PositionChanged += _mediaPlayer_PositionChanged;
            _mediaPlayer.Playing -= _mediaPlayer_Playing;
            _mediaPlayer.Playing += _mediaPlayer_Playing;
        }
        catch (Exception ex)
        {
            Logger.Error($"LiveWallpaperRenderWindow Loaded Error: {ex}", "Window_Loaded");
        }
    }

    #region VLC

    private void _mediaPlayer_Playing(object? sender, EventArgs e)
    {
    }

    private void _mediaPlayer_PositionChanged(object? sender, MediaPlayerPositionChangedEventArgs e)
    {
    }

    #endregion VLC

    #region 句柄相关

    #region 获得句柄

    /// <summary>
    /// Stays null if the lookup threw, so the next GetHandle call tries again. Once a value is
    /// stored it is returned unchanged, even after the window is closed.
    /// </summary>
    private nint? _cacheHandle;

    /// <summary>
    /// 窗口句柄
    /// </summary>
    public nint GetHandle()
    {
        if (!this._cacheHandle.HasValue)
        {
            // InvokeIfRequired runs the lookup on the thread of the first open WinForms form, or
            // inline when none is open. An exception is swallowed, and GetHandle then returns
            // IntPtr.Zero.
            WallpaperApi.InvokeIfRequired(
                                                    delegate
                                                    {
                                                        try
                                                        {
                                                            this._cacheHandle = new WindowInteropHelper(this).Handle;
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }
                                                    });
        }
        if (!_cacheHandle.HasValue) return IntPtr.Zero;
        return _cacheHandle.Value;

    }
    #endregion


    #endregion

    #region Static

    /// <summary>
    /// With autoCreate false and no entry for the name, this returns null. An existing entry is
    /// returned as is, without being repositioned for currentScreen.
    /// </summary>
    public static LiveWallpaperRenderWindow GetHost(string screen, bool autoCreate = true, int screenIndex = 0, WindowsScreen currentScreen=null)
    {
        if (!_hosts.ContainsKey(screen))
        {
            if (autoCreate)
            {
                var host = _hosts[screen] = new LiveWallpaperRenderWindow(screen);
                // Opacity is set to 0 before Show, so the window is invisible while it is moved.
                // SendToBackground needs the handle, which WindowInteropHelper only reports once
                // Show has created the native window. After that, the bounds are applied again
                // without hiding, and the window is revealed.
                host.PrepareForScreen(currentScreen, hideUntilPositioned: true);
                var win = WallpaperDesktopHelper.GetInstance(screen);
                host.Show();
                win.SendToBackground(host.GetHandle());
                host.PrepareForScreen(currentScreen, hideUntilPositioned: false);
                host.RevealAfterPositioned();
            }
        }
        if (!_hosts.ContainsKey(screen)) return null;
        return _hosts[screen];
    }

    public void PrepareForScreen(WindowsScreen screen, bool hideUntilPositioned = false)
    {
        // A null screen leaves the previous bounds and target size unchanged.
        if (screen == null) return;

        double pixelWidth = screen.Bounds.Width;
        double pixelHeight = screen.Bounds.Height;
        // Uses the physical resolution from DisplayHelper when the device name is found, otherwise
        // the size of Bounds.
        var displayInfo = DisplayHelper.GetDisplayInfoByDeviceName(screen.DeviceName);
        if (displayInfo != null)
        {
            pixelWidth = displayInfo.PhysicalWidth;
            pixelHeight = displayInfo.PhysicalHeight;
        }

        PrepareForBounds(screen.Bounds, pixelWidth, pixelHeight, screen, hideUntilPositioned);
    }

    public void PrepareForBounds(Rectangle bounds, double pixelWidth, double pixelHeight, WindowsScreen referenceScreen, bool hideUntilPositioned = false)
    {
        CurrentScreen = referenceScreen;
        // A non-positive pixel size falls back to the bounds. For example, pixelWidth 0 with a
        // bounds width of 1920 stores 1920, while the window's Width always takes bounds.Width.
        _targetPixelWidth = pixelWidth > 0 ? pixelWidth : bounds.Width;
        _targetPixelHeight = pixelHeight > 0 ? pixelHeight : bounds.Height;
        WindowStartupLocation = WindowStartupLocation.Manual;
        WindowState = WindowState.Normal;
        this.Left = bounds.Left;
        this.Top = bounds.Top;
        this.Width = bounds.Width;
        this.Height = bounds.Height;
        // Passing false never makes the window visible again; only RevealAfterPositioned sets
        // Opacity back to 1.
        if (hideUntilPositioned)
        {
            this.Opacity = 0;
        }
    }

    public void RevealAfterPositioned()
    {
        this.Opacity = 1;
    }
    #endregion

    public void Stop()
    {
        // Only Stop catches and logs exceptions; Pause and Resume let them propagate.
        try
        {
            _mediaPlayer?.Stop();
            foreach (var player in _tileMediaPlayers)
            {
                player?.Stop();
            }
        } catch(Exception ex)
        {
            Logger.Error($"LiveWallpaperRenderWindow Stop Error: {ex}", "Stop");
        }
    }

    public void Pause()
    {
        _mediaPlayer?.Pause();
        foreach (var player in _tileMediaPlayers)
        {
            player?.Pause();
        }
    }

    public void Resume()
    {
        _mediaPlayer?.Play();
        foreach (var player in _tileMediaPlayers)
        {
            player?.Play();
        }
    }

    public void ReleaseWallpaper()
    {
        try
        {
            // The version is bumped first, so a parse callback still in flight fails
            // IsCurrentMediaPlayer. Tile players are disposed before the main player. Afterwards
            // _mediaPlayer and _libVLC are null and the window stays open, so the next
            // ChangedMediaFile rebuilds them through CreatelibVLC.
            _mediaChangeVersion++;
            ClearTilePlayers();
            if (_mediaPlayer is not null)
            {
                _mediaPlayer.PositionChanged -= _mediaPlayer_PositionChanged;
                _mediaPlayer.Playing -= _mediaPlayer_Playing;
                _mediaPlayer.Stop();
                _mediaPlayer.Dispose();
            }
            _mediaPlayer = null;
            _libVLC?.Dispose();
            _libVLC = null;
        }
        catch (Exception ex)
        {
            Logger.Error($"LiveWallpaperRenderWindow ReleaseWallpaper Error: {ex}", "ReleaseWallpaper");
        }
    }

    public bool CreatelibVLC()
    {
        try
        {
            // Core.Initialize runs on every call. The LibVLC instance is only built while _libVLC
            // is null, and its options loop the input up to 65535 times and disable audio.
            LibVLCSharp.Shared.Core.Initialize();
            if (_libVLC == null)
               _libVLC = new LibVLC("--no-xlib", "--no-video-title-show", "--input-repeat=65535",
                    "--no-audio", "--avcodec-hw=auto", "--no-autoscale",
                    "--network-caching=300", "--file-caching=150",
                    "--drop-late-frames", "--skip-frames", "--avcodec-fast");

            if (_libVLC == null)
            {
                return false;
            }

            // A newly created player starts fullscreen at scale 1. An existing player keeps
            // whatever settings the tile or position logic last gave it.
            if (_mediaPlayer == null)
                _mediaPlayer = new MediaPlayer(_libVLC)
                {

                    Fullscreen = true,
                    Scale = 1
                };

            if (_mediaPlayer != null)
            {
                // Unsubscribing first keeps one error handler when this method runs once per media
                // change.
                _mediaPlayer.EncounteredError -= _mediaPlayer_EncounteredError;
                _mediaPlayer.EncounteredError += _mediaPlayer_EncounteredError;
            }



            // Returns true when a player exists; any exception is logged and reported as false.
            return _mediaPlayer != null;
        }
        catch (Exception ex)
        {
            Logger.Error($"LiveWallpaperRenderWindow CreatelibVLC Error: {ex}", "CreatelibVLC");
            return false;
        }
    }

    private void _mediaPlayer_EncounteredError(object? sender, EventArgs e)
    {
        Logger.Error("LiveWallpaperRenderWindow MediaPlayer EncounteredError", "_mediaPlayer_EncounteredError");
    }

    #region 一些状态的转变


    /// <summary>
    /// 是否允许透明窗口
    /// </summary>
    public void ChangeAllowsTransparency(bool isTransparen)
    {
        // Only the Background brush changes: true gives Transparent, false gives Black.
        this.Background = isTransparen ? System.Windows.Media.Brushes.Transparent : System.Windows.Media.Brushes.Black;
    }

    public void ChangeIsAllowsTransparency(bool isAllow)
    {
        // true hides the window by setting Opacity to 0, and false shows it with Opacity 1.
        if (isAllow)
        {
            this.Opacity = 0;
        }
        else
        {
            this.Opacity = 1;
        }
    }
    #endregion


    #region 播放
    public void ChangedMediaFile(string file, DesktopWallpaperPosition wallpaperPosition = DesktopWallpaperPosition.DWPOS_FILL)
    {
        // Empty or whitespace paths are ignored and leave the current playback alone.
        if (string.IsNullOrWhiteSpace(file)) return;
        if (!CreatelibVLC()) return;
        _wallpaperPosition = wallpaperPosition;
        // Removes any previous tile layout and puts the main player back into vv before the new
        // file starts.
        ResetSingleVideoView();
        var libVLC = _libVLC;
        var player = _mediaPlayer;
        if (libVLC is null || player is null)
        {
            return;
        }

        var mediaChangeVersion = ++_mediaChangeVersion;
        // file must be an absolute path or URI, because the Uri constructor rejects relative
        // strings and this method catches nothing.
        var media = new Media(libVLC, new Uri(file));
        player.Media = media;

        // A failed Play is only logged; the parse handler is still attached and parsing still
        // starts.
        if (!player.Play())
        {
            Logger.Error($"LiveWallpaperRenderWindow Play failed: {file}", "ChangedMediaFile");
        }

        // LibVLC can raise this event off the UI thread. That is why every UI change reached from
        // here goes through the Dispatcher.
        media.ParsedChanged += (sender, args) =>
        {
            if (args.ParsedStatus == MediaParsedStatus.Done)
            {
                try
                {
                    if (!IsCurrentMediaPlayer(player, mediaChangeVersion))
                    {
                        return;
                    }

                    // MediaTrack is a struct, so FirstOrDefault yields default(MediaTrack) when
                    // there is no video track. The equality check then stops the sizing.
                    var track = media.Tracks.FirstOrDefault(track => track.TrackType == TrackType.Video);
                    if (track.Equals(default(MediaTrack)))
                    {
                        return;
                    }
                    var trackData = track.Data;
                    var videoWidth = trackData.Video.Width;
                    var videoHeight = trackData.Video.Height;
                    // Checked again after reading the track data, in case another file or a
                    // release came in while it was being read.
                    if (!IsCurrentMediaPlayer(player, mediaChangeVersion))
                    {
                        return;
                    }

                    ApplyWallpaperPosition(file, videoWidth, videoHeight, player, mediaChangeVersion);
                }
                catch (Exception ex)
                {
                    Logger.Error($"ChangedMediaFile Error: {ex}", "ChangedMediaFile");
                }
            }
            else if (args.ParsedStatus == MediaParsedStatus.Failed && IsCurrentMediaPlayer(player, mediaChangeVersion))
            {
                Logger.Error($"LiveWallpaperRenderWindow media parse failed: {file}", "ChangedMediaFile");
            }
        };
        // Parsing is started without awaiting it. The result arrives through ParsedChanged, which
        // is why the handler is attached first.
        media.Parse();
    }

    private void ApplyWallpaperPosition(string file, double videoWidth, double videoHeight, MediaPlayer player, int mediaChangeVersion)
    {
        // Tiling changes the visual tree, so it runs synchronously on the UI thread and checks
        // once more that it is still current.
        if (_wallpaperPosition == DesktopWallpaperPosition.DWPOS_TILE)
        {
            Dispatcher.Invoke(() =>
            {
                if (IsCurrentMediaPlayer(player, mediaChangeVersion))
                {
                    ConfigureTiledPlayback(file, videoWidth, videoHeight, player);
                }
            });
            return;
        }

        ResetSingleVideoView();
        player.AspectRatio = null;
        player.CropGeometry = string.Empty;

        // Example for 1920x1080 target pixels. A 1280x720 video gives both scales 1.5. A 1000x1000
        // video gives 1.92 and 1.08: FIT uses 1.08, and the default case, which covers FILL and
        // SPAN, uses 1.92 and overflows vertically. STRETCH forces the aspect ratio "1920:1080"
        // with scale 0, and CENTER plays at native size.
        var targetWidth = _targetPixelWidth > 0 ? _targetPixelWidth : Dispatcher.Invoke(() => this.Width);
        var targetHeight = _targetPixelHeight > 0 ? _targetPixelHeight : Dispatcher.Invoke(() => this.Height);
        var widthScale = targetWidth / videoWidth;
        var heightScale = targetHeight / videoHeight;
        switch (_wallpaperPosition)
        {
            case DesktopWallpaperPosition.DWPOS_FIT:
                player.Scale = (float)Math.Min(widthScale, heightScale);
                break;
            case DesktopWallpaperPosition.DWPOS_STRETCH:
                player.AspectRatio = $"{Math.Max(1, (int)targetWidth)}:{Math.Max(1, (int)targetHeight)}";
                player.Scale = 0;
                break;
            case DesktopWallpaperPosition.DWPOS_CENTER:
                player.Scale = 1;
                break;
            default:
                player.Scale = (float)Math.Max(widthScale, heightScale);
                break;
        }
    }

    /// <summary>
    /// Tile sizes in window units come from scaling the video size by window size over target
    /// pixels. With both at 1920x1080, a 640x360 video gives 3 columns by 3 rows. The loop caps the
    /// grid at 16 tiles: a 320x180 video starts at 6x6, and three growths by 1.15 to about 487x274
    /// give 4x4.
    /// </summary>
    private void ConfigureTiledPlayback(string file, double videoWidth, double videoHeight, MediaPlayer player)
    {
        ClearTilePlayers();
        var widthScale = _targetPixelWidth > 0 ? this.Width / _targetPixelWidth : 1;
        var heightScale = _targetPixelHeight > 0 ? this.Height / _targetPixelHeight : 1;
        var tileWidth = Math.Max(1, videoWidth * widthScale);
        var tileHeight = Math.Max(1, videoHeight * heightScale);
        var columns = Math.Max(1, (int)Math.Ceiling(this.Width / tileWidth));
        var rows = Math.Max(1, (int)Math.Ceiling(this.Height / tileHeight));
        while (rows * columns > 16)
        {
            tileWidth *= 1.15;
            tileHeight *= 1.15;
            columns = Math.Max(1, (int)Math.Ceiling(this.Width / tileWidth));
            rows = Math.Max(1, (int)Math.Ceiling(this.Height / tileHeight));
        }

        // The main player is taken out of vv and becomes the first tile, so it must stop being
        // fullscreen.
        this.vv.MediaPlayer = null;
        this.vv.Visibility = Visibility.Collapsed;
        this.tileCanvas.Visibility = Visibility.Visible;
        player.Fullscreen = false;

        var tileIndex = 0;
        for (var row = 0; row < rows; row++)
        {
            for (var column = 0; column < columns; column++)
            {
                // The first tile reuses the main player. Every other tile opens the same file with
                // its own Media and MediaPlayer from the shared LibVLC, and these are tracked for
                // ClearTilePlayers.
                var tilePlayer = player;
                if (tileIndex > 0)
                {
                    var tileMedia = new Media(_libVLC, new Uri(file));
                    _tileMedia.Add(tileMedia);
                    tilePlayer = new MediaPlayer(_libVLC)
                    {
                        Fullscreen = false,
                        Media = tileMedia,
                        Scale = 0
                    };
                    _tileMediaPlayers.Add(tilePlayer);
                }

                tilePlayer.AspectRatio = null;
                tilePlayer.CropGeometry = string.Empty;
                // Scale 0 lets VLC fit the picture into each tile's view instead of using a fixed
                // factor.
                tilePlayer.Scale = 0;

                var tileView = new LibVLCSharp.WPF.VideoView
                {
                    Width = tileWidth,
                    Height = tileHeight,
                    MediaPlayer = tilePlayer
                };
                Canvas.SetLeft(tileView, column * tileWidth);
                Canvas.SetTop(tileView, row * tileHeight);
                this.tileCanvas.Children.Add(tileView);

                if (tileIndex > 0)
                {
                    // Only the new players are started, since the first tile's player is already
                    // playing. They jump to the main player's time once it is past zero, so all
                    // tiles show roughly the same moment.
                    tilePlayer.Play();
                    if (player.Time > 0)
                    {
                        tilePlayer.Time = player.Time;
                    }
                }
                tileIndex++;
            }
        }
    }

    private void ResetSingleVideoView()
    {
        // Calls from a parse callback are re-run on the UI thread, because the method touches vv
        // and tileCanvas.
        if (!this.Dispatcher.CheckAccess())
        {
            this.Dispatcher.Invoke(ResetSingleVideoView);
            return;
        }

        ClearTilePlayers();
        if (_mediaPlayer is not null)
        {
            // Restores fullscreen after tiling turned it off, then puts the main player back into
            // vv and hides the tile canvas.
            _mediaPlayer.Fullscreen = true;
        }
        this.vv.MediaPlayer = _mediaPlayer;
        this.vv.Visibility = Visibility.Visible;
        this.tileCanvas.Visibility = Visibility.Collapsed;
    }

    private void ClearTilePlayers()
    {
        // Marshals to the UI thread first, because clearing tileCanvas must happen there.
        if (!this.Dispatcher.CheckAccess())
        {
            this.Dispatcher.Invoke(ClearTilePlayers);
            return;
        }

        // Removing the tile views first means no view still refers to a player while it is
        // disposed. The main player is never in _tileMediaPlayers, so it is left running.
        this.tileCanvas.Children.Clear();
        foreach (var player in _tileMediaPlayers)
        {
            player.Stop();
            player.Dispose();
        }
        _tileMediaPlayers.Clear();
        foreach (var media in _tileMedia)
        {
            media.Dispose();
        }
        _tileMedia.Clear();
    }

    /// <summary>
    /// Example: loading file A captures version 3, and switching to B raises the counter to 4. A's
    /// late parse then sees 3 ≠ 4 and does nothing. A released or replaced _mediaPlayer also fails
    /// the check.
    /// </summary>
    private bool IsCurrentMediaPlayer(MediaPlayer mediaPlayer, int mediaChangeVersion)
        => mediaPlayer is not null && _mediaPlayer == mediaPlayer && _mediaChangeVersion == mediaChangeVersion;

    #endregion
}
