/*
 * Wraps Win32 cursor, icon, image, dialog, window-information, display-configuration and painting
 * calls in overloads that take managed strings, SafeHandles and ref, in or out structs in place of
 * raw pointers and handle values. Each overload pins the string or struct arguments it has with
 * fixed. It turns every SafeHandle argument into its native value while holding a DangerousAddRef
 * reference, forwards to the native overload, and releases the reference in a finally block. Calls
 * that create a cursor, icon or image return the native result wrapped in an owning SafeHandle;
 * window, DC and BOOL results come back raw. The overloads share no state, and none depends on
 * another having run first.
 */
namespace Windows.Win32
{
    public static partial class PInvoke
    {
        /// <inheritdoc cref="LoadCursorFromFile(PCWSTR)"/>
        public static unsafe DestroyCursorSafeHandle LoadCursorFromFile(string lpFileName)
        {
            // fixed pins the string and yields a pointer to its first character, which stays valid
            // only inside this block. .NET strings are stored with a trailing null character, so
            // the native side can read the pointer as a C wide string. A null string gives a null
            // pointer, which is passed on unchanged.
            fixed (char* pinnedlpFileName = lpFileName)
            {
                // Forwards the pinned pointer to the native overload named in the inheritdoc; the
                // raw cursor handle it returns has no owner yet.
                Windows.Win32.UI.WindowsAndMessaging.HCURSOR __result = LoadCursorFromFile(pinnedlpFileName);
                // The true argument makes the wrapper own the handle, so disposing or finalizing
                // it destroys the cursor. No failure check happens here, so a failed load still
                // yields a wrapper, and callers must check it before use.
                return new DestroyCursorSafeHandle((nint)__result, true);
            }
        }

        /// <inheritdoc cref="CreateCursor(HINSTANCE, int, int, int, int, void*, void*)"/>
        public static unsafe DestroyCursorSafeHandle CreateCursor(global::System.Runtime.InteropServices.SafeHandle hInst, int xHotSpot, int yHotSpot, int nWidth, int nHeight, void* pvANDPlane, void* pvXORPlane)
        {
            // Records whether DangerousAddRef really took a reference. It starts false, so if
            // hInst is null, or if DangerousAddRef throws because the handle is already closed,
            // the finally block releases nothing and the count stays balanced.
            bool hInstAddRef = false;
            try
            {
                // This default is overwritten on both branches below; it only gives the local a
                // definite value.
                global::Windows.Win32.Foundation.HINSTANCE __local_hInst = default;
                // hInst is optional here: a null SafeHandle becomes a zero HINSTANCE instead of an
                // exception.
                if (hInst is not null)
                {
                    // Holding a reference keeps another thread from closing hInst between reading
                    // its value and the native call returning. The flag is set to true only once
                    // the reference is taken.
                    hInst.DangerousAddRef(ref hInstAddRef);
                    // The raw value read here is safe to use only while the reference from the
                    // previous line is held, which is until the finally block runs.
                    __local_hInst = (Windows.Win32.Foundation.HINSTANCE)hInst.DangerousGetHandle();
                }
                else __local_hInst = new global::Windows.Win32.Foundation.HINSTANCE(default);
                // The plane pointers go through untouched; the caller must keep that memory alive
                // and fixed for the duration of the call.
                Windows.Win32.UI.WindowsAndMessaging.HCURSOR __result = CreateCursor(__local_hInst, xHotSpot, yHotSpot, nWidth, nHeight, pvANDPlane, pvXORPlane);
                // As with the other creators, the new cursor handle is owned by the returned
                // wrapper whether or not the native call succeeded.
                return new DestroyCursorSafeHandle((nint)__result, true);
            }
            finally
            {
                // Runs even when the native call or the wrapping throws, so every reference taken
                // above is given back exactly once.
                if (hInstAddRef)
                    hInst.DangerousRelease();
            }
        }

        /// <inheritdoc cref="SetSystemCursor(HCURSOR, SYSTEM_CURSOR_ID)"/>
        public static Windows.Win32.Foundation.BOOL SetSystemCursor(global::System.Runtime.InteropServices.SafeHandle hcur, Windows.Win32.UI.WindowsAndMessaging.SYSTEM_CURSOR_ID id)
        {
            // Same reference-tracking flag as the other handle-taking overloads; it stays false
            // when hcur is null because the exception is thrown before any AddRef.
            bool hcurAddRef = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR __local_hcur = default;
                // Unlike the optional instance handles, hcur is required: a null SafeHandle throws
                // ArgumentNullException before any native call is made.
                if (hcur is not null)
                {
                    // The reference pins hcur's lifetime only for this call; hcur's SafeHandle
                    // still owns the handle afterwards.
                    hcur.DangerousAddRef(ref hcurAddRef);
                    __local_hcur = (Windows.Win32.UI.WindowsAndMessaging.HCURSOR)hcur.DangerousGetHandle();
                }
                else throw new global::System.ArgumentNullException("hcur");
                // The native BOOL comes back as-is; failure is reported through it, not through an
                // exception.
                Windows.Win32.Foundation.BOOL __result = SetSystemCursor(__local_hcur, id);
                return __result;
            }
            finally
            {
                // Balances the AddRef above; skipped when the null check threw, because the flag
                // never became true.
                if (hcurAddRef)
                    hcur.DangerousRelease();
            }
        }

        /// <inheritdoc cref="LoadIcon(HINSTANCE, PCWSTR)"/>
        public static unsafe DestroyIconSafeHandle LoadIcon(global::System.Runtime.InteropServices.SafeHandle hInstance, string lpIconName)
        {
            // The try block encloses the fixed block, so the pin is released before the finally
            // block drops the handle reference.
            bool hInstanceAddRef = false;
            try
            {
                // A null lpIconName pins to a null pointer, which reaches the native call
                // unchanged.
                fixed (char* pinnedlpIconName = lpIconName)
                {
                    global::Windows.Win32.Foundation.HINSTANCE __local_hInstance = default;
                    // A null hInstance is mapped to a zero HINSTANCE rather than rejected.
                    if (hInstance is not null)
                    {
                        hInstance.DangerousAddRef(ref hInstanceAddRef);
                        __local_hInstance = (Windows.Win32.Foundation.HINSTANCE)hInstance.DangerousGetHandle();
                    }
                    else __local_hInstance = new global::Windows.Win32.Foundation.HINSTANCE(default);
                    // Both the pinned name and the referenced instance handle are valid only for
                    // the length of this call.
                    Windows.Win32.UI.WindowsAndMessaging.HICON __result = LoadIcon(__local_hInstance, pinnedlpIconName);
                    // The icon handle is wrapped with ownership, so disposing the returned wrapper
                    // destroys it.
                    return new DestroyIconSafeHandle((nint)__result, true);
                }
            }
            finally
            {
                // Releases the instance handle reference whether the native call returned or
                // threw.
                if (hInstanceAddRef)
                    hInstance.DangerousRelease();
            }
        }

