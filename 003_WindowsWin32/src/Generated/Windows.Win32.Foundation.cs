// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Windows.Win32.Foundation;

/// <summary>A handle to a window.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HWND : IEquatable<HWND>
{
    public readonly IntPtr Value;
    public HWND(IntPtr value) => Value = value;
    public static HWND Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HWND value) => value.Value;
    public static explicit operator HWND(IntPtr value) => new HWND(value);
    public static bool operator ==(HWND left, HWND right) => left.Value == right.Value;
    public static bool operator !=(HWND left, HWND right) => !(left == right);
    public bool Equals(HWND other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HWND other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A handle to an object.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HANDLE : IEquatable<HANDLE>
{
    public readonly IntPtr Value;
    public HANDLE(IntPtr value) => Value = value;
    public static HANDLE Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HANDLE value) => value.Value;
    public static explicit operator HANDLE(IntPtr value) => new HANDLE(value);
    public static bool operator ==(HANDLE left, HANDLE right) => left.Value == right.Value;
    public static bool operator !=(HANDLE left, HANDLE right) => !(left == right);
    public bool Equals(HANDLE other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HANDLE other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A handle to a module instance.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HINSTANCE : IEquatable<HINSTANCE>
{
    public readonly IntPtr Value;
    public HINSTANCE(IntPtr value) => Value = value;
    public static HINSTANCE Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HINSTANCE value) => value.Value;
    public static explicit operator HINSTANCE(IntPtr value) => new HINSTANCE(value);
    public static bool operator ==(HINSTANCE left, HINSTANCE right) => left.Value == right.Value;
    public static bool operator !=(HINSTANCE left, HINSTANCE right) => !(left == right);
    public bool Equals(HINSTANCE other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HINSTANCE other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A handle to a loaded module.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct HMODULE : IEquatable<HMODULE>
{
    public readonly IntPtr Value;
    public HMODULE(IntPtr value) => Value = value;
    public static HMODULE Null => default;
    public bool IsNull => Value == (IntPtr)0;
    public static implicit operator IntPtr(HMODULE value) => value.Value;
    public static explicit operator HMODULE(IntPtr value) => new HMODULE(value);
    public static bool operator ==(HMODULE left, HMODULE right) => left.Value == right.Value;
    public static bool operator !=(HMODULE left, HMODULE right) => !(left == right);
    public bool Equals(HMODULE other) => Value == other.Value;
    public override bool Equals(object obj) => obj is HMODULE other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>The 32-bit Win32 <c>BOOL</c>: zero is false, any other value is true.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct BOOL : IEquatable<BOOL>
{
    public readonly int Value;
    public BOOL(int value) => Value = value;
    public BOOL(bool value) => Value = value ? 1 : 0;
    public static implicit operator int(BOOL value) => value.Value;
    public static explicit operator BOOL(int value) => new BOOL(value);
    public static implicit operator bool(BOOL value) => value.Value != 0;
    public static implicit operator BOOL(bool value) => new BOOL(value);
    public static bool operator ==(BOOL left, BOOL right) => left.Value == right.Value;
    public static bool operator !=(BOOL left, BOOL right) => !(left == right);
    public bool Equals(BOOL other) => Value == other.Value;
    public override bool Equals(object obj) => obj is BOOL other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A message parameter (<c>LONG_PTR</c>).</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct LPARAM : IEquatable<LPARAM>
{
    public readonly nint Value;
    public LPARAM(nint value) => Value = value;
    public static implicit operator nint(LPARAM value) => value.Value;
    public static implicit operator LPARAM(nint value) => new LPARAM(value);
    public static bool operator ==(LPARAM left, LPARAM right) => left.Value == right.Value;
    public static bool operator !=(LPARAM left, LPARAM right) => !(left == right);
    public bool Equals(LPARAM other) => Value == other.Value;
    public override bool Equals(object obj) => obj is LPARAM other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A message parameter (<c>UINT_PTR</c>).</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct WPARAM : IEquatable<WPARAM>
{
    public readonly nuint Value;
    public WPARAM(nuint value) => Value = value;
    public static implicit operator nuint(WPARAM value) => value.Value;
    public static implicit operator WPARAM(nuint value) => new WPARAM(value);
    public static bool operator ==(WPARAM left, WPARAM right) => left.Value == right.Value;
    public static bool operator !=(WPARAM left, WPARAM right) => !(left == right);
    public bool Equals(WPARAM other) => Value == other.Value;
    public override bool Equals(object obj) => obj is WPARAM other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>The result of message processing (<c>LONG_PTR</c>).</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly struct LRESULT : IEquatable<LRESULT>
{
    public readonly nint Value;
    public LRESULT(nint value) => Value = value;
    public static implicit operator nint(LRESULT value) => value.Value;
    public static explicit operator LRESULT(nint value) => new LRESULT(value);
    public static bool operator ==(LRESULT left, LRESULT right) => left.Value == right.Value;
    public static bool operator !=(LRESULT left, LRESULT right) => !(left == right);
    public bool Equals(LRESULT other) => Value == other.Value;
    public override bool Equals(object obj) => obj is LRESULT other && Equals(other);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => string.Format("0x{0:x}", Value);
}

/// <summary>A pointer to a constant, null-terminated string of 16-bit Unicode characters.</summary>
[DebuggerDisplay("{DebuggerDisplay}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly unsafe struct PCWSTR : IEquatable<PCWSTR>
{
    public readonly char* Value;
    public PCWSTR(char* value) => Value = value;
    public static explicit operator char*(PCWSTR value) => value.Value;
    public static implicit operator PCWSTR(char* value) => new PCWSTR(value);
    public bool Equals(PCWSTR other) => Value == other.Value;
    public override bool Equals(object obj) => obj is PCWSTR other && Equals(other);
    public override int GetHashCode() => ((nint)Value).GetHashCode();

    /// <summary>The number of characters up to the first null character (exclusive).</summary>
    public int Length
    {
        get
        {
            char* p = Value;
            if (p is null)
                return 0;
            while (*p != '\0')
                p++;
            return checked((int)(p - Value));
        }
    }

    /// <summary>Copies the characters up to the first null into a new string; null for a null pointer.</summary>
    public override string ToString() => Value is null ? null : new string(Value);

    private string DebuggerDisplay => ToString();
}

/// <summary>A pointer to a null-terminated string of 16-bit Unicode characters.</summary>
[DebuggerDisplay("{DebuggerDisplay}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly unsafe struct PWSTR : IEquatable<PWSTR>
{
    public readonly char* Value;
    public PWSTR(char* value) => Value = value;
    public static implicit operator char*(PWSTR value) => value.Value;
    public static implicit operator PWSTR(char* value) => new PWSTR(value);
    public static implicit operator PCWSTR(PWSTR value) => new PCWSTR(value.Value);
    public static bool operator ==(PWSTR left, PWSTR right) => left.Value == right.Value;
    public static bool operator !=(PWSTR left, PWSTR right) => !(left == right);
    public bool Equals(PWSTR other) => Value == other.Value;
    public override bool Equals(object obj) => obj is PWSTR other && Equals(other);
    public override int GetHashCode() => ((nint)Value).GetHashCode();

    /// <summary>The number of characters up to the first null character (exclusive).</summary>
    public int Length => new PCWSTR(Value).Length;

    /// <summary>Copies the characters up to the first null into a new string; null for a null pointer.</summary>
    public override string ToString() => Value is null ? null : new string(Value);

    private string DebuggerDisplay => ToString();
}

/// <summary>A pointer to a null-terminated string of 8-bit (ANSI or OEM) characters.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public readonly unsafe struct PSTR : IEquatable<PSTR>
{
    public readonly byte* Value;
    public PSTR(byte* value) => Value = value;
    public static implicit operator byte*(PSTR value) => value.Value;
    public static implicit operator PSTR(byte* value) => new PSTR(value);
    public static bool operator ==(PSTR left, PSTR right) => left.Value == right.Value;
    public static bool operator !=(PSTR left, PSTR right) => !(left == right);
    public bool Equals(PSTR other) => Value == other.Value;
    public override bool Equals(object obj) => obj is PSTR other && Equals(other);
    public override int GetHashCode() => ((nint)Value).GetHashCode();

    /// <summary>The number of bytes up to the first null byte (exclusive).</summary>
    public int Length
    {
        get
        {
            byte* p = Value;
            if (p is null)
                return 0;
            while (*p != 0)
                p++;
            return checked((int)(p - Value));
        }
    }

    public override string ToString() => string.Format("0x{0:x}", (nint)Value);
}

/// <summary>A rectangle by its upper-left and lower-right corners (<c>RECT</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct RECT
{
    public int left;
    public int top;
    public int right;
    public int bottom;

    public RECT(int left, int top, int right, int bottom)
    {
        this.left = left;
        this.top = top;
        this.right = right;
        this.bottom = bottom;
    }

    public readonly int Width => right - left;

    public readonly int Height => bottom - top;
}

/// <summary>A rectangle by its upper-left and lower-right corners (<c>RECTL</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct RECTL
{
    public int left;
    public int top;
    public int right;
    public int bottom;
}

/// <summary>A point with 32-bit coordinates (<c>POINTL</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct POINTL
{
    public int x;
    public int y;
}

/// <summary>A point with 16-bit coordinates (<c>POINTS</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct POINTS
{
    public short x;
    public short y;
}

/// <summary>A locally unique identifier (<c>LUID</c>).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public struct LUID
{
    public uint LowPart;
    public int HighPart;
}

/// <summary>Win32 error codes (winerror.h); only the ones the display configuration calls return.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum WIN32_ERROR : uint
{
    NO_ERROR = 0U,
    ERROR_SUCCESS = 0U,
    ERROR_ACCESS_DENIED = 5U,
    ERROR_GEN_FAILURE = 31U,
    ERROR_NOT_SUPPORTED = 50U,
    ERROR_INVALID_PARAMETER = 87U,
    ERROR_INSUFFICIENT_BUFFER = 122U,
}
