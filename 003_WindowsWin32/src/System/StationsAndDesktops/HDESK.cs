using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using StationsAndDesktops = global::Windows.Win32.System.StationsAndDesktops;

namespace Windows.Win32.System.StationsAndDesktops;

/// <summary>
/// <para>Wrapper struct to strongly type desktop handles.</para>
/// </summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HDESK : IEquatable<HDESK>
{
    public readonly IntPtr Value;

    public HDESK(IntPtr value) => Value = value;

    public static HDESK Null => default;

    public bool IsNull => Value == (IntPtr)0;

    public static implicit operator IntPtr(HDESK value) => value.Value;

    public static explicit operator HDESK(IntPtr value) => new HDESK(value);

    public static bool operator ==(HDESK left, HDESK right) => left.Value == right.Value;

    public static bool operator !=(HDESK left, HDESK right) => !(left == right);

    public bool Equals(HDESK other) => Value == other.Value;

    public override bool Equals(object obj) => obj is HDESK other && Equals(other);

    public override int GetHashCode() => Value.GetHashCode();

    public override string ToString() => string.Format("0x{0:x}", Value);
}