        /// <inheritdoc cref="PrivateExtractIcons(PCWSTR, int, int, int, HICON*, uint*, uint, uint)"/>
        public static unsafe uint PrivateExtractIcons(string szFileName, int nIconIndex, int cxIcon, int cyIcon, out DestroyIconSafeHandle phicon, uint* piconid, uint nIcons, uint flags)
        {
            // The file name is pinned for the call; a null name becomes a null pointer.
            fixed (char* pinnedszFileName = szFileName)
            {
                // The native call writes the icon handle into this stack local through its
                // address; it is copied into the out parameter afterwards.
                Windows.Win32.UI.WindowsAndMessaging.HICON __phicon_native;
                // piconid is a raw pointer passed straight through, so the caller owns that buffer
                // and must keep it valid during the call.
                uint __result = PrivateExtractIcons(pinnedszFileName, nIconIndex, cxIcon, cyIcon, &__phicon_native, piconid, nIcons, flags);
                // The out parameter is assigned on every path that returns, and the new wrapper
                // owns whatever value the native call left in the local. The uint result should be
                // checked before the handle is trusted.
                phicon = new DestroyIconSafeHandle((nint)__phicon_native, true);
                return __result;
            }
        }

        /// <inheritdoc cref="CreateIcon(HINSTANCE, int, int, byte, byte, byte*, byte*)"/>
        public static unsafe DestroyIconSafeHandle CreateIcon(global::System.Runtime.InteropServices.SafeHandle hInstance, int nWidth, int nHeight, byte cPlanes, byte cBitsPixel, byte* lpbANDbits, byte* lpbXORbits)
        {
            // Same tracking flag as the other overloads; false means nothing is released in
            // finally.
            bool hInstanceAddRef = false;
            try
            {
                global::Windows.Win32.Foundation.HINSTANCE __local_hInstance = default;
                // A null hInstance is passed as a zero HINSTANCE instead of throwing.
                if (hInstance is not null)
                {
                    hInstance.DangerousAddRef(ref hInstanceAddRef);
                    __local_hInstance = (Windows.Win32.Foundation.HINSTANCE)hInstance.DangerousGetHandle();
                }
                else __local_hInstance = new global::Windows.Win32.Foundation.HINSTANCE(default);
                // The AND and XOR bit pointers are not pinned here; the caller must keep that
                // memory fixed and sized to match the width, height, planes and bits-per-pixel
                // values.
                Windows.Win32.UI.WindowsAndMessaging.HICON __result = CreateIcon(__local_hInstance, nWidth, nHeight, cPlanes, cBitsPixel, lpbANDbits, lpbXORbits);
                // The created icon is owned by the returned wrapper.
                return new DestroyIconSafeHandle((nint)__result, true);
            }
            finally
            {
                // Gives back the instance handle reference taken above.
                if (hInstanceAddRef)
                    hInstance.DangerousRelease();
            }
        }

        /// <inheritdoc cref="LookupIconIdFromDirectory(BYTE*, BOOL)"/>
        public static unsafe int LookupIconIdFromDirectory(in byte presbits, Windows.Win32.Foundation.BOOL fIcon)
        {
            // Taking the address of the in byte pins the object that holds it. A call such as
            // LookupIconIdFromDirectory(in data[0], true) therefore pins the whole array, and the
            // native code can read the resource bytes that follow the first one.
            fixed (byte* pinnedpresbits = &presbits)
            {
                // The integer result is returned unchanged; the pin ends when the block exits.
                int __result = LookupIconIdFromDirectory(pinnedpresbits, fIcon);
                return __result;
            }
        }

        /// <inheritdoc cref="LookupIconIdFromDirectoryEx(BYTE*, BOOL, int, int, IMAGE_FLAGS)"/>
        public static unsafe int LookupIconIdFromDirectoryEx(in byte presbits, Windows.Win32.Foundation.BOOL fIcon, int cxDesired, int cyDesired, Windows.Win32.UI.WindowsAndMessaging.IMAGE_FLAGS Flags)
        {
            // Pins the caller's byte the same way as LookupIconIdFromDirectory, so passing the
            // first element of a buffer exposes the whole buffer. The desired size and flags go
            // through unchanged.
            fixed (byte* pinnedpresbits = &presbits)
            {
                int __result = LookupIconIdFromDirectoryEx(pinnedpresbits, fIcon, cxDesired, cyDesired, Flags);
                return __result;
            }
        }

        /// <inheritdoc cref="CreateIconFromResource(BYTE*, uint, BOOL, uint)"/>
        public static unsafe DestroyIconSafeHandle CreateIconFromResource_SafeHandle(byte* presbits, uint dwResSize, Windows.Win32.Foundation.BOOL fIcon, uint dwVer)
        {
            // The parameters match the native overload exactly, and C# cannot overload on return
            // type alone, so this wrapper carries the _SafeHandle suffix. presbits is not pinned
            // here, so the caller must keep that memory fixed and at least dwResSize bytes long.
            Windows.Win32.UI.WindowsAndMessaging.HICON __result = CreateIconFromResource(presbits, dwResSize, fIcon, dwVer);
            // The only change from the native call is that the HICON is wrapped with ownership.
            return new DestroyIconSafeHandle((nint)__result, true);
        }

        /// <inheritdoc cref="CreateIconFromResourceEx(BYTE*, uint, BOOL, uint, int, int, IMAGE_FLAGS)"/>
        public static unsafe DestroyIconSafeHandle CreateIconFromResourceEx_SafeHandle(byte* presbits, uint dwResSize, Windows.Win32.Foundation.BOOL fIcon, uint dwVer, int cxDesired, int cyDesired, Windows.Win32.UI.WindowsAndMessaging.IMAGE_FLAGS Flags)
        {
            // Same reason for the suffix as CreateIconFromResource_SafeHandle: the parameter list
            // is identical to the native overload's.
            Windows.Win32.UI.WindowsAndMessaging.HICON __result = CreateIconFromResourceEx(presbits, dwResSize, fIcon, dwVer, cxDesired, cyDesired, Flags);
            // Wraps the created icon with ownership, whether or not creation succeeded.
            return new DestroyIconSafeHandle((nint)__result, true);
        }

