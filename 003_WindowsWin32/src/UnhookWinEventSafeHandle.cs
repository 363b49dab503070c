using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Accessibility = global::Windows.Win32.UI.Accessibility;

namespace Windows.Win32;

/// <summary>
/// <para>Custom marshaling object to free an event hook handle when the object's lifecycle ends.</para>
/// </summary>
/// <remarks>
/// <para>Handles that are received from an external source, such as a system call, should be wrapped in the object's constructor, and owned set to <c>true</c>.</para>
/// <para>Note that not all release methods will use input parameters. For those that neeed it, pass a null value when initializing the wrapper as the method arguments will be ignored.</para>
/// </remarks>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public class UnhookWinEventSafeHandle : SafeHandle
{
    /// <summary>
    /// <para>Initializes a new instance of the <see cref="UnhookWinEventSafeHandle"/> class that owns and releases <see cref="Accessibility.HWINEVENTHOOK"/>, using non-exception releasep-invoke.</para>
    /// </summary>
    public UnhookWinEventSafeHandle() : base(INVALID_HANDLE_VALUE, true)
    {
    }

    /// <summary>
    /// <para>Initializes a new instance of the <see cref="UnhookWinEventSafeHandle"/> class.</para>
    /// </summary>
    /// <param name="preexistingHandle"><para>A pre-existing handle to use with the instance.</para></param>
    /// <param name="ownsHandle">
    /// <para>Indicates the lifecyle ownership of the <paramref name="preexistingHandle"/> handle.</para>
    /// <para>Use <c>true</c> to indicate the handle generated from a call to UnhookWinEvent; otherwise or if in doubt, use <c>false</c>.</para>
    /// </param>
    public UnhookWinEventSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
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
    protected override unsafe bool ReleaseHandle() => PInvoke.UnhookWinEvent((Windows.Win32.UI.Accessibility.HWINEVENTHOOK)handle);

    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);
}
