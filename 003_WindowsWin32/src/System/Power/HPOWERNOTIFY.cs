using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Power = global::Windows.Win32.System.Power;

namespace Windows.Win32.System.Power;

/// <summary>
/// <para>Wrapper struct to strongly type power setting notification handles.</para>
/// </summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HPOWERNOTIFY : IEquatable<Power.HPOWERNOTIFY>
{
    public readonly IntPtr Value;

    public HPOWERNOTIFY(IntPtr value) => Value = value;

    public static HPOWERNOTIFY Null => default;

    public bool IsNull => Value == (IntPtr)0;

    public static implicit operator IntPtr(Power.HPOWERNOTIFY value) => value.Value;

    public static explicit operator Power.HPOWERNOTIFY(IntPtr value) => new Power.HPOWERNOTIFY(value);

    public static bool operator ==(Power.HPOWERNOTIFY left, Power.HPOWERNOTIFY right) => left.Value == right.Value;

    public static bool operator !=(Power.HPOWERNOTIFY left, Power.HPOWERNOTIFY right) => !(left == right);

    public bool Equals(Power.HPOWERNOTIFY other) => Value == other.Value;

    public override bool Equals(object obj) => obj is Power.HPOWERNOTIFY other && Equals(other);

    public override int GetHashCode() => Value.GetHashCode();

    public override string ToString() => string.Format("0x{0:x}", Value);
}
