// Stand-in for Vlc.DotNet.Core's media player event arguments.
using System;

namespace Vlc.DotNet.Core
{
    public sealed class VlcMediaPlayerPlayingEventArgs : EventArgs
    {
    }

    public sealed class VlcMediaPlayerPausedEventArgs : EventArgs
    {
    }

    public sealed class VlcMediaPlayerStoppedEventArgs : EventArgs
    {
    }

    public sealed class VlcMediaPlayerEndReachedEventArgs : EventArgs
    {
    }

    public sealed class VlcMediaPlayerEncounteredErrorEventArgs : EventArgs
    {
    }

    public sealed class VlcMediaPlayerTimeChangedEventArgs : EventArgs
    {
        public VlcMediaPlayerTimeChangedEventArgs(long newTime)
        {
            NewTime = newTime;
        }

        /// <summary>Playback time in milliseconds.</summary>
        public long NewTime { get; }
    }

    /// <summary>The stand-in player raises no position event; the type is named by 004's handler.</summary>
    public sealed class VlcMediaPlayerPositionChangedEventArgs : EventArgs
    {
        /// <summary>Playback position from 0 to 1.</summary>
        public float NewPosition { get; }
    }
}
