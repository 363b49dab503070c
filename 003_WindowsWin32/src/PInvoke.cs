/*
 * Gives callers managed-friendly overloads that turn ref, in and out arguments, strings and
 * SafeHandle objects into the raw pointers and handle values taken by same-named pointer
 * overloads, then return those overloads' results unchanged. Three patterns recur. A by-reference
 * argument or string is pinned with fixed so its address stays valid during the call. A
 * SafeHandle's raw value is borrowed under DangerousAddRef, and that reference is dropped in a
 * finally block. A returned raw handle is wrapped in a SafeHandle subclass, owning or not. No
 * state is shared between the methods, and each call stands alone.
 */
namespace Windows.Win32
{
    public static partial class PInvoke
    {
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PackTouchHitTestingProximityEvaluation"]/*' />
        public static unsafe global::Windows.Win32.Foundation.LRESULT PackTouchHitTestingProximityEvaluation(
            in global::Windows.Win32.UI.Controls.TOUCH_HIT_TESTING_INPUT pHitTestingInput,
            in global::Windows.Win32.UI.Controls.TOUCH_HIT_TESTING_PROXIMITY_EVALUATION pProximityEval)
        {
            // Both in-arguments are pinned where the caller holds them, so the callee reads the
            // caller's structs through their addresses rather than through copies. The pins last
            // only until the block closes, so neither pointer may be kept after the call returns.
            // The fixed statements pin pProximityEval first, but that order does not change which
            // pointer goes to which argument.
            fixed (global::Windows.Win32.UI.Controls.TOUCH_HIT_TESTING_PROXIMITY_EVALUATION* pProximityEval_2 = &pProximityEval)
            fixed (global::Windows.Win32.UI.Controls.TOUCH_HIT_TESTING_INPUT* pHitTestingInput_1 = &pHitTestingInput)
            {
                // Pointer arguments cannot bind to this method's in parameters, so overload
                // resolution picks the pointer-taking overload of the same name and this is not
                // recursion. The same holds for every forwarding call in this class.
                global::Windows.Win32.Foundation.LRESULT __result = PackTouchHitTestingProximityEvaluation(pHitTestingInput_1, pProximityEval_2);
                // The LRESULT comes back exactly as the callee produced it, with no interpretation
                // or error check here.
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetWindowFeedbackSetting"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetWindowFeedbackSetting(global::Windows.Win32.Foundation.HWND hwnd, global::Windows.Win32.UI.Controls.FEEDBACK_TYPE feedback, uint dwFlags, ref uint pSize, void* config)
        {
            // Only pSize is pinned. config is already a raw pointer and passes straight through,
            // so the caller supplies its buffer and keeps it valid. Any value the callee writes to
            // pSize lands directly in the caller's variable, with no copy-back step.
            fixed (uint* pSize_1 = &pSize)
            {
                // hwnd, feedback and dwFlags pass by value in parameter order, and the BOOL result
                // is returned unchecked.
                global::Windows.Win32.Foundation.BOOL __result = GetWindowFeedbackSetting(hwnd, feedback, dwFlags, pSize_1, config);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="SetScrollInfo"]/*' />
        public static unsafe int SetScrollInfo(global::Windows.Win32.Foundation.HWND hwnd, global::Windows.Win32.UI.WindowsAndMessaging.SCROLLBAR_CONSTANTS nBar, in global::Windows.Win32.UI.WindowsAndMessaging.SCROLLINFO lpsi, global::Windows.Win32.Foundation.BOOL redraw)
        {
            // lpsi is an in parameter. The struct is pinned where the caller holds it and passed
            // by address, so no copy is made for the call, whatever the struct's size.
            fixed (global::Windows.Win32.UI.WindowsAndMessaging.SCROLLINFO* lpsi_1 = &lpsi)
            {
                // nBar and redraw pass through untouched. The int result is returned as is, with
                // no validation of the arguments or the return value here.
                int __result = SetScrollInfo(hwnd, nBar, lpsi_1, redraw);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetComboBoxInfo"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetComboBoxInfo(global::Windows.Win32.Foundation.HWND hwndCombo, ref global::Windows.Win32.UI.Controls.COMBOBOXINFO pcbi)
        {
            // pcbi is ref, so the caller's struct is both input and output. Fields the caller set
            // beforehand are what the callee sees, and anything the callee writes is visible in
            // the caller's variable once this returns.
            fixed (global::Windows.Win32.UI.Controls.COMBOBOXINFO* pcbi_1 = &pcbi)
            {
                // The BOOL is returned without inspection. On a FALSE result, pcbi keeps whatever
                // state the callee left it in.
                global::Windows.Win32.Foundation.BOOL __result = GetComboBoxInfo(hwndCombo, pcbi_1);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="AdjustWindowRectExForDpi"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL AdjustWindowRectExForDpi(ref global::Windows.Win32.Foundation.RECT lpRect, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_STYLE dwStyle, global::Windows.Win32.Foundation.BOOL bMenu, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_EX_STYLE dwExStyle, uint dpi)
        {
            // lpRect is adjusted in place. The callee writes through the pinned address into the
            // caller's RECT, so the same variable holds the input rectangle before the call and
            // the result after it.
            fixed (global::Windows.Win32.Foundation.RECT* lpRect_1 = &lpRect)
            {
                // dwStyle, bMenu, dwExStyle and dpi pass by value in the same order as this
                // method's parameters, so the overload receives them unchanged.
                global::Windows.Win32.Foundation.BOOL __result = AdjustWindowRectExForDpi(lpRect_1, dwStyle, bMenu, dwExStyle, dpi);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="LogicalToPhysicalPointForPerMonitorDPI"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL LogicalToPhysicalPointForPerMonitorDPI(global::Windows.Win32.Foundation.HWND hWnd, ref global::System.Drawing.Point lpPoint)
        {
            // The Point is converted in place through its pinned address, and the caller's
            // variable is overwritten by whatever the callee stores. This method keeps no copy, so
            // a FALSE result does not restore the original coordinates.
            fixed (global::System.Drawing.Point* lpPoint_1 = &lpPoint)
            {
                // hWnd passes by value. The only output besides the BOOL is the rewritten lpPoint.
                global::Windows.Win32.Foundation.BOOL __result = LogicalToPhysicalPointForPerMonitorDPI(hWnd, lpPoint_1);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PhysicalToLogicalPointForPerMonitorDPI"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL PhysicalToLogicalPointForPerMonitorDPI(global::Windows.Win32.Foundation.HWND hWnd, ref global::System.Drawing.Point lpPoint)
        {
            // Same shape as LogicalToPhysicalPointForPerMonitorDPI, with the direction reversed.
            // lpPoint is pinned and updated in place, so one variable serves as both input and
            // output.
            fixed (global::System.Drawing.Point* lpPoint_1 = &lpPoint)
            {
                // The BOOL result is handed back unchanged. Checking it before trusting lpPoint is
                // left to the caller.
                global::Windows.Win32.Foundation.BOOL __result = PhysicalToLogicalPointForPerMonitorDPI(hWnd, lpPoint_1);
                return __result;
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="GetSystemDpiForProcess(global::System.Runtime.InteropServices.SafeHandle)" /> is required to ensure the proper lifetime of <paramref name="hProcess" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetSystemDpiForProcess"]/*' />
        public static uint GetSystemDpiForProcess(global::System.Runtime.InteropServices.SafeHandle hProcess)
        {
            // Records whether DangerousAddRef really took a reference. It starts false, so the
            // finally block releases only a reference that was acquired, even when the null check
            // throws or DangerousAddRef itself throws for a closed handle.
            bool hProcess_addRef = false;
            try
            {
                global::Windows.Win32.Foundation.HANDLE hProcess_2;
                // A null SafeHandle is rejected before any other work. This method has no path
                // that passes a zero process handle.
                if (hProcess is object)
                {
                    // The reference count is raised before the raw value is read. A Dispose on
                    // another thread then only marks the handle and defers the real release until
                    // the count drops, so the value cannot be closed and reused during the call.
                    hProcess.DangerousAddRef(ref hProcess_addRef);
                    // DangerousGetHandle returns the bare value without ownership. It stays valid
                    // only while the added reference is held, which is exactly the span of this
                    // try block.
                    hProcess_2 = (global::Windows.Win32.Foundation.HANDLE)hProcess.DangerousGetHandle();
                }
                else
                {
                    // The exception leaves hProcess_addRef false, so the finally block skips the
                    // release.
                    throw new global::System.ArgumentNullException("hProcess");
                }

                // The callee runs while the reference is held, so the process handle stays open
                // for the whole call.
                uint __result = GetSystemDpiForProcess(hProcess_2);
                return __result;
            }
            finally
            {
                // The release runs on every exit path, including a throw from the callee. Example:
                // a null hProcess throws at the check with the flag still false, so
                // DangerousRelease is never called on a null object.
                if (hProcess_addRef) hProcess.DangerousRelease();
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="GetDpiAwarenessContextForProcess(global::System.Runtime.InteropServices.SafeHandle)" /> is required to ensure the proper lifetime of <paramref name="hProcess" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetDpiAwarenessContextForProcess"]/*' />
        public static global::Windows.Win32.UI.HiDpi.DPI_AWARENESS_CONTEXT GetDpiAwarenessContextForProcess(global::System.Runtime.InteropServices.SafeHandle hProcess)
        {
            // Same borrow-and-release sequence as GetSystemDpiForProcess. The flag, the null check
            // and the finally block work identically, and only the forwarded call and the result
            // type differ.
            bool hProcess_addRef = false;
            try
            {
                global::Windows.Win32.Foundation.HANDLE hProcess_2;
                if (hProcess is object)
                {
                    // The reference is taken first and the raw value is read second. Reversing
                    // these two lines would leave a window where the handle could be closed
                    // between the read and the call.
                    hProcess.DangerousAddRef(ref hProcess_addRef);
                    hProcess_2 = (global::Windows.Win32.Foundation.HANDLE)hProcess.DangerousGetHandle();
                }
                else
                {
                    // Null is an error here as well. The flag has not been set, so nothing is
                    // released.
                    throw new global::System.ArgumentNullException("hProcess");
                }

                // The DPI_AWARENESS_CONTEXT is returned as a plain value, not wrapped in a
                // SafeHandle, so nothing on the managed side takes ownership of it.
                global::Windows.Win32.UI.HiDpi.DPI_AWARENESS_CONTEXT __result = GetDpiAwarenessContextForProcess(hProcess_2);
                return __result;
            }
            finally
            {
                // Drops the one reference taken above, after the result is already computed.
                if (hProcess_addRef) hProcess.DangerousRelease();
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="SetMenuContextHelpId(global::System.Runtime.InteropServices.SafeHandle, uint)" /> is required to ensure the proper lifetime of <paramref name="param0" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="SetMenuContextHelpId"]/*' />
        public static global::Windows.Win32.Foundation.BOOL SetMenuContextHelpId(global::System.Runtime.InteropServices.SafeHandle param0, uint param1)
        {
            // param0 is borrowed as an HMENU. Any SafeHandle subclass is accepted, because the
            // cast below only reinterprets its raw value as a menu handle.
            bool param0_addRef = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HMENU param0_2;
                if (param0 is object)
                {
                    param0.DangerousAddRef(ref param0_addRef);
                    // The explicit cast changes only the static type. Nothing here checks that the
                    // value really is a menu.
                    param0_2 = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)param0.DangerousGetHandle();
                }
                else
                {
                    // A null param0 is rejected rather than sent as a zero menu handle.
                    throw new global::System.ArgumentNullException("param0");
                }

                // param1 passes through by value, and the BOOL result is returned without a check.
                global::Windows.Win32.Foundation.BOOL __result = SetMenuContextHelpId(param0_2, param1);
                return __result;
            }
            finally
            {
                // Released only after the callee has returned, so the menu handle is held open for
                // the whole call.
                if (param0_addRef) param0.DangerousRelease();
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="GetMenuContextHelpId(global::System.Runtime.InteropServices.SafeHandle)" /> is required to ensure the proper lifetime of <paramref name="param0" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetMenuContextHelpId"]/*' />
        public static uint GetMenuContextHelpId(global::System.Runtime.InteropServices.SafeHandle param0)
        {
            // Same pattern as SetMenuContextHelpId without the second argument. A null param0
            // throws before anything else happens.
            bool param0_addRef = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HMENU param0_2;
                if (param0 is object)
                {
                    param0.DangerousAddRef(ref param0_addRef);
                    // The raw value is read only after the reference is taken, as in every
                    // borrowing method here.
                    param0_2 = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)param0.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException("param0");
                }

                // The uint result is returned unchanged. A zero from the callee is passed on like
                // any other value.
                uint __result = GetMenuContextHelpId(param0_2);
                return __result;
            }
            finally
            {
                if (param0_addRef) param0.DangerousRelease();
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="WinHelp"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL WinHelp(global::Windows.Win32.Foundation.HWND hWndMain, string lpszHelp, uint uCommand, nuint dwData)
        {
            // Pinning a string yields a pointer to its first character. A null lpszHelp yields a
            // null pointer instead of an exception, so null reaches the callee as a null PCWSTR.
            // .NET strings keep a terminating null after their last character, which lets the
            // pointer be read as a zero-terminated wide string.
            fixed (char* lpszHelp_1 = lpszHelp)
            {
                // dwData is nuint, so it follows the process's pointer width: 4 bytes in a 32-bit
                // process and 8 in a 64-bit one. It passes through without conversion.
                global::Windows.Win32.Foundation.BOOL __result = WinHelp(hWndMain, (global::Windows.Win32.Foundation.PCWSTR)lpszHelp_1, uCommand, dwData);
                return __result;
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="SetWinEventHook(uint, uint, global::System.Runtime.InteropServices.SafeHandle, global::Windows.Win32.UI.Accessibility.WINEVENTPROC, uint, uint, uint)" /> is required to ensure the proper lifetime of <paramref name="hmodWinEventProc" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="SetWinEventHook"]/*' />
        public static global::Windows.Win32.UnhookWinEventSafeHandle SetWinEventHook(uint eventMin, uint eventMax, global::System.Runtime.InteropServices.SafeHandle hmodWinEventProc, global::Windows.Win32.UI.Accessibility.WINEVENTPROC pfnWinEventProc, uint idProcess, uint idThread, uint dwFlags)
        {
            // hmodWinEventProc is optional here. Unlike the methods above, a null wrapper is
            // accepted and becomes a zero module handle rather than an error.
            bool hmodWinEventProc_addRef = false;
            try
            {
                global::Windows.Win32.Foundation.HMODULE hmodWinEventProc_2;
                if (hmodWinEventProc is object)
                {
                    // A non-null module wrapper is borrowed for the duration of hook creation
                    // only, not for the hook's lifetime.
                    hmodWinEventProc.DangerousAddRef(ref hmodWinEventProc_addRef);
                    hmodWinEventProc_2 = (global::Windows.Win32.Foundation.HMODULE)hmodWinEventProc.DangerousGetHandle();
                }
                else
                {
                    // A null SafeHandle maps to a zero HMODULE. The flag stays false, so the
                    // finally block does not try to release anything.
                    hmodWinEventProc_2 = (global::Windows.Win32.Foundation.HMODULE)new global::System.IntPtr(0);
                }

                // pfnWinEventProc is a delegate passed straight on. This method keeps no reference
                // to it after returning, so its lifetime rests with the caller.
                global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK __result = SetWinEventHook(eventMin, eventMax, hmodWinEventProc_2, pfnWinEventProc, idProcess, idThread, dwFlags);
                // The hook handle is wrapped as owning, so disposing the wrapper hands the value
                // to UnhookWinEventSafeHandle's release logic. The value is wrapped as is, with no
                // check here for a zero result.
                return new UnhookWinEventSafeHandle(__result, ownsHandle: true);
            }
            finally
            {
                // The module reference is dropped after the new hook wrapper has been built. The
                // module wrapper's lifetime after that is up to the caller.
                if (hmodWinEventProc_addRef) hmodWinEventProc.DangerousRelease();
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetRawInputData"]/*' />
        public static unsafe uint GetRawInputData(global::Windows.Win32.UI.Input.HRAWINPUT hRawInput, global::Windows.Win32.UI.Input.RAW_INPUT_DATA_COMMAND_FLAGS uiCommand, void* pData, ref uint pcbSize, uint cbSizeHeader)
        {
            // pcbSize is in-out. The callee can read the caller's size and write a new one back
            // through the pinned address with no copy step. pData is forwarded as given, and this
            // method does not pin or size it.
            fixed (uint* pcbSize_1 = &pcbSize)
            {
                // hRawInput, uiCommand and cbSizeHeader pass by value, and the uint result is
                // returned unchanged.
                uint __result = GetRawInputData(hRawInput, uiCommand, pData, pcbSize_1, cbSizeHeader);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetRawInputDeviceInfo"]/*' />
        public static unsafe uint GetRawInputDeviceInfo(global::System.Runtime.InteropServices.SafeHandle hDevice, global::Windows.Win32.UI.Input.RAW_INPUT_DEVICE_INFO_COMMAND uiCommand, void* pData, ref uint pcbSize)
        {
            // The pin is taken inside the try and before the handle is borrowed. When the method
            // leaves, the pin ends at the fixed block's closing brace, and then the finally block
            // releases the handle reference.
            bool hDevice_addRef = false;
            try
            {
                fixed (uint* pcbSize_1 = &pcbSize)
                {
                    global::Windows.Win32.Foundation.HANDLE hDevice_2;
                    // A null hDevice is allowed and becomes a zero HANDLE with no reference taken.
                    // Non-null handles are borrowed as usual.
                    if (hDevice is object)
                    {
                        hDevice.DangerousAddRef(ref hDevice_addRef);
                        hDevice_2 = (global::Windows.Win32.Foundation.HANDLE)hDevice.DangerousGetHandle();
                    }
                    else
                    {
                        hDevice_2 = (global::Windows.Win32.Foundation.HANDLE)new global::System.IntPtr(0);
                    }

                    // Both the pinned count and the borrowed handle are live for this call. pData
                    // passes through as a raw pointer the caller manages.
                    uint __result = GetRawInputDeviceInfo(hDevice_2, uiCommand, pData, pcbSize_1);
                    return __result;
                }
            }
            finally
            {
                // Skipped for the null-device case, because no reference was taken there.
                if (hDevice_addRef) hDevice.DangerousRelease();
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetRawInputBuffer"]/*' />
        public static unsafe uint GetRawInputBuffer(global::Windows.Win32.UI.Input.RAWINPUT* pData, ref uint pcbSize, uint cbSizeHeader)
        {
            // pData is already a typed pointer and passes as is. Only pcbSize is pinned, so any
            // managed buffer behind pData has to be pinned by the caller.
            fixed (uint* pcbSize_1 = &pcbSize)
            {
                // cbSizeHeader passes by value. Both the updated pcbSize and the uint result come
                // back to the caller.
                uint __result = GetRawInputBuffer(pData, pcbSize_1, cbSizeHeader);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetRegisteredRawInputDevices"]/*' />
        public static unsafe uint GetRegisteredRawInputDevices(global::Windows.Win32.UI.Input.RAWINPUTDEVICE* pRawInputDevices, ref uint puiNumDevices, uint cbSize)
        {
            // puiNumDevices carries a device count in and out through its pinned address.
            // pRawInputDevices and cbSize pass through untouched.
            fixed (uint* puiNumDevices_1 = &puiNumDevices)
            {
                // The result is returned as is. The caller reads both it and the possibly
                // rewritten puiNumDevices.
                uint __result = GetRegisteredRawInputDevices(pRawInputDevices, puiNumDevices_1, cbSize);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetRawInputDeviceList"]/*' />
        public static unsafe uint GetRawInputDeviceList(global::Windows.Win32.UI.Input.RAWINPUTDEVICELIST* pRawInputDeviceList, ref uint puiNumDevices, uint cbSize)
        {
            // Same shape as GetRegisteredRawInputDevices. Only the count is pinned and updated in
            // place, while the array pointer and element size pass by value.
            fixed (uint* puiNumDevices_1 = &puiNumDevices)
            {
                uint __result = GetRawInputDeviceList(pRawInputDeviceList, puiNumDevices_1, cbSize);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetCurrentInputMessageSource"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetCurrentInputMessageSource(out global::Windows.Win32.UI.Input.INPUT_MESSAGE_SOURCE inputMessageSource)
        {
            // The out struct is pinned and its address is passed. This method assigns nothing to
            // it itself, so its value on return is whatever the callee stored there.
            fixed (global::Windows.Win32.UI.Input.INPUT_MESSAGE_SOURCE* inputMessageSource_1 = &inputMessageSource)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetCurrentInputMessageSource(inputMessageSource_1);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetCIMSSM"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetCIMSSM(out global::Windows.Win32.UI.Input.INPUT_MESSAGE_SOURCE inputMessageSource)
        {
            // Same out-struct handling as GetCurrentInputMessageSource, forwarding to the pointer
            // overload of GetCIMSSM.
            fixed (global::Windows.Win32.UI.Input.INPUT_MESSAGE_SOURCE* inputMessageSource_1 = &inputMessageSource)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetCIMSSM(inputMessageSource_1);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="LoadKeyboardLayout"]/*' />
        public static unsafe global::Windows.Win32.UnloadKeyboardLayoutSafeHandle LoadKeyboardLayout(string pwszKLID, global::Windows.Win32.UI.Input.KeyboardAndMouse.ACTIVATE_KEYBOARD_LAYOUT_FLAGS Flags)
        {
            // pwszKLID is pinned as a wide string. A null string becomes a null PCWSTR rather than
            // an exception.
            fixed (char* pwszKLID_1 = pwszKLID)
            {
                global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL __result = LoadKeyboardLayout((global::Windows.Win32.Foundation.PCWSTR)pwszKLID_1, Flags);
                // The layout is wrapped as owning, so disposing the wrapper runs
                // UnloadKeyboardLayoutSafeHandle's release. GetKeyboardLayoutList and
                // GetKeyboardLayout_SafeHandle below wrap without ownership. No zero check is made
                // before wrapping.
                return new UnloadKeyboardLayoutSafeHandle(__result, ownsHandle: true);
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="ActivateKeyboardLayout(global::System.Runtime.InteropServices.SafeHandle, global::Windows.Win32.UI.Input.KeyboardAndMouse.ACTIVATE_KEYBOARD_LAYOUT_FLAGS)" /> is required to ensure the proper lifetime of <paramref name="hkl" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="ActivateKeyboardLayout"]/*' />
        public static global::Windows.Win32.UnloadKeyboardLayoutSafeHandle ActivateKeyboardLayout(global::System.Runtime.InteropServices.SafeHandle hkl, global::Windows.Win32.UI.Input.KeyboardAndMouse.ACTIVATE_KEYBOARD_LAYOUT_FLAGS Flags)
        {
            // hkl is borrowed for the call only. The returned layout is a separate value reported
            // by the callee and wrapped in its own SafeHandle.
            bool hkl_addRef = false;
            try
            {
                global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL hkl_2;
                if (hkl is object)
                {
                    hkl.DangerousAddRef(ref hkl_addRef);
                    // The raw HKL is read only after the reference is held, so the passed layout
                    // cannot be released mid-call.
                    hkl_2 = (global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL)hkl.DangerousGetHandle();
                }
                else
                {
                    // A null hkl throws. This method has no zero-layout fallback, unlike
                    // ToUnicodeEx just below.
                    throw new global::System.ArgumentNullException("hkl");
                }

                global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL __result = ActivateKeyboardLayout(hkl_2, Flags);
                // The returned HKL is wrapped with ownsHandle true, so disposing the new wrapper
                // runs UnloadKeyboardLayoutSafeHandle's release on that value. The wrapper passed
                // as hkl keeps its own ownership unchanged.
                return new UnloadKeyboardLayoutSafeHandle(__result, ownsHandle: true);
            }
            finally
            {
                // The borrowed reference on hkl is dropped only after the new wrapper exists.
                if (hkl_addRef) hkl.DangerousRelease();
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="ToUnicodeEx"]/*' />
        public static unsafe int ToUnicodeEx(uint wVirtKey, uint wScanCode, byte* lpKeyState, global::Windows.Win32.Foundation.PWSTR pwszBuff, int cchBuff, uint wFlags, global::System.Runtime.InteropServices.SafeHandle dwhkl)
        {
            // The layout argument is optional, and null is sent as a zero HKL. lpKeyState and
            // pwszBuff are passed through, so the caller provides the key-state array and the
            // output buffer of cchBuff characters and keeps both valid.
            bool dwhkl_addRef = false;
            try
            {
                global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL dwhkl_2;
                if (dwhkl is object)
                {
                    dwhkl.DangerousAddRef(ref dwhkl_addRef);
                    // A non-null dwhkl is borrowed, so its layout stays valid for the call.
                    dwhkl_2 = (global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL)dwhkl.DangerousGetHandle();
                }
                else
                {
                    dwhkl_2 = (global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL)new global::System.IntPtr(0);
                }

                // The int result is returned as is. Its sign and size are not interpreted here.
                int __result = ToUnicodeEx(wVirtKey, wScanCode, lpKeyState, pwszBuff, cchBuff, wFlags, dwhkl_2);
                return __result;
            }
            finally
            {
                if (dwhkl_addRef) dwhkl.DangerousRelease();
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetKeyboardLayoutList"]/*' />
        public static unsafe int GetKeyboardLayoutList(int nBuff, out global::Windows.Win32.UnloadKeyboardLayoutSafeHandle lpList)
        {
            // A buffer of nBuff HKLs receives the native output, and its pinned address is what
            // the native call gets. Only the first entry is handed back.
            global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL[] lpList_buf = new global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL[global::System.Math.Max(nBuff, 1)];
            // Math.Max guarantees at least one element, so the fixed pointer is never null and
            // index 0 always exists. Example: nBuff 0 or -3 gives a one-element buffer while the
            // callee still receives the caller's nBuff, and nBuff 4 gives four elements.
            int __result;
            fixed (global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL* lpList_buf_1 = lpList_buf)
            {
                // nBuff, not the buffer length, is passed as the count, so the two agree only when
                // nBuff is at least 1.
                __result = GetKeyboardLayoutList(nBuff, lpList_buf_1);
            }
            // Read after the pin has ended. If the callee wrote nothing, index 0 still holds the
            // default HKL the array was created with.
            global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL lpList_1 = lpList_buf[0];
            // The result is wrapped as a non-owning handle whatever the native call returned, so
            // disposing lpList does not unload this layout.
            lpList = new UnloadKeyboardLayoutSafeHandle(lpList_1, ownsHandle: false);
            // The count comes from the callee. Entries past index 0 are discarded when lpList_buf
            // goes out of scope.
            return __result;
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetKeyboardLayout"]/*' />
        public static global::Windows.Win32.UnloadKeyboardLayoutSafeHandle GetKeyboardLayout_SafeHandle(uint idThread)
        {
            // The thread's layout is wrapped as a non-owning handle. Disposing the returned object
            // does not unload it.
            global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL __result = GetKeyboardLayout(idThread);
            return new UnloadKeyboardLayoutSafeHandle(__result, ownsHandle: false);
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetMouseMovePointsEx"]/*' />
        public static unsafe int GetMouseMovePointsEx(uint cbSize, in global::Windows.Win32.UI.Input.KeyboardAndMouse.MOUSEMOVEPOINT lppt, global::Windows.Win32.UI.Input.KeyboardAndMouse.MOUSEMOVEPOINT* lpptBuf, int nBufPoints, global::Windows.Win32.UI.Input.KeyboardAndMouse.GET_MOUSE_MOVE_POINTS_EX_RESOLUTION resolution)
        {
            // lppt is an in struct pinned where the caller holds it. lpptBuf is a raw output
            // buffer the caller supplies with room for nBufPoints entries, and cbSize passes
            // through unchanged.
            fixed (global::Windows.Win32.UI.Input.KeyboardAndMouse.MOUSEMOVEPOINT* lppt_1 = &lppt)
            {
                // The arguments are forwarded in parameter order, with the pinned lppt second and
                // resolution last.
                int __result = GetMouseMovePointsEx(cbSize, lppt_1, lpptBuf, nBufPoints, resolution);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="TrackMouseEvent"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL TrackMouseEvent(ref global::Windows.Win32.UI.Input.KeyboardAndMouse.TRACKMOUSEEVENT lpEventTrack)
        {
            // The TRACKMOUSEEVENT is passed by address, so the callee reads the fields the caller
            // set and can write into the same caller-owned struct.
            fixed (global::Windows.Win32.UI.Input.KeyboardAndMouse.TRACKMOUSEEVENT* lpEventTrack_1 = &lpEventTrack)
            {
                global::Windows.Win32.Foundation.BOOL __result = TrackMouseEvent(lpEventTrack_1);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="ToAscii"]/*' />
        public static unsafe int ToAscii(uint uVirtKey, uint uScanCode, byte* lpKeyState, out ushort lpChar, uint uFlags)
        {
            // lpChar is an out ushort pinned at the caller's variable, so whatever the callee
            // writes lands there directly. lpKeyState is passed through as given.
            fixed (ushort* lpChar_1 = &lpChar)
            {
                int __result = ToAscii(uVirtKey, uScanCode, lpKeyState, lpChar_1, uFlags);
                return __result;
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="ToAsciiEx(uint, uint, byte*, out ushort, uint, global::System.Runtime.InteropServices.SafeHandle)" /> is required to ensure the proper lifetime of <paramref name="dwhkl" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="ToAsciiEx"]/*' />
        public static unsafe int ToAsciiEx(uint uVirtKey, uint uScanCode, byte* lpKeyState, out ushort lpChar, uint uFlags, global::System.Runtime.InteropServices.SafeHandle dwhkl)
        {
            // Combines two patterns: the output ushort is pinned, and the optional layout handle
            // is borrowed. A null dwhkl becomes a zero HKL.
            bool dwhkl_addRef = false;
            try
            {
                fixed (ushort* lpChar_1 = &lpChar)
                {
                    global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL dwhkl_2;
                    if (dwhkl is object)
                    {
                        dwhkl.DangerousAddRef(ref dwhkl_addRef);
                        dwhkl_2 = (global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL)dwhkl.DangerousGetHandle();
                    }
                    else
                    {
                        // No reference is taken for the null case, keeping the flag false for the
                        // finally block.
                        dwhkl_2 = (global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL)new global::System.IntPtr(0);
                    }

                    // The callee sees the pinned lpChar address and the borrowed or zero layout
                    // together. The int result comes back unchanged.
                    int __result = ToAsciiEx(uVirtKey, uScanCode, lpKeyState, lpChar_1, uFlags, dwhkl_2);
                    return __result;
                }
            }
            finally
            {
                // Runs after the pin on lpChar has been released, and only if a layout reference
                // was taken.
                if (dwhkl_addRef) dwhkl.DangerousRelease();
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="VkKeyScanEx(char, global::System.Runtime.InteropServices.SafeHandle)" /> is required to ensure the proper lifetime of <paramref name="dwhkl" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="VkKeyScanEx"]/*' />
        public static short VkKeyScanEx(char ch, global::System.Runtime.InteropServices.SafeHandle dwhkl)
        {
            // Unlike ToUnicodeEx, ToAsciiEx and MapVirtualKeyEx, this method throws on a null
            // dwhkl instead of substituting a zero layout.
            bool dwhkl_addRef = false;
            try
            {
                global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL dwhkl_2;
                if (dwhkl is object)
                {
                    dwhkl.DangerousAddRef(ref dwhkl_addRef);
                    dwhkl_2 = (global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL)dwhkl.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException("dwhkl");
                }

                // ch passes as a UTF-16 char value, and the short result is returned without any
                // decoding here.
                short __result = VkKeyScanEx(ch, dwhkl_2);
                return __result;
            }
            finally
            {
                if (dwhkl_addRef) dwhkl.DangerousRelease();
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetLastInputInfo"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetLastInputInfo(ref global::Windows.Win32.UI.Input.KeyboardAndMouse.LASTINPUTINFO plii)
        {
            // The LASTINPUTINFO struct is passed by reference. Fields the caller sets beforehand
            // are read by the callee, and the values it writes back are seen in place.
            fixed (global::Windows.Win32.UI.Input.KeyboardAndMouse.LASTINPUTINFO* plii_1 = &plii)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetLastInputInfo(plii_1);
                return __result;
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="MapVirtualKeyEx(uint, global::Windows.Win32.UI.Input.KeyboardAndMouse.MAP_VIRTUAL_KEY_TYPE, global::System.Runtime.InteropServices.SafeHandle)" /> is required to ensure the proper lifetime of <paramref name="dwhkl" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="MapVirtualKeyEx"]/*' />
        public static uint MapVirtualKeyEx(uint uCode, global::Windows.Win32.UI.Input.KeyboardAndMouse.MAP_VIRTUAL_KEY_TYPE uMapType, global::System.Runtime.InteropServices.SafeHandle dwhkl)
        {
            // Uses the optional-layout pattern: a null dwhkl maps to a zero HKL and no reference
            // is taken, while a non-null one is borrowed for the call.
            bool dwhkl_addRef = false;
            try
            {
                global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL dwhkl_2;
                if (dwhkl is object)
                {
                    dwhkl.DangerousAddRef(ref dwhkl_addRef);
                    dwhkl_2 = (global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL)dwhkl.DangerousGetHandle();
                }
                else
                {
                    dwhkl_2 = (global::Windows.Win32.UI.Input.KeyboardAndMouse.HKL)new global::System.IntPtr(0);
                }

                // uCode and uMapType pass by value, and the uint result is returned unchanged.
                uint __result = MapVirtualKeyEx(uCode, uMapType, dwhkl_2);
                return __result;
            }
            finally
            {
                if (dwhkl_addRef) dwhkl.DangerousRelease();
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerType"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerType(uint pointerId, out global::Windows.Win32.UI.WindowsAndMessaging.POINTER_INPUT_TYPE pointerType)
        {
            // pointerType is an out enum pinned at the caller's variable, and pointerId passes by
            // value.
            fixed (global::Windows.Win32.UI.WindowsAndMessaging.POINTER_INPUT_TYPE* pointerType_1 = &pointerType)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetPointerType(pointerId, pointerType_1);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerCursorId"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerCursorId(uint pointerId, out uint cursorId)
        {
            // Same single out-value pattern as GetPointerType, with a uint out value pinned in
            // place.
            fixed (uint* cursorId_1 = &cursorId)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetPointerCursorId(pointerId, cursorId_1);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerInfo"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerInfo(uint pointerId, out global::Windows.Win32.UI.Input.Pointer.POINTER_INFO pointerInfo)
        {
            // The POINTER_INFO out struct is written in place through its pinned address, so no
            // copy of the struct is made.
            fixed (global::Windows.Win32.UI.Input.Pointer.POINTER_INFO* pointerInfo_1 = &pointerInfo)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetPointerInfo(pointerId, pointerInfo_1);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerInfoHistory"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerInfoHistory(uint pointerId, ref uint entriesCount, global::Windows.Win32.UI.Input.Pointer.POINTER_INFO* pointerInfo)
        {
            // entriesCount is in-out and pinned. pointerInfo is a caller-owned array pointer
            // passed through, so keeping the array at least as large as the count is left to the
            // caller.
            fixed (uint* entriesCount_1 = &entriesCount)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetPointerInfoHistory(pointerId, entriesCount_1, pointerInfo);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerFrameInfo"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerFrameInfo(uint pointerId, ref uint pointerCount, global::Windows.Win32.UI.Input.Pointer.POINTER_INFO* pointerInfo)
        {
            // Same as GetPointerInfoHistory, but the pinned in-out value is pointerCount.
            fixed (uint* pointerCount_1 = &pointerCount)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetPointerFrameInfo(pointerId, pointerCount_1, pointerInfo);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerFrameInfoHistory"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerFrameInfoHistory(uint pointerId, ref uint entriesCount, ref uint pointerCount, global::Windows.Win32.UI.Input.Pointer.POINTER_INFO* pointerInfo)
        {
            // Two counts are pinned at once. The fixed statements list pointerCount first, but the
            // call passes entriesCount then pointerCount, matching the parameter order. Both are
            // uint*, so swapping them in the call would still compile and exchange the two values.
            fixed (uint* pointerCount_1 = &pointerCount)
            fixed (uint* entriesCount_1 = &entriesCount)
            {
                // pointerInfo is the caller's raw array and passes through untouched, alongside
                // both pinned counts.
                global::Windows.Win32.Foundation.BOOL __result = GetPointerFrameInfoHistory(pointerId, entriesCount_1, pointerCount_1, pointerInfo);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerTouchInfo"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerTouchInfo(uint pointerId, out global::Windows.Win32.UI.Input.Pointer.POINTER_TOUCH_INFO touchInfo)
        {
            // The POINTER_TOUCH_INFO out struct is pinned at the caller's variable and filled in
            // place.
            fixed (global::Windows.Win32.UI.Input.Pointer.POINTER_TOUCH_INFO* touchInfo_1 = &touchInfo)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetPointerTouchInfo(pointerId, touchInfo_1);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerTouchInfoHistory"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerTouchInfoHistory(uint pointerId, ref uint entriesCount, global::Windows.Win32.UI.Input.Pointer.POINTER_TOUCH_INFO* touchInfo)
        {
            // Same in-out count pattern as GetPointerInfoHistory, for POINTER_TOUCH_INFO entries.
            fixed (uint* entriesCount_1 = &entriesCount)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetPointerTouchInfoHistory(pointerId, entriesCount_1, touchInfo);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerFrameTouchInfo"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerFrameTouchInfo(uint pointerId, ref uint pointerCount, global::Windows.Win32.UI.Input.Pointer.POINTER_TOUCH_INFO* touchInfo)
        {
            // Same in-out count pattern as GetPointerFrameInfo, for POINTER_TOUCH_INFO entries.
            fixed (uint* pointerCount_1 = &pointerCount)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetPointerFrameTouchInfo(pointerId, pointerCount_1, touchInfo);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerFrameTouchInfoHistory"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerFrameTouchInfoHistory(uint pointerId, ref uint entriesCount, ref uint pointerCount, global::Windows.Win32.UI.Input.Pointer.POINTER_TOUCH_INFO* touchInfo)
        {
            // As in GetPointerFrameInfoHistory, the pin order is the reverse of the argument
            // order. The call must keep entriesCount before pointerCount.
            fixed (uint* pointerCount_1 = &pointerCount)
            fixed (uint* entriesCount_1 = &entriesCount)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetPointerFrameTouchInfoHistory(pointerId, entriesCount_1, pointerCount_1, touchInfo);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerPenInfo"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerPenInfo(uint pointerId, out global::Windows.Win32.UI.Input.Pointer.POINTER_PEN_INFO penInfo)
        {
            // The POINTER_PEN_INFO out struct is pinned at the caller's variable and filled in
            // place.
            fixed (global::Windows.Win32.UI.Input.Pointer.POINTER_PEN_INFO* penInfo_1 = &penInfo)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetPointerPenInfo(pointerId, penInfo_1);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerPenInfoHistory"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerPenInfoHistory(uint pointerId, ref uint entriesCount, global::Windows.Win32.UI.Input.Pointer.POINTER_PEN_INFO* penInfo)
        {
            // Same in-out count pattern as GetPointerInfoHistory, for POINTER_PEN_INFO entries.
            fixed (uint* entriesCount_1 = &entriesCount)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetPointerPenInfoHistory(pointerId, entriesCount_1, penInfo);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerFramePenInfo"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerFramePenInfo(uint pointerId, ref uint pointerCount, global::Windows.Win32.UI.Input.Pointer.POINTER_PEN_INFO* penInfo)
        {
            // Same in-out count pattern as GetPointerFrameInfo, for POINTER_PEN_INFO entries.
            fixed (uint* pointerCount_1 = &pointerCount)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetPointerFramePenInfo(pointerId, pointerCount_1, penInfo);
                return __result;
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerFramePenInfoHistory"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerFramePenInfoHistory(uint pointerId, ref uint entriesCount, ref uint pointerCount, global::Windows.Win32.UI.Input.Pointer.POINTER_PEN_INFO* penInfo)
        {
            // Pins both counts, with the pin order again the reverse of the argument order. The
            // call passes entriesCount then pointerCount.
            fixed (uint* pointerCount_1 = &pointerCount)
            fixed (uint* entriesCount_1 = &entriesCount)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetPointerFramePenInfoHistory(pointerId, entriesCount_1, pointerCount_1, penInfo);
                return __result;
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="InjectSyntheticPointerInput(global::System.Runtime.InteropServices.SafeHandle, global::Windows.Win32.UI.Controls.POINTER_TYPE_INFO*, uint)" /> is required to ensure the proper lifetime of <paramref name="device" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="InjectSyntheticPointerInput"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL InjectSyntheticPointerInput(global::System.Runtime.InteropServices.SafeHandle device, global::Windows.Win32.UI.Controls.POINTER_TYPE_INFO* pointerInfo, uint count)
        {
            // device is required, and a null wrapper throws before anything is forwarded.
            // pointerInfo and count pass straight through, so the caller owns the array of count
            // entries.
            bool device_addRef = false;
            try
            {
                global::Windows.Win32.UI.Controls.HSYNTHETICPOINTERDEVICE device_2;
                if (device is object)
                {
                    device.DangerousAddRef(ref device_addRef);
                    // The raw value is reinterpreted as HSYNTHETICPOINTERDEVICE. Nothing here
                    // checks what kind of handle the SafeHandle really holds.
                    device_2 = (global::Windows.Win32.UI.Controls.HSYNTHETICPOINTERDEVICE)device.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException("device");
                }

                global::Windows.Win32.Foundation.BOOL __result = InjectSyntheticPointerInput(device_2, pointerInfo, count);
                return __result;
            }
            finally
            {
                // The device reference is dropped after the input call returns, on both normal and
                // exceptional exits.
                if (device_addRef) device.DangerousRelease();
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerDevices"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerDevices(ref uint deviceCount, global::Windows.Win32.UI.Controls.POINTER_DEVICE_INFO* pointerDevices)
        {
            // deviceCount is pinned and updated in place, and pointerDevices is passed through as
            // a raw array pointer.
            fixed (uint* deviceCount_1 = &deviceCount)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetPointerDevices(deviceCount_1, pointerDevices);
                return __result;
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="GetPointerDevice(global::System.Runtime.InteropServices.SafeHandle, out global::Windows.Win32.UI.Controls.POINTER_DEVICE_INFO)" /> is required to ensure the proper lifetime of <paramref name="device" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerDevice"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerDevice(global::System.Runtime.InteropServices.SafeHandle device, out global::Windows.Win32.UI.Controls.POINTER_DEVICE_INFO pointerDevice)
        {
            // The out struct is pinned first, and then the device handle is borrowed inside the
            // pinned block. On a null device the exception leaves the fixed block, and the finally
            // runs with the flag still false.
            bool device_addRef = false;
            try
            {
                fixed (global::Windows.Win32.UI.Controls.POINTER_DEVICE_INFO* pointerDevice_1 = &pointerDevice)
                {
                    global::Windows.Win32.Foundation.HANDLE device_2;
                    if (device is object)
                    {
                        device.DangerousAddRef(ref device_addRef);
                        device_2 = (global::Windows.Win32.Foundation.HANDLE)device.DangerousGetHandle();
                    }
                    else
                    {
                        throw new global::System.ArgumentNullException("device");
                    }

                    // Both the pinned pointerDevice and the borrowed device are live here. The
                    // BOOL is returned unchanged.
                    global::Windows.Win32.Foundation.BOOL __result = GetPointerDevice(device_2, pointerDevice_1);
                    return __result;
                }
            }
            finally
            {
                if (device_addRef) device.DangerousRelease();
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="GetPointerDeviceProperties(global::System.Runtime.InteropServices.SafeHandle, ref uint, global::Windows.Win32.UI.Controls.POINTER_DEVICE_PROPERTY*)" /> is required to ensure the proper lifetime of <paramref name="device" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerDeviceProperties"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerDeviceProperties(global::System.Runtime.InteropServices.SafeHandle device, ref uint propertyCount, global::Windows.Win32.UI.Controls.POINTER_DEVICE_PROPERTY* pointerProperties)
        {
            // Same order as GetPointerDevice: pin propertyCount, then borrow device. The callee
            // can update propertyCount in place.
            bool device_addRef = false;
            try
            {
                fixed (uint* propertyCount_1 = &propertyCount)
                {
                    global::Windows.Win32.Foundation.HANDLE device_2;
                    if (device is object)
                    {
                        device.DangerousAddRef(ref device_addRef);
                        device_2 = (global::Windows.Win32.Foundation.HANDLE)device.DangerousGetHandle();
                    }
                    else
                    {
                        throw new global::System.ArgumentNullException("device");
                    }

                    // pointerProperties is a caller-owned array pointer passed through beside the
                    // pinned count.
                    global::Windows.Win32.Foundation.BOOL __result = GetPointerDeviceProperties(device_2, propertyCount_1, pointerProperties);
                    return __result;
                }
            }
            finally
            {
                if (device_addRef) device.DangerousRelease();
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="GetPointerDeviceRects(global::System.Runtime.InteropServices.SafeHandle, out global::Windows.Win32.Foundation.RECT, out global::Windows.Win32.Foundation.RECT)" /> is required to ensure the proper lifetime of <paramref name="device" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerDeviceRects"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerDeviceRects(global::System.Runtime.InteropServices.SafeHandle device, out global::Windows.Win32.Foundation.RECT pointerDeviceRect, out global::Windows.Win32.Foundation.RECT displayRect)
        {
            // Two out RECTs are pinned. The declaration order, with displayRect first, differs
            // from the argument order, which passes pointerDeviceRect then displayRect. Both are
            // RECT*, so swapping them in the call would compile and exchange the results.
            bool device_addRef = false;
            try
            {
                fixed (global::Windows.Win32.Foundation.RECT* displayRect_1 = &displayRect)
                fixed (global::Windows.Win32.Foundation.RECT* pointerDeviceRect_1 = &pointerDeviceRect)
                {
                    global::Windows.Win32.Foundation.HANDLE device_2;
                    if (device is object)
                    {
                        device.DangerousAddRef(ref device_addRef);
                        device_2 = (global::Windows.Win32.Foundation.HANDLE)device.DangerousGetHandle();
                    }
                    else
                    {
                        throw new global::System.ArgumentNullException("device");
                    }

                    // Both RECTs are written in place through their pins, while the device
                    // reference keeps the handle open.
                    global::Windows.Win32.Foundation.BOOL __result = GetPointerDeviceRects(device_2, pointerDeviceRect_1, displayRect_1);
                    return __result;
                }
            }
            finally
            {
                if (device_addRef) device.DangerousRelease();
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="GetPointerDeviceCursors(global::System.Runtime.InteropServices.SafeHandle, ref uint, global::Windows.Win32.UI.Controls.POINTER_DEVICE_CURSOR_INFO*)" /> is required to ensure the proper lifetime of <paramref name="device" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetPointerDeviceCursors"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPointerDeviceCursors(global::System.Runtime.InteropServices.SafeHandle device, ref uint cursorCount, global::Windows.Win32.UI.Controls.POINTER_DEVICE_CURSOR_INFO* deviceCursors)
        {
            // cursorCount is in-out and pinned, device is required and borrowed, and deviceCursors
            // is a caller-owned array passed through.
            bool device_addRef = false;
            try
            {
                fixed (uint* cursorCount_1 = &cursorCount)
                {
                    global::Windows.Win32.Foundation.HANDLE device_2;
                    if (device is object)
                    {
                        device.DangerousAddRef(ref device_addRef);
                        device_2 = (global::Windows.Win32.Foundation.HANDLE)device.DangerousGetHandle();
                    }
                    else
                    {
                        throw new global::System.ArgumentNullException("device");
                    }

                    global::Windows.Win32.Foundation.BOOL __result = GetPointerDeviceCursors(device_2, cursorCount_1, deviceCursors);
                    return __result;
                }
            }
            finally
            {
                if (device_addRef) device.DangerousRelease();
            }
        }

        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetRawPointerDeviceData"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetRawPointerDeviceData(uint pointerId, uint historyCount, uint propertiesCount, global::Windows.Win32.UI.Controls.POINTER_DEVICE_PROPERTY* pProperties, out int pValues)
        {
            // Only pValues is pinned, as the address of the caller's one int. pProperties is
            // passed through, and both counts go by value.
            fixed (int* pValues_1 = &pValues)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetRawPointerDeviceData(pointerId, historyCount, propertiesCount, pProperties, pValues_1);
                return __result;
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="GetTouchInputInfo(global::System.Runtime.InteropServices.SafeHandle, uint, global::Windows.Win32.UI.Input.Touch.TOUCHINPUT*, int)" /> is required to ensure the proper lifetime of <paramref name="hTouchInput" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetTouchInputInfo"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetTouchInputInfo(global::System.Runtime.InteropServices.SafeHandle hTouchInput, uint cInputs, global::Windows.Win32.UI.Input.Touch.TOUCHINPUT* pInputs, int cbSize)
        {
            // hTouchInput is required and borrowed. pInputs is a raw array of cInputs entries, and
            // cbSize passes by value, so the caller provides both the buffer and the element size.
            bool hTouchInput_addRef = false;
            try
            {
                global::Windows.Win32.UI.Input.Touch.HTOUCHINPUT hTouchInput_2;
                if (hTouchInput is object)
                {
                    hTouchInput.DangerousAddRef(ref hTouchInput_addRef);
                    hTouchInput_2 = (global::Windows.Win32.UI.Input.Touch.HTOUCHINPUT)hTouchInput.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException("hTouchInput");
                }

                // The forwarded arguments keep their parameter order, with the borrowed handle
                // first.
                global::Windows.Win32.Foundation.BOOL __result = GetTouchInputInfo(hTouchInput_2, cInputs, pInputs, cbSize);
                return __result;
            }
            finally
            {
                if (hTouchInput_addRef) hTouchInput.DangerousRelease();
            }
        }

        /// <summary>
        /// A <see langword="using" /> with <see cref="GetGestureInfo(global::System.Runtime.InteropServices.SafeHandle, out global::Windows.Win32.UI.Input.Touch.GESTUREINFO)" /> is required to ensure the proper lifetime of <paramref name="hGestureInfo" />.
        /// </summary>
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="GetGestureInfo"]/*' />
        public static unsafe global::Windows.Win32.Foundation.BOOL GetGestureInfo(global::System.Runtime.InteropServices.SafeHandle hGestureInfo, out global::Windows.Win32.UI.Input.Touch.GESTUREINFO pGestureInfo)
        {
            // The out GESTUREINFO is pinned first, and then hGestureInfo is borrowed. The pin and
            // the reference both cover the call, and the reference is dropped last in the finally
            // block.
            bool hGestureInfo_addRef = false;
            try
            {
                fixed (global::Windows.Win32.UI.Input.Touch.GESTUREINFO* pGestureInfo_1 = &pGestureInfo)
                {
                    global::Windows.Win32.UI.Input.Touch.HGESTUREINFO hGestureInfo_2;
                    if (hGestureInfo is object)
                    {
                        hGestureInfo.DangerousAddRef(ref hGestureInfo_addRef);
                        hGestureInfo_2 = (global::Windows.Win32.UI.Input.Touch.HGESTUREINFO)hGestureInfo.DangerousGetHandle();
                    }
                    else
                    {
                        throw new global::System.ArgumentNullException("hGestureInfo");
                    }

                    // The callee writes GESTUREINFO in place through the pin while the gesture
                    // handle is held open.
                    global::Windows.Win32.Foundation.BOOL __result = GetGestureInfo(hGestureInfo_2, pGestureInfo_1);
                    return __result;
                }
            }
            finally
            {
                // Final step of each borrowing method in this class: drop the one reference taken,
                // if any.
                if (hGestureInfo_addRef) hGestureInfo.DangerousRelease();
            }
        }
    }
}
