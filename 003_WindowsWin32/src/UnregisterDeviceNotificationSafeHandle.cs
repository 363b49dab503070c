using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Windows.Win32;

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public class UnregisterDeviceNotificationSafeHandle : SafeHandle
{
    public UnregisterDeviceNotificationSafeHandle() : base(INVALID_HANDLE_VALUE, true)
    {
    }

    public UnregisterDeviceNotificationSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        SetHandle(preexistingHandle);
    }

    public override bool IsInvalid => handle.ToInt64() == -1 || handle.ToInt64() == 0;

    protected override unsafe bool ReleaseHandle() => PInvoke.UnregisterDeviceNotification((Windows.Win32.UI.WindowsAndMessaging.HDEVNOTIFY)handle);

    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);
}
