using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Security = global::Windows.Win32.Security;
using Accessibility = global::Windows.Win32.UI.Accessibility;
using WindowsAndMessaging = global::Windows.Win32.UI.WindowsAndMessaging;
using Power = global::Windows.Win32.System.Power;

namespace Windows.Win32;

/// <summary>
/// <para>Custom marshaling object to free a power notification handle when the object's lifecycle ends.</para>
/// </summary>
/// <remarks>
/// <para>Handles that are received from an external source, such as a system call, should be wrapped in the object's constructor, and owned set to <c>true</c>.</para>
/// <para>Note that not all release methods will use input parameters. For those that neeed it, pass a null value when initializing the wrapper as the method arguments will be ignored.</para>
/// </remarks>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public class UnregisterPowerSettingNotificationSafeHandle : SafeHandle
{
    /// <summary>
    /// <para>Initializes a new instance of the<see cref="UnregisterPowerSettingNotificationSafeHandle"/> class that owns and releases <see cref="Power.HPOWERNOTIFY"/>, using non-exception releasep-invoke.</para>
    /// </summary>
    public UnregisterPowerSettingNotificationSafeHandle() : base(INVALID_HANDLE_VALUE, true)
    {
    }

    /// <summary>
    /// <para>Initializes a new instance of the <see cref="UnregisterPowerSettingNotificationSafeHandle"/> class.</para>
    /// </summary>
    /// <param name="preexistingHandle"><para>A pre-existing handle to use with the instance.</para></param>
    /// <param name="ownsHandle">
    /// <para>Indicates the lifecyle ownership of the <paramref name="preexistingHandle"/> handle.</para>
    /// <para>Use <c>true</c> to indicate the handle generated from a call to UnregisterPowerSettingNotification; otherwise or if in doubt, use <c>false</c>.</para>
    /// </param>
    public UnregisterPowerSettingNotificationSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
    {
        SetHandle(preexistingHandle);
    }

    /// <summary>
    /// <para>Gets a value indicating whether the handle value is invalid.</para>
    /// </summary>
    /// <value>
    /// <para><c>true</c> if the handle is not valid; otherwise, <c>false</c>.</para>
    /// </value>
    public override bool IsInvalid => handle.ToInt64() == -1 || handle.ToInt64() == 0;

    /// <summary>
    /// <para>Provides the method call to release the handle wrapped by this instance.</para>
    /// </summary>
    /// <returns>
    /// <para><c>true</c> if the handle is released; otherwise, <c>false</c>.</para>
    /// </returns>
    protected override unsafe bool ReleaseHandle() => PInvoke.UnregisterPowerSettingNotification((Windows.Win32.System.Power.HPOWERNOTIFY)handle);

    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);
}
