using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using DataExchange = global::Windows.Win32.System.DataExchange;

namespace Windows.Win32.System.DataExchange;

/// <summary>
/// <para>Wrapper struct to strongly type DDE strings.</para>
/// </summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HSZ : IEquatable<HSZ>
{
    public readonly IntPtr Value;
    public HSZ(IntPtr value) => Value = value;

    public static implicit operator IntPtr(HSZ value) => value.Value;

    public static explicit operator HSZ(IntPtr value) => new HSZ(value);

    public static bool operator ==(HSZ left, HSZ right) => left.Value == right.Value;

    public static bool operator !=(HSZ left, HSZ right) => !(left == right);

    public bool Equals(HSZ other) => Value == other.Value;

    public override bool Equals(object obj) => obj is HSZ other && Equals(other);

    public override int GetHashCode() => Value.GetHashCode();

    public override string ToString() => string.Format("0x{0:x}", Value);
}
