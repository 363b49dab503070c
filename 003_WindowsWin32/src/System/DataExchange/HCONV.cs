using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using DataExchange = global::Windows.Win32.System.DataExchange;

namespace Windows.Win32.System.DataExchange;

/// <summary>
/// <para>Wrapper struct to strongly type DDE conversations.</para>
/// </summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HCONV : IEquatable<HCONV>
{
    public readonly IntPtr Value;
    public HCONV(IntPtr value) => Value = value;

    public static HCONV Null => default;

    public bool IsNull => Value == (IntPtr)0;

    public static implicit operator IntPtr(HCONV value) => value.Value;

    public static explicit operator HCONV(IntPtr value) => new HCONV(value);

    public static bool operator ==(HCONV left, HCONV right) => left.Value == right.Value;

    public static bool operator !=(HCONV left, HCONV right) => !(left == right);

    public bool Equals(HCONV other) => Value == other.Value;

    public override bool Equals(object obj) => obj is HCONV other && Equals(other);

    public override int GetHashCode() => Value.GetHashCode();

    public override string ToString() => string.Format("0x{0:x}", Value);
}
