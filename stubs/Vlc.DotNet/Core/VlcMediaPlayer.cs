// Stand-in for Vlc.DotNet.Core's VlcMediaPlayer: the calls 004 makes, handed on to a LibVLCSharp
// MediaPlayer on a LibVLC loaded from the given directory.
using System;
using System.IO;
using LibVLCSharp.Shared;
using Vlc.DotNet.Core.Interops.Signatures;

namespace Vlc.DotNet.Core
{
    public sealed class VlcMediaPlayer : IDisposable
    {
        private readonly LibVLC _libVlc;

        public VlcMediaPlayer(DirectoryInfo vlcLibDirectory, params string[] options)
        {
            LibVLCSharp.Shared.Core.Initialize(vlcLibDirectory.FullName);
            _libVlc = new LibVLC(options);
            Player = new MediaPlayer(_libVlc);
            Audio = new AudioManagement(Player);
            Player.Playing += (sender, e) => Playing?.Invoke(this, new VlcMediaPlayerPlayingEventArgs());
            Player.Paused += (sender, e) => Paused?.Invoke(this, new VlcMediaPlayerPausedEventArgs());
            Player.Stopped += (sender, e) => Stopped?.Invoke(this, new VlcMediaPlayerStoppedEventArgs());
            Player.EndReached += (sender, e) => EndReached?.Invoke(this, new VlcMediaPlayerEndReachedEventArgs());
            Player.EncounteredError += (sender, e) => EncounteredError?.Invoke(this, new VlcMediaPlayerEncounteredErrorEventArgs());
            Player.TimeChanged += (sender, e) => TimeChanged?.Invoke(this, new VlcMediaPlayerTimeChangedEventArgs(e.Time));
        }

        /// <summary>The LibVLCSharp player that does the work.</summary>
        internal MediaPlayer Player { get; }

        public AudioManagement Audio { get; }

        public event EventHandler<VlcMediaPlayerPlayingEventArgs> Playing;
        public event EventHandler<VlcMediaPlayerPausedEventArgs> Paused;
        public event EventHandler<VlcMediaPlayerStoppedEventArgs> Stopped;
        public event EventHandler<VlcMediaPlayerEndReachedEventArgs> EndReached;
        public event EventHandler<VlcMediaPlayerEncounteredErrorEventArgs> EncounteredError;
        public event EventHandler<VlcMediaPlayerTimeChangedEventArgs> TimeChanged;

        /// <summary>Length of the current media in milliseconds.</summary>
        public long Length => Player.Length;

        /// <summary>Playback time in milliseconds.</summary>
        public long Time
        {
            get => Player.Time;
            set => Player.Time = value;
        }

        /// <summary>Playback position from 0 to 1.</summary>
        public float Position
        {
            get => Player.Position;
            set => Player.Position = value;
        }

        /// <summary>
        /// Only the states named in this stub's MediaStates come out named. libvlc's other states,
        /// such as opening, buffering or stopped, come out as unnamed numbers, whereas Vlc.DotNet's
        /// enum names every state.
        /// </summary>
        public MediaStates State => (MediaStates)(int)Player.State;

        public bool IsPlaying() => Player.IsPlaying;

        /// <summary>
        /// This returns nothing, whereas Vlc.DotNet's SetMedia hands back the media it set.
        /// </summary>
        public void SetMedia(Uri uri, params string[] options)
        {
            using var media = new Media(_libVlc, uri, options);
            Player.Media = media;
        }

        public void Play() => Player.Play();

        public void Play(Uri uri, params string[] options)
        {
            SetMedia(uri, options);
            Player.Play();
        }

        public void Pause() => Player.Pause();

        public void Stop() => Player.Stop();

        public bool TakeSnapshot(uint number, string fileName, uint width, uint height) => Player.TakeSnapshot(number, fileName, width, height);

        public void Dispose()
        {
            Player.Dispose();
            _libVlc.Dispose();
        }
    }

    /// <summary>Stand-in for Vlc.DotNet.Core's audio management: the volume, 0 to 100.</summary>
    public sealed class AudioManagement
    {
        private readonly MediaPlayer _player;

        internal AudioManagement(MediaPlayer player)
        {
            _player = player;
        }

        /// <summary>
        /// Volume is the only audio control in this stub, whereas Vlc.DotNet's audio management
        /// also offers mute and the audio tracks.
        /// </summary>
        public int Volume
        {
            get => _player.Volume;
            set => _player.Volume = value;
        }
    }
}
