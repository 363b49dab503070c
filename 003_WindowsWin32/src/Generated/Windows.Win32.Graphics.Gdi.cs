// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;
#pragma warning disable CS8981 // winmdroot: the alias name CsWin32 uses
using winmdroot = global::Windows.Win32;

namespace Windows.Win32.Graphics.Gdi;

/// <summary>A handle to a device context.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HDC : IEquatable<HDC>
{
    public readonly IntPtr Value;
    public HDC(IntPtr value) => Value = value;
    public static HDC Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HDC value) => value.Value;
    public static explicit operator HDC(IntPtr value) => new HDC(value);
    public static bool operator ==(HDC left, HDC right) => left.Value == right.Value;
    public static bool operator !=(HDC left, HDC right) => !(left == right);
    public bool Equals(HDC other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HDC other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A handle to a brush.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HBRUSH : IEquatable<HBRUSH>
{
    public readonly IntPtr Value;
    public HBRUSH(IntPtr value) => Value = value;
    public static HBRUSH Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HBRUSH value) => value.Value;
    public static explicit operator HBRUSH(IntPtr value) => new HBRUSH(value);
    public static bool operator ==(HBRUSH left, HBRUSH right) => left.Value == right.Value;
    public static bool operator !=(HBRUSH left, HBRUSH right) => !(left == right);
    public bool Equals(HBRUSH other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HBRUSH other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A handle to a bitmap.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HBITMAP : IEquatable<HBITMAP>
{
    public readonly IntPtr Value;
    public HBITMAP(IntPtr value) => Value = value;
    public static HBITMAP Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HBITMAP value) => value.Value;
    public static explicit operator HBITMAP(IntPtr value) => new HBITMAP(value);
    public static bool operator ==(HBITMAP left, HBITMAP right) => left.Value == right.Value;
    public static bool operator !=(HBITMAP left, HBITMAP right) => !(left == right);
    public bool Equals(HBITMAP other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HBITMAP other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A handle to a region.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HRGN : IEquatable<HRGN>
{
    public readonly IntPtr Value;
    public HRGN(IntPtr value) => Value = value;
    public static HRGN Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HRGN value) => value.Value;
    public static explicit operator HRGN(IntPtr value) => new HRGN(value);
    public static bool operator ==(HRGN left, HRGN right) => left.Value == right.Value;
    public static bool operator !=(HRGN left, HRGN right) => !(left == right);
    public bool Equals(HRGN other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HRGN other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A handle to a display monitor.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HMONITOR : IEquatable<HMONITOR>
{
    public readonly IntPtr Value;
    public HMONITOR(IntPtr value) => Value = value;
    public static HMONITOR Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HMONITOR value) => value.Value;
    public static explicit operator HMONITOR(IntPtr value) => new HMONITOR(value);
    public static bool operator ==(HMONITOR left, HMONITOR right) => left.Value == right.Value;
    public static bool operator !=(HMONITOR left, HMONITOR right) => !(left == right);
    public bool Equals(HMONITOR other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HMONITOR other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A handle to any GDI object (pen, brush, font, bitmap, region, palette).</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HGDIOBJ : IEquatable<HGDIOBJ>
{
    public readonly IntPtr Value;
    public HGDIOBJ(IntPtr value) => Value = value;
    public static HGDIOBJ Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HGDIOBJ value) => value.Value;
    public static explicit operator HGDIOBJ(IntPtr value) => new HGDIOBJ(value);
    public static bool operator ==(HGDIOBJ left, HGDIOBJ right) => left.Value == right.Value;
    public static bool operator !=(HGDIOBJ left, HGDIOBJ right) => !(left == right);
    public bool Equals(HGDIOBJ other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HGDIOBJ other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>Receives the painting information of <c>BeginPaint</c> (<c>PAINTSTRUCT</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public unsafe struct PAINTSTRUCT
{
    public HDC hdc;
    public winmdroot.Foundation.BOOL fErase;
    public winmdroot.Foundation.RECT rcPaint;
    public winmdroot.Foundation.BOOL fRestore;
    public winmdroot.Foundation.BOOL fIncUpdate;
    public fixed byte rgbReserved[32];
}

/// <summary>Information about a display monitor (<c>MONITORINFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct MONITORINFO
{
    public uint cbSize;
    public winmdroot.Foundation.RECT rcMonitor;
    public winmdroot.Foundation.RECT rcWork;
    public uint dwFlags;
}

/// <summary>A display device (<c>DISPLAY_DEVICEW</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public unsafe struct DISPLAY_DEVICEW
{
    public uint cb;
    public fixed char DeviceName[32];
    public fixed char DeviceString[128];
    public uint StateFlags;
    public fixed char DeviceID[128];
    public fixed char DeviceKey[128];
}

/// <summary>The initialization and environment of a printer or display device (<c>DEVMODEW</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public unsafe struct DEVMODEW
{
    public fixed char dmDeviceName[32];
    public ushort dmSpecVersion;
    public ushort dmDriverVersion;
    public ushort dmSize;
    public ushort dmDriverExtra;
    public uint dmFields;
    public _Anonymous1_e__Union Anonymous1;
    public short dmColor;
    public short dmDuplex;
    public short dmYResolution;
    public short dmTTOption;
    public short dmCollate;
    public fixed char dmFormName[32];
    public ushort dmLogPixels;
    public uint dmBitsPerPel;
    public uint dmPelsWidth;
    public uint dmPelsHeight;
    public _Anonymous2_e__Union Anonymous2;
    public uint dmDisplayFrequency;
    public uint dmICMMethod;
    public uint dmICMIntent;
    public uint dmMediaType;
    public uint dmDitherType;
    public uint dmReserved1;
    public uint dmReserved2;
    public uint dmPanningWidth;
    public uint dmPanningHeight;

    /// <summary>The printer fields, or in their place the display fields.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct _Anonymous1_e__Union
    {
        [FieldOffset(0)]
        public _Anonymous1_e__Struct Anonymous1;

        [FieldOffset(0)]
        public _Anonymous2_e__Struct Anonymous2;

        public struct _Anonymous1_e__Struct
        {
            public short dmOrientation;
            public short dmPaperSize;
            public short dmPaperLength;
            public short dmPaperWidth;
            public short dmScale;
            public short dmCopies;
            public short dmDefaultSource;
            public short dmPrintQuality;
        }

        public struct _Anonymous2_e__Struct
        {
            public winmdroot.Foundation.POINTL dmPosition;
            public uint dmDisplayOrientation;
            public uint dmDisplayFixedOutput;
        }
    }

    /// <summary><c>dmDisplayFlags</c> for a display, <c>dmNup</c> for a printer.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct _Anonymous2_e__Union
    {
        [FieldOffset(0)]
        public uint dmDisplayFlags;

        [FieldOffset(0)]
        public uint dmNup;
    }
}

/// <summary>Alpha-blending of a source over a destination bitmap (<c>BLENDFUNCTION</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct BLENDFUNCTION
{
    public byte BlendOp;
    public byte BlendFlags;
    public byte SourceConstantAlpha;
    public byte AlphaFormat;
}

/// <summary>Draws a grayed string for <c>GrayString</c>.</summary>
[UnmanagedFunctionPointer(CallingConvention.Winapi)]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public delegate winmdroot.Foundation.BOOL GRAYSTRINGPROC(HDC param0, winmdroot.Foundation.LPARAM param1, int param2);

/// <summary>Renders a complex image for <c>DrawState</c>.</summary>
[UnmanagedFunctionPointer(CallingConvention.Winapi)]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public delegate winmdroot.Foundation.BOOL DRAWSTATEPROC(HDC hdc, winmdroot.Foundation.LPARAM lData, winmdroot.Foundation.WPARAM wData, int cx, int cy);

/// <summary>The kind of a region (<c>GetUpdateRgn</c>, <c>GetWindowRgn</c>...).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum GDI_REGION_TYPE
{
    RGN_ERROR = 0,
    NULLREGION = 1,
    SIMPLEREGION = 2,
    COMPLEXREGION = 3,
}

/// <summary>Options of <c>GetDCEx</c> (DCX_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum GET_DCX_FLAGS : uint
{
    DCX_WINDOW = 0x00000001,
    DCX_CACHE = 0x00000002,
    DCX_NORESETATTRS = 0x00000004,
    DCX_CLIPCHILDREN = 0x00000008,
    DCX_CLIPSIBLINGS = 0x00000010,
    DCX_PARENTCLIP = 0x00000020,
    DCX_EXCLUDERGN = 0x00000040,
    DCX_INTERSECTRGN = 0x00000080,
    DCX_EXCLUDEUPDATE = 0x00000100,
    DCX_INTERSECTUPDATE = 0x00000200,
    DCX_LOCKWINDOWUPDATE = 0x00000400,
    DCX_VALIDATE = 0x00200000,
}

/// <summary>The monitor to return when none intersects (MONITOR_DEFAULTTO*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum MONITOR_FROM_FLAGS : uint
{
    MONITOR_DEFAULTTONULL = 0x00000000,
    MONITOR_DEFAULTTOPRIMARY = 0x00000001,
    MONITOR_DEFAULTTONEAREST = 0x00000002,
}

/// <summary>The display elements of <c>GetSysColor</c> / <c>GetSysColorBrush</c> (COLOR_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum SYS_COLOR_INDEX
{
    COLOR_SCROLLBAR = 0,
    COLOR_BACKGROUND = 1,
    COLOR_DESKTOP = 1,
    COLOR_ACTIVECAPTION = 2,
    COLOR_INACTIVECAPTION = 3,
    COLOR_MENU = 4,
    COLOR_WINDOW = 5,
    COLOR_WINDOWFRAME = 6,
    COLOR_MENUTEXT = 7,
    COLOR_WINDOWTEXT = 8,
    COLOR_CAPTIONTEXT = 9,
    COLOR_ACTIVEBORDER = 10,
    COLOR_INACTIVEBORDER = 11,
    COLOR_APPWORKSPACE = 12,
    COLOR_HIGHLIGHT = 13,
    COLOR_HIGHLIGHTTEXT = 14,
    COLOR_BTNFACE = 15,
    COLOR_3DFACE = 15,
    COLOR_BTNSHADOW = 16,
    COLOR_3DSHADOW = 16,
    COLOR_GRAYTEXT = 17,
    COLOR_BTNTEXT = 18,
    COLOR_INACTIVECAPTIONTEXT = 19,
    COLOR_BTNHIGHLIGHT = 20,
    COLOR_BTNHILIGHT = 20,
    COLOR_3DHIGHLIGHT = 20,
    COLOR_3DHILIGHT = 20,
    COLOR_3DDKSHADOW = 21,
    COLOR_3DLIGHT = 22,
    COLOR_INFOTEXT = 23,
    COLOR_INFOBK = 24,
    COLOR_HOTLIGHT = 26,
    COLOR_GRADIENTACTIVECAPTION = 27,
    COLOR_GRADIENTINACTIVECAPTION = 28,
    COLOR_MENUHILIGHT = 29,
    COLOR_MENUBAR = 30,
}

/// <summary>The kind of frame control of <c>DrawFrameControl</c> (DFC_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum DFC_TYPE : uint
{
    DFC_CAPTION = 1,
    DFC_MENU = 2,
    DFC_SCROLL = 3,
    DFC_BUTTON = 4,
    DFC_POPUPMENU = 5,
}

/// <summary>The part and state of a frame control (DFCS_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum DFCS_STATE : uint
{
    DFCS_CAPTIONCLOSE = 0x0000,
    DFCS_CAPTIONMIN = 0x0001,
    DFCS_CAPTIONMAX = 0x0002,
    DFCS_CAPTIONRESTORE = 0x0003,
    DFCS_CAPTIONHELP = 0x0004,
    DFCS_MENUARROW = 0x0000,
    DFCS_MENUCHECK = 0x0001,
    DFCS_MENUBULLET = 0x0002,
    DFCS_MENUARROWRIGHT = 0x0004,
    DFCS_SCROLLUP = 0x0000,
    DFCS_SCROLLDOWN = 0x0001,
    DFCS_SCROLLLEFT = 0x0002,
    DFCS_SCROLLRIGHT = 0x0003,
    DFCS_SCROLLCOMBOBOX = 0x0005,
    DFCS_SCROLLSIZEGRIP = 0x0008,
    DFCS_SCROLLSIZEGRIPRIGHT = 0x0010,
    DFCS_BUTTONCHECK = 0x0000,
    DFCS_BUTTONRADIOIMAGE = 0x0001,
    DFCS_BUTTONRADIOMASK = 0x0002,
    DFCS_BUTTONRADIO = 0x0004,
    DFCS_BUTTON3STATE = 0x0008,
    DFCS_BUTTONPUSH = 0x0010,
    DFCS_INACTIVE = 0x0100,
    DFCS_PUSHED = 0x0200,
    DFCS_CHECKED = 0x0400,
    DFCS_TRANSPARENT = 0x0800,
    DFCS_HOT = 0x1000,
    DFCS_ADJUSTRECT = 0x2000,
    DFCS_FLAT = 0x4000,
    DFCS_MONO = 0x8000,
}

/// <summary>The inner and outer edges of <c>DrawEdge</c> (BDR_*, EDGE_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum DRAWEDGE_FLAGS : uint
{
    BDR_RAISEDOUTER = 0x0001,
    BDR_SUNKENOUTER = 0x0002,
    BDR_RAISEDINNER = 0x0004,
    BDR_SUNKENINNER = 0x0008,
    BDR_OUTER = 0x0003,
    BDR_INNER = 0x000C,
    BDR_RAISED = 0x0005,
    BDR_SUNKEN = 0x000A,
    EDGE_RAISED = 0x0005,
    EDGE_SUNKEN = 0x000A,
    EDGE_ETCHED = 0x0006,
    EDGE_BUMP = 0x0009,
}

/// <summary>The borders <c>DrawEdge</c> draws (BF_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum DRAW_EDGE_FLAGS : uint
{
    BF_LEFT = 0x0001,
    BF_TOP = 0x0002,
    BF_RIGHT = 0x0004,
    BF_BOTTOM = 0x0008,
    BF_TOPLEFT = 0x0003,
    BF_TOPRIGHT = 0x0006,
    BF_BOTTOMLEFT = 0x0009,
    BF_BOTTOMRIGHT = 0x000C,
    BF_RECT = 0x000F,
    BF_DIAGONAL = 0x0010,
    BF_DIAGONAL_ENDTOPRIGHT = 0x0016,
    BF_DIAGONAL_ENDTOPLEFT = 0x0013,
    BF_DIAGONAL_ENDBOTTOMLEFT = 0x0019,
    BF_DIAGONAL_ENDBOTTOMRIGHT = 0x001C,
    BF_MIDDLE = 0x0800,
    BF_SOFT = 0x1000,
    BF_ADJUST = 0x2000,
    BF_FLAT = 0x4000,
    BF_MONO = 0x8000,
}

/// <summary>Options of <c>DrawCaption</c> (DC_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum DRAW_CAPTION_FLAGS : uint
{
    DC_ACTIVE = 0x0001,
    DC_SMALLCAP = 0x0002,
    DC_ICON = 0x0004,
    DC_TEXT = 0x0008,
    DC_INBUTTON = 0x0010,
    DC_GRADIENT = 0x0020,
    DC_BUTTONS = 0x1000,
}

/// <summary>The image type and state of <c>DrawState</c> (DST_*, DSS_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum DRAWSTATE_FLAGS : uint
{
    DST_COMPLEX = 0x0000,
    DST_TEXT = 0x0001,
    DST_PREFIXTEXT = 0x0002,
    DST_ICON = 0x0003,
    DST_BITMAP = 0x0004,
    DSS_NORMAL = 0x0000,
    DSS_UNION = 0x0010,
    DSS_DISABLED = 0x0020,
    DSS_MONO = 0x0080,
    DSS_HIDEPREFIX = 0x0200,
    DSS_PREFIXONLY = 0x0400,
    DSS_RIGHT = 0x8000,
}

/// <summary>The formatting of <c>DrawText</c> (DT_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum DRAW_TEXT_FORMAT : uint
{
    DT_TOP = 0x00000000,
    DT_LEFT = 0x00000000,
    DT_CENTER = 0x00000001,
    DT_RIGHT = 0x00000002,
    DT_VCENTER = 0x00000004,
    DT_BOTTOM = 0x00000008,
    DT_WORDBREAK = 0x00000010,
    DT_SINGLELINE = 0x00000020,
    DT_EXPANDTABS = 0x00000040,
    DT_TABSTOP = 0x00000080,
    DT_NOCLIP = 0x00000100,
    DT_EXTERNALLEADING = 0x00000200,
    DT_CALCRECT = 0x00000400,
    DT_NOPREFIX = 0x00000800,
    DT_INTERNAL = 0x00001000,
    DT_EDITCONTROL = 0x00002000,
    DT_PATH_ELLIPSIS = 0x00004000,
    DT_END_ELLIPSIS = 0x00008000,
    DT_MODIFYSTRING = 0x00010000,
    DT_RTLREADING = 0x00020000,
    DT_WORD_ELLIPSIS = 0x00040000,
    DT_NOFULLWIDTHCHARBREAK = 0x00080000,
    DT_HIDEPREFIX = 0x00100000,
    DT_PREFIXONLY = 0x00200000,
}

/// <summary>The mode <c>EnumDisplaySettings</c> reads: an index, or one of these.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum ENUM_DISPLAY_SETTINGS_MODE : uint
{
    ENUM_CURRENT_SETTINGS = 0xFFFFFFFF,
    ENUM_REGISTRY_SETTINGS = 0xFFFFFFFE,
}

/// <summary>Options of <c>EnumDisplaySettingsEx</c> (EDS_*).</summary>
[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum ENUM_DISPLAY_SETTINGS_FLAGS : uint
{
    EDS_RAWMODE = 0x00000002,
    EDS_ROTATEDMODE = 0x00000004,
}
