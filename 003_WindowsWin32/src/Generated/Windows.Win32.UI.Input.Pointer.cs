// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;
#pragma warning disable CS8981 // winmdroot: the alias name CsWin32 uses
using winmdroot = global::Windows.Win32;

namespace Windows.Win32.UI.Input.Pointer;

/// <summary>The information common to all pointer kinds (<c>POINTER_INFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct POINTER_INFO
{
    public winmdroot.UI.WindowsAndMessaging.POINTER_INPUT_TYPE pointerType;
    public uint pointerId;
    public uint frameId;
    public uint pointerFlags;
    public winmdroot.Foundation.HANDLE sourceDevice;
    public winmdroot.Foundation.HWND hwndTarget;
    public global::System.Drawing.Point ptPixelLocation;
    public global::System.Drawing.Point ptHimetricLocation;
    public global::System.Drawing.Point ptPixelLocationRaw;
    public global::System.Drawing.Point ptHimetricLocationRaw;
    public uint dwTime;
    public uint historyCount;
    public int InputData;
    public uint dwKeyStates;
    public ulong PerformanceCount;
    public POINTER_BUTTON_CHANGE_TYPE ButtonChangeType;
}

/// <summary>A touch pointer (<c>POINTER_TOUCH_INFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct POINTER_TOUCH_INFO
{
    public POINTER_INFO pointerInfo;
    public uint touchFlags;
    public uint touchMask;
    public winmdroot.Foundation.RECT rcContact;
    public winmdroot.Foundation.RECT rcContactRaw;
    public uint orientation;
    public uint pressure;
}

/// <summary>A pen pointer (<c>POINTER_PEN_INFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct POINTER_PEN_INFO
{
    public POINTER_INFO pointerInfo;
    public uint penFlags;
    public uint penMask;
    public uint pressure;
    public uint rotation;
    public int tiltX;
    public int tiltY;
}

/// <summary>The button change of a pointer event.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum POINTER_BUTTON_CHANGE_TYPE
{
    POINTER_CHANGE_NONE = 0,
    POINTER_CHANGE_FIRSTBUTTON_DOWN = 1,
    POINTER_CHANGE_FIRSTBUTTON_UP = 2,
    POINTER_CHANGE_SECONDBUTTON_DOWN = 3,
    POINTER_CHANGE_SECONDBUTTON_UP = 4,
    POINTER_CHANGE_THIRDBUTTON_DOWN = 5,
    POINTER_CHANGE_THIRDBUTTON_UP = 6,
    POINTER_CHANGE_FOURTHBUTTON_DOWN = 7,
    POINTER_CHANGE_FOURTHBUTTON_UP = 8,
    POINTER_CHANGE_FIFTHBUTTON_DOWN = 9,
    POINTER_CHANGE_FIFTHBUTTON_UP = 10,
}
