/*
 * Provides convenience overloads over pointer-based User32 entry points. Each method converts
 * managed arguments into the raw forms the matching overload expects, makes one call, and returns
 * the result, sometimes wrapped. Strings and in, ref or out structs are pinned with fixed, so the
 * native side gets a stable address for that call only. SafeHandle arguments are add-ref'd before
 * their raw value is read and released in a finally block; a null handle either becomes a zero
 * handle or throws ArgumentNullException, depending on the method. Methods that produce menus,
 * accelerator tables or notification registrations return SafeHandle wrappers whose ownsHandle
 * flag decides whether disposal releases the native resource, and no state is shared between
 * calls.
 */
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;
using Windows.Win32.UI.Input.Touch;
using Windows.Win32.UI.WindowsAndMessaging;

namespace Windows.Win32;

/// <content>
/// Contains the <see cref="PInvoke"/>.User32 method overloads.
/// </content>
public static partial class PInvoke
{
    /// <inheritdoc cref="GetGestureExtraArgs(HGESTUREINFO, uint, byte*)"/>
    public static unsafe BOOL GetGestureExtraArgs(global::System.Runtime.InteropServices.SafeHandle hGestureInfo, uint cbExtraArgs, byte* pExtraArgs)
    {
        // The flag starts false and DangerousAddRef sets it only once the reference count has
        // actually been raised, so the finally block releases exactly what was acquired. If AddRef
        // throws because the handle is already closed, the flag stays false and nothing is
        // released.
        bool hGestureInfo_addref = false;
        try
        {
            HGESTUREINFO __hGestureInfo_local;
            // A null SafeHandle is rejected here rather than mapped to a zero handle, so this
            // method only reaches the native call with a handle read from a live wrapper.
            if (hGestureInfo is not null)
            {
                // Raising the count before reading the raw value stops another thread's Dispose
                // from closing the handle while the native call still uses it. For example, a
                // count of 1 becomes 2 here; a concurrent Dispose drops it to 1, and the handle
                // stays open until the finally block brings it to 0.
                hGestureInfo.DangerousAddRef(ref hGestureInfo_addref);
                __hGestureInfo_local = (HGESTUREINFO)hGestureInfo.DangerousGetHandle();
            }
            else
            {
                // This throw happens inside the try, so the finally still runs, but with the flag
                // still false it releases nothing.
                throw new global::System.ArgumentNullException(nameof(hGestureInfo));
            }

            // Overload resolution picks the HGESTUREINFO-typed overload named in the inheritdoc,
            // which receives the raw value while the wrapper's reference is still held.
            BOOL __result = GetGestureExtraArgs(__hGestureInfo_local, cbExtraArgs, pExtraArgs);
            return __result;
        }
        finally
        {
            // Releasing only when the flag is set pairs every successful AddRef with exactly one
            // DangerousRelease, including when the native call throws.
            if (hGestureInfo_addref)
            {
                hGestureInfo.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="GetGestureConfig(HWND, uint, uint, in uint, GESTURECONFIG*, uint)"/>
    public static unsafe BOOL GetGestureConfig(HWND hwnd, uint dwReserved, uint dwFlags, in uint pcIDs, GESTURECONFIG* pGestureConfig, uint cbSize)
    {
        // Pins the caller's uint, which may live inside a heap object, so its address stays fixed
        // while the native call uses it; the pointer is valid only inside this block.
        fixed (uint* pcIDs_ = &pcIDs)
        {
            BOOL __result = GetGestureConfig(hwnd, dwReserved, dwFlags, pcIDs_, pGestureConfig, cbSize);
            return __result;
        }
    }

    /// <inheritdoc cref="LoadString(HINSTANCE, uint, PWSTR, int)"/>
    public static int LoadString(global::System.Runtime.InteropServices.SafeHandle? hInstance, uint uID, PWSTR lpBuffer, int cchBufferMax)
    {
        // Same acquire and release pairing as GetGestureExtraArgs, except that a null hInstance is
        // accepted here.
        bool hInstance_addref = false;
        try
        {
            HINSTANCE __hInstance_local;
            if (hInstance is not null)
            {
                hInstance.DangerousAddRef(ref hInstance_addref);
                __hInstance_local = (HINSTANCE)hInstance.DangerousGetHandle();
            }
            else
            {
                // A null wrapper becomes the zero HINSTANCE instead of an exception, so no
                // reference is taken and the flag stays false.
                __hInstance_local = (HINSTANCE)new global::System.IntPtr(0L);
            }

            int __result = LoadString(__hInstance_local, uID, lpBuffer, cchBufferMax);
            return __result;
        }
        finally
        {
            if (hInstance_addref)
            {
                // The null-forgiving operator holds here because the flag can only be true after
                // AddRef ran on a non-null hInstance.
                hInstance!.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="wvsprintf(PWSTR, PCWSTR, sbyte*)"/>
    public static unsafe int wvsprintf(PWSTR param0, string param1, in sbyte arglist)
    {
        // Only the address of arglist reaches the native call, so anything the native formatter
        // reads past this first sbyte comes from memory that follows it in the caller's storage.
        // Pinning keeps that storage from moving during the call.
        fixed (sbyte* arglist_ = &arglist)
        {
            // fixed on a string pins its characters and yields a pointer to the first one. The
            // runtime keeps a null char after the last one, so the pointer works as a
            // null-terminated wide string; a null string yields a null pointer and an empty string
            // points at the terminator.
            fixed (char* param1_ = param1)
            {
                int __result = wvsprintf(param0, param1_, arglist_);
                return __result;
            }
        }
    }

    /// <inheritdoc cref="wsprintf(PWSTR, PCWSTR, __arglist)"/>
    public static unsafe int wsprintf(PWSTR param0, string param1)
    {
        // The format is pinned the same way as in wvsprintf, and no variable arguments follow it,
        // so the native call receives only the output buffer and the format.
        fixed (char* param1_ = param1)
        {
            int __result = wsprintf(param0, param1_);
            return __result;
        }
    }

    /// <inheritdoc cref="RegisterWindowMessage(PCWSTR)"/>
    public static unsafe uint RegisterWindowMessage(string lpString)
    {
        // The name is pinned only for the duration of the call, and the returned uint is passed
        // back as is, with no zero check.
        fixed (char* lpString_ = lpString)
        {
            uint __result = RegisterWindowMessage(lpString_);
            return __result;
        }
    }

    /// <inheritdoc cref="GetMessage(MSG*, HWND, uint, uint)"/>
    public static unsafe BOOL GetMessage(out global::Windows.Win32.UI.WindowsAndMessaging.MSG lpMsg, HWND hWnd, uint wMsgFilterMin, uint wMsgFilterMax)
    {
        // lpMsg is an out parameter, so the native call fills the caller's MSG through this pinned
        // pointer; this method reads nothing from it first.
        fixed (global::Windows.Win32.UI.WindowsAndMessaging.MSG* lpMsg_ = &lpMsg)
        {
            BOOL __result = GetMessage(lpMsg_, hWnd, wMsgFilterMin, wMsgFilterMax);
            return __result;
        }
    }

    /// <inheritdoc cref="TranslateMessage(MSG*)"/>
    public static unsafe BOOL TranslateMessage(in global::Windows.Win32.UI.WindowsAndMessaging.MSG lpMsg)
    {
        // in passes the caller's MSG by reference without copying it, and pinning gives the native
        // call a stable address for that same storage.
        fixed (global::Windows.Win32.UI.WindowsAndMessaging.MSG* lpMsg_ = &lpMsg)
        {
            BOOL __result = TranslateMessage(lpMsg_);
            return __result;
        }
    }

    /// <inheritdoc cref="DispatchMessage(MSG*)"/>
    public static unsafe LRESULT DispatchMessage(in global::Windows.Win32.UI.WindowsAndMessaging.MSG lpMsg)
    {
        // Same pinning as TranslateMessage; the LRESULT from the native call is returned without
        // interpretation.
        fixed (global::Windows.Win32.UI.WindowsAndMessaging.MSG* lpMsg_ = &lpMsg)
        {
            LRESULT __result = DispatchMessage(lpMsg_);
            return __result;
        }
    }

    /// <inheritdoc cref="PeekMessage(MSG*, HWND, uint, uint, PEEK_MESSAGE_REMOVE_TYPE)"/>
    public static unsafe BOOL PeekMessage(out global::Windows.Win32.UI.WindowsAndMessaging.MSG lpMsg, HWND hWnd, uint wMsgFilterMin, uint wMsgFilterMax, global::Windows.Win32.UI.WindowsAndMessaging.PEEK_MESSAGE_REMOVE_TYPE wRemoveMsg)
    {
        // As in GetMessage, the native call writes the retrieved message into the caller's MSG
        // through the pinned pointer; the filter range and wRemoveMsg are forwarded unchanged.
        fixed (global::Windows.Win32.UI.WindowsAndMessaging.MSG* lpMsg_ = &lpMsg)
        {
            BOOL __result = PeekMessage(lpMsg_, hWnd, wMsgFilterMin, wMsgFilterMax, wRemoveMsg);
            return __result;
        }
    }

    /// <inheritdoc cref="RegisterDeviceNotification(HANDLE, void*, REGISTER_NOTIFICATION_FLAGS)"/>
    public static unsafe UnregisterDeviceNotificationSafeHandle RegisterDeviceNotification(global::System.Runtime.InteropServices.SafeHandle? hRecipient, void* NotificationFilter, global::Windows.Win32.UI.WindowsAndMessaging.REGISTER_NOTIFICATION_FLAGS Flags)
    {
        // hRecipient is annotated nullable, but a null value still throws below, before any native
        // call is made or any wrapper is created.
        bool hRecipient_addref = false;
        try
        {
            HANDLE __hRecipient_local;
            if (hRecipient is not null)
            {
                hRecipient.DangerousAddRef(ref hRecipient_addref);
                __hRecipient_local = (HANDLE)hRecipient.DangerousGetHandle();
            }
            else
            {
                throw new global::System.ArgumentNullException(nameof(hRecipient));
            }

            HDEVNOTIFY __result = RegisterDeviceNotification(__hRecipient_local, NotificationFilter, Flags);
            // The registration is wrapped with ownsHandle true, so the wrapper becomes responsible
            // for releasing it on dispose or finalization. The wrapper is built even when the
            // native call returns a zero handle, so callers need to check it before use.
            return new global::Windows.Win32.UnregisterDeviceNotificationSafeHandle((nint)__result, true);
        }
        finally
        {
            if (hRecipient_addref)
            {
                hRecipient!.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="InSendMessageEx(void*)"/>
    public static unsafe uint InSendMessageEx()
    {
        // Passes null for the void* parameter, so callers of this overload supply no argument at
        // all.
        uint __result = InSendMessageEx(null);
        return __result;
    }

    /// <inheritdoc cref="UnregisterClass(PCWSTR, HINSTANCE)"/>
    public static unsafe BOOL UnregisterClass(string lpClassName, global::System.Runtime.InteropServices.SafeHandle? hInstance)
    {
        // The try opens before the string is pinned, so the finally covers both the pin block and
        // the add-ref inside it; the pin itself ends when the fixed block exits.
        bool hInstance_addref = false;
        try
        {
            fixed (char* lpClassName_ = lpClassName)
            {
                HINSTANCE __hInstance_local;
                if (hInstance is not null)
                {
                    hInstance.DangerousAddRef(ref hInstance_addref);
                    __hInstance_local = (HINSTANCE)hInstance.DangerousGetHandle();
                }
                else
                {
                    // A null hInstance becomes the zero HINSTANCE; the class name pointer is not
                    // affected by this choice.
                    __hInstance_local = (HINSTANCE)new global::System.IntPtr(0L);
                }

                BOOL __result = UnregisterClass(lpClassName_, __hInstance_local);
                return __result;
            }
        }
        finally
        {
            if (hInstance_addref)
            {
                hInstance!.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="GetClassInfo(HINSTANCE, PCWSTR, out WNDCLASSW)"/>
    public static unsafe BOOL GetClassInfo(global::System.Runtime.InteropServices.SafeHandle? hInstance, string lpClassName, out global::Windows.Win32.UI.WindowsAndMessaging.WNDCLASSW lpWndClass)
    {
        bool hInstance_addref = false;
        try
        {
            // The class name is pinned first and the handle add-ref comes second. The pin ends
            // when the fixed block exits and the reference is released in the finally, so neither
            // outlives the call.
            fixed (char* lpClassName_ = lpClassName)
            {
                HINSTANCE __hInstance_local;
                if (hInstance is not null)
                {
                    hInstance.DangerousAddRef(ref hInstance_addref);
                    __hInstance_local = (HINSTANCE)hInstance.DangerousGetHandle();
                }
                else
                {
                    __hInstance_local = (HINSTANCE)new global::System.IntPtr(0L);
                }

                // The struct is forwarded as out to an overload that takes it by reference, so it
                // needs no fixed block here; the callee fills lpWndClass directly.
                BOOL __result = GetClassInfo(__hInstance_local, lpClassName_, out lpWndClass);
                return __result;
            }
        }
        finally
        {
            if (hInstance_addref)
            {
                hInstance!.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="GetClassInfoEx(HINSTANCE, PCWSTR, out WNDCLASSEXW)"/>
    public static unsafe BOOL GetClassInfoEx(global::System.Runtime.InteropServices.SafeHandle? hInstance, string lpszClass, out global::Windows.Win32.UI.WindowsAndMessaging.WNDCLASSEXW lpwcx)
    {
        bool hInstance_addref = false;
        try
        {
            fixed (char* lpszClass_ = lpszClass)
            {
                HINSTANCE __hInstance_local;
                if (hInstance is not null)
                {
                    hInstance.DangerousAddRef(ref hInstance_addref);
                    __hInstance_local = (HINSTANCE)hInstance.DangerousGetHandle();
                }
                else
                {
                    __hInstance_local = (HINSTANCE)new global::System.IntPtr(0L);
                }

                // As in GetClassInfo, lpwcx is passed through by reference and filled by the
                // callee.
                BOOL __result = GetClassInfoEx(__hInstance_local, lpszClass_, out lpwcx);
                return __result;
            }
        }
        finally
        {
            if (hInstance_addref)
            {
                hInstance!.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="CreateWindowEx(WINDOW_EX_STYLE, PCWSTR, PCWSTR, WINDOW_STYLE, int, int, int, int, HWND, HMENU, HINSTANCE, void*)"/>
    public static unsafe HWND CreateWindowEx(global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_EX_STYLE dwExStyle, string? lpClassName, string? lpWindowName, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_STYLE dwStyle, int X, int Y, int nWidth, int nHeight, HWND hWndParent, global::System.Runtime.InteropServices.SafeHandle? hMenu, global::System.Runtime.InteropServices.SafeHandle? hInstance, void* lpParam)
    {
        // Each SafeHandle keeps its own flag, so the finally undoes exactly the add-refs that
        // succeeded. For example, if hMenu's AddRef succeeds and hInstance's throws because it was
        // already closed, only hMenu_addref is true and only hMenu is released.
        bool hMenu_addref = false;
        bool hInstance_addref = false;
        try
        {
            // Both names are nullable, and a null string pins to a null pointer. The nesting order
            // of the two fixed blocks does not change the values passed.
            fixed (char* lpWindowName_ = lpWindowName)
            {
                fixed (char* lpClassName_ = lpClassName)
                {
                    HMENU __hMenu_local;
                    // hMenu is optional: null becomes the zero HMENU, and no reference is taken on
                    // it.
                    if (hMenu is not null)
                    {
                        hMenu.DangerousAddRef(ref hMenu_addref);
                        __hMenu_local = (HMENU)hMenu.DangerousGetHandle();
                    }
                    else
                    {
                        __hMenu_local = (HMENU)new global::System.IntPtr(0L);
                    }

                    // hInstance is acquired after hMenu, so an exception here leaves hMenu already
                    // add-ref'd; its own flag makes the finally release it.
                    HINSTANCE __hInstance_local;
                    if (hInstance is not null)
                    {
                        hInstance.DangerousAddRef(ref hInstance_addref);
                        __hInstance_local = (HINSTANCE)hInstance.DangerousGetHandle();
                    }
                    else
                    {
                        __hInstance_local = (HINSTANCE)new global::System.IntPtr(0L);
                    }

                    // Both pins and both references are held across this single native call, and
                    // the HWND is returned raw with no SafeHandle wrapper.
                    HWND __result = CreateWindowEx(dwExStyle, lpClassName_, lpWindowName_, dwStyle, X, Y, nWidth, nHeight, hWndParent, __hMenu_local, __hInstance_local, lpParam);
                    return __result;
                }
            }
        }
        finally
        {
            // Releases run in the order hMenu, then hInstance, each only if its own add-ref took
            // effect.
            if (hMenu_addref)
            {
                hMenu!.DangerousRelease();
            }

            if (hInstance_addref)
            {
                hInstance!.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="IsMenu(HMENU)"/>
    public static BOOL IsMenu(global::System.Runtime.InteropServices.SafeHandle hMenu)
    {
        // hMenu is declared non-nullable, yet the null check below still runs. A null passed from
        // code that ignores the annotation raises ArgumentNullException before any native call.
        bool hMenu_addref = false;
        try
        {
            HMENU __hMenu_local;
            if (hMenu is not null)
            {
                hMenu.DangerousAddRef(ref hMenu_addref);
                __hMenu_local = (HMENU)hMenu.DangerousGetHandle();
            }
            else
            {
                throw new global::System.ArgumentNullException(nameof(hMenu));
            }

            BOOL __result = IsMenu(__hMenu_local);
            return __result;
        }
        finally
        {
            if (hMenu_addref)
            {
                hMenu.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="UpdateLayeredWindowIndirect(HWND, UPDATELAYEREDWINDOWINFO*)"/>
    public static unsafe BOOL UpdateLayeredWindowIndirect(HWND hWnd, in global::Windows.Win32.UI.WindowsAndMessaging.UPDATELAYEREDWINDOWINFO pULWInfo)
    {
        // Pins the caller's UPDATELAYEREDWINDOWINFO so the native call reads it in place. Any
        // pointers stored inside the struct are not pinned by this block and must stay valid on
        // their own.
        fixed (global::Windows.Win32.UI.WindowsAndMessaging.UPDATELAYEREDWINDOWINFO* pULWInfo_ = &pULWInfo)
        {
            BOOL __result = UpdateLayeredWindowIndirect(hWnd, pULWInfo_);
            return __result;
        }
    }

    /// <inheritdoc cref="FlashWindowEx(FLASHWINFO*)"/>
    public static unsafe BOOL FlashWindowEx(in global::Windows.Win32.UI.WindowsAndMessaging.FLASHWINFO pfwi)
    {
        // The FLASHWINFO is passed by in and read in place through the pinned pointer.
        fixed (global::Windows.Win32.UI.WindowsAndMessaging.FLASHWINFO* pfwi_ = &pfwi)
        {
            BOOL __result = FlashWindowEx(pfwi_);
            return __result;
        }
    }

    /// <inheritdoc cref="GetWindowPlacement(HWND, WINDOWPLACEMENT*)"/>
    public static unsafe BOOL GetWindowPlacement(HWND hWnd, ref global::Windows.Win32.UI.WindowsAndMessaging.WINDOWPLACEMENT lpwndpl)
    {
        // ref lets the caller's existing field values reach the native call, and any values it
        // writes go back into the same struct.
        fixed (global::Windows.Win32.UI.WindowsAndMessaging.WINDOWPLACEMENT* lpwndpl_ = &lpwndpl)
        {
            BOOL __result = GetWindowPlacement(hWnd, lpwndpl_);
            return __result;
        }
    }

    /// <inheritdoc cref="SetWindowPlacement(HWND, WINDOWPLACEMENT*)"/>
    public static unsafe BOOL SetWindowPlacement(HWND hWnd, in global::Windows.Win32.UI.WindowsAndMessaging.WINDOWPLACEMENT lpwndpl)
    {
        // Same pinning as GetWindowPlacement; in only passes the caller's struct by reference
        // without copying.
        fixed (global::Windows.Win32.UI.WindowsAndMessaging.WINDOWPLACEMENT* lpwndpl_ = &lpwndpl)
        {
            BOOL __result = SetWindowPlacement(hWnd, lpwndpl_);
            return __result;
        }
    }

    /// <inheritdoc cref="GetWindowDisplayAffinity(HWND, uint*)"/>
    public static unsafe BOOL GetWindowDisplayAffinity(HWND hWnd, out uint pdwAffinity)
    {
        // The native call writes the affinity value into the caller's out variable through this
        // pinned pointer.
        fixed (uint* pdwAffinity_ = &pdwAffinity)
        {
            BOOL __result = GetWindowDisplayAffinity(hWnd, pdwAffinity_);
            return __result;
        }
    }

    /// <inheritdoc cref="CreateDialogParam(HINSTANCE, PCWSTR, HWND, DLGPROC, LPARAM)"/>
    public static unsafe HWND CreateDialogParam(global::System.Runtime.InteropServices.SafeHandle? hInstance, string? lpTemplateName, HWND hWndParent, global::Windows.Win32.UI.WindowsAndMessaging.DLGPROC lpDialogFunc, LPARAM dwInitParam)
    {
        bool hInstance_addref = false;
        try
        {
            fixed (char* lpTemplateName_ = lpTemplateName)
            {
                HINSTANCE __hInstance_local;
                if (hInstance is not null)
                {
                    hInstance.DangerousAddRef(ref hInstance_addref);
                    __hInstance_local = (HINSTANCE)hInstance.DangerousGetHandle();
                }
                else
                {
                    // A null hInstance is sent as zero rather than rejected, and the nullable
                    // template name may likewise pin to a null pointer.
                    __hInstance_local = (HINSTANCE)new global::System.IntPtr(0L);
                }

                HWND __result = CreateDialogParam(__hInstance_local, lpTemplateName_, hWndParent, lpDialogFunc, dwInitParam);
                return __result;
            }
        }
        finally
        {
            if (hInstance_addref)
            {
                hInstance!.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="CreateDialogIndirectParam(HINSTANCE, DLGTEMPLATE*, HWND, DLGPROC, LPARAM)"/>
    public static unsafe HWND CreateDialogIndirectParam(global::System.Runtime.InteropServices.SafeHandle? hInstance, in global::Windows.Win32.UI.WindowsAndMessaging.DLGTEMPLATE lpTemplate, HWND hWndParent, global::Windows.Win32.UI.WindowsAndMessaging.DLGPROC lpDialogFunc, LPARAM dwInitParam)
    {
        bool hInstance_addref = false;
        try
        {
            // The DLGTEMPLATE reference is pinned before the handle add-ref, and the pin lasts
            // only for this one call.
            fixed (global::Windows.Win32.UI.WindowsAndMessaging.DLGTEMPLATE* lpTemplate_ = &lpTemplate)
            {
                HINSTANCE __hInstance_local;
                if (hInstance is not null)
                {
                    hInstance.DangerousAddRef(ref hInstance_addref);
                    __hInstance_local = (HINSTANCE)hInstance.DangerousGetHandle();
                }
                else
                {
                    __hInstance_local = (HINSTANCE)new global::System.IntPtr(0L);
                }

                HWND __result = CreateDialogIndirectParam(__hInstance_local, lpTemplate_, hWndParent, lpDialogFunc, dwInitParam);
                return __result;
            }
        }
        finally
        {
            if (hInstance_addref)
            {
                hInstance!.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="DialogBoxParam(HINSTANCE, PCWSTR, HWND, DLGPROC, LPARAM)"/>
    public static unsafe nint DialogBoxParam(global::System.Runtime.InteropServices.SafeHandle? hInstance, string? lpTemplateName, HWND hWndParent, global::Windows.Win32.UI.WindowsAndMessaging.DLGPROC lpDialogFunc, LPARAM dwInitParam)
    {
        // Same nullable-instance handling as CreateDialogParam; only the native entry point and
        // the nint return type differ.
        bool hInstance_addref = false;
        try
        {
            fixed (char* lpTemplateName_ = lpTemplateName)
            {
                HINSTANCE __hInstance_local;
                if (hInstance is not null)
                {
                    hInstance.DangerousAddRef(ref hInstance_addref);
                    __hInstance_local = (HINSTANCE)hInstance.DangerousGetHandle();
                }
                else
                {
                    __hInstance_local = (HINSTANCE)new global::System.IntPtr(0L);
                }

                nint __result = DialogBoxParam(__hInstance_local, lpTemplateName_, hWndParent, lpDialogFunc, dwInitParam);
                return __result;
            }
        }
        finally
        {
            if (hInstance_addref)
            {
                hInstance!.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="DialogBoxIndirectParam(HINSTANCE, DLGTEMPLATE*, HWND, DLGPROC, LPARAM)"/>
    public static unsafe nint DialogBoxIndirectParam(global::System.Runtime.InteropServices.SafeHandle? hInstance, in global::Windows.Win32.UI.WindowsAndMessaging.DLGTEMPLATE hDialogTemplate, HWND hWndParent, global::Windows.Win32.UI.WindowsAndMessaging.DLGPROC lpDialogFunc, LPARAM dwInitParam)
    {
        // Follows CreateDialogIndirectParam: the template is pinned by reference, and a null
        // hInstance becomes zero.
        bool hInstance_addref = false;
        try
        {
            fixed (global::Windows.Win32.UI.WindowsAndMessaging.DLGTEMPLATE* hDialogTemplate_ = &hDialogTemplate)
            {
                HINSTANCE __hInstance_local;
                if (hInstance is not null)
                {
                    hInstance.DangerousAddRef(ref hInstance_addref);
                    __hInstance_local = (HINSTANCE)hInstance.DangerousGetHandle();
                }
                else
                {
                    __hInstance_local = (HINSTANCE)new global::System.IntPtr(0L);
                }

                nint __result = DialogBoxIndirectParam(__hInstance_local, hDialogTemplate_, hWndParent, lpDialogFunc, dwInitParam);
                return __result;
            }
        }
        finally
        {
            if (hInstance_addref)
            {
                hInstance!.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="SetDlgItemText(HWND, int, PCWSTR)"/>
    public static unsafe BOOL SetDlgItemText(HWND hDlg, int nIDDlgItem, string lpString)
    {
        // lpString is pinned as a null-terminated wide string for the duration of the call.
        fixed (char* lpString_ = lpString)
        {
            BOOL __result = SetDlgItemText(hDlg, nIDDlgItem, lpString_);
            return __result;
        }
    }

    /// <inheritdoc cref="CallMsgFilter(MSG*, int)"/>
    public static unsafe BOOL CallMsgFilter(in global::Windows.Win32.UI.WindowsAndMessaging.MSG lpMsg, int nCode)
    {
        fixed (global::Windows.Win32.UI.WindowsAndMessaging.MSG* lpMsg_ = &lpMsg)
        {
            BOOL __result = CallMsgFilter(lpMsg_, nCode);
            return __result;
        }
    }

    /// <inheritdoc cref="CharToOem(PCWSTR, PSTR)"/>
    public static unsafe BOOL CharToOem(string? pSrc, PSTR pDst)
    {
        // Only the source is pinned. pDst is already a raw PSTR, so the caller owns that buffer
        // and must keep it valid on its own.
        fixed (char* pSrc_ = pSrc)
        {
            BOOL __result = CharToOem(pSrc_, pDst);
            return __result;
        }
    }

    /// <inheritdoc cref="CharToOemBuff(PCWSTR, PSTR, uint)"/>
    public static unsafe BOOL CharToOemBuff(string lpszSrc, PSTR lpszDst, uint cchDstLength)
    {
        // Differs from CharToOem by forwarding cchDstLength, which the native call receives
        // unchanged.
        fixed (char* lpszSrc_ = lpszSrc)
        {
            BOOL __result = CharToOemBuff(lpszSrc_, lpszDst, cchDstLength);
            return __result;
        }
    }

    /// <inheritdoc cref="CharNext(PCWSTR)"/>
    public static unsafe PWSTR CharNext(string? lpsz)
    {
        // A null lpsz pins to a null pointer, which is forwarded as is.
        fixed (char* lpsz_ = lpsz)
        {
            PWSTR __result = CharNext(lpsz_);
            return __result;
        }
    }

    /// <inheritdoc cref="CharPrev(PCWSTR, PCWSTR)"/>
    public static unsafe PWSTR CharPrev(string? lpszStart, string lpszCurrent)
    {
        // lpszCurrent is pinned in the outer block and the nullable lpszStart in the inner one;
        // both stay pinned for the same single call.
        fixed (char* lpszCurrent_ = lpszCurrent)
        {
            fixed (char* lpszStart_ = lpszStart)
            {
                PWSTR __result = CharPrev(lpszStart_, lpszCurrent_);
                return __result;
            }
        }
    }

    /// <inheritdoc cref="LoadAccelerators(HINSTANCE, PCWSTR)"/>
    public static unsafe DestroyAcceleratorTableSafeHandle LoadAccelerators(global::System.Runtime.InteropServices.SafeHandle? hInstance, string lpTableName)
    {
        bool hInstance_addref = false;
        try
        {
            fixed (char* lpTableName_ = lpTableName)
            {
                HINSTANCE __hInstance_local;
                if (hInstance is not null)
                {
                    hInstance.DangerousAddRef(ref hInstance_addref);
                    __hInstance_local = (HINSTANCE)hInstance.DangerousGetHandle();
                }
                else
                {
                    __hInstance_local = (HINSTANCE)new global::System.IntPtr(0L);
                }

                // The table named by lpTableName is loaded while both the name pin and the
                // instance reference are held.
                HACCEL __result = LoadAccelerators(__hInstance_local, lpTableName_);
                // Wrapped with ownsHandle true, so disposal or finalization of the wrapper
                // releases the table. A zero result is still wrapped, so callers check the wrapper
                // themselves.
                return new global::Windows.Win32.DestroyAcceleratorTableSafeHandle((nint)__result, true);
            }
        }
        finally
        {
            if (hInstance_addref)
            {
                hInstance!.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="CreateAcceleratorTable(ACCEL*, int)"/>
    public static unsafe DestroyAcceleratorTableSafeHandle CreateAcceleratorTable_SafeHandle(global::Windows.Win32.UI.WindowsAndMessaging.ACCEL* paccel, int cAccel)
    {
        // The _SafeHandle suffix is needed because this parameter list matches the pointer
        // overload it calls, and C# cannot overload on return type alone.
        HACCEL __result = CreateAcceleratorTable(paccel, cAccel);
        return new global::Windows.Win32.DestroyAcceleratorTableSafeHandle((nint)__result, true);
    }

    /// <inheritdoc cref="CopyAcceleratorTable(HACCEL, ACCEL*, int)"/>
    public static unsafe int CopyAcceleratorTable(global::System.Runtime.InteropServices.SafeHandle? hAccelSrc, global::Windows.Win32.UI.WindowsAndMessaging.ACCEL* lpAccelDst, int cAccelEntries)
    {
        bool hAccelSrc_addref = false;
        try
        {
            HACCEL __hAccelSrc_local;
            // hAccelSrc is annotated nullable, but a null value is rejected here rather than
            // mapped to zero.
            if (hAccelSrc is not null)
            {
                hAccelSrc.DangerousAddRef(ref hAccelSrc_addref);
                __hAccelSrc_local = (HACCEL)hAccelSrc.DangerousGetHandle();
            }
            else
            {
                throw new global::System.ArgumentNullException(nameof(hAccelSrc));
            }

            int __result = CopyAcceleratorTable(__hAccelSrc_local, lpAccelDst, cAccelEntries);
            return __result;
        }
        finally
        {
            if (hAccelSrc_addref)
            {
                hAccelSrc.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="TranslateAccelerator(HWND, HACCEL, MSG*)"/>
    public static unsafe int TranslateAccelerator(HWND hWnd, global::System.Runtime.InteropServices.SafeHandle? hAccTable, in global::Windows.Win32.UI.WindowsAndMessaging.MSG lpMsg)
    {
        bool hAccTable_addref = false;
        try
        {
            // The MSG is pinned first and the table add-ref happens inside that block, so a null
            // table throws after the pin but before any reference is taken.
            fixed (global::Windows.Win32.UI.WindowsAndMessaging.MSG* lpMsg_ = &lpMsg)
            {
                HACCEL __hAccTable_local;
                if (hAccTable is not null)
                {
                    hAccTable.DangerousAddRef(ref hAccTable_addref);
                    __hAccTable_local = (HACCEL)hAccTable.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hAccTable));
                }

                int __result = TranslateAccelerator(hWnd, __hAccTable_local, lpMsg_);
                return __result;
            }
        }
        finally
        {
            if (hAccTable_addref)
            {
                hAccTable.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="LoadMenu(HINSTANCE, PCWSTR)"/>
    public static unsafe DestroyMenuSafeHandle LoadMenu(global::System.Runtime.InteropServices.SafeHandle? hInstance, string lpMenuName)
    {
        bool hInstance_addref = false;
        try
        {
            fixed (char* lpMenuName_ = lpMenuName)
            {
                HINSTANCE __hInstance_local;
                if (hInstance is not null)
                {
                    hInstance.DangerousAddRef(ref hInstance_addref);
                    __hInstance_local = (HINSTANCE)hInstance.DangerousGetHandle();
                }
                else
                {
                    __hInstance_local = (HINSTANCE)new global::System.IntPtr(0L);
                }

                HMENU __result = LoadMenu(__hInstance_local, lpMenuName_);
                // The menu comes back owned (ownsHandle true), unlike GetMenu_SafeHandle and
                // GetSystemMenu_SafeHandle, which wrap menus a window still holds.
                return new global::Windows.Win32.DestroyMenuSafeHandle((nint)__result, true);
            }
        }
        finally
        {
            if (hInstance_addref)
            {
                hInstance!.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="LoadMenuIndirect(void*)"/>
    public static unsafe DestroyMenuSafeHandle LoadMenuIndirect_SafeHandle(void* lpMenuTemplate)
    {
        // The template pointer is passed straight through with no pinning, so the caller must keep
        // that memory in place for the call.
        HMENU __result = LoadMenuIndirect(lpMenuTemplate);
        return new global::Windows.Win32.DestroyMenuSafeHandle((nint)__result, true);
    }

    /// <inheritdoc cref="GetMenu(HWND)"/>
    public static DestroyMenuSafeHandle GetMenu_SafeHandle(HWND hWnd)
    {
        HMENU __result = GetMenu(hWnd);
        // The result is wrapped with ownsHandle false, since the window still owns this menu, so
        // disposing the wrapper leaves the menu intact.
        return new global::Windows.Win32.DestroyMenuSafeHandle((nint)__result, false);
    }

    /// <inheritdoc cref="SetMenu(HWND, HMENU)"/>
    public static BOOL SetMenu(HWND hWnd, global::System.Runtime.InteropServices.SafeHandle? hMenu)
    {
        // SetMenu accepts a null hMenu and sends the zero HMENU in its place instead of throwing.
        bool hMenu_addref = false;
        try
        {
            HMENU __hMenu_local;
            if (hMenu is not null)
            {
                hMenu.DangerousAddRef(ref hMenu_addref);
                __hMenu_local = (HMENU)hMenu.DangerousGetHandle();
            }
            else
            {
                __hMenu_local = (HMENU)new global::System.IntPtr(0L);
            }

            BOOL __result = SetMenu(hWnd, __hMenu_local);
            return __result;
        }
        finally
        {
            if (hMenu_addref)
            {
                hMenu.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="ChangeMenu(HMENU, uint, PCWSTR, uint, uint)"/>
    public static unsafe BOOL ChangeMenu(global::System.Runtime.InteropServices.SafeHandle? hMenu, uint cmd, string? lpszNewItem, uint cmdInsert, uint flags)
    {
        bool hMenu_addref = false;
        try
        {
            // lpszNewItem may be null and then pins to a null pointer, while a null hMenu throws
            // below.
            fixed (char* lpszNewItem_ = lpszNewItem)
            {
                HMENU __hMenu_local;
                if (hMenu is not null)
                {
                    hMenu.DangerousAddRef(ref hMenu_addref);
                    __hMenu_local = (HMENU)hMenu.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hMenu));
                }

                BOOL __result = ChangeMenu(__hMenu_local, cmd, lpszNewItem_, cmdInsert, flags);
                return __result;
            }
        }
        finally
        {
            if (hMenu_addref)
            {
                hMenu.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="HiliteMenuItem(HWND, HMENU, uint, uint)"/>
    public static BOOL HiliteMenuItem(HWND hWnd, global::System.Runtime.InteropServices.SafeHandle? hMenu, uint uIDHiliteItem, uint uHilite)
    {
        bool hMenu_addref = false;
        try
        {
            // Same required-handle pattern as ChangeMenu, with no string to pin.
            HMENU __hMenu_local;
            if (hMenu is not null)
            {
                hMenu.DangerousAddRef(ref hMenu_addref);
                __hMenu_local = (HMENU)hMenu.DangerousGetHandle();
            }
            else
            {
                throw new global::System.ArgumentNullException(nameof(hMenu));
            }

            BOOL __result = HiliteMenuItem(hWnd, __hMenu_local, uIDHiliteItem, uHilite);
            return __result;
        }
        finally
        {
            if (hMenu_addref)
            {
                hMenu.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="GetMenuString(HMENU, uint, PWSTR, int, MENU_ITEM_FLAGS)"/>
    public static int GetMenuString(global::System.Runtime.InteropServices.SafeHandle? hMenu, uint uIDItem, PWSTR lpString, int cchMax, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS flags)
    {
        bool hMenu_addref = false;
        try
        {
            // lpString is a raw PWSTR buffer the caller supplies along with cchMax, so only hMenu
            // needs lifetime protection here.
            HMENU __hMenu_local;
            if (hMenu is not null)
            {
                hMenu.DangerousAddRef(ref hMenu_addref);
                __hMenu_local = (HMENU)hMenu.DangerousGetHandle();
            }
            else
            {
                throw new global::System.ArgumentNullException(nameof(hMenu));
            }

            int __result = GetMenuString(__hMenu_local, uIDItem, lpString, cchMax, flags);
            return __result;
        }
        finally
        {
            if (hMenu_addref)
            {
                hMenu.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="GetMenuState(HMENU, uint, MENU_ITEM_FLAGS)"/>
    public static uint GetMenuState(global::System.Runtime.InteropServices.SafeHandle? hMenu, uint uId, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS uFlags)
    {
        bool hMenu_addref = false;
        try
        {
            // Required handle; the uint state value from the native call is returned as is.
            HMENU __hMenu_local;
            if (hMenu is not null)
            {
                hMenu.DangerousAddRef(ref hMenu_addref);
                __hMenu_local = (HMENU)hMenu.DangerousGetHandle();
            }
            else
            {
                throw new global::System.ArgumentNullException(nameof(hMenu));
            }

            uint __result = GetMenuState(__hMenu_local, uId, uFlags);
            return __result;
        }
        finally
        {
            if (hMenu_addref)
            {
                hMenu.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="GetSystemMenu(HWND, BOOL)"/>
    public static DestroyMenuSafeHandle GetSystemMenu_SafeHandle(HWND hWnd, BOOL bRevert)
    {
        HMENU __result = GetSystemMenu(hWnd, bRevert);
        // The system menu handle is wrapped as not owned, since the window keeps using it, so it
        // is not released when the wrapper is disposed.
        return new global::Windows.Win32.DestroyMenuSafeHandle((nint)__result, false);
    }

    /// <inheritdoc cref="CreateMenu"/>
    public static DestroyMenuSafeHandle CreateMenu_SafeHandle()
    {
        // A new menu is wrapped as owned, and the _SafeHandle suffix keeps this parameterless
        // method apart from the CreateMenu overload it calls.
        HMENU __result = CreateMenu();
        return new global::Windows.Win32.DestroyMenuSafeHandle((nint)__result, true);
    }

    /// <inheritdoc cref="CreatePopupMenu"/>
    public static DestroyMenuSafeHandle CreatePopupMenu_SafeHandle()
    {
        // Same ownership and naming as CreateMenu_SafeHandle, but for a popup menu.
        HMENU __result = CreatePopupMenu();
        return new global::Windows.Win32.DestroyMenuSafeHandle((nint)__result, true);
    }

    /// <inheritdoc cref="CheckMenuItem(HMENU, uint, uint)"/>
    public static uint CheckMenuItem(global::System.Runtime.InteropServices.SafeHandle? hMenu, uint uIDCheckItem, uint uCheck)
    {
        bool hMenu_addref = false;
        try
        {
            HMENU __hMenu_local;
            if (hMenu is not null)
            {
                hMenu.DangerousAddRef(ref hMenu_addref);
                __hMenu_local = (HMENU)hMenu.DangerousGetHandle();
            }
            else
            {
                throw new global::System.ArgumentNullException(nameof(hMenu));
            }

            uint __result = CheckMenuItem(__hMenu_local, uIDCheckItem, uCheck);
            return __result;
        }
        finally
        {
            if (hMenu_addref)
            {
                hMenu.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="EnableMenuItem(HMENU, uint, MENU_ITEM_FLAGS)"/>
    public static BOOL EnableMenuItem(global::System.Runtime.InteropServices.SafeHandle? hMenu, uint uIDEnableItem, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS uEnable)
    {
        bool hMenu_addref = false;
        try
        {
            HMENU __hMenu_local;
            if (hMenu is not null)
            {
                hMenu.DangerousAddRef(ref hMenu_addref);
                __hMenu_local = (HMENU)hMenu.DangerousGetHandle();
            }
            else
            {
                throw new global::System.ArgumentNullException(nameof(hMenu));
            }

            BOOL __result = EnableMenuItem(__hMenu_local, uIDEnableItem, uEnable);
            return __result;
        }
        finally
        {
            if (hMenu_addref)
            {
                hMenu.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="GetSubMenu(HMENU, int)"/>
    public static DestroyMenuSafeHandle GetSubMenu(global::System.Runtime.InteropServices.SafeHandle? hMenu, int nPos)
    {
        bool hMenu_addref = false;
        try
        {
            // The parent menu is add-ref'd only for the lookup; the returned submenu wrapper is
            // built from the raw value alone and holds no reference to the parent wrapper.
            HMENU __hMenu_local;
            if (hMenu is not null)
            {
                hMenu.DangerousAddRef(ref hMenu_addref);
                __hMenu_local = (HMENU)hMenu.DangerousGetHandle();
            }
            else
            {
                throw new global::System.ArgumentNullException(nameof(hMenu));
            }

            HMENU __result = GetSubMenu(__hMenu_local, nPos);
            // The submenu handle is wrapped as not owned, because it still belongs to the parent
            // menu passed in.
            return new global::Windows.Win32.DestroyMenuSafeHandle((nint)__result, false);
        }
        finally
        {
            // The parent's reference is released after the submenu wrapper is built, and releasing
            // it does not touch that not-owned wrapper.
            if (hMenu_addref)
            {
                hMenu.DangerousRelease();
            }
        }
    }
}
