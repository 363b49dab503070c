// Stand-in for Vlc.DotNet.Wpf's VlcVideoSourceProvider: creates the player and shows its frames
// as a WPF image source (VideoSource), copying each frame that LibVLCSharp's video callbacks
// hand over into a WriteableBitmap on the dispatcher.
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using LibVlcPlayer = LibVLCSharp.Shared.MediaPlayer;
using Vlc.DotNet.Core;

namespace Vlc.DotNet.Wpf
{
    /// <summary>
    /// Each frame is copied into a WriteableBitmap on the dispatcher here, whereas Vlc.DotNet.Wpf's
    /// own provider has libvlc draw into a shared memory section shown through an InteropBitmap
    /// that it invalidates.
    /// </summary>
    public sealed class VlcVideoSourceProvider : INotifyPropertyChanged, IDisposable
    {
        private readonly Dispatcher _dispatcher;
        private readonly object _frameLock = new object();
        // Kept in fields so the garbage collector does not take the delegates libvlc calls.
        private readonly LibVlcPlayer.LibVLCVideoFormatCb _formatCallback;
        private readonly LibVlcPlayer.LibVLCVideoCleanupCb _cleanupCallback;
        private readonly LibVlcPlayer.LibVLCVideoLockCb _lockCallback;
        private readonly LibVlcPlayer.LibVLCVideoDisplayCb _displayCallback;
        private IntPtr _frame;
        private int _width;
        private int _height;
        private ImageSource _videoSource;

        public VlcVideoSourceProvider(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
            _formatCallback = VideoFormat;
            _cleanupCallback = CleanupVideo;
            _lockCallback = LockVideo;
            _displayCallback = DisplayVideo;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public VlcMediaPlayer MediaPlayer { get; private set; }

        public ImageSource VideoSource
        {
            get => _videoSource;
            private set
            {
                _videoSource = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(VideoSource)));
            }
        }

        public void CreatePlayer(DirectoryInfo vlcLibDirectory, params string[] options)
        {
            MediaPlayer = new VlcMediaPlayer(vlcLibDirectory, options);
            MediaPlayer.Player.SetVideoFormatCallbacks(_formatCallback, _cleanupCallback);
            MediaPlayer.Player.SetVideoCallbacks(_lockCallback, null, _displayCallback);
        }

        /// <summary>Asks libvlc for 32-bit BGR frames of the video's own size.</summary>
        private uint VideoFormat(ref IntPtr opaque, IntPtr chroma, ref uint width, ref uint height, ref uint pitches, ref uint lines)
        {
            Marshal.Copy(new[] { (byte)'R', (byte)'V', (byte)'3', (byte)'2' }, 0, chroma, 4);
            pitches = width * 4;
            lines = height;
            lock (_frameLock)
            {
                FreeFrame();
                _width = (int)width;
                _height = (int)height;
                _frame = Marshal.AllocHGlobal((int)(pitches * lines));
            }
            return 1;
        }

        private void CleanupVideo(ref IntPtr opaque)
        {
            lock (_frameLock)
            {
                FreeFrame();
            }
        }

        private IntPtr LockVideo(IntPtr opaque, IntPtr planes)
        {
            Marshal.WriteIntPtr(planes, _frame);
            return IntPtr.Zero;
        }

        private void DisplayVideo(IntPtr opaque, IntPtr picture)
        {
            _dispatcher.BeginInvoke(new Action(CopyFrame));
        }

        /// <summary>Runs on the dispatcher; a frame freed meanwhile is skipped.</summary>
        private void CopyFrame()
        {
            lock (_frameLock)
            {
                if (_frame == IntPtr.Zero)
                    return;
                if (!(VideoSource is WriteableBitmap bitmap) || bitmap.PixelWidth != _width || bitmap.PixelHeight != _height)
                {
                    bitmap = new WriteableBitmap(_width, _height, 96, 96, PixelFormats.Bgr32, null);
                    VideoSource = bitmap;
                }
                bitmap.WritePixels(new Int32Rect(0, 0, _width, _height), _frame, _width * _height * 4, _width * 4);
            }
        }

        private void FreeFrame()
        {
            if (_frame != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_frame);
                _frame = IntPtr.Zero;
            }
        }

        public void Dispose()
        {
            MediaPlayer?.Dispose();
            MediaPlayer = null;
            lock (_frameLock)
            {
                FreeFrame();
            }
        }
    }
}
