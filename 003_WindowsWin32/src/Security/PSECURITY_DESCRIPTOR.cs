using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.AccessControl;
using System.Security.Principal;
using Security = global::Windows.Win32.Security;
using WindowsAndMessaging = global::Windows.Win32.UI.WindowsAndMessaging;

namespace Windows.Win32.Security;

/// <summary>
/// <para>Wrapper struct to strongly typed security description pointers.</para>
/// </summary>
/// <devdoc>
/// <para>There are several applicable scenarios where these are used.</para>
/// <para>Most P-Invokes can take a pointer directly. In case of tying the variable to unmanaged data structures, use the descriptor directly.</para>
/// <para>If the P-Invoke is called out of scope of the local function (i.e. the native call uses the value at a later time), use an unmanaged copy.
/// Note that the <see cref="System.Security.AccessControl.CommonSecurityDescriptor" /> class can be used to generate one. Checking the size then copying the data to a IntPtr is needed.</para>
/// </devdoc>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct PSECURITY_DESCRIPTOR : IEquatable<PSECURITY_DESCRIPTOR>
{
    public readonly unsafe void* Value;

    public unsafe PSECURITY_DESCRIPTOR(void* value) => Value = value;

    public static unsafe implicit operator void*(PSECURITY_DESCRIPTOR value) => value.Value;

    public static unsafe explicit operator PSECURITY_DESCRIPTOR(void* value) => new PSECURITY_DESCRIPTOR(value);

    public static unsafe bool operator ==(PSECURITY_DESCRIPTOR left, PSECURITY_DESCRIPTOR right) => left.Value == right.Value;

    public static bool operator !=(PSECURITY_DESCRIPTOR left, PSECURITY_DESCRIPTOR right) => !(left == right);

    public unsafe bool Equals(PSECURITY_DESCRIPTOR other) => Value == other.Value;

    public override bool Equals(object obj) => obj is PSECURITY_DESCRIPTOR other && Equals(other);

    public override unsafe int GetHashCode() => (int)Value;

    public override unsafe string ToString() => string.Format("0x{0:x}", (nuint)Value);
}
