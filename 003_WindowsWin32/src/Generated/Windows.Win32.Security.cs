// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Windows.Win32.Security;

/// <summary>The parts of a security descriptor to get or set (*_SECURITY_INFORMATION).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum OBJECT_SECURITY_INFORMATION : uint
{
    OWNER_SECURITY_INFORMATION = 0x00000001,
    GROUP_SECURITY_INFORMATION = 0x00000002,
    DACL_SECURITY_INFORMATION = 0x00000004,
    SACL_SECURITY_INFORMATION = 0x00000008,
    LABEL_SECURITY_INFORMATION = 0x00000010,
    ATTRIBUTE_SECURITY_INFORMATION = 0x00000020,
    SCOPE_SECURITY_INFORMATION = 0x00000040,
    PROCESS_TRUST_LABEL_SECURITY_INFORMATION = 0x00000080,
    ACCESS_FILTER_SECURITY_INFORMATION = 0x00000100,
    BACKUP_SECURITY_INFORMATION = 0x00010000,
    UNPROTECTED_SACL_SECURITY_INFORMATION = 0x10000000,
    UNPROTECTED_DACL_SECURITY_INFORMATION = 0x20000000,
    PROTECTED_SACL_SECURITY_INFORMATION = 0x40000000,
    PROTECTED_DACL_SECURITY_INFORMATION = 0x80000000,
}

/// <summary>The security quality of service of a DDE conversation (<c>SECURITY_QUALITY_OF_SERVICE</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct SECURITY_QUALITY_OF_SERVICE
{
    public uint Length;
    public SECURITY_IMPERSONATION_LEVEL ImpersonationLevel;

    /// <summary><c>SECURITY_CONTEXT_TRACKING_MODE</c>, a BOOLEAN: 1 dynamic, 0 static.</summary>
    public byte ContextTrackingMode;

    /// <summary>BOOLEAN.</summary>
    public byte EffectiveOnly;
}

/// <summary>How far a server may impersonate its client (<c>SECURITY_IMPERSONATION_LEVEL</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum SECURITY_IMPERSONATION_LEVEL
{
    SecurityAnonymous = 0,
    SecurityIdentification = 1,
    SecurityImpersonation = 2,
    SecurityDelegation = 3,
}
