/*
 * Bit flags held in DisplayDevice.StateFlags. Test them with a bitwise AND, because a device may
 * carry several; for example, attached plus primary gives 0x5.
 */
using System;

namespace Wallpaper.LibVlcRelated.WinAPIEnum
{
    [Flags]
    public enum DisplayDeviceStateFlags
    {
        AttachedToDesktop = 0x1,
        MultiDriver = 0x2,
        PrimaryDevice = 0x4,
        MirroringDriver = 0x8,
        VgaCompatible = 0x10,
        Removable = 0x20,
        ModesPruned = 0x8000000,
        Remote = 0x4000000,
        Disconnect = 0x2000000
    }
}
