// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;
#pragma warning disable CS8981 // winmdroot: the alias name CsWin32 uses
using winmdroot = global::Windows.Win32;

namespace Windows.Win32.System.DataExchange;

/// <summary>A DDE conversation (<c>CONVINFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct CONVINFO
{
    public uint cb;
    public nuint hUser;
    public HCONV hConvPartner;
    public HSZ hszSvcPartner;
    public HSZ hszServiceReq;
    public HSZ hszTopic;
    public HSZ hszItem;
    public uint wFmt;
    public uint wType;
    public uint wStatus;
    public uint wConvst;
    public uint wLastError;
    public HCONVLIST hConvList;
    public CONVCONTEXT ConvCtxt;
    public winmdroot.Foundation.HWND hwnd;
    public winmdroot.Foundation.HWND hwndPartner;
}

/// <summary>The language of a DDE conversation (<c>CONVCONTEXT</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct CONVCONTEXT
{
    public uint cb;
    public uint wFlags;
    public uint wCountryID;
    public int iCodePage;
    public uint dwLangID;
    public uint dwSecurity;
    public winmdroot.Security.SECURITY_QUALITY_OF_SERVICE qos;
}

/// <summary>The DDE callback function of <c>DdeInitialize</c>.</summary>
[UnmanagedFunctionPointer(CallingConvention.Winapi)]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public delegate HDDEDATA PFNCALLBACK(uint wType, uint wFmt, HCONV hConv, HSZ hsz1, HSZ hsz2, HDDEDATA hData, nuint dwData1, nuint dwData2);

/// <summary>The class, commands and filters of <c>DdeInitialize</c> (APPCLASS_*, APPCMD_*, CBF_*, MF_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum DDE_INITIALIZE_COMMAND : uint
{
    APPCLASS_STANDARD = 0x00000000,
    APPCLASS_MONITOR = 0x00000001,
    APPCMD_CLIENTONLY = 0x00000010,
    APPCMD_FILTERINITS = 0x00000020,
    CBF_FAIL_SELFCONNECTIONS = 0x00001000,
    CBF_FAIL_CONNECTIONS = 0x00002000,
    CBF_FAIL_ADVISES = 0x00004000,
    CBF_FAIL_EXECUTES = 0x00008000,
    CBF_FAIL_POKES = 0x00010000,
    CBF_FAIL_REQUESTS = 0x00020000,
    CBF_FAIL_ALLSVRXACTIONS = 0x0003F000,
    CBF_SKIP_CONNECT_CONFIRMS = 0x00040000,
    CBF_SKIP_REGISTRATIONS = 0x00080000,
    CBF_SKIP_UNREGISTRATIONS = 0x00100000,
    CBF_SKIP_DISCONNECTS = 0x00200000,
    CBF_SKIP_ALLNOTIFICATIONS = 0x003C0000,
    MF_HSZ_INFO = 0x01000000,
    MF_SENDMSGS = 0x02000000,
    MF_POSTMSGS = 0x04000000,
    MF_CALLBACKS = 0x08000000,
    MF_ERRORS = 0x10000000,
    MF_LINKS = 0x20000000,
    MF_CONV = 0x40000000,
}

/// <summary>What <c>DdeEnableCallback</c> does (EC_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum DDE_ENABLE_CALLBACK_CMD : uint
{
    EC_ENABLEALL = 0x0000,
    EC_ENABLEONE = 0x0080,
    EC_DISABLE = 0x0008,
    EC_QUERYWAITING = 0x0002,
}

/// <summary>What <c>DdeNameService</c> does (DNS_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum DDE_NAME_SERVICE_CMD : uint
{
    DNS_REGISTER = 0x0001,
    DNS_UNREGISTER = 0x0002,
    DNS_FILTERON = 0x0004,
    DNS_FILTEROFF = 0x0008,
}
