/*
 * Plays a carousel of wallpapers through a libvlc player whose frames are shown in a template
 * image, sliding the old and new pictures when the selection changes. Loading starts player
 * creation on a worker thread and a dispatcher timer that advances the index. The applied
 * template, the Wallpapers value and the finished player each set a readiness flag and call
 * TryLoadWallpaperToPlayer, which plays the first selection once all flags hold. The timer and
 * arrow buttons move SelectedWallpaperIndex, and the list box SelectionChanged handler calls
 * SwitchVideoToSelectedIndex to animate and swap media. Unloading stops the timer, disposes the
 * player and bumps a version counter, so a pending initialization drops its result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using HandyControl.Tools.Extension;
using Torlavex.Common.TorlavexDev;
using Vlc.DotNet.Core.Interops.Signatures;
using Vlc.DotNet.Wpf;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Models;
using Image = System.Windows.Controls.Image;

namespace Wallpaper.Controls;

public class WallpaperCarousel : Control
{
    #region XAMLElementName

    /// <summary>
    /// Names of template parts; OnApplyTemplate attaches handlers to the list box and both buttons
    /// without a null check, so a template must supply them.
    /// </summary>
    private const string ElementListPage = "PART_ListPage";
    private const string ElementMediaElement = "PART_MediaElement";
    private const string ElementLeftButton = "PART_LeftButton";
    private const string ElementRightButton = "PART_RightButton";
    private const string ElementImgView = "PART_VideoImage";
    private const string ElementImgBackgroundView = "PART_BackgroundImage";
    private const string ElementImageGrid = "PART_ImageGrid";

    #endregion

    #region privateField

    private Button _leftButton;
    private Button _rightButton;
    private ListBox _ListBoxPage;
    private Image? _videoImage;
    private Image? _backgroundImage;
    private DispatcherTimer _updateTimer;

    private Grid? _imageGrid;
    private bool isTemplateApplyed;
    private bool isMediaElementInitialized;
    private bool isWallpaperInitialized;
    private bool isMediaElementLoaded;
    private bool isTimerStarted;
    /// <summary>
    /// Set while SwitchVideoToSelectedIndex runs, so CanSwitchVideo rejects an overlapping switch;
    /// its finally block clears it.
    /// </summary>
    private volatile bool isWallpaperSwiping;
    private bool isMediaElementInitializing;
    /// <summary>
    /// Incremented by each initialization and by unload; an initialization whose captured number no
    /// longer matches discards its provider and leaves the initializing flag alone.
    /// </summary>
    private int mediaElementInitializationVersion;
    private VlcVideoSourceProvider? sourceProvider;

    #endregion

    #region Property

    private bool HasMediaPlayer => sourceProvider?.MediaPlayer != null;
    /// <summary>
    /// Beyond what loading needs, switching requires the first media to have finished its wait
    /// (isMediaElementLoaded) and no switch already in progress.
    /// </summary>
    private bool CanSwitchVideo => isTemplateApplyed && isMediaElementInitialized && isWallpaperInitialized && isMediaElementLoaded &&
                                   HasMediaPlayer && !isWallpaperSwiping;

    private bool CanLoadWallpaperToPlayer => isTemplateApplyed && isMediaElementInitialized && isWallpaperInitialized && HasMediaPlayer;

    #endregion

    #region DependencyProperty

    public static readonly DependencyProperty WallpapersProperty =
        DependencyProperty.Register("Wallpapers", typeof(IEnumerable<Models.Wallpaper>),
            typeof(WallpaperCarousel), new PropertyMetadata(null, OnWallpaperChanged));

    public IEnumerable<Models.Wallpaper> Wallpapers
    {
        get => (IEnumerable<Models.Wallpaper>)GetValue(WallpapersProperty);
        set => SetValue(WallpapersProperty, value);
    }

    /// <summary>
    /// Only a non-null value marks the list ready, and setting null later leaves the flag set. The
    /// load call returns early until the template and player are also ready, so whichever of the
    /// three arrives last starts playback.
    /// </summary>
    private static void OnWallpaperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if(e.NewValue != null)
        {
            var x = d as WallpaperCarousel;
            x.isWallpaperInitialized = true;
            x.TryLoadWallpaperToPlayer();
        }

    }

    public static readonly DependencyProperty IntervalProperty =
        DependencyProperty.Register("Interval", typeof(TimeSpan),
            typeof(WallpaperCarousel), new PropertyMetadata(TimeSpan.FromSeconds(2)));

    public TimeSpan Interval
    {
        get => (TimeSpan)GetValue(IntervalProperty);
        set => SetValue(IntervalProperty, value);
    }

    public static readonly DependencyProperty SelectedWallpaperIndexProperty =
        DependencyProperty.Register("SelectedWallpaperIndex", typeof(int),
            typeof(WallpaperCarousel), new PropertyMetadata(0));

    public int SelectedWallpaperIndex
    {
        get => (int)GetValue(SelectedWallpaperIndexProperty);
        set => SetValue(SelectedWallpaperIndexProperty, value);
    }

    #endregion

    #region ExtraProperty

    /// <summary>
    /// Written by AddIndex and MinusIndex and read by SwitchVideoToSelectedIndex to choose the
    /// slide direction.
    /// </summary>
    public CarouselType CurrentCarouselType { get; set; }

    #endregion

    #region LifeCycle

    public WallpaperCarousel()
    {
        Loaded += WallpaperCarousel_Loaded;
        Unloaded += WallpaperCarousel_Unloaded;
    }

    /// <summary>
    /// Resets every player flag so a later Loaded runs MediaElementInitial again; bumping the
    /// version makes any initialization still awaiting its worker discard what it builds.
    /// </summary>
    private void WallpaperCarousel_Unloaded(object sender, RoutedEventArgs e)
    {
        if(_updateTimer != null)
        {
            _updateTimer.Tick -= UpdateTimer_Tick;
            _updateTimer.Stop();
            _updateTimer = null;
        }
        _videoImage?.ClearValue(Image.SourceProperty);
        DisposeSourceProvider();
        mediaElementInitializationVersion++;
        isMediaElementInitialized = false;
        isMediaElementLoaded = false;
        isMediaElementInitializing = false;
        isWallpaperSwiping = false;
    }

    private int _pageIndex = -1;

    private void WallpaperCarousel_Loaded(object sender, RoutedEventArgs e)
    {
        MediaElementInitial();
        StartTimer();
    }

    /// <summary>
    /// An exception escaping a finalizer would end the process, so any failure here is ignored.
    /// </summary>
    ~WallpaperCarousel()
    {
        try
        {
            sourceProvider?.Dispose();
        }
        catch
        {
        }
    }

    /// <summary>
    /// The field is cleared even when Dispose throws, so HasMediaPlayer turns false and playback
    /// paths stop using the old player.
    /// </summary>
    private void DisposeSourceProvider()
    {
        try
        {
            sourceProvider?.Dispose();
        }
        catch(Exception ex)
        {
            TorlavexDev.Logger.Error(ex,nameof(DisposeSourceProvider));
        }
        finally
        {
            sourceProvider = null;
        }
    }

    private void ButtonPrev_OnClick(object sender, RoutedEventArgs e) => MinusIndex();

    private void ButtonNext_OnClick(object sender, RoutedEventArgs e) => AddIndex();

    private void ListBoxPage_SelectionChanged(object sender, RoutedEventArgs e) => SwitchVideoToSelectedIndex();

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        _ListBoxPage = GetTemplateChild(ElementListPage) as ListBox;
        _leftButton = GetTemplateChild(ElementLeftButton) as Button;
        _rightButton = GetTemplateChild(ElementRightButton) as Button;
        _videoImage = GetTemplateChild(ElementImgView) as Image;
        _backgroundImage = GetTemplateChild(ElementImgBackgroundView) as Image;
        _imageGrid = GetTemplateChild(ElementImageGrid) as Grid;
        _ListBoxPage.AddHandler(Selector.SelectionChangedEvent, new RoutedEventHandler(ListBoxPage_SelectionChanged));
        _leftButton.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(ButtonPrev_OnClick));
        _rightButton.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(ButtonNext_OnClick));
        isTemplateApplyed = true;
        TryLoadWallpaperToPlayer();
    }

    #endregion

    /// <summary>
    /// Guarded so repeated Loaded events start only one creation at a time; after unload both flags
    /// are false again and a new run may begin.
    /// </summary>
    private async void MediaElementInitial()
    {
        if(isMediaElementInitialized || isMediaElementInitializing)
            return;

        isMediaElementInitializing = true;
        var initializationVersion = ++mediaElementInitializationVersion;
        VlcVideoSourceProvider? provider = null;
        try
        {
            // Locating libvlc and creating the player happen off the UI thread, with the control's
            // Dispatcher handed to the provider. If no usable libvlc folder is found, provider
            // stays null and the check below returns.
            await Task.Run(() =>
            {
                var assembly = System.Reflection.Assembly.GetEntryAssembly();
                var dire = new FileInfo(assembly.Location).DirectoryName;
                DirectoryInfo currentDir = GetLibVlcDirectory(dire);
                if(currentDir == null)
                    return;
                provider = new VlcVideoSourceProvider(Dispatcher);
                // The libvlc options turn audio off and repeat each input ten more times.
                provider.CreatePlayer(currentDir, "--no-audio", "--input-repeat=10");
            });
            // Drops the new player if the control was unloaded meanwhile, a newer initialization
            // began, or creation produced no player.
            if(!IsLoaded || initializationVersion != mediaElementInitializationVersion || provider?.MediaPlayer == null)
            {
                provider?.Dispose();
                return;
            }

            sourceProvider = provider;
            isMediaElementInitialized = true;
            // Binds the template image to the provider's VideoSource so decoded frames appear in
            // it.
            _videoImage?.SetBinding(Image.SourceProperty, new Binding("VideoSource") { Source = sourceProvider });
            TryLoadWallpaperToPlayer();
        }
        catch(Exception ex)
        {
            provider?.Dispose();
            TorlavexDev.Logger.Error(ex, "MediaElementInitial");
        }
        finally
        {
            // Only the run that still owns the current version clears the flag; after an unload
            // and reload, a newer run has already set it and must keep it.
            if(initializationVersion == mediaElementInitializationVersion)
            {
                isMediaElementInitializing = false;
            }
        }
    }

    /// <summary>
    /// For a 64-bit process in folder app this checks app\libvlc\win-x64\libvlc.dll; if that is
    /// missing but the win-x86 copy exists, the log names it, and null is returned either way.
    /// </summary>
    private static DirectoryInfo? GetLibVlcDirectory(string currentDirectory)
    {
        var processArchitecture = Environment.Is64BitProcess ? "x64" : "x86";
        var nativeRuntimeIdentifier = Environment.Is64BitProcess ? "win-x64" : "win-x86";
        var runtimeDirectory = Path.Combine(currentDirectory, "libvlc", nativeRuntimeIdentifier);
        var nativeLibraryPath = Path.Combine(runtimeDirectory, "libvlc.dll");

        if(!File.Exists(nativeLibraryPath))
        {
            var otherArchitecture = Environment.Is64BitProcess ? "win-x86" : "win-x64";
            var otherLibraryPath = Path.Combine(currentDirectory, "libvlc", otherArchitecture, "libvlc.dll");
            var otherArchitectureHint = File.Exists(otherLibraryPath)
                ? $" Found only {otherArchitecture}: {otherLibraryPath}."
                : string.Empty;
            TorlavexDev.Logger.Error($"MyVideoCarousel libvlc missing. Process={processArchitecture}, expected={nativeLibraryPath}.{otherArchitectureHint}", nameof(GetLibVlcDirectory));
            return null;
        }

        if(!IsNativeLibraryArchitectureMatched(nativeLibraryPath, Environment.Is64BitProcess))
        {
            TorlavexDev.Logger.Error($"MyVideoCarousel libvlc architecture mismatch. Process={processArchitecture}, libvlc={nativeLibraryPath}.", nameof(GetLibVlcDirectory));
            return null;
        }

        return new DirectoryInfo(runtimeDirectory);
    }

    /// <summary>
    /// Reads the PE header offset stored at 0x3C, then the COFF machine field after the 4-byte
    /// signature; 0x8664 is the AMD64 value and 0x014c the i386 value. Any read error yields false.
    /// </summary>
    private static bool IsNativeLibraryArchitectureMatched(string filePath, bool is64BitProcess)
    {
        try
        {
            using var stream = File.OpenRead(filePath);
            using var reader = new BinaryReader(stream);
            stream.Position = 0x3C;
            var peHeaderOffset = reader.ReadInt32();
            stream.Position = peHeaderOffset + 4;
            var machine = reader.ReadUInt16();
            return is64BitProcess ? machine == 0x8664 : machine == 0x014c;
        }
        catch(Exception ex)
        {
            TorlavexDev.Logger.Error($"MyVideoCarousel read native library architecture failed: {filePath}. {ex}", nameof(IsNativeLibraryArchitectureMatched));
            return false;
        }
    }

    /// <summary>
    /// Interval is read only here, so changing it later does not affect a running timer.
    /// </summary>
    private void StartTimer()
    {
        if(_updateTimer != null) return;
        _updateTimer = new DispatcherTimer { Interval = Interval };
        _updateTimer.Tick += UpdateTimer_Tick;
        _updateTimer.Start();
    }

    private void UpdateTimer_Tick(object sender, EventArgs e)
    {
        // Auto-advance pauses while the pointer is over the control.
        if(this.IsMouseOver) return;
        AddIndex();
    }

    /// <summary>
    /// With three wallpapers, index 2 wraps to (2 + 1) % 3 = 0.
    /// </summary>
    private void AddIndex()
    {
        if(Wallpapers == null || Wallpapers.Count() == 0) return;
        CurrentCarouselType = CarouselType.Next;
        var tmp = (SelectedWallpaperIndex + 1) % (Wallpapers.Count());
        SetValue(SelectedWallpaperIndexProperty, tmp);
    }

    /// <summary>
    /// With three wallpapers, index 0 wraps to 2; any other index just decreases by one.
    /// </summary>
    private void MinusIndex()
    {
        if(Wallpapers == null || Wallpapers.Count() == 0) return;
        CurrentCarouselType = CarouselType.Last;
        if(SelectedWallpaperIndex <= 0)
        {
            var tmp = Wallpapers.Count() - 1;
            SetValue(SelectedWallpaperIndexProperty, tmp);
        }
        else
        {
            var tmp = SelectedWallpaperIndex - 1;
            SetValue(SelectedWallpaperIndexProperty, tmp);
        }
    }

    /// <summary>
    /// Plays the selected wallpaper on first load, waiting for the player to start before setting
    /// isMediaElementLoaded, which CanSwitchVideo requires.
    /// </summary>
    private async void TryLoadWallpaperToPlayer()
    {
        if(CanLoadWallpaperToPlayer)
        {
            if(Wallpapers == null) return;
            Models.Wallpaper temporary = null;
            // Polls up to 50 times at 10 ms, roughly half a second, for the collection to yield a
            // first non-null item; it returns if readiness is lost between polls.
            for(var i = 0;i < 50 && temporary == null;i++)
            {
                await Task.Delay(10);
                if(!CanLoadWallpaperToPlayer)
                {
                    return;
                }

                foreach(var w in Wallpapers)
                {
                    temporary = w;
                    break;
                }
            }

            if(temporary == null)
            {
                return;
            }

            try
            {
                var mediaPlayer = sourceProvider?.MediaPlayer;
                if(mediaPlayer == null)
                {
                    return;
                }

                // Works on an array snapshot so the count and indexing agree; an index past the
                // end skips loading.
                var wallpapers = Wallpapers.ToArray();
                if(wallpapers.Length == 0 || SelectedWallpaperIndex >= wallpapers.Length)
                {
                    return;
                }

                // Image wallpapers play their Preview, all other types their Detail.
                var path = wallpapers[SelectedWallpaperIndex].Detail;
                var wp = wallpapers[SelectedWallpaperIndex];
                if(wp.Type == WallpaperType.Image)
                {
                    path = wp.Preview;
                }

                if(string.IsNullOrWhiteSpace(path))
                {
                    return;
                }

                mediaPlayer.Play(new Uri(path), Array.Empty<string>());
                // Waits until playback starts or fails, or stops waiting once the player has been
                // replaced or disposed.
                while(ReferenceEquals(sourceProvider?.MediaPlayer, mediaPlayer) && !mediaPlayer.IsPlaying() &&
                      mediaPlayer.State != MediaStates.Error && mediaPlayer.State != MediaStates.Ended)
                {
                    await Task.Delay(100);
                }

                // Becomes true even when the loop ended on Error or Ended, and stays false only if
                // the player was replaced while waiting.
                isMediaElementLoaded = ReferenceEquals(sourceProvider?.MediaPlayer, mediaPlayer);
            }
            catch(Exception ex)
            {
                TorlavexDev.Logger.Error(ex, nameof(TryLoadWallpaperToPlayer));
            }

        }
    }

    /// <summary>
    /// Within this class it runs only from the list box SelectionChanged handler, and it returns at
    /// once until the first load has finished.
    /// </summary>
    public async void SwitchVideoToSelectedIndex()
    {
        if(!CanSwitchVideo)
            return;

        isWallpaperSwiping = true;
        try
        {
            var provider = sourceProvider;
            var mediaPlayer = provider?.MediaPlayer;
            if(provider == null || mediaPlayer == null)
            {
                return;
            }

            // Next slides the old frame left from 0 to minus the grid width while the video enters
            // from the right; Last mirrors both.
            var easingFunction = new SineEase { EasingMode = EasingMode.EaseInOut };
            var moveOutLayer1 = new DoubleAnimation(0, -_imageGrid.Width, TimeSpan.FromMilliseconds(500))
            { EasingFunction = easingFunction };
            var moveInLayer2 = new DoubleAnimation(_imageGrid.Width, 0, TimeSpan.FromMilliseconds(500))
            { EasingFunction = easingFunction };
            if(CurrentCarouselType == CarouselType.Last)
            {
                moveOutLayer1 = new DoubleAnimation(0, _imageGrid.Width, TimeSpan.FromMilliseconds(500))
                { EasingFunction = easingFunction };
                moveInLayer2 = new DoubleAnimation(-_imageGrid.Width, 0, TimeSpan.FromMilliseconds(500))
                { EasingFunction = easingFunction };
            }
            var translate1 = new TranslateTransform();
            var translate2 = new TranslateTransform();
            _backgroundImage.RenderTransform = translate1;
            _videoImage.RenderTransform = translate2;
            translate1.BeginAnimation(TranslateTransform.XProperty, moveOutLayer1);
            translate2.BeginAnimation(TranslateTransform.XProperty, moveInLayer2);

            // A clone of the current frame stays on the background image, so the old picture
            // remains visible while the player loads new media.
            var currentVideoSource = provider.VideoSource;
            if(currentVideoSource != null)
            {
                _backgroundImage.Source = currentVideoSource.Clone();
            }
            // The video image stays hidden until the new media starts playing.
            _videoImage.Hide();
            var path = string.Empty;
            if(Wallpapers?.ToArray() is { Length: > 0 } wallpapers && SelectedWallpaperIndex < wallpapers.Length)
            {
                if(wallpapers[SelectedWallpaperIndex].Type == WallpaperType.Image)
                {
                    path = wallpapers[SelectedWallpaperIndex].Preview;
                }
                else
                {
                    path = wallpapers[SelectedWallpaperIndex].Detail;
                }
            }
            else
            {
                return;
            }

            if(string.IsNullOrWhiteSpace(path))
            {
                return;
            }

            // Unlike the first load, this sets the media and then calls Play on the existing
            // player.
            mediaPlayer.SetMedia(new Uri(path), Array.Empty<string>());
            mediaPlayer.Play();
            // Exits once playback starts or fails, or the provider or player is replaced.
            while(ReferenceEquals(sourceProvider, provider) && ReferenceEquals(provider.MediaPlayer, mediaPlayer) && !mediaPlayer.IsPlaying() &&
                  mediaPlayer.State != MediaStates.Error && mediaPlayer.State != MediaStates.Ended)
            {
                await Task.Delay(100);
            }

            // The image is shown again only when the same provider and player are still in place.
            if(ReferenceEquals(sourceProvider, provider) && ReferenceEquals(provider.MediaPlayer, mediaPlayer))
            {
                _videoImage.Show();
            }
        }
        catch(Exception ex)
        {
            TorlavexDev.Logger.Error(ex, nameof(SwitchVideoToSelectedIndex));
        }
        finally
        {
            // Cleared on every exit path, including early returns and exceptions, so the next
            // switch is not blocked.
            isWallpaperSwiping = false;
        }
    }
}