        /// <inheritdoc cref="LoadImage(HINSTANCE, PCWSTR, GDI_IMAGE_TYPE, int, int, IMAGE_FLAGS)"/>
        public static unsafe Microsoft.Win32.SafeHandles.SafeFileHandle LoadImage(global::System.Runtime.InteropServices.SafeHandle hInst, string name, Windows.Win32.UI.WindowsAndMessaging.GDI_IMAGE_TYPE type, int cx, int cy, Windows.Win32.UI.WindowsAndMessaging.IMAGE_FLAGS fuLoad)
        {
            // Tracks the reference on hInst so the finally block releases it only if it was taken.
            bool hInstAddRef = false;
            try
            {
                // The name is pinned for the call; a null name becomes a null pointer.
                fixed (char* pinnedname = name)
                {
                    global::Windows.Win32.Foundation.HINSTANCE __local_hInst = default;
                    // A null hInst becomes a zero HINSTANCE.
                    if (hInst is not null)
                    {
                        hInst.DangerousAddRef(ref hInstAddRef);
                        __local_hInst = (Windows.Win32.Foundation.HINSTANCE)hInst.DangerousGetHandle();
                    }
                    else __local_hInst = new global::Windows.Win32.Foundation.HINSTANCE(default);
                    // The result is a generic HANDLE because the image type is chosen at run time
                    // by the type argument.
                    Windows.Win32.Foundation.HANDLE __result = LoadImage(__local_hInst, pinnedname, type, cx, cy, fuLoad);
                    // The handle is wrapped in an owning SafeFileHandle, which derives from
                    // SafeHandleZeroOrMinusOneIsInvalid. A zero result therefore reports IsInvalid
                    // as true.
                    return new Microsoft.Win32.SafeHandles.SafeFileHandle((nint)__result, true);
                }
            }
            finally
            {
                // Balances the AddRef on hInst.
                if (hInstAddRef)
                    hInst.DangerousRelease();
            }
        }

        /// <inheritdoc cref="CopyImage(HANDLE, GDI_IMAGE_TYPE, int, int, IMAGE_FLAGS)"/>
        public static Microsoft.Win32.SafeHandles.SafeFileHandle CopyImage(global::System.Runtime.InteropServices.SafeHandle h, Windows.Win32.UI.WindowsAndMessaging.GDI_IMAGE_TYPE type, int cx, int cy, Windows.Win32.UI.WindowsAndMessaging.IMAGE_FLAGS flags)
        {
            // The flag stays false if h is null, because the throw comes before any AddRef.
            bool hAddRef = false;
            try
            {
                global::Windows.Win32.Foundation.HANDLE __local_h = default;
                // The source image handle is required: a null h throws ArgumentNullException.
                if (h is not null)
                {
                    h.DangerousAddRef(ref hAddRef);
                    __local_h = (Windows.Win32.Foundation.HANDLE)h.DangerousGetHandle();
                }
                else throw new global::System.ArgumentNullException("h");
                // h stays owned by the caller's SafeHandle; the result is a separate handle.
                Windows.Win32.Foundation.HANDLE __result = CopyImage(__local_h, type, cx, cy, flags);
                // The copy is wrapped in its own owning SafeFileHandle, independent of h's
                // wrapper.
                return new Microsoft.Win32.SafeHandles.SafeFileHandle((nint)__result, true);
            }
            finally
            {
                // Releases only the reference on h; the returned copy is not affected.
                if (hAddRef)
                    h.DangerousRelease();
            }
        }

