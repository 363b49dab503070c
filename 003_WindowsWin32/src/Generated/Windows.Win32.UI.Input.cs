// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;
#pragma warning disable CS8981 // winmdroot: the alias name CsWin32 uses
using winmdroot = global::Windows.Win32;

namespace Windows.Win32.UI.Input;

/// <summary>A handle to the raw input of a WM_INPUT message.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HRAWINPUT : IEquatable<HRAWINPUT>
{
    public readonly IntPtr Value;
    public HRAWINPUT(IntPtr value) => Value = value;
    public static HRAWINPUT Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HRAWINPUT value) => value.Value;
    public static explicit operator HRAWINPUT(IntPtr value) => new HRAWINPUT(value);
    public static bool operator ==(HRAWINPUT left, HRAWINPUT right) => left.Value == right.Value;
    public static bool operator !=(HRAWINPUT left, HRAWINPUT right) => !(left == right);
    public bool Equals(HRAWINPUT other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HRAWINPUT other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>Raw input from a device (<c>RAWINPUT</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct RAWINPUT
{
    public RAWINPUTHEADER header;
    public _data_e__Union data;

    /// <summary>The mouse, keyboard or other (HID) data, by <c>header.dwType</c>.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct _data_e__Union
    {
        [FieldOffset(0)]
        public RAWMOUSE mouse;

        [FieldOffset(0)]
        public RAWKEYBOARD keyboard;

        [FieldOffset(0)]
        public RAWHID hid;
    }
}

/// <summary>The header of raw input data (<c>RAWINPUTHEADER</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct RAWINPUTHEADER
{
    public uint dwType;
    public uint dwSize;
    public winmdroot.Foundation.HANDLE hDevice;
    public winmdroot.Foundation.WPARAM wParam;
}

/// <summary>The state of the mouse (<c>RAWMOUSE</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct RAWMOUSE
{
    public ushort usFlags;
    public _Anonymous_e__Union Anonymous;
    public uint ulRawButtons;
    public int lLastX;
    public int lLastY;
    public uint ulExtraInformation;

    /// <summary><c>ulButtons</c>, or the button flags and wheel data as two halves.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct _Anonymous_e__Union
    {
        [FieldOffset(0)]
        public uint ulButtons;

        [FieldOffset(0)]
        public _Anonymous_e__Struct Anonymous;

        public struct _Anonymous_e__Struct
        {
            public ushort usButtonFlags;
            public ushort usButtonData;
        }
    }
}

/// <summary>The state of the keyboard (<c>RAWKEYBOARD</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct RAWKEYBOARD
{
    public ushort MakeCode;
    public ushort Flags;
    public ushort Reserved;
    public ushort VKey;
    public uint Message;
    public uint ExtraInformation;
}

/// <summary>Input from a Human Interface Device (<c>RAWHID</c>); <c>bRawData</c> runs on for dwSizeHid * dwCount bytes.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public unsafe struct RAWHID
{
    public uint dwSizeHid;
    public uint dwCount;
    public fixed byte bRawData[1];
}

/// <summary>A raw input device to register (<c>RAWINPUTDEVICE</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct RAWINPUTDEVICE
{
    public ushort usUsagePage;
    public ushort usUsage;
    public uint dwFlags;
    public winmdroot.Foundation.HWND hwndTarget;
}

/// <summary>A raw input device attached to the system (<c>RAWINPUTDEVICELIST</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct RAWINPUTDEVICELIST
{
    public winmdroot.Foundation.HANDLE hDevice;
    public uint dwType;
}

/// <summary>What <c>GetRawInputData</c> returns (RID_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum RAW_INPUT_DATA_COMMAND_FLAGS : uint
{
    RID_HEADER = 0x10000005,
    RID_INPUT = 0x10000003,
}

/// <summary>What <c>GetRawInputDeviceInfo</c> returns (RIDI_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum RAW_INPUT_DEVICE_INFO_COMMAND : uint
{
    RIDI_PREPARSEDDATA = 0x20000005,
    RIDI_DEVICENAME = 0x20000007,
    RIDI_DEVICEINFO = 0x2000000B,
}

/// <summary>The source of an input message (<c>INPUT_MESSAGE_SOURCE</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct INPUT_MESSAGE_SOURCE
{
    public INPUT_MESSAGE_DEVICE_TYPE deviceType;
    public INPUT_MESSAGE_ORIGIN_ID originId;
}

/// <summary>The kind of device that sent an input message (IMDT_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum INPUT_MESSAGE_DEVICE_TYPE
{
    IMDT_UNAVAILABLE = 0x00000000,
    IMDT_KEYBOARD = 0x00000001,
    IMDT_MOUSE = 0x00000002,
    IMDT_TOUCH = 0x00000004,
    IMDT_PEN = 0x00000008,
    IMDT_TOUCHPAD = 0x00000010,
}

/// <summary>Where an input message came from (IMO_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum INPUT_MESSAGE_ORIGIN_ID
{
    IMO_UNAVAILABLE = 0x00000000,
    IMO_HARDWARE = 0x00000001,
    IMO_INJECTED = 0x00000002,
    IMO_SYSTEM = 0x00000004,
}
