// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;
#pragma warning disable CS8981 // winmdroot: the alias name CsWin32 uses
using winmdroot = global::Windows.Win32;

namespace Windows.Win32.UI.Input.KeyboardAndMouse;

/// <summary>A handle to a keyboard layout (input locale identifier).</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HKL : IEquatable<HKL>
{
    public readonly IntPtr Value;
    public HKL(IntPtr value) => Value = value;
    public static HKL Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HKL value) => value.Value;
    public static explicit operator HKL(IntPtr value) => new HKL(value);
    public static bool operator ==(HKL left, HKL right) => left.Value == right.Value;
    public static bool operator !=(HKL left, HKL right) => !(left == right);
    public bool Equals(HKL other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HKL other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>The time of the last input event (<c>LASTINPUTINFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct LASTINPUTINFO
{
    public uint cbSize;
    public uint dwTime;
}

/// <summary>The coordinates of a mouse move (<c>MOUSEMOVEPOINT</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct MOUSEMOVEPOINT
{
    public int x;
    public int y;
    public uint time;
    public nuint dwExtraInfo;
}

/// <summary>The mouse events to track (<c>TRACKMOUSEEVENT</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct TRACKMOUSEEVENT
{
    public uint cbSize;
    public uint dwFlags;
    public winmdroot.Foundation.HWND hwndTrack;
    public uint dwHoverTime;
}

/// <summary>How a keyboard layout is loaded or activated (KLF_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum ACTIVATE_KEYBOARD_LAYOUT_FLAGS : uint
{
    KLF_ACTIVATE = 0x00000001,
    KLF_SUBSTITUTE_OK = 0x00000002,
    KLF_REORDER = 0x00000008,
    KLF_REPLACELANG = 0x00000010,
    KLF_NOTELLSHELL = 0x00000080,
    KLF_SETFORPROCESS = 0x00000100,
    KLF_SHIFTLOCK = 0x00010000,
    KLF_RESET = 0x40000000,
}

/// <summary>The resolution of the points of <c>GetMouseMovePointsEx</c> (GMMP_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum GET_MOUSE_MOVE_POINTS_EX_RESOLUTION : uint
{
    GMMP_USE_DISPLAY_POINTS = 1,
    GMMP_USE_HIGH_RESOLUTION_POINTS = 2,
}

/// <summary>The translation of <c>MapVirtualKey(Ex)</c> (MAPVK_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum MAP_VIRTUAL_KEY_TYPE : uint
{
    MAPVK_VK_TO_VSC = 0,
    MAPVK_VSC_TO_VK = 1,
    MAPVK_VK_TO_CHAR = 2,
    MAPVK_VSC_TO_VK_EX = 3,
    MAPVK_VK_TO_VSC_EX = 4,
}
