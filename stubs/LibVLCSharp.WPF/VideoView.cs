// Stand-in for LibVLCSharp.WPF's VideoView: hosts a child window and hands its handle to the
// LibVLCSharp player set in MediaPlayer, which draws the video there.
using System;
using System.Windows.Forms.Integration;
using LibVLCSharp.Shared;

namespace LibVLCSharp.WPF
{
    public class VideoView : WindowsFormsHost
    {
        private readonly System.Windows.Forms.Panel _panel = new System.Windows.Forms.Panel { BackColor = System.Drawing.Color.Black };
        private MediaPlayer _mediaPlayer;

        public VideoView()
        {
            Child = _panel;
        }

        public MediaPlayer MediaPlayer
        {
            get => _mediaPlayer;
            set
            {
                if (ReferenceEquals(_mediaPlayer, value))
                    return;
                if (_mediaPlayer != null)
                    _mediaPlayer.Hwnd = IntPtr.Zero;
                _mediaPlayer = value;
                if (_mediaPlayer != null)
                    _mediaPlayer.Hwnd = _panel.Handle;
            }
        }
    }
}
