// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// the SafeHandle classes the friendly overloads return, each releasing its handle with the
// matching Win32 call.
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
#pragma warning disable CS8981 // winmdroot: the alias name CsWin32 uses
using winmdroot = global::Windows.Win32;

namespace Windows.Win32;

/// <summary>Owns a menu and releases it when disposed or finalized.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public class DestroyMenuSafeHandle : SafeHandle
{
    public DestroyMenuSafeHandle() : base(INVALID_HANDLE_VALUE, true)
    {
    }

    public DestroyMenuSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        SetHandle(preexistingHandle);
    }

    public override bool IsInvalid => handle.ToInt64() == -1 || handle.ToInt64() == 0;

    protected override bool ReleaseHandle() => PInvoke.DestroyMenu((winmdroot.UI.WindowsAndMessaging.HMENU)handle);

    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);
}

/// <summary>Owns an icon and releases it when disposed or finalized.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public class DestroyIconSafeHandle : SafeHandle
{
    public DestroyIconSafeHandle() : base(INVALID_HANDLE_VALUE, true)
    {
    }

    public DestroyIconSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        SetHandle(preexistingHandle);
    }

    public override bool IsInvalid => handle.ToInt64() == -1 || handle.ToInt64() == 0;

    protected override bool ReleaseHandle() => PInvoke.DestroyIcon((winmdroot.UI.WindowsAndMessaging.HICON)handle);

    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);
}

/// <summary>Owns a cursor and releases it when disposed or finalized.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public class DestroyCursorSafeHandle : SafeHandle
{
    public DestroyCursorSafeHandle() : base(INVALID_HANDLE_VALUE, true)
    {
    }

    public DestroyCursorSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        SetHandle(preexistingHandle);
    }

    public override bool IsInvalid => handle.ToInt64() == -1 || handle.ToInt64() == 0;

    protected override bool ReleaseHandle() => PInvoke.DestroyCursor((winmdroot.UI.WindowsAndMessaging.HCURSOR)handle);

    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);
}

/// <summary>Owns an accelerator table and releases it when disposed or finalized.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public class DestroyAcceleratorTableSafeHandle : SafeHandle
{
    public DestroyAcceleratorTableSafeHandle() : base(INVALID_HANDLE_VALUE, true)
    {
    }

    public DestroyAcceleratorTableSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        SetHandle(preexistingHandle);
    }

    public override bool IsInvalid => handle.ToInt64() == -1 || handle.ToInt64() == 0;

    protected override bool ReleaseHandle() => PInvoke.DestroyAcceleratorTable((winmdroot.UI.WindowsAndMessaging.HACCEL)handle);

    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);
}

/// <summary>Owns a GDI object (bitmap, brush...) and releases it when disposed or finalized.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public class DeleteObjectSafeHandle : SafeHandle
{
    public DeleteObjectSafeHandle() : base(INVALID_HANDLE_VALUE, true)
    {
    }

    public DeleteObjectSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        SetHandle(preexistingHandle);
    }

    public override bool IsInvalid => handle.ToInt64() == -1 || handle.ToInt64() == 0;

    protected override bool ReleaseHandle() => PInvoke.DeleteObject((winmdroot.Graphics.Gdi.HGDIOBJ)handle);

    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);
}

/// <summary>Owns a desktop and releases it when disposed or finalized.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public class CloseDesktopSafeHandle : SafeHandle
{
    public CloseDesktopSafeHandle() : base(INVALID_HANDLE_VALUE, true)
    {
    }

    public CloseDesktopSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        SetHandle(preexistingHandle);
    }

    public override bool IsInvalid => handle.ToInt64() == -1 || handle.ToInt64() == 0;

    protected override bool ReleaseHandle() => PInvoke.CloseDesktop((winmdroot.System.StationsAndDesktops.HDESK)handle);

    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);
}

/// <summary>Owns a window station and releases it when disposed or finalized.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public class CloseWindowStationSafeHandle : SafeHandle
{
    public CloseWindowStationSafeHandle() : base(INVALID_HANDLE_VALUE, true)
    {
    }

    public CloseWindowStationSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        SetHandle(preexistingHandle);
    }

    public override bool IsInvalid => handle.ToInt64() == -1 || handle.ToInt64() == 0;

    protected override bool ReleaseHandle() => PInvoke.CloseWindowStation((winmdroot.System.StationsAndDesktops.HWINSTA)handle);

    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);
}

/// <summary>Owns a DDE data handle and releases it when disposed or finalized.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public class DdeFreeDataHandleSafeHandle : SafeHandle
{
    public DdeFreeDataHandleSafeHandle() : base(INVALID_HANDLE_VALUE, true)
    {
    }

    public DdeFreeDataHandleSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        SetHandle(preexistingHandle);
    }

    public override bool IsInvalid => handle.ToInt64() == -1 || handle.ToInt64() == 0;

    protected override bool ReleaseHandle() => PInvoke.DdeFreeDataHandle((winmdroot.System.DataExchange.HDDEDATA)handle);

    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);
}

/// <summary>Owns a DDE conversation and releases it when disposed or finalized.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public class DdeDisconnectSafeHandle : SafeHandle
{
    public DdeDisconnectSafeHandle() : base(INVALID_HANDLE_VALUE, true)
    {
    }

    public DdeDisconnectSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        SetHandle(preexistingHandle);
    }

    public override bool IsInvalid => handle.ToInt64() == -1 || handle.ToInt64() == 0;

    protected override bool ReleaseHandle() => PInvoke.DdeDisconnect((winmdroot.System.DataExchange.HCONV)handle);

    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);
}

/// <summary>Owns a loaded module and releases it when disposed or finalized.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public class FreeLibrarySafeHandle : SafeHandle
{
    public FreeLibrarySafeHandle() : base(INVALID_HANDLE_VALUE, true)
    {
    }

    public FreeLibrarySafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        SetHandle(preexistingHandle);
    }

    public override bool IsInvalid => handle.ToInt64() == -1 || handle.ToInt64() == 0;

    protected override bool ReleaseHandle() => PInvoke.FreeLibrary((winmdroot.Foundation.HMODULE)handle);

    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);
}

/// <summary>Owns a synthetic pointer device and destroys it when disposed or finalized.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public class DestroySyntheticPointerDeviceSafeHandle : SafeHandle
{
    public DestroySyntheticPointerDeviceSafeHandle() : base(INVALID_HANDLE_VALUE, true)
    {
    }

    public DestroySyntheticPointerDeviceSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        SetHandle(preexistingHandle);
    }

    public override bool IsInvalid => handle.ToInt64() == -1 || handle.ToInt64() == 0;

    // DestroySyntheticPointerDevice returns nothing, so the release is taken as done.
    protected override bool ReleaseHandle()
    {
        PInvoke.DestroySyntheticPointerDevice((winmdroot.UI.Controls.HSYNTHETICPOINTERDEVICE)handle);
        return true;
    }

    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);
}
