// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them. A POINT is System.Drawing.Point and a SIZE System.Drawing.Size, as CsWin32 maps them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;
#pragma warning disable CS8981 // winmdroot: the alias name CsWin32 uses
using winmdroot = global::Windows.Win32;

namespace Windows.Win32.UI.WindowsAndMessaging;

/// <summary>A handle to a menu.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HMENU : IEquatable<HMENU>
{
    public readonly IntPtr Value;
    public HMENU(IntPtr value) => Value = value;
    public static HMENU Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HMENU value) => value.Value;
    public static explicit operator HMENU(IntPtr value) => new HMENU(value);
    public static bool operator ==(HMENU left, HMENU right) => left.Value == right.Value;
    public static bool operator !=(HMENU left, HMENU right) => !(left == right);
    public bool Equals(HMENU other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HMENU other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A handle to an icon.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HICON : IEquatable<HICON>
{
    public readonly IntPtr Value;
    public HICON(IntPtr value) => Value = value;
    public static HICON Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HICON value) => value.Value;
    public static explicit operator HICON(IntPtr value) => new HICON(value);
    public static bool operator ==(HICON left, HICON right) => left.Value == right.Value;
    public static bool operator !=(HICON left, HICON right) => !(left == right);
    public bool Equals(HICON other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HICON other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A handle to a cursor.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HCURSOR : IEquatable<HCURSOR>
{
    public readonly IntPtr Value;
    public HCURSOR(IntPtr value) => Value = value;
    public static HCURSOR Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HCURSOR value) => value.Value;
    public static explicit operator HCURSOR(IntPtr value) => new HCURSOR(value);
    public static bool operator ==(HCURSOR left, HCURSOR right) => left.Value == right.Value;
    public static bool operator !=(HCURSOR left, HCURSOR right) => !(left == right);
    public bool Equals(HCURSOR other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HCURSOR other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A handle to a hook procedure.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HHOOK : IEquatable<HHOOK>
{
    public readonly IntPtr Value;
    public HHOOK(IntPtr value) => Value = value;
    public static HHOOK Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HHOOK value) => value.Value;
    public static explicit operator HHOOK(IntPtr value) => new HHOOK(value);
    public static bool operator ==(HHOOK left, HHOOK right) => left.Value == right.Value;
    public static bool operator !=(HHOOK left, HHOOK right) => !(left == right);
    public bool Equals(HHOOK other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HHOOK other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A handle to an accelerator table.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HACCEL : IEquatable<HACCEL>
{
    public readonly IntPtr Value;
    public HACCEL(IntPtr value) => Value = value;
    public static HACCEL Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HACCEL value) => value.Value;
    public static explicit operator HACCEL(IntPtr value) => new HACCEL(value);
    public static bool operator ==(HACCEL left, HACCEL right) => left.Value == right.Value;
    public static bool operator !=(HACCEL left, HACCEL right) => !(left == right);
    public bool Equals(HACCEL other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HACCEL other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A handle to a device notification registration.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HDEVNOTIFY : IEquatable<HDEVNOTIFY>
{
    public readonly IntPtr Value;
    public HDEVNOTIFY(IntPtr value) => Value = value;
    public static HDEVNOTIFY Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HDEVNOTIFY value) => value.Value;
    public static explicit operator HDEVNOTIFY(IntPtr value) => new HDEVNOTIFY(value);
    public static bool operator ==(HDEVNOTIFY left, HDEVNOTIFY right) => left.Value == right.Value;
    public static bool operator !=(HDEVNOTIFY left, HDEVNOTIFY right) => !(left == right);
    public bool Equals(HDEVNOTIFY other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HDEVNOTIFY other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A message from a thread's message queue (<c>MSG</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct MSG
{
    public winmdroot.Foundation.HWND hwnd;
    public uint message;
    public winmdroot.Foundation.WPARAM wParam;
    public winmdroot.Foundation.LPARAM lParam;
    public uint time;
    public global::System.Drawing.Point pt;
}

/// <summary>The parameters of a scroll bar (<c>SCROLLINFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct SCROLLINFO
{
    public uint cbSize;
    public uint fMask;
    public int nMin;
    public int nMax;
    public uint nPage;
    public int nPos;
    public int nTrackPos;
}

/// <summary>A menu item (<c>MENUITEMINFOW</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct MENUITEMINFOW
{
    public uint cbSize;
    public uint fMask;
    public uint fType;
    public uint fState;
    public uint wID;
    public HMENU hSubMenu;
    public winmdroot.Graphics.Gdi.HBITMAP hbmpChecked;
    public winmdroot.Graphics.Gdi.HBITMAP hbmpUnchecked;
    public nuint dwItemData;
    public winmdroot.Foundation.PWSTR dwTypeData;
    public uint cch;
    public winmdroot.Graphics.Gdi.HBITMAP hbmpItem;
}

/// <summary>A menu (<c>MENUINFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct MENUINFO
{
    public uint cbSize;
    public uint fMask;
    public uint dwStyle;
    public uint cyMax;
    public winmdroot.Graphics.Gdi.HBRUSH hbrBack;
    public uint dwContextHelpID;
    public nuint dwMenuData;
}

/// <summary>An accelerator key (<c>ACCEL</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct ACCEL
{
    public byte fVirt;
    public ushort key;
    public ushort cmd;
}

/// <summary>The header of a dialog box template (<c>DLGTEMPLATE</c>, 2-byte packed).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 2)]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct DLGTEMPLATE
{
    public uint style;
    public uint dwExtendedStyle;
    public ushort cdit;
    public short x;
    public short y;
    public short cx;
    public short cy;
}

/// <summary>The flash status of a window (<c>FLASHWINFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct FLASHWINFO
{
    public uint cbSize;
    public winmdroot.Foundation.HWND hwnd;
    public uint dwFlags;
    public uint uCount;
    public uint dwTimeout;
}

/// <summary>The placement of a window on the screen (<c>WINDOWPLACEMENT</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct WINDOWPLACEMENT
{
    public uint length;
    public uint flags;
    public uint showCmd;
    public global::System.Drawing.Point ptMinPosition;
    public global::System.Drawing.Point ptMaxPosition;
    public winmdroot.Foundation.RECT rcNormalPosition;
}

/// <summary>The update of a layered window (<c>UPDATELAYEREDWINDOWINFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public unsafe struct UPDATELAYEREDWINDOWINFO
{
    public uint cbSize;
    public winmdroot.Graphics.Gdi.HDC hdcDst;
    public global::System.Drawing.Point* pptDst;
    public global::System.Drawing.Size* psize;
    public winmdroot.Graphics.Gdi.HDC hdcSrc;
    public global::System.Drawing.Point* pptSrc;
    public uint crKey;
    public winmdroot.Graphics.Gdi.BLENDFUNCTION* pblend;
    public uint dwFlags;
    public winmdroot.Foundation.RECT* prcDirty;
}

/// <summary>A window class (<c>WNDCLASSW</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public unsafe struct WNDCLASSW
{
    public uint style;
    public delegate* unmanaged[Stdcall]<winmdroot.Foundation.HWND, uint, winmdroot.Foundation.WPARAM, winmdroot.Foundation.LPARAM, winmdroot.Foundation.LRESULT> lpfnWndProc;
    public int cbClsExtra;
    public int cbWndExtra;
    public winmdroot.Foundation.HINSTANCE hInstance;
    public HICON hIcon;
    public HCURSOR hCursor;
    public winmdroot.Graphics.Gdi.HBRUSH hbrBackground;
    public winmdroot.Foundation.PCWSTR lpszMenuName;
    public winmdroot.Foundation.PCWSTR lpszClassName;
}

/// <summary>A window class with its small icon (<c>WNDCLASSEXW</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public unsafe struct WNDCLASSEXW
{
    public uint cbSize;
    public uint style;
    public delegate* unmanaged[Stdcall]<winmdroot.Foundation.HWND, uint, winmdroot.Foundation.WPARAM, winmdroot.Foundation.LPARAM, winmdroot.Foundation.LRESULT> lpfnWndProc;
    public int cbClsExtra;
    public int cbWndExtra;
    public winmdroot.Foundation.HINSTANCE hInstance;
    public HICON hIcon;
    public HCURSOR hCursor;
    public winmdroot.Graphics.Gdi.HBRUSH hbrBackground;
    public winmdroot.Foundation.PCWSTR lpszMenuName;
    public winmdroot.Foundation.PCWSTR lpszClassName;
    public HICON hIconSm;
}

/// <summary>An icon or cursor (<c>ICONINFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct ICONINFO
{
    public winmdroot.Foundation.BOOL fIcon;
    public uint xHotspot;
    public uint yHotspot;
    public winmdroot.Graphics.Gdi.HBITMAP hbmMask;
    public winmdroot.Graphics.Gdi.HBITMAP hbmColor;
}

/// <summary>An icon or cursor with its module and resource names (<c>ICONINFOEXW</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public unsafe struct ICONINFOEXW
{
    public uint cbSize;
    public winmdroot.Foundation.BOOL fIcon;
    public uint xHotspot;
    public uint yHotspot;
    public winmdroot.Graphics.Gdi.HBITMAP hbmMask;
    public winmdroot.Graphics.Gdi.HBITMAP hbmColor;
    public ushort wResID;
    public fixed char szModName[260];
    public fixed char szResName[260];
}

/// <summary>A GUI thread (<c>GUITHREADINFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct GUITHREADINFO
{
    public uint cbSize;
    public uint flags;
    public winmdroot.Foundation.HWND hwndActive;
    public winmdroot.Foundation.HWND hwndFocus;
    public winmdroot.Foundation.HWND hwndCapture;
    public winmdroot.Foundation.HWND hwndMenuOwner;
    public winmdroot.Foundation.HWND hwndMoveSize;
    public winmdroot.Foundation.HWND hwndCaret;
    public winmdroot.Foundation.RECT rcCaret;
}

/// <summary>The global cursor (<c>CURSORINFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct CURSORINFO
{
    public uint cbSize;
    public uint flags;
    public HCURSOR hCursor;
    public global::System.Drawing.Point ptScreenPos;
}

/// <summary>A window (<c>WINDOWINFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct WINDOWINFO
{
    public uint cbSize;
    public winmdroot.Foundation.RECT rcWindow;
    public winmdroot.Foundation.RECT rcClient;
    public uint dwStyle;
    public uint dwExStyle;
    public uint dwWindowStatus;
    public uint cxWindowBorders;
    public uint cyWindowBorders;
    public ushort atomWindowType;
    public ushort wCreatorVersion;
}

/// <summary>A title bar (<c>TITLEBARINFO</c>); <c>rgstate</c> holds CCHILDREN_TITLEBAR + 1 states.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct TITLEBARINFO
{
    public uint cbSize;
    public winmdroot.Foundation.RECT rcTitleBar;
    public winmdroot.__uint_6 rgstate;
}

/// <summary>A menu bar (<c>MENUBARINFO</c>); <c>_bitfield</c> holds fBarFocused (bit 0) and fFocused (bit 1).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct MENUBARINFO
{
    public uint cbSize;
    public winmdroot.Foundation.RECT rcBar;
    public HMENU hMenu;
    public winmdroot.Foundation.HWND hwndMenu;
    public int _bitfield;
}

/// <summary>A scroll bar (<c>SCROLLBARINFO</c>); <c>rgstate</c> holds CCHILDREN_SCROLLBAR + 1 states.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct SCROLLBARINFO
{
    public uint cbSize;
    public winmdroot.Foundation.RECT rcScrollBar;
    public int dxyLineButton;
    public int xyThumbTop;
    public int xyThumbBottom;
    public int reserved;
    public winmdroot.__uint_6 rgstate;
}

/// <summary>The status of the application-switching (ALT+TAB) window (<c>ALTTABINFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct ALTTABINFO
{
    public uint cbSize;
    public int cItems;
    public int cColumns;
    public int cRows;
    public int iColFocus;
    public int iRowFocus;
    public int cxItem;
    public int cyItem;
    public global::System.Drawing.Point ptStart;
}

/// <summary>Processes the messages of a dialog box.</summary>
[UnmanagedFunctionPointer(CallingConvention.Winapi)]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public delegate nint DLGPROC(winmdroot.Foundation.HWND param0, uint param1, winmdroot.Foundation.WPARAM param2, winmdroot.Foundation.LPARAM param3);

/// <summary>A hook procedure of <c>SetWindowsHookEx</c>.</summary>
[UnmanagedFunctionPointer(CallingConvention.Winapi)]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public delegate winmdroot.Foundation.LRESULT HOOKPROC(int code, winmdroot.Foundation.WPARAM wParam, winmdroot.Foundation.LPARAM lParam);

/// <summary>Receives each window of an enumeration; return false to stop.</summary>
[UnmanagedFunctionPointer(CallingConvention.Winapi)]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public delegate winmdroot.Foundation.BOOL WNDENUMPROC(winmdroot.Foundation.HWND param0, winmdroot.Foundation.LPARAM param1);

/// <summary>Window styles (WS_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum WINDOW_STYLE : uint
{
    WS_OVERLAPPED = 0x00000000,
    WS_POPUP = 0x80000000,
    WS_CHILD = 0x40000000,
    WS_MINIMIZE = 0x20000000,
    WS_VISIBLE = 0x10000000,
    WS_DISABLED = 0x08000000,
    WS_CLIPSIBLINGS = 0x04000000,
    WS_CLIPCHILDREN = 0x02000000,
    WS_MAXIMIZE = 0x01000000,
    WS_CAPTION = 0x00C00000,
    WS_BORDER = 0x00800000,
    WS_DLGFRAME = 0x00400000,
    WS_VSCROLL = 0x00200000,
    WS_HSCROLL = 0x00100000,
    WS_SYSMENU = 0x00080000,
    WS_THICKFRAME = 0x00040000,
    WS_GROUP = 0x00020000,
    WS_TABSTOP = 0x00010000,
    WS_MINIMIZEBOX = 0x00020000,
    WS_MAXIMIZEBOX = 0x00010000,
    WS_TILED = 0x00000000,
    WS_ICONIC = 0x20000000,
    WS_SIZEBOX = 0x00040000,
    WS_TILEDWINDOW = 0x00CF0000,
    WS_OVERLAPPEDWINDOW = 0x00CF0000,
    WS_POPUPWINDOW = 0x80880000,
    WS_CHILDWINDOW = 0x40000000,
    WS_ACTIVECAPTION = 0x00000001,
}

/// <summary>Extended window styles (WS_EX_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum WINDOW_EX_STYLE : uint
{
    WS_EX_DLGMODALFRAME = 0x00000001,
    WS_EX_NOPARENTNOTIFY = 0x00000004,
    WS_EX_TOPMOST = 0x00000008,
    WS_EX_ACCEPTFILES = 0x00000010,
    WS_EX_TRANSPARENT = 0x00000020,
    WS_EX_MDICHILD = 0x00000040,
    WS_EX_TOOLWINDOW = 0x00000080,
    WS_EX_WINDOWEDGE = 0x00000100,
    WS_EX_CLIENTEDGE = 0x00000200,
    WS_EX_CONTEXTHELP = 0x00000400,
    WS_EX_RIGHT = 0x00001000,
    WS_EX_LEFT = 0x00000000,
    WS_EX_RTLREADING = 0x00002000,
    WS_EX_LTRREADING = 0x00000000,
    WS_EX_LEFTSCROLLBAR = 0x00004000,
    WS_EX_RIGHTSCROLLBAR = 0x00000000,
    WS_EX_CONTROLPARENT = 0x00010000,
    WS_EX_STATICEDGE = 0x00020000,
    WS_EX_APPWINDOW = 0x00040000,
    WS_EX_OVERLAPPEDWINDOW = 0x00000300,
    WS_EX_PALETTEWINDOW = 0x00000188,
    WS_EX_LAYERED = 0x00080000,
    WS_EX_NOINHERITLAYOUT = 0x00100000,
    WS_EX_NOREDIRECTIONBITMAP = 0x00200000,
    WS_EX_LAYOUTRTL = 0x00400000,
    WS_EX_COMPOSITED = 0x02000000,
    WS_EX_NOACTIVATE = 0x08000000,
}

/// <summary>Menu item flags (MF_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum MENU_ITEM_FLAGS : uint
{
    MF_INSERT = 0x00000000,
    MF_CHANGE = 0x00000080,
    MF_APPEND = 0x00000100,
    MF_DELETE = 0x00000200,
    MF_REMOVE = 0x00001000,
    MF_BYCOMMAND = 0x00000000,
    MF_BYPOSITION = 0x00000400,
    MF_SEPARATOR = 0x00000800,
    MF_ENABLED = 0x00000000,
    MF_GRAYED = 0x00000001,
    MF_DISABLED = 0x00000002,
    MF_UNCHECKED = 0x00000000,
    MF_CHECKED = 0x00000008,
    MF_USECHECKBITMAPS = 0x00000200,
    MF_STRING = 0x00000000,
    MF_BITMAP = 0x00000004,
    MF_OWNERDRAW = 0x00000100,
    MF_POPUP = 0x00000010,
    MF_MENUBARBREAK = 0x00000020,
    MF_MENUBREAK = 0x00000040,
    MF_UNHILITE = 0x00000000,
    MF_HILITE = 0x00000080,
    MF_DEFAULT = 0x00001000,
    MF_SYSMENU = 0x00002000,
    MF_HELP = 0x00004000,
    MF_RIGHTJUSTIFY = 0x00004000,
    MF_MOUSESELECT = 0x00008000,
    MF_END = 0x00000080,
}

/// <summary>The contents and behavior of a message box (MB_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum MESSAGEBOX_STYLE : uint
{
    MB_OK = 0x00000000,
    MB_OKCANCEL = 0x00000001,
    MB_ABORTRETRYIGNORE = 0x00000002,
    MB_YESNOCANCEL = 0x00000003,
    MB_YESNO = 0x00000004,
    MB_RETRYCANCEL = 0x00000005,
    MB_CANCELTRYCONTINUE = 0x00000006,
    MB_ICONHAND = 0x00000010,
    MB_ICONQUESTION = 0x00000020,
    MB_ICONEXCLAMATION = 0x00000030,
    MB_ICONASTERISK = 0x00000040,
    MB_USERICON = 0x00000080,
    MB_ICONWARNING = 0x00000030,
    MB_ICONERROR = 0x00000010,
    MB_ICONINFORMATION = 0x00000040,
    MB_ICONSTOP = 0x00000010,
    MB_DEFBUTTON1 = 0x00000000,
    MB_DEFBUTTON2 = 0x00000100,
    MB_DEFBUTTON3 = 0x00000200,
    MB_DEFBUTTON4 = 0x00000300,
    MB_APPLMODAL = 0x00000000,
    MB_SYSTEMMODAL = 0x00001000,
    MB_TASKMODAL = 0x00002000,
    MB_HELP = 0x00004000,
    MB_NOFOCUS = 0x00008000,
    MB_SETFOREGROUND = 0x00010000,
    MB_DEFAULT_DESKTOP_ONLY = 0x00020000,
    MB_TOPMOST = 0x00040000,
    MB_RIGHT = 0x00080000,
    MB_RTLREADING = 0x00100000,
    MB_SERVICE_NOTIFICATION = 0x00200000,
    MB_TYPEMASK = 0x0000000F,
    MB_ICONMASK = 0x000000F0,
    MB_DEFMASK = 0x00000F00,
    MB_MODEMASK = 0x00003000,
    MB_MISCMASK = 0x0000C000,
}

/// <summary>The button a message box was closed with (ID*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum MESSAGEBOX_RESULT
{
    IDOK = 1,
    IDCANCEL = 2,
    IDABORT = 3,
    IDRETRY = 4,
    IDIGNORE = 5,
    IDYES = 6,
    IDNO = 7,
    IDCLOSE = 8,
    IDHELP = 9,
    IDTRYAGAIN = 10,
    IDCONTINUE = 11,
    IDTIMEOUT = 32000,
    IDASYNC = 32001,
}

/// <summary>Which scroll bar (SB_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum SCROLLBAR_CONSTANTS
{
    SB_HORZ = 0,
    SB_VERT = 1,
    SB_CTL = 2,
    SB_BOTH = 3,
}

/// <summary>Options of <c>GetMenuDefaultItem</c> (GMDI_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum GET_MENU_DEFAULT_ITEM_FLAGS : uint
{
    GMDI_USEDISABLED = 0x0001,
    GMDI_GOINTOPOPUPS = 0x0002,
}

/// <summary>How <c>PeekMessage</c> handles the message (PM_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum PEEK_MESSAGE_REMOVE_TYPE : uint
{
    PM_NOREMOVE = 0x00000000,
    PM_REMOVE = 0x00000001,
    PM_NOYIELD = 0x00000002,
    PM_QS_INPUT = 0x1C070000,
    PM_QS_POSTMESSAGE = 0x00980000,
    PM_QS_PAINT = 0x00200000,
    PM_QS_SENDMESSAGE = 0x00400000,
}

/// <summary>The kind of a pointer (PT_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum POINTER_INPUT_TYPE
{
    PT_POINTER = 1,
    PT_TOUCH = 2,
    PT_PEN = 3,
    PT_MOUSE = 4,
    PT_TOUCHPAD = 5,
}

/// <summary>The kind of recipient handle of a notification registration (DEVICE_NOTIFY_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum REGISTER_NOTIFICATION_FLAGS : uint
{
    DEVICE_NOTIFY_WINDOW_HANDLE = 0x00000000,
    DEVICE_NOTIFY_SERVICE_HANDLE = 0x00000001,
    DEVICE_NOTIFY_CALLBACK = 0x00000002,
    DEVICE_NOTIFY_ALL_INTERFACE_CLASSES = 0x00000004,
}

/// <summary>The kind of hook (WH_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum WINDOWS_HOOK_ID
{
    WH_MSGFILTER = -1,
    WH_JOURNALRECORD = 0,
    WH_JOURNALPLAYBACK = 1,
    WH_KEYBOARD = 2,
    WH_GETMESSAGE = 3,
    WH_CALLWNDPROC = 4,
    WH_CBT = 5,
    WH_SYSMSGFILTER = 6,
    WH_MOUSE = 7,
    WH_HARDWARE = 8,
    WH_DEBUG = 9,
    WH_SHELL = 10,
    WH_FOREGROUNDIDLE = 11,
    WH_CALLWNDPROCRET = 12,
    WH_KEYBOARD_LL = 13,
    WH_MOUSE_LL = 14,
}

/// <summary>The system cursors <c>SetSystemCursor</c> replaces (OCR_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum SYSTEM_CURSOR_ID : uint
{
    OCR_NORMAL = 32512,
    OCR_IBEAM = 32513,
    OCR_WAIT = 32514,
    OCR_CROSS = 32515,
    OCR_UP = 32516,
    OCR_SIZENWSE = 32642,
    OCR_SIZENESW = 32643,
    OCR_SIZEWE = 32644,
    OCR_SIZENS = 32645,
    OCR_SIZEALL = 32646,
    OCR_NO = 32648,
    OCR_HAND = 32649,
    OCR_APPSTARTING = 32650,
    OCR_HELP = 32651,
}

/// <summary>How an image is loaded or copied (LR_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum IMAGE_FLAGS : uint
{
    LR_DEFAULTCOLOR = 0x00000000,
    LR_MONOCHROME = 0x00000001,
    LR_COLOR = 0x00000002,
    LR_COPYRETURNORG = 0x00000004,
    LR_COPYDELETEORG = 0x00000008,
    LR_LOADFROMFILE = 0x00000010,
    LR_LOADTRANSPARENT = 0x00000020,
    LR_DEFAULTSIZE = 0x00000040,
    LR_VGACOLOR = 0x00000080,
    LR_LOADMAP3DCOLORS = 0x00001000,
    LR_CREATEDIBSECTION = 0x00002000,
    LR_COPYFROMRESOURCE = 0x00004000,
    LR_SHARED = 0x00008000,
}

/// <summary>The kind of image of <c>LoadImage</c> / <c>CopyImage</c> (IMAGE_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum GDI_IMAGE_TYPE : uint
{
    IMAGE_BITMAP = 0,
    IMAGE_ICON = 1,
    IMAGE_CURSOR = 2,
}

/// <summary>How <c>DrawIconEx</c> draws (DI_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum DI_FLAGS : uint
{
    DI_MASK = 0x0001,
    DI_IMAGE = 0x0002,
    DI_NORMAL = 0x0003,
    DI_COMPAT = 0x0004,
    DI_DEFAULTSIZE = 0x0008,
    DI_NOMIRROR = 0x0010,
}

/// <summary>The standard objects of a window (OBJID_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum OBJECT_IDENTIFIER
{
    OBJID_WINDOW = 0,
    OBJID_SYSMENU = -1,
    OBJID_TITLEBAR = -2,
    OBJID_MENU = -3,
    OBJID_CLIENT = -4,
    OBJID_VSCROLL = -5,
    OBJID_HSCROLL = -6,
    OBJID_SIZEGRIP = -7,
    OBJID_CARET = -8,
    OBJID_CURSOR = -9,
    OBJID_ALERT = -10,
    OBJID_SOUND = -11,
    OBJID_QUERYCLASSNAMEIDX = -12,
    OBJID_NATIVEOM = -16,
}
