/*
 * Options for SendMessageTimeout, combined with OR; SMTO_NORMAL is 0, meaning no option is set.
 */
using System;

namespace Wallpaper.LibVlcRelated.WinAPIEnum
{
    [Flags]
    public enum SendMessageTimeoutFlags : uint
    {
        SMTO_NORMAL = 0x0,
        SMTO_BLOCK = 0x1,
        SMTO_ABORTIFHUNG = 0x2,
        SMTO_NOTIMEOUTIFNOTHUNG = 0x8,
        SMTO_ERRORONEXIT = 0x20
    }
}
