using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using DataExchange = global::Windows.Win32.System.DataExchange;

namespace Windows.Win32.System.DataExchange;

/// <summary>
/// <para>Wrapper struct to strongly type DDE conversation lists.</para>
/// </summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HCONVLIST : IEquatable<HCONVLIST>
{
    public readonly IntPtr Value;
    public HCONVLIST(IntPtr value) => Value = value;

    public static HCONVLIST Null => default;

    public bool IsNull => Value == (IntPtr)0;

    public static implicit operator IntPtr(HCONVLIST value) => value.Value;

    public static explicit operator HCONVLIST(IntPtr value) => new HCONVLIST(value);

    public static bool operator ==(HCONVLIST left, HCONVLIST right) => left.Value == right.Value;

    public static bool operator !=(HCONVLIST left, HCONVLIST right) => !(left == right);

    public bool Equals(HCONVLIST other) => Value == other.Value;

    public override bool Equals(object obj) => obj is HCONVLIST other && Equals(other);

    public override int GetHashCode() => Value.GetHashCode();

    public override string ToString() => string.Format("0x{0:x}", Value);
}
