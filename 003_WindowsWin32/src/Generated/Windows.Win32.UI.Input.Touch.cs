// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;
#pragma warning disable CS8981 // winmdroot: the alias name CsWin32 uses
using winmdroot = global::Windows.Win32;

namespace Windows.Win32.UI.Input.Touch;

/// <summary>A handle to the information of a WM_GESTURE message.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HGESTUREINFO : IEquatable<HGESTUREINFO>
{
    public readonly IntPtr Value;
    public HGESTUREINFO(IntPtr value) => Value = value;
    public static HGESTUREINFO Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HGESTUREINFO value) => value.Value;
    public static explicit operator HGESTUREINFO(IntPtr value) => new HGESTUREINFO(value);
    public static bool operator ==(HGESTUREINFO left, HGESTUREINFO right) => left.Value == right.Value;
    public static bool operator !=(HGESTUREINFO left, HGESTUREINFO right) => !(left == right);
    public bool Equals(HGESTUREINFO other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HGESTUREINFO other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A handle to the touch input of a WM_TOUCH message.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HTOUCHINPUT : IEquatable<HTOUCHINPUT>
{
    public readonly IntPtr Value;
    public HTOUCHINPUT(IntPtr value) => Value = value;
    public static HTOUCHINPUT Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HTOUCHINPUT value) => value.Value;
    public static explicit operator HTOUCHINPUT(IntPtr value) => new HTOUCHINPUT(value);
    public static bool operator ==(HTOUCHINPUT left, HTOUCHINPUT right) => left.Value == right.Value;
    public static bool operator !=(HTOUCHINPUT left, HTOUCHINPUT right) => !(left == right);
    public bool Equals(HTOUCHINPUT other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HTOUCHINPUT other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A gesture (<c>GESTUREINFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct GESTUREINFO
{
    public uint cbSize;
    public uint dwFlags;
    public uint dwID;
    public winmdroot.Foundation.HWND hwndTarget;
    public winmdroot.Foundation.POINTS ptsLocation;
    public uint dwInstanceID;
    public uint dwSequenceID;
    public ulong ullArguments;
    public uint cbExtraArgs;
}

/// <summary>The gestures a window wants and blocks (<c>GESTURECONFIG</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct GESTURECONFIG
{
    public uint dwID;
    public uint dwWant;
    public uint dwBlock;
}

/// <summary>A touch contact (<c>TOUCHINPUT</c>); x and y in hundredths of a pixel.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct TOUCHINPUT
{
    public int x;
    public int y;
    public winmdroot.Foundation.HANDLE hSource;
    public uint dwID;
    public uint dwFlags;
    public uint dwMask;
    public uint dwTime;
    public nuint dwExtraInfo;
    public uint cxContact;
    public uint cyContact;
}
