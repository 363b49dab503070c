using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using DataExchange = global::Windows.Win32.System.DataExchange;

namespace Windows.Win32.System.DataExchange;

/// <summary>
/// <para>Wrapper struct to strongly type DDE data handles.</para>
/// </summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HDDEDATA : IEquatable<HDDEDATA>
{
    public readonly IntPtr Value;
    public HDDEDATA(IntPtr value) => Value = value;

    public static HDDEDATA Null => default;

    public bool IsNull => Value == (IntPtr)0;

    public static implicit operator IntPtr(HDDEDATA value) => value.Value;

    public static explicit operator HDDEDATA(IntPtr value) => new HDDEDATA(value);

    public static bool operator ==(HDDEDATA left, HDDEDATA right) => left.Value == right.Value;

    public static bool operator !=(HDDEDATA left, HDDEDATA right) => !(left == right);

    public bool Equals(HDDEDATA other) => Value == other.Value;

    public override bool Equals(object obj) => obj is HDDEDATA other && Equals(other);

    public override int GetHashCode() => Value.GetHashCode();

    public override string ToString() => string.Format("0x{0:x}", Value);
}
