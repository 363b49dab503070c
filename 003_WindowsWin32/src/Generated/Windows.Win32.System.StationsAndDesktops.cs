// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;
#pragma warning disable CS8981 // winmdroot: the alias name CsWin32 uses
using winmdroot = global::Windows.Win32;

namespace Windows.Win32.System.StationsAndDesktops;

/// <summary>A handle to a window station.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HWINSTA : IEquatable<HWINSTA>
{
    public readonly IntPtr Value;
    public HWINSTA(IntPtr value) => Value = value;
    public static HWINSTA Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HWINSTA value) => value.Value;
    public static explicit operator HWINSTA(IntPtr value) => new HWINSTA(value);
    public static bool operator ==(HWINSTA left, HWINSTA right) => left.Value == right.Value;
    public static bool operator !=(HWINSTA left, HWINSTA right) => !(left == right);
    public bool Equals(HWINSTA other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HWINSTA other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>Receives each desktop name of <c>EnumDesktops</c>; return false to stop.</summary>
[UnmanagedFunctionPointer(CallingConvention.Winapi)]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public delegate winmdroot.Foundation.BOOL DESKTOPENUMPROCW(winmdroot.Foundation.PWSTR param0, winmdroot.Foundation.LPARAM param1);

/// <summary>The access rights to a desktop (DESKTOP_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum DESKTOP_ACCESS_FLAGS : uint
{
    DESKTOP_READOBJECTS = 0x00000001,
    DESKTOP_CREATEWINDOW = 0x00000002,
    DESKTOP_CREATEMENU = 0x00000004,
    DESKTOP_HOOKCONTROL = 0x00000008,
    DESKTOP_JOURNALRECORD = 0x00000010,
    DESKTOP_JOURNALPLAYBACK = 0x00000020,
    DESKTOP_ENUMERATE = 0x00000040,
    DESKTOP_WRITEOBJECTS = 0x00000080,
    DESKTOP_SWITCHDESKTOP = 0x00000100,
    DESKTOP_DELETE = 0x00010000,
    DESKTOP_READ_CONTROL = 0x00020000,
    DESKTOP_WRITE_DAC = 0x00040000,
    DESKTOP_WRITE_OWNER = 0x00080000,
    DESKTOP_SYNCHRONIZE = 0x00100000,
}

/// <summary>Options of <c>OpenDesktop</c> / <c>OpenInputDesktop</c> (DF_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum DESKTOP_CONTROL_FLAGS : uint
{
    DF_ALLOWOTHERACCOUNTHOOK = 0x00000001,
}

/// <summary>The information <c>GetUserObjectInformation</c> reads (UOI_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum USER_OBJECT_INFORMATION_INDEX
{
    UOI_FLAGS = 1,
    UOI_NAME = 2,
    UOI_TYPE = 3,
    UOI_USER_SID = 4,
    UOI_HEAPSIZE = 5,
    UOI_IO = 6,
}
