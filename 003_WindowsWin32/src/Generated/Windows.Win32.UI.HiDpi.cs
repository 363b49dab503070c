// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Windows.Win32.UI.HiDpi;

/// <summary>A handle to a DPI awareness context.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct DPI_AWARENESS_CONTEXT : IEquatable<DPI_AWARENESS_CONTEXT>
{
    public readonly IntPtr Value;
    public DPI_AWARENESS_CONTEXT(IntPtr value) => Value = value;
    public static DPI_AWARENESS_CONTEXT Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(DPI_AWARENESS_CONTEXT value) => value.Value;
    public static explicit operator DPI_AWARENESS_CONTEXT(IntPtr value) => new DPI_AWARENESS_CONTEXT(value);
    public static bool operator ==(DPI_AWARENESS_CONTEXT left, DPI_AWARENESS_CONTEXT right) => left.Value == right.Value;
    public static bool operator !=(DPI_AWARENESS_CONTEXT left, DPI_AWARENESS_CONTEXT right) => !(left == right);
    public bool Equals(DPI_AWARENESS_CONTEXT other) => Value == other.Value;
    public override bool Equals(object obj) => obj is DPI_AWARENESS_CONTEXT other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}
