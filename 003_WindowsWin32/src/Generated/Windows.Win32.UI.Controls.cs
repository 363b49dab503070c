// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;
#pragma warning disable CS8981 // winmdroot: the alias name CsWin32 uses
using winmdroot = global::Windows.Win32;

namespace Windows.Win32.UI.Controls;

/// <summary>A handle to a synthetic pointer device.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HSYNTHETICPOINTERDEVICE : IEquatable<HSYNTHETICPOINTERDEVICE>
{
    public readonly IntPtr Value;
    public HSYNTHETICPOINTERDEVICE(IntPtr value) => Value = value;
    public static HSYNTHETICPOINTERDEVICE Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HSYNTHETICPOINTERDEVICE value) => value.Value;
    public static explicit operator HSYNTHETICPOINTERDEVICE(IntPtr value) => new HSYNTHETICPOINTERDEVICE(value);
    public static bool operator ==(HSYNTHETICPOINTERDEVICE left, HSYNTHETICPOINTERDEVICE right) => left.Value == right.Value;
    public static bool operator !=(HSYNTHETICPOINTERDEVICE left, HSYNTHETICPOINTERDEVICE right) => !(left == right);
    public bool Equals(HSYNTHETICPOINTERDEVICE other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HSYNTHETICPOINTERDEVICE other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A combo box (<c>COMBOBOXINFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct COMBOBOXINFO
{
    public uint cbSize;
    public winmdroot.Foundation.RECT rcItem;
    public winmdroot.Foundation.RECT rcButton;
    public uint stateButton;
    public winmdroot.Foundation.HWND hwndCombo;
    public winmdroot.Foundation.HWND hwndItem;
    public winmdroot.Foundation.HWND hwndList;
}

/// <summary>A cursor of a pointer device (<c>POINTER_DEVICE_CURSOR_INFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct POINTER_DEVICE_CURSOR_INFO
{
    public uint cursorId;
    public POINTER_DEVICE_CURSOR_TYPE cursor;
}

/// <summary>A pointer device (<c>POINTER_DEVICE_INFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public unsafe struct POINTER_DEVICE_INFO
{
    public uint displayOrientation;
    public winmdroot.Foundation.HANDLE device;
    public POINTER_DEVICE_TYPE pointerDeviceType;
    public winmdroot.Graphics.Gdi.HMONITOR monitor;
    public uint startingCursorId;
    public ushort maxActiveContacts;
    public fixed char productString[520];
}

/// <summary>A property of a pointer device (<c>POINTER_DEVICE_PROPERTY</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct POINTER_DEVICE_PROPERTY
{
    public int logicalMin;
    public int logicalMax;
    public int physicalMin;
    public int physicalMax;
    public uint unit;
    public uint unitExponent;
    public ushort usagePageId;
    public ushort usageId;
}

/// <summary>The input of one pointer for <c>InjectSyntheticPointerInput</c> (<c>POINTER_TYPE_INFO</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct POINTER_TYPE_INFO
{
    public winmdroot.UI.WindowsAndMessaging.POINTER_INPUT_TYPE type;
    public _Anonymous_e__Union Anonymous;

    /// <summary>The touch or pen information, by <c>type</c>.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct _Anonymous_e__Union
    {
        [FieldOffset(0)]
        public winmdroot.UI.Input.Pointer.POINTER_TOUCH_INFO touchInfo;

        [FieldOffset(0)]
        public winmdroot.UI.Input.Pointer.POINTER_PEN_INFO penInfo;
    }
}

/// <summary>The touch contact to hit-test (<c>TOUCH_HIT_TESTING_INPUT</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct TOUCH_HIT_TESTING_INPUT
{
    public uint pointerId;
    public global::System.Drawing.Point point;
    public winmdroot.Foundation.RECT boundingBox;
    public winmdroot.Foundation.RECT nonOccludedBoundingBox;
    public uint orientation;
}

/// <summary>The score and adjusted point of a hit test (<c>TOUCH_HIT_TESTING_PROXIMITY_EVALUATION</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct TOUCH_HIT_TESTING_PROXIMITY_EVALUATION
{
    public ushort score;
    public global::System.Drawing.Point adjustedPoint;
}

/// <summary>The visual feedback settings of a window (<c>FEEDBACK_TYPE</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum FEEDBACK_TYPE
{
    FEEDBACK_TOUCH_CONTACTVISUALIZATION = 1,
    FEEDBACK_PEN_BARRELVISUALIZATION = 2,
    FEEDBACK_PEN_TAP = 3,
    FEEDBACK_PEN_DOUBLETAP = 4,
    FEEDBACK_PEN_PRESSANDHOLD = 5,
    FEEDBACK_PEN_RIGHTTAP = 6,
    FEEDBACK_TOUCH_TAP = 7,
    FEEDBACK_TOUCH_DOUBLETAP = 8,
    FEEDBACK_TOUCH_PRESSANDHOLD = 9,
    FEEDBACK_TOUCH_RIGHTTAP = 10,
    FEEDBACK_GESTURE_PRESSANDTAP = 11,
    FEEDBACK_MAX = -1,
}

/// <summary>The visual feedback of a synthetic pointer device (<c>POINTER_FEEDBACK_MODE</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum POINTER_FEEDBACK_MODE
{
    POINTER_FEEDBACK_DEFAULT = 1,
    POINTER_FEEDBACK_INDIRECT = 2,
    POINTER_FEEDBACK_NONE = 3,
}

/// <summary>The kind of a pointer device (<c>POINTER_DEVICE_TYPE</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum POINTER_DEVICE_TYPE
{
    POINTER_DEVICE_TYPE_INTEGRATED_PEN = 1,
    POINTER_DEVICE_TYPE_EXTERNAL_PEN = 2,
    POINTER_DEVICE_TYPE_TOUCH = 3,
    POINTER_DEVICE_TYPE_TOUCH_PAD = 4,
    POINTER_DEVICE_TYPE_MAX = -1,
}

/// <summary>The kind of a pointer device cursor (<c>POINTER_DEVICE_CURSOR_TYPE</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum POINTER_DEVICE_CURSOR_TYPE
{
    POINTER_DEVICE_CURSOR_TYPE_UNKNOWN = 0,
    POINTER_DEVICE_CURSOR_TYPE_TIP = 1,
    POINTER_DEVICE_CURSOR_TYPE_ERASER = 2,
    POINTER_DEVICE_CURSOR_TYPE_MAX = -1,
}
