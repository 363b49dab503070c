// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;
#pragma warning disable CS8981 // winmdroot: the alias name CsWin32 uses
using winmdroot = global::Windows.Win32;

namespace Windows.Win32.System.WindowsProgramming;

/// <summary>An IME, with ANSI text (<c>IMEPROA</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public unsafe struct IMEPROA
{
    public winmdroot.Foundation.HWND hWnd;
    public DATETIME InstDate;
    public uint wVersion;
    public fixed byte szDescription[50];
    public fixed byte szName[80];
    public fixed byte szOptions[30];
}

/// <summary>An IME, with Unicode text (<c>IMEPROW</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public unsafe struct IMEPROW
{
    public winmdroot.Foundation.HWND hWnd;
    public DATETIME InstDate;
    public uint wVersion;
    public fixed char szDescription[50];
    public fixed char szName[80];
    public fixed char szOptions[30];
}

/// <summary>The install date of an IME (<c>DATETIME</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct DATETIME
{
    public ushort year;
    public ushort month;
    public ushort day;
    public ushort hour;
    public ushort min;
    public ushort sec;
}
