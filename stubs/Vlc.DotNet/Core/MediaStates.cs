// Stand-in for Vlc.DotNet.Core's MediaStates: the states 004 tests, with libvlc's values.
namespace Vlc.DotNet.Core.Interops.Signatures
{
    public enum MediaStates
    {
        Playing = 3,
        Paused = 4,
        Ended = 6,
        Error = 7
    }
}
