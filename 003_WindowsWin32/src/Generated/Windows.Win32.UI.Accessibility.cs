// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;
#pragma warning disable CS8981 // winmdroot: the alias name CsWin32 uses
using winmdroot = global::Windows.Win32;

namespace Windows.Win32.UI.Accessibility;

/// <summary>A handle to an event hook function.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HWINEVENTHOOK : IEquatable<HWINEVENTHOOK>
{
    public readonly IntPtr Value;
    public HWINEVENTHOOK(IntPtr value) => Value = value;
    public static HWINEVENTHOOK Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HWINEVENTHOOK value) => value.Value;
    public static explicit operator HWINEVENTHOOK(IntPtr value) => new HWINEVENTHOOK(value);
    public static bool operator ==(HWINEVENTHOOK left, HWINEVENTHOOK right) => left.Value == right.Value;
    public static bool operator !=(HWINEVENTHOOK left, HWINEVENTHOOK right) => !(left == right);
    public bool Equals(HWINEVENTHOOK other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HWINEVENTHOOK other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>An event hook function of <c>SetWinEventHook</c>.</summary>
[UnmanagedFunctionPointer(CallingConvention.Winapi)]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public delegate void WINEVENTPROC(HWINEVENTHOOK hWinEventHook, uint @event, winmdroot.Foundation.HWND hwnd, int idObject, int idChild, uint idEventThread, uint dwmsEventTime);