        /// <inheritdoc cref="DrawIconEx(HDC, int, int, HICON, int, int, uint, HBRUSH, DI_FLAGS)"/>
        public static Windows.Win32.Foundation.BOOL DrawIconEx(Windows.Win32.Graphics.Gdi.HDC hdc, int xLeft, int yTop, global::System.Runtime.InteropServices.SafeHandle hIcon, int cxWidth, int cyWidth, uint istepIfAniCur, global::System.Runtime.InteropServices.SafeHandle hbrFlickerFreeDraw, Windows.Win32.UI.WindowsAndMessaging.DI_FLAGS diFlags)
        {
            // Each handle argument has its own flag, so partial failure is undone precisely.
            bool hIconAddRef = false;
            // If hIcon's AddRef succeeds and this brush's AddRef then throws, only hIcon is
            // released in finally.
            bool hbrFlickerFreeDrawAddRef = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HICON __local_hIcon = default;
                // hIcon is required; a null value throws before the brush is looked at.
                if (hIcon is not null)
                {
                    hIcon.DangerousAddRef(ref hIconAddRef);
                    __local_hIcon = (Windows.Win32.UI.WindowsAndMessaging.HICON)hIcon.DangerousGetHandle();
                }
                else throw new global::System.ArgumentNullException("hIcon");
                global::Windows.Win32.Graphics.Gdi.HBRUSH __local_hbrFlickerFreeDraw = default;
                // The flicker-free brush is optional: null becomes a zero HBRUSH.
                if (hbrFlickerFreeDraw is not null)
                {
                    hbrFlickerFreeDraw.DangerousAddRef(ref hbrFlickerFreeDrawAddRef);
                    __local_hbrFlickerFreeDraw = (Windows.Win32.Graphics.Gdi.HBRUSH)hbrFlickerFreeDraw.DangerousGetHandle();
                }
                else __local_hbrFlickerFreeDraw = new global::Windows.Win32.Graphics.Gdi.HBRUSH(default);
                // hdc is a plain HDC value, not a SafeHandle, so no reference is taken on it and
                // the caller must keep the DC valid.
                Windows.Win32.Foundation.BOOL __result = DrawIconEx(hdc, xLeft, yTop, __local_hIcon, cxWidth, cyWidth, istepIfAniCur, __local_hbrFlickerFreeDraw, diFlags);
                return __result;
            }
            finally
            {
                // The two releases are independent checks, so each handle gives back exactly the
                // reference it took.
                if (hIconAddRef)
                    hIcon.DangerousRelease();
                if (hbrFlickerFreeDrawAddRef)
                    hbrFlickerFreeDraw.DangerousRelease();
            }
        }

        /// <inheritdoc cref="CreateIconIndirect(ICONINFO*)"/>
        public static unsafe DestroyIconSafeHandle CreateIconIndirect(in Windows.Win32.UI.WindowsAndMessaging.ICONINFO piconinfo)
        {
            // The in struct is pinned where it lives, so the native call reads the caller's
            // ICONINFO directly, without a copy.
            fixed (Windows.Win32.UI.WindowsAndMessaging.ICONINFO* pinnedpiconinfo = &piconinfo)
            {
                Windows.Win32.UI.WindowsAndMessaging.HICON __result = CreateIconIndirect(pinnedpiconinfo);
                // The new icon is owned by the returned wrapper.
                return new DestroyIconSafeHandle((nint)__result, true);
            }
        }

        /// <inheritdoc cref="CopyIcon(HICON)"/>
        public static DestroyIconSafeHandle CopyIcon(global::System.Runtime.InteropServices.SafeHandle hIcon)
        {
            // The flag stays false when hIcon is null, since the throw comes first.
            bool hIconAddRef = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HICON __local_hIcon = default;
                // The source icon is required; null throws ArgumentNullException.
                if (hIcon is not null)
                {
                    hIcon.DangerousAddRef(ref hIconAddRef);
                    __local_hIcon = (Windows.Win32.UI.WindowsAndMessaging.HICON)hIcon.DangerousGetHandle();
                }
                else throw new global::System.ArgumentNullException("hIcon");
                // Called while hIcon's reference is held, so the source cannot be closed mid-copy.
                Windows.Win32.UI.WindowsAndMessaging.HICON __result = CopyIcon(__local_hIcon);
                // The returned wrapper is a separate SafeHandle from hIcon; disposing one does not
                // change the other's reference count.
                return new DestroyIconSafeHandle((nint)__result, true);
            }
            finally
            {
                if (hIconAddRef)
                    hIcon.DangerousRelease();
            }
        }

        /// <inheritdoc cref="GetIconInfo(HICON, ICONINFO*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL GetIconInfo(global::System.Runtime.InteropServices.SafeHandle hIcon, out Windows.Win32.UI.WindowsAndMessaging.ICONINFO piconinfo)
        {
            // Same reference-tracking flag as the other overloads.
            bool hIconAddRef = false;
            try
            {
                // Pins the caller's out struct so the native call fills it in place. The pin is
                // released before the finally block drops the icon reference.
                fixed (Windows.Win32.UI.WindowsAndMessaging.ICONINFO* pinnedpiconinfo = &piconinfo)
                {
                    global::Windows.Win32.UI.WindowsAndMessaging.HICON __local_hIcon = default;
                    // The icon handle is required here; null throws.
                    if (hIcon is not null)
                    {
                        hIcon.DangerousAddRef(ref hIconAddRef);
                        __local_hIcon = (Windows.Win32.UI.WindowsAndMessaging.HICON)hIcon.DangerousGetHandle();
                    }
                    else throw new global::System.ArgumentNullException("hIcon");
                    // The result says whether the struct was filled; on failure its contents
                    // should not be relied on.
                    Windows.Win32.Foundation.BOOL __result = GetIconInfo(__local_hIcon, pinnedpiconinfo);
                    return __result;
                }
            }
            finally
            {
                // Balances the AddRef on hIcon.
                if (hIconAddRef)
                    hIcon.DangerousRelease();
            }
        }

        /// <inheritdoc cref="GetIconInfoEx(HICON, ICONINFOEXW*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL GetIconInfoEx(global::System.Runtime.InteropServices.SafeHandle hicon, ref Windows.Win32.UI.WindowsAndMessaging.ICONINFOEXW piconinfo)
        {
            // Tracks whether a reference on hicon was taken.
            bool hiconAddRef = false;
            try
            {
                // Passed by ref rather than out, so the values the caller set beforehand, such as
                // the struct's size field, reach the native call. The results are written into the
                // same variable.
                fixed (Windows.Win32.UI.WindowsAndMessaging.ICONINFOEXW* pinnedpiconinfo = &piconinfo)
                {
                    global::Windows.Win32.UI.WindowsAndMessaging.HICON __local_hicon = default;
                    // hicon is required; null throws ArgumentNullException.
                    if (hicon is not null)
                    {
                        hicon.DangerousAddRef(ref hiconAddRef);
                        __local_hicon = (Windows.Win32.UI.WindowsAndMessaging.HICON)hicon.DangerousGetHandle();
                    }
                    else throw new global::System.ArgumentNullException("hicon");
                    Windows.Win32.Foundation.BOOL __result = GetIconInfoEx(__local_hicon, pinnedpiconinfo);
                    return __result;
                }
            }
            finally
            {
                // Releases the reference taken on hicon.
                if (hiconAddRef)
                    hicon.DangerousRelease();
            }
        }

        /// <inheritdoc cref="IsDialogMessage(HWND, MSG*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL IsDialogMessage(Windows.Win32.Foundation.HWND hDlg, in Windows.Win32.UI.WindowsAndMessaging.MSG lpMsg)
        {
            // The MSG is read in place through the pinned address; the pointer is valid only
            // during the call.
            fixed (Windows.Win32.UI.WindowsAndMessaging.MSG* pinnedlpMsg = &lpMsg)
            {
                Windows.Win32.Foundation.BOOL __result = IsDialogMessage(hDlg, pinnedlpMsg);
                return __result;
            }
        }

        /// <inheritdoc cref="MapDialogRect(HWND, RECT*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL MapDialogRect(Windows.Win32.Foundation.HWND hDlg, ref Windows.Win32.Foundation.RECT lpRect)
        {
            // The pointer refers to the caller's own RECT, so the native call rewrites it in place
            // and no copy-back step is needed.
            fixed (Windows.Win32.Foundation.RECT* pinnedlpRect = &lpRect)
            {
                Windows.Win32.Foundation.BOOL __result = MapDialogRect(hDlg, pinnedlpRect);
                return __result;
            }
        }

        /// <inheritdoc cref="GetScrollInfo(HWND, SCROLLBAR_CONSTANTS, SCROLLINFO*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL GetScrollInfo(Windows.Win32.Foundation.HWND hwnd, Windows.Win32.UI.WindowsAndMessaging.SCROLLBAR_CONSTANTS nBar, ref Windows.Win32.UI.WindowsAndMessaging.SCROLLINFO lpsi)
        {
            // The ref struct is both read and written: fields the caller set going in steer the
            // call, and the results land in the same variable.
            fixed (Windows.Win32.UI.WindowsAndMessaging.SCROLLINFO* pinnedlpsi = &lpsi)
            {
                Windows.Win32.Foundation.BOOL __result = GetScrollInfo(hwnd, nBar, pinnedlpsi);
                return __result;
            }
        }

        /// <inheritdoc cref="TranslateMDISysAccel(HWND, MSG*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL TranslateMDISysAccel(Windows.Win32.Foundation.HWND hWndClient, in Windows.Win32.UI.WindowsAndMessaging.MSG lpMsg)
        {
            // Pins the caller's MSG for the length of the call; no handle references are involved
            // because both arguments are plain values.
            fixed (Windows.Win32.UI.WindowsAndMessaging.MSG* pinnedlpMsg = &lpMsg)
            {
                Windows.Win32.Foundation.BOOL __result = TranslateMDISysAccel(hWndClient, pinnedlpMsg);
                return __result;
            }
        }

        /// <inheritdoc cref="CreateMDIWindow(PCWSTR, PCWSTR, WINDOW_STYLE, int, int, int, int, HWND, HINSTANCE, LPARAM)"/>
        public static unsafe Windows.Win32.Foundation.HWND CreateMDIWindow(string lpClassName, string lpWindowName, Windows.Win32.UI.WindowsAndMessaging.WINDOW_STYLE dwStyle, int X, int Y, int nWidth, int nHeight, Windows.Win32.Foundation.HWND hWndParent, global::System.Runtime.InteropServices.SafeHandle hInstance, Windows.Win32.Foundation.LPARAM lParam)
        {
            // Only hInstance is a SafeHandle here; hWndParent is a plain HWND, so no reference is
            // taken on it.
            bool hInstanceAddRef = false;
            try
            {
                // The two strings are pinned in nested fixed statements. Pinning order does not
                // matter, because the pointers are passed to the native call in class-then-window
                // order. Either string may be null and then becomes a null pointer.
                fixed (char* pinnedlpWindowName = lpWindowName)
                    fixed (char* pinnedlpClassName = lpClassName)
                    {
                        global::Windows.Win32.Foundation.HINSTANCE __local_hInstance = default;
                        // A null hInstance becomes a zero HINSTANCE.
                        if (hInstance is not null)
                        {
                            hInstance.DangerousAddRef(ref hInstanceAddRef);
                            __local_hInstance = (Windows.Win32.Foundation.HINSTANCE)hInstance.DangerousGetHandle();
                        }
                        else __local_hInstance = new global::Windows.Win32.Foundation.HINSTANCE(default);
                        // Every pointer and the instance handle stay valid until this call
                        // returns.
                        Windows.Win32.Foundation.HWND __result = CreateMDIWindow(pinnedlpClassName, pinnedlpWindowName, dwStyle, X, Y, nWidth, nHeight, hWndParent, __local_hInstance, lParam);
                        // The window handle is returned raw; no wrapper takes ownership of it.
                        return __result;
                    }
            }
            finally
            {
                // Releases the instance handle reference, even if creation threw.
                if (hInstanceAddRef)
                    hInstance.DangerousRelease();
            }
        }

        /// <inheritdoc cref="GetGUIThreadInfo(uint, GUITHREADINFO*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL GetGUIThreadInfo(uint idThread, ref Windows.Win32.UI.WindowsAndMessaging.GUITHREADINFO pgui)
        {
            // ref lets the caller set fields such as the size member before the call and read the
            // filled-in struct afterwards.
            fixed (Windows.Win32.UI.WindowsAndMessaging.GUITHREADINFO* pinnedpgui = &pgui)
            {
                Windows.Win32.Foundation.BOOL __result = GetGUIThreadInfo(idThread, pinnedpgui);
                return __result;
            }
        }

        /// <inheritdoc cref="GetCursorInfo(CURSORINFO*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL GetCursorInfo(ref Windows.Win32.UI.WindowsAndMessaging.CURSORINFO pci)
        {
            // Same in-place ref pattern: the native call reads and writes the caller's CURSORINFO
            // directly.
            fixed (Windows.Win32.UI.WindowsAndMessaging.CURSORINFO* pinnedpci = &pci)
            {
                Windows.Win32.Foundation.BOOL __result = GetCursorInfo(pinnedpci);
                return __result;
            }
        }

        /// <inheritdoc cref="GetWindowInfo(HWND, WINDOWINFO*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL GetWindowInfo(Windows.Win32.Foundation.HWND hwnd, ref Windows.Win32.UI.WindowsAndMessaging.WINDOWINFO pwi)
        {
            // The caller's WINDOWINFO is filled through its pinned address.
            fixed (Windows.Win32.UI.WindowsAndMessaging.WINDOWINFO* pinnedpwi = &pwi)
            {
                Windows.Win32.Foundation.BOOL __result = GetWindowInfo(hwnd, pinnedpwi);
                return __result;
            }
        }

        /// <inheritdoc cref="GetTitleBarInfo(HWND, TITLEBARINFO*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL GetTitleBarInfo(Windows.Win32.Foundation.HWND hwnd, ref Windows.Win32.UI.WindowsAndMessaging.TITLEBARINFO pti)
        {
            // Pins the caller's TITLEBARINFO so the native call writes straight into it.
            fixed (Windows.Win32.UI.WindowsAndMessaging.TITLEBARINFO* pinnedpti = &pti)
            {
                Windows.Win32.Foundation.BOOL __result = GetTitleBarInfo(hwnd, pinnedpti);
                return __result;
            }
        }

        /// <inheritdoc cref="GetMenuBarInfo(HWND, OBJECT_IDENTIFIER, int, MENUBARINFO*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL GetMenuBarInfo(Windows.Win32.Foundation.HWND hwnd, Windows.Win32.UI.WindowsAndMessaging.OBJECT_IDENTIFIER idObject, int idItem, ref Windows.Win32.UI.WindowsAndMessaging.MENUBARINFO pmbi)
        {
            // idObject and idItem pick which menu bar part is described; the result goes into the
            // caller's MENUBARINFO in place.
            fixed (Windows.Win32.UI.WindowsAndMessaging.MENUBARINFO* pinnedpmbi = &pmbi)
            {
                Windows.Win32.Foundation.BOOL __result = GetMenuBarInfo(hwnd, idObject, idItem, pinnedpmbi);
                return __result;
            }
        }

        /// <inheritdoc cref="GetScrollBarInfo(HWND, OBJECT_IDENTIFIER, SCROLLBARINFO*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL GetScrollBarInfo(Windows.Win32.Foundation.HWND hwnd, Windows.Win32.UI.WindowsAndMessaging.OBJECT_IDENTIFIER idObject, ref Windows.Win32.UI.WindowsAndMessaging.SCROLLBARINFO psbi)
        {
            // The caller's SCROLLBARINFO is read and written in place for the duration of the
            // call.
            fixed (Windows.Win32.UI.WindowsAndMessaging.SCROLLBARINFO* pinnedpsbi = &psbi)
            {
                Windows.Win32.Foundation.BOOL __result = GetScrollBarInfo(hwnd, idObject, pinnedpsbi);
                return __result;
            }
        }

        /// <inheritdoc cref="GetAltTabInfo(HWND, int, ALTTABINFO*, PWSTR, uint)"/>
        public static unsafe Windows.Win32.Foundation.BOOL GetAltTabInfo(Windows.Win32.Foundation.HWND hwnd, int iItem, ref Windows.Win32.UI.WindowsAndMessaging.ALTTABINFO pati, Windows.Win32.Foundation.PWSTR pszItemText, uint cchItemText)
        {
            // Only the struct is pinned; pszItemText is a raw buffer the caller owns, and
            // cchItemText must describe that buffer's size.
            fixed (Windows.Win32.UI.WindowsAndMessaging.ALTTABINFO* pinnedpati = &pati)
            {
                Windows.Win32.Foundation.BOOL __result = GetAltTabInfo(hwnd, iItem, pinnedpati, pszItemText, cchItemText);
                return __result;
            }
        }

        /// <inheritdoc cref="GetDisplayConfigBufferSizes(QUERY_DISPLAY_CONFIG_FLAGS, uint*, uint*)"/>
        public static unsafe Windows.Win32.Foundation.WIN32_ERROR GetDisplayConfigBufferSizes(Windows.Win32.Devices.Display.QUERY_DISPLAY_CONFIG_FLAGS flags, out uint numPathArrayElements, out uint numModeInfoArrayElements)
        {
            // The two fixed statements pin in the reverse order of the arguments, which has no
            // effect: each pointer is passed to the matching parameter below.
            fixed (uint* pinnedNumModeInfoArrayElements = &numModeInfoArrayElements)
            fixed (uint* pinnedNumPathArrayElements = &numPathArrayElements)
            {
                // The counts written here are the element counts the caller then uses to size the
                // arrays passed to QueryDisplayConfig.
                Windows.Win32.Foundation.WIN32_ERROR __result = GetDisplayConfigBufferSizes(flags, pinnedNumPathArrayElements, pinnedNumModeInfoArrayElements);
                return __result;
            }
        }

        /// <inheritdoc cref="QueryDisplayConfig(QUERY_DISPLAY_CONFIG_FLAGS, uint*, DISPLAYCONFIG_PATH_INFO*, uint*, DISPLAYCONFIG_MODE_INFO*, DISPLAYCONFIG_TOPOLOGY_ID*)"/>
        public static unsafe Windows.Win32.Foundation.WIN32_ERROR QueryDisplayConfig(Windows.Win32.Devices.Display.QUERY_DISPLAY_CONFIG_FLAGS flags, ref uint numPathArrayElements, Windows.Win32.Devices.Display.DISPLAYCONFIG_PATH_INFO* pathArray, ref uint numModeInfoArrayElements, Windows.Win32.Devices.Display.DISPLAYCONFIG_MODE_INFO* modeInfoArray, Windows.Win32.Devices.Display.DISPLAYCONFIG_TOPOLOGY_ID* currentTopologyId)
        {
            // The counts are passed by reference so the native call can both read the capacities
            // the caller supplies and update them. The two arrays and the topology pointer are
            // raw, and the caller must keep them valid.
            fixed (uint* pinnedNumModeInfoArrayElements = &numModeInfoArrayElements)
            fixed (uint* pinnedNumPathArrayElements = &numPathArrayElements)
            {
                // The WIN32_ERROR result is returned as-is; no exception is raised on failure.
                Windows.Win32.Foundation.WIN32_ERROR __result = QueryDisplayConfig(flags, pinnedNumPathArrayElements, pathArray, pinnedNumModeInfoArrayElements, modeInfoArray, currentTopologyId);
                return __result;
            }
        }

        /// <inheritdoc cref="DisplayConfigGetDeviceInfo(DISPLAYCONFIG_DEVICE_INFO_HEADER*)"/>
        public static unsafe int DisplayConfigGetDeviceInfo(ref Windows.Win32.Devices.Display.DISPLAYCONFIG_DEVICE_INFO_HEADER requestPacket)
        {
            // The pointer refers to the caller's own variable, so when that header is the first
            // field of a larger packet, the native side can reach the rest of it, and results land
            // in the caller's storage.
            fixed (Windows.Win32.Devices.Display.DISPLAYCONFIG_DEVICE_INFO_HEADER* pinnedrequestPacket = &requestPacket)
            {
                int __result = DisplayConfigGetDeviceInfo(pinnedrequestPacket);
                return __result;
            }
        }

        /// <inheritdoc cref="DisplayConfigSetDeviceInfo(DISPLAYCONFIG_DEVICE_INFO_HEADER*)"/>
        public static unsafe int DisplayConfigSetDeviceInfo(in Windows.Win32.Devices.Display.DISPLAYCONFIG_DEVICE_INFO_HEADER setPacket)
        {
            // Passed as in: the packet is only read, yet it is still addressed in place, so a
            // header that opens a larger packet exposes the whole packet.
            fixed (Windows.Win32.Devices.Display.DISPLAYCONFIG_DEVICE_INFO_HEADER* pinnedsetPacket = &setPacket)
            {
                int __result = DisplayConfigSetDeviceInfo(pinnedsetPacket);
                return __result;
            }
        }

        /// <inheritdoc cref="GetAutoRotationState(AR_STATE*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL GetAutoRotationState(out Windows.Win32.Devices.Display.AR_STATE pState)
        {
            // The out enum is pinned and written directly by the native call.
            fixed (Windows.Win32.Devices.Display.AR_STATE* pinnedpState = &pState)
            {
                Windows.Win32.Foundation.BOOL __result = GetAutoRotationState(pinnedpState);
                return __result;
            }
        }

        /// <inheritdoc cref="GetDisplayAutoRotationPreferences(ORIENTATION_PREFERENCE*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL GetDisplayAutoRotationPreferences(out Windows.Win32.Devices.Display.ORIENTATION_PREFERENCE pOrientation)
        {
            // Like GetAutoRotationState, the preference is written straight into the caller's out
            // variable.
            fixed (Windows.Win32.Devices.Display.ORIENTATION_PREFERENCE* pinnedpOrientation = &pOrientation)
            {
                Windows.Win32.Foundation.BOOL __result = GetDisplayAutoRotationPreferences(pinnedpOrientation);
                return __result;
            }
        }

        /// <inheritdoc cref="DrawEdge(HDC, RECT*, DRAWEDGE_FLAGS, DRAW_EDGE_FLAGS)"/>
        public static unsafe Windows.Win32.Foundation.BOOL DrawEdge(Windows.Win32.Graphics.Gdi.HDC hdc, ref Windows.Win32.Foundation.RECT qrc, Windows.Win32.Graphics.Gdi.DRAWEDGE_FLAGS edge, Windows.Win32.Graphics.Gdi.DRAW_EDGE_FLAGS grfFlags)
        {
            // ref lets the native call write the rectangle back to the caller when the flags ask
            // it to.
            fixed (Windows.Win32.Foundation.RECT* pinnedqrc = &qrc)
            {
                Windows.Win32.Foundation.BOOL __result = DrawEdge(hdc, pinnedqrc, edge, grfFlags);
                return __result;
            }
        }

        /// <inheritdoc cref="DrawFrameControl(HDC, RECT*, DFC_TYPE, DFCS_STATE)"/>
        public static unsafe Windows.Win32.Foundation.BOOL DrawFrameControl(Windows.Win32.Graphics.Gdi.HDC param0, ref Windows.Win32.Foundation.RECT param1, Windows.Win32.Graphics.Gdi.DFC_TYPE param2, Windows.Win32.Graphics.Gdi.DFCS_STATE param3)
        {
            // The parameter names are used as given; param1 is pinned so the native call works on
            // the caller's rectangle.
            fixed (Windows.Win32.Foundation.RECT* pinnedparam1 = &param1)
            {
                Windows.Win32.Foundation.BOOL __result = DrawFrameControl(param0, pinnedparam1, param2, param3);
                return __result;
            }
        }

        /// <inheritdoc cref="DrawCaption(HWND, HDC, RECT*, DRAW_CAPTION_FLAGS)"/>
        public static unsafe Windows.Win32.Foundation.BOOL DrawCaption(Windows.Win32.Foundation.HWND hwnd, Windows.Win32.Graphics.Gdi.HDC hdc, in Windows.Win32.Foundation.RECT lprect, Windows.Win32.Graphics.Gdi.DRAW_CAPTION_FLAGS flags)
        {
            // The rectangle is only read, so it is passed as in and pinned without a copy.
            fixed (Windows.Win32.Foundation.RECT* pinnedlprect = &lprect)
            {
                Windows.Win32.Foundation.BOOL __result = DrawCaption(hwnd, hdc, pinnedlprect, flags);
                return __result;
            }
        }

        /// <inheritdoc cref="DrawAnimatedRects(HWND, int, RECT*, RECT*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL DrawAnimatedRects(Windows.Win32.Foundation.HWND hwnd, int idAni, in Windows.Win32.Foundation.RECT lprcFrom, in Windows.Win32.Foundation.RECT lprcTo)
        {
            // Both rectangles are pinned at once so the native call can read the start and end
            // positions for its duration.
            fixed (Windows.Win32.Foundation.RECT* pinnedlprcFrom = &lprcFrom)
                fixed (Windows.Win32.Foundation.RECT* pinnedlprcTo = &lprcTo)
                {
                    Windows.Win32.Foundation.BOOL __result = DrawAnimatedRects(hwnd, idAni, pinnedlprcFrom, pinnedlprcTo);
                    return __result;
                }
        }

        /// <inheritdoc cref="DrawText(HDC, PCWSTR, int, RECT*, DRAW_TEXT_FORMAT)"/>
        public static unsafe int DrawText(Windows.Win32.Graphics.Gdi.HDC hdc, Windows.Win32.Foundation.PCWSTR lpchText, int cchText, ref Windows.Win32.Foundation.RECT lprc, Windows.Win32.Graphics.Gdi.DRAW_TEXT_FORMAT format)
        {
            // Only the rectangle is pinned; lpchText is already a native pointer, so the caller
            // must keep the text memory alive and cchText consistent with it.
            fixed (Windows.Win32.Foundation.RECT* pinnedlprc = &lprc)
            {
                int __result = DrawText(hdc, lpchText, cchText, pinnedlprc, format);
                return __result;
            }
        }

        /// <inheritdoc cref="GrayString(HDC, HBRUSH, GRAYSTRINGPROC, LPARAM, int, int, int, int, int)"/>
        public static Windows.Win32.Foundation.BOOL GrayString(Windows.Win32.Graphics.Gdi.HDC hDC, global::System.Runtime.InteropServices.SafeHandle hBrush, Windows.Win32.Graphics.Gdi.GRAYSTRINGPROC lpOutputFunc, Windows.Win32.Foundation.LPARAM lpData, int nCount, int X, int Y, int nWidth, int nHeight)
        {
            // Tracks the reference on the optional brush.
            bool hBrushAddRef = false;
            try
            {
                global::Windows.Win32.Graphics.Gdi.HBRUSH __local_hBrush = default;
                // A null brush is passed as a zero HBRUSH.
                if (hBrush is not null)
                {
                    hBrush.DangerousAddRef(ref hBrushAddRef);
                    __local_hBrush = (Windows.Win32.Graphics.Gdi.HBRUSH)hBrush.DangerousGetHandle();
                }
                else __local_hBrush = new global::Windows.Win32.Graphics.Gdi.HBRUSH(default);
                // The callback delegate and lpData pass straight through, and the delegate is
                // needed only while this call runs.
                Windows.Win32.Foundation.BOOL __result = GrayString(hDC, __local_hBrush, lpOutputFunc, lpData, nCount, X, Y, nWidth, nHeight);
                return __result;
            }
            finally
            {
                // Releases the brush reference taken above, if any.
                if (hBrushAddRef)
                    hBrush.DangerousRelease();
            }
        }

        /// <inheritdoc cref="DrawState(HDC, HBRUSH, DRAWSTATEPROC, LPARAM, WPARAM, int, int, int, int, DRAWSTATE_FLAGS)"/>
        public static Windows.Win32.Foundation.BOOL DrawState(Windows.Win32.Graphics.Gdi.HDC hdc, global::System.Runtime.InteropServices.SafeHandle hbrFore, Windows.Win32.Graphics.Gdi.DRAWSTATEPROC qfnCallBack, Windows.Win32.Foundation.LPARAM lData, Windows.Win32.Foundation.WPARAM wData, int x, int y, int cx, int cy, Windows.Win32.Graphics.Gdi.DRAWSTATE_FLAGS uFlags)
        {
            // Same optional-brush pattern as GrayString.
            bool hbrForeAddRef = false;
            try
            {
                global::Windows.Win32.Graphics.Gdi.HBRUSH __local_hbrFore = default;
                // A null hbrFore becomes a zero HBRUSH.
                if (hbrFore is not null)
                {
                    hbrFore.DangerousAddRef(ref hbrForeAddRef);
                    __local_hbrFore = (Windows.Win32.Graphics.Gdi.HBRUSH)hbrFore.DangerousGetHandle();
                }
                else __local_hbrFore = new global::Windows.Win32.Graphics.Gdi.HBRUSH(default);
                // The callback, lData and wData are forwarded unchanged.
                Windows.Win32.Foundation.BOOL __result = DrawState(hdc, __local_hbrFore, qfnCallBack, lData, wData, x, y, cx, cy, uFlags);
                return __result;
            }
            finally
            {
                // Balances the AddRef on hbrFore.
                if (hbrForeAddRef)
                    hbrFore.DangerousRelease();
            }
        }

        /// <inheritdoc cref="TabbedTextOut(HDC, int, int, PCWSTR, int, int, int*, int)"/>
        public static unsafe int TabbedTextOut(Windows.Win32.Graphics.Gdi.HDC hdc, int x, int y, string lpString, int chCount, int nTabPositions, int* lpnTabStopPositions, int nTabOrigin)
        {
            // chCount is passed separately and is not derived from the string's length, so the
            // caller must keep it within lpString. The tab-stop pointer is passed through raw.
            fixed (char* pinnedlpString = lpString)
            {
                int __result = TabbedTextOut(hdc, x, y, pinnedlpString, chCount, nTabPositions, lpnTabStopPositions, nTabOrigin);
                return __result;
            }
        }

        /// <inheritdoc cref="GetTabbedTextExtent(HDC, PCWSTR, int, int, int*)"/>
        public static unsafe uint GetTabbedTextExtent(Windows.Win32.Graphics.Gdi.HDC hdc, string lpString, int chCount, int nTabPositions, int* lpnTabStopPositions)
        {
            // Same pinning as TabbedTextOut; the uint result is returned unchanged.
            fixed (char* pinnedlpString = lpString)
            {
                uint __result = GetTabbedTextExtent(hdc, pinnedlpString, chCount, nTabPositions, lpnTabStopPositions);
                return __result;
            }
        }

        /// <inheritdoc cref="GetDCEx(HWND, HRGN, GET_DCX_FLAGS)"/>
        public static Windows.Win32.Graphics.Gdi.HDC GetDCEx(Windows.Win32.Foundation.HWND hWnd, global::System.Runtime.InteropServices.SafeHandle hrgnClip, Windows.Win32.Graphics.Gdi.GET_DCX_FLAGS flags)
        {
            // Tracks the reference on the clip region.
            bool hrgnClipAddRef = false;
            try
            {
                global::Windows.Win32.Graphics.Gdi.HRGN __local_hrgnClip = default;
                // The clip region is optional: null becomes a zero HRGN.
                if (hrgnClip is not null)
                {
                    hrgnClip.DangerousAddRef(ref hrgnClipAddRef);
                    __local_hrgnClip = (Windows.Win32.Graphics.Gdi.HRGN)hrgnClip.DangerousGetHandle();
                }
                else __local_hrgnClip = new global::Windows.Win32.Graphics.Gdi.HRGN(default);
                // The returned DC is a plain HDC, not wrapped, so releasing it is left to the
                // caller.
                Windows.Win32.Graphics.Gdi.HDC __result = GetDCEx(hWnd, __local_hrgnClip, flags);
                return __result;
            }
            finally
            {
                // Releases the region reference after the DC has been obtained.
                if (hrgnClipAddRef)
                    hrgnClip.DangerousRelease();
            }
        }

        /// <inheritdoc cref="BeginPaint(HWND, PAINTSTRUCT*)"/>
        public static unsafe Windows.Win32.Graphics.Gdi.HDC BeginPaint(Windows.Win32.Foundation.HWND hWnd, out Windows.Win32.Graphics.Gdi.PAINTSTRUCT lpPaint)
        {
            // The out PAINTSTRUCT is filled in place; the caller keeps it and hands it back to
            // EndPaint.
            fixed (Windows.Win32.Graphics.Gdi.PAINTSTRUCT* pinnedlpPaint = &lpPaint)
            {
                Windows.Win32.Graphics.Gdi.HDC __result = BeginPaint(hWnd, pinnedlpPaint);
                return __result;
            }
        }

        /// <inheritdoc cref="EndPaint(HWND, PAINTSTRUCT*)"/>
        public static unsafe Windows.Win32.Foundation.BOOL EndPaint(Windows.Win32.Foundation.HWND hWnd, in Windows.Win32.Graphics.Gdi.PAINTSTRUCT lpPaint)
        {
            // Passed as in so the PAINTSTRUCT filled by BeginPaint is read without being copied.
            fixed (Windows.Win32.Graphics.Gdi.PAINTSTRUCT* pinnedlpPaint = &lpPaint)
            {
                Windows.Win32.Foundation.BOOL __result = EndPaint(hWnd, pinnedlpPaint);
                return __result;
            }
        }

        /// <inheritdoc cref="GetUpdateRgn(HWND, HRGN, BOOL)"/>
        public static Windows.Win32.Graphics.Gdi.GDI_REGION_TYPE GetUpdateRgn(Windows.Win32.Foundation.HWND hWnd, global::System.Runtime.InteropServices.SafeHandle hRgn, Windows.Win32.Foundation.BOOL bErase)
        {
            // Tracks the reference on the destination region.
            bool hRgnAddRef = false;
            try
            {
                global::Windows.Win32.Graphics.Gdi.HRGN __local_hRgn = default;
                // The destination region is required; null throws ArgumentNullException.
                if (hRgn is not null)
                {
                    hRgn.DangerousAddRef(ref hRgnAddRef);
                    __local_hRgn = (Windows.Win32.Graphics.Gdi.HRGN)hRgn.DangerousGetHandle();
                }
                else throw new global::System.ArgumentNullException("hRgn");
                // The native call writes the update region into the existing region object, so
                // hRgn must refer to a live region.
                Windows.Win32.Graphics.Gdi.GDI_REGION_TYPE __result = GetUpdateRgn(hWnd, __local_hRgn, bErase);
                return __result;
            }
            finally
            {
                if (hRgnAddRef)
                    hRgn.DangerousRelease();
            }
        }

        /// <inheritdoc cref="SetWindowRgn(HWND, HRGN, BOOL)"/>
        public static int SetWindowRgn(Windows.Win32.Foundation.HWND hWnd, global::System.Runtime.InteropServices.SafeHandle hRgn, Windows.Win32.Foundation.BOOL bRedraw)
        {
            // Tracks the reference on the optional region.
            bool hRgnAddRef = false;
            try
            {
                global::Windows.Win32.Graphics.Gdi.HRGN __local_hRgn = default;
                // A null hRgn becomes a zero HRGN.
                if (hRgn is not null)
                {
                    hRgn.DangerousAddRef(ref hRgnAddRef);
                    __local_hRgn = (Windows.Win32.Graphics.Gdi.HRGN)hRgn.DangerousGetHandle();
                }
                else __local_hRgn = new global::Windows.Win32.Graphics.Gdi.HRGN(default);
                // The reference on hRgn is held only for this call; afterwards hRgn's SafeHandle
                // still controls the handle's lifetime.
                int __result = SetWindowRgn(hWnd, __local_hRgn, bRedraw);
                return __result;
            }
            finally
            {
                // Gives back the region reference once the native call has returned.
                if (hRgnAddRef)
                    hRgn.DangerousRelease();
            }
        }
    }
}
