/*
 * Lets callers use user32 menu, window, cursor, caret, property and hook functions with SafeHandle
 * objects, managed strings and ref, in or out structs instead of raw handles and pointers. Each
 * wrapper pins any string or struct argument with fixed. It turns each SafeHandle into its typed
 * raw handle while holding a reference count on it, and calls an overload that takes raw handles
 * and pointers. It then drops the count in a finally block. Some wrappers reject a null SafeHandle
 * and others pass a zero handle. A few wrap a returned raw handle in a new SafeHandle. The methods
 * shown keep no state of their own.
 */
namespace Windows.Win32
{
    /// <summary>Provides functionality exported from user32.dll.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
    public static partial class PInvoke
    {
        /// <inheritdoc cref="GetMenuItemID(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, int)"/>
        public static uint GetMenuItemID(global::System.Runtime.InteropServices.SafeHandle hMenu, int nPos)
        {
            // The flag starts false. DangerousAddRef sets it true only once the count is actually
            // taken. If AddRef throws, for example because the handle is already closed, the flag
            // stays false and the finally block releases nothing.
            bool hMenu_addref = false;
            // The try covers the null check, the AddRef and the inner call, so an exception from
            // any of them still reaches the finally block.
            try
            {
                // The raw local is assigned only after the reference is held, so no unprotected
                // raw value reaches the call.
                global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hMenu_local;
                // A null menu is rejected before any reference is taken. The exception leaves the
                // flag false, so the finally block does nothing.
                if (hMenu is null)
                    throw new global::System.ArgumentNullException(nameof(hMenu));
                // Raising the count means a Dispose or Close on another thread cannot release the
                // menu while its raw value is in use by the call below.
                hMenu.DangerousAddRef(ref hMenu_addref);
                // Reading the raw value only after AddRef matters. Reading it first would leave a
                // gap in which the handle could be closed and its value reused.
                __hMenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hMenu.DangerousGetHandle();
                // The argument is now an HMENU, so overload resolution picks the HMENU-typed
                // GetMenuItemID rather than calling this SafeHandle overload again.
                var __result = GetMenuItemID(__hMenu_local, nPos);
                // The result is returned from inside try. The release in finally runs after the
                // value is computed and before control reaches the caller.
                return __result;
            }
            finally
            {
                // Releasing in finally balances the AddRef on every path, including an exception
                // from the inner call. Without it the SafeHandle's count would never fall back,
                // and its handle would not be released.
                if (hMenu_addref)
                    hMenu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="GetMenuItemCount(global::Windows.Win32.UI.WindowsAndMessaging.HMENU)"/>
        public static int GetMenuItemCount(global::System.Runtime.InteropServices.SafeHandle hMenu)
        {
            // The flag here also lets the finally block tell a null input, which was never
            // counted, from a real one.
            bool hMenu_addref = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hMenu_local;
                // A null SafeHandle is not an error in this wrapper. For hMenu null, the local
                // becomes the zero HMENU, the flag stays false, and the count is whatever the
                // inner call returns for a zero handle.
                if (hMenu is null)
                    __hMenu_local = default;
                else
                {
                    // Only this branch takes a reference, so only a non-null hMenu can set the
                    // flag.
                    hMenu.DangerousAddRef(ref hMenu_addref);
                    __hMenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hMenu.DangerousGetHandle();
                }

                // The int result is returned unchanged, with no mapping of error values.
                var __result = GetMenuItemCount(__hMenu_local);
                return __result;
            }
            finally
            {
                // For the null case traced above the flag is false. Skipping DangerousRelease is
                // what keeps the count balanced, since nothing was acquired.
                if (hMenu_addref)
                    hMenu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="InsertMenu(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, uint, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS, nuint, global::Windows.Win32.Foundation.PCWSTR)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL InsertMenu(global::System.Runtime.InteropServices.SafeHandle hMenu, uint uPosition, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS uFlags, nuint uIDNewItem, string lpNewItem)
        {
            // The flag is declared outside both the try and the fixed block, so the finally block
            // can still see it after the pinned scope has ended.
            bool hMenu_addref = false;
            try
            {
                // fixed on a string pins it and yields a pointer to its first char. .NET strings
                // keep a terminating null char, so the pointer can stand for a PCWSTR. A null
                // lpNewItem gives a null pointer instead of throwing.
                fixed (char* __lpNewItem_local = lpNewItem)
                {
                    global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hMenu_local;
                    // The null check runs inside the pinned block. Throwing here exits the fixed
                    // scope, which unpins the string. The finally block then sees the flag still
                    // false.
                    if (hMenu is null)
                        throw new global::System.ArgumentNullException(nameof(hMenu));
                    // The menu is counted only after the text is pinned, so both are held for
                    // exactly the span of the call.
                    hMenu.DangerousAddRef(ref hMenu_addref);
                    __hMenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hMenu.DangerousGetHandle();
                    // The pointer stays valid until the fixed block ends, which is after the inner
                    // call returns, so the text can be read for the whole call.
                    var __result = InsertMenu(__hMenu_local, uPosition, uFlags, uIDNewItem, __lpNewItem_local);
                    return __result;
                }
            }
            finally
            {
                // This runs after the fixed block has been left, so the string is already unpinned
                // when the menu's count is dropped.
                if (hMenu_addref)
                    hMenu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="AppendMenu(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS, nuint, global::Windows.Win32.Foundation.PCWSTR)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL AppendMenu(global::System.Runtime.InteropServices.SafeHandle hMenu, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS uFlags, nuint uIDNewItem, string lpNewItem)
        {
            // AppendMenu follows InsertMenu step for step but takes no uPosition. uFlags and
            // uIDNewItem are values and go straight through.
            bool hMenu_addref = false;
            try
            {
                // An empty lpNewItem pins to a valid pointer at its terminating null char. This
                // differs from the null pointer that a null lpNewItem produces.
                fixed (char* __lpNewItem_local = lpNewItem)
                {
                    global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hMenu_local;
                    if (hMenu is null)
                        throw new global::System.ArgumentNullException(nameof(hMenu));
                    // AddRef can throw for a closed handle. The string is pinned by then, but
                    // leaving the fixed block through the exception unpins it.
                    hMenu.DangerousAddRef(ref hMenu_addref);
                    __hMenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hMenu.DangerousGetHandle();
                    // The pinned char pointer is handed to the PCWSTR-typed overload named in the
                    // inheritdoc.
                    var __result = AppendMenu(__hMenu_local, uFlags, uIDNewItem, __lpNewItem_local);
                    return __result;
                }
            }
            finally
            {
                // The release is guarded by the flag, so an ArgumentNullException for hMenu
                // reaches the caller without a stray DangerousRelease.
                if (hMenu_addref)
                    hMenu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="ModifyMenu(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, uint, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS, nuint, global::Windows.Win32.Foundation.PCWSTR)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL ModifyMenu(global::System.Runtime.InteropServices.SafeHandle hMnu, uint uPosition, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS uFlags, nuint uIDNewItem, string lpNewItem)
        {
            // The flag tracks hMnu, the only SafeHandle argument. uPosition, uFlags and uIDNewItem
            // are plain values that need no pinning or counting.
            bool hMnu_addref = false;
            try
            {
                // lpNewItem is pinned first, so the text and the menu are held together for the
                // call.
                fixed (char* __lpNewItem_local = lpNewItem)
                {
                    global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hMnu_local;
                    // A null hMnu throws, like InsertMenu and AppendMenu, rather than passing a
                    // zero menu.
                    if (hMnu is null)
                        throw new global::System.ArgumentNullException(nameof(hMnu));
                    hMnu.DangerousAddRef(ref hMnu_addref);
                    __hMnu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hMnu.DangerousGetHandle();
                    // All five arguments reach the inner overload in the order of its parameters.
                    // Only the menu and the text were converted.
                    var __result = ModifyMenu(__hMnu_local, uPosition, uFlags, uIDNewItem, __lpNewItem_local);
                    return __result;
                }
            }
            finally
            {
                // The release runs on success and on exceptions raised after AddRef alike.
                if (hMnu_addref)
                    hMnu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="RemoveMenu(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, uint, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS)"/>
        public static global::Windows.Win32.Foundation.BOOL RemoveMenu(global::System.Runtime.InteropServices.SafeHandle hMenu, uint uPosition, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS uFlags)
        {
            // RemoveMenu has no string or struct argument, so there is no fixed block. The try
            // wraps only the handle acquisition and the call.
            bool hMenu_addref = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hMenu_local;
                if (hMenu is null)
                    throw new global::System.ArgumentNullException(nameof(hMenu));
                hMenu.DangerousAddRef(ref hMenu_addref);
                __hMenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hMenu.DangerousGetHandle();
                // uPosition and uFlags pass through untouched. Whether uPosition is read as a
                // position or a command id is left to the inner call and its flags.
                var __result = RemoveMenu(__hMenu_local, uPosition, uFlags);
                return __result;
            }
            finally
            {
                // The flag guard means a null hMenu, which throws above, never causes a release.
                if (hMenu_addref)
                    hMenu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="DeleteMenu(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, uint, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS)"/>
        public static global::Windows.Win32.Foundation.BOOL DeleteMenu(global::System.Runtime.InteropServices.SafeHandle hMenu, uint uPosition, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS uFlags)
        {
            // DeleteMenu has the same shape and arguments as RemoveMenu. Only the inner overload
            // it calls differs.
            bool hMenu_addref = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hMenu_local;
                // The menu must be non-null. There is no zero-handle fallback here.
                if (hMenu is null)
                    throw new global::System.ArgumentNullException(nameof(hMenu));
                hMenu.DangerousAddRef(ref hMenu_addref);
                __hMenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hMenu.DangerousGetHandle();
                // The BOOL result of the inner call is returned as is, so failure is reported
                // through its value rather than an exception.
                var __result = DeleteMenu(__hMenu_local, uPosition, uFlags);
                return __result;
            }
            finally
            {
                // The release matches the single AddRef above.
                if (hMenu_addref)
                    hMenu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="SetMenuItemBitmaps(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, uint, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS, global::Windows.Win32.Graphics.Gdi.HBITMAP, global::Windows.Win32.Graphics.Gdi.HBITMAP)"/>
        public static global::Windows.Win32.Foundation.BOOL SetMenuItemBitmaps(global::System.Runtime.InteropServices.SafeHandle hMenu, uint uPosition, global::Windows.Win32.UI.WindowsAndMessaging.MENU_ITEM_FLAGS uFlags, global::System.Runtime.InteropServices.SafeHandle hBitmapUnchecked, global::System.Runtime.InteropServices.SafeHandle hBitmapChecked)
        {
            // Each SafeHandle gets its own flag so the finally block releases exactly those that
            // were counted. Example: if hBitmapChecked's AddRef throws after the first two
            // succeeded, the flags are true, true, false, and only hMenu and hBitmapUnchecked are
            // released.
            bool hMenu_addref = false;
            bool hBitmapUnchecked_addref = false;
            bool hBitmapChecked_addref = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hMenu_local;
                // Only the menu is required. The two bitmaps below may be null.
                if (hMenu is null)
                    throw new global::System.ArgumentNullException(nameof(hMenu));
                hMenu.DangerousAddRef(ref hMenu_addref);
                __hMenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hMenu.DangerousGetHandle();
                global::Windows.Win32.Graphics.Gdi.HBITMAP __hBitmapUnchecked_local;
                // A null unchecked bitmap becomes the zero HBITMAP and is never counted.
                if (hBitmapUnchecked is null)
                    __hBitmapUnchecked_local = default;
                else
                {
                    // The bitmaps are counted after the menu. A throw here still leaves hMenu's
                    // flag true for the finally block.
                    hBitmapUnchecked.DangerousAddRef(ref hBitmapUnchecked_addref);
                    __hBitmapUnchecked_local = (global::Windows.Win32.Graphics.Gdi.HBITMAP)hBitmapUnchecked.DangerousGetHandle();
                }

                global::Windows.Win32.Graphics.Gdi.HBITMAP __hBitmapChecked_local;
                // The checked bitmap follows the same null-to-zero rule as the unchecked one.
                if (hBitmapChecked is null)
                    __hBitmapChecked_local = default;
                else
                {
                    hBitmapChecked.DangerousAddRef(ref hBitmapChecked_addref);
                    __hBitmapChecked_local = (global::Windows.Win32.Graphics.Gdi.HBITMAP)hBitmapChecked.DangerousGetHandle();
                }

                // Example: valid menu, null unchecked bitmap, valid checked bitmap. The call gets
                // the menu, zero and the checked bitmap's raw value, and the flags end as true,
                // false, true.
                var __result = SetMenuItemBitmaps(__hMenu_local, uPosition, uFlags, __hBitmapUnchecked_local, __hBitmapChecked_local);
                return __result;
            }
            finally
            {
                // The three releases are independent checks. One false flag never stops the others
                // from being released.
                if (hMenu_addref)
                    hMenu.DangerousRelease();
                if (hBitmapUnchecked_addref)
                    hBitmapUnchecked.DangerousRelease();
                if (hBitmapChecked_addref)
                    hBitmapChecked.DangerousRelease();
            }
        }

        /// <inheritdoc cref="GetMenuInfo(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, global::Windows.Win32.UI.WindowsAndMessaging.MENUINFO*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL GetMenuInfo(global::System.Runtime.InteropServices.SafeHandle param0, ref global::Windows.Win32.UI.WindowsAndMessaging.MENUINFO param1)
        {
            // The flag follows param0, the menu. param1 is a struct and is pinned rather than
            // counted.
            bool param0_addref = false;
            try
            {
                // Taking the address of a ref parameter pins the caller's own MENUINFO. Whatever
                // the inner call writes through the pointer lands directly in the caller's
                // variable.
                fixed (global::Windows.Win32.UI.WindowsAndMessaging.MENUINFO* __param1_local = &param1)
                {
                    global::Windows.Win32.UI.WindowsAndMessaging.HMENU __param0_local;
                    // The null check comes after pinning but before AddRef, so a null menu never
                    // takes a reference.
                    if (param0 is null)
                        throw new global::System.ArgumentNullException(nameof(param0));
                    param0.DangerousAddRef(ref param0_addref);
                    __param0_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)param0.DangerousGetHandle();
                    // The MENUINFO pointer stays pinned for the whole call because the fixed block
                    // encloses it.
                    var __result = GetMenuInfo(__param0_local, __param1_local);
                    return __result;
                }
            }
            finally
            {
                // Only the menu needs releasing. The struct pin ends when the fixed block is left.
                if (param0_addref)
                    param0.DangerousRelease();
            }
        }

        /// <inheritdoc cref="SetMenuInfo(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, global::Windows.Win32.UI.WindowsAndMessaging.MENUINFO*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL SetMenuInfo(global::System.Runtime.InteropServices.SafeHandle param0, in global::Windows.Win32.UI.WindowsAndMessaging.MENUINFO param1)
        {
            // SetMenuInfo mirrors GetMenuInfo, but its MENUINFO is an in parameter.
            bool param0_addref = false;
            try
            {
                // fixed can take the address of an in parameter. The pointer refers to the
                // caller's storage, and the in modifier marks the struct as input-only on the
                // managed side.
                fixed (global::Windows.Win32.UI.WindowsAndMessaging.MENUINFO* __param1_local = &param1)
                {
                    global::Windows.Win32.UI.WindowsAndMessaging.HMENU __param0_local;
                    if (param0 is null)
                        throw new global::System.ArgumentNullException(nameof(param0));
                    param0.DangerousAddRef(ref param0_addref);
                    __param0_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)param0.DangerousGetHandle();
                    // The menu and the struct pointer go to the pointer-typed overload in the
                    // order it declares them.
                    var __result = SetMenuInfo(__param0_local, __param1_local);
                    return __result;
                }
            }
            finally
            {
                if (param0_addref)
                    param0.DangerousRelease();
            }
        }

        /// <inheritdoc cref="InsertMenuItem(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, uint, global::Windows.Win32.Foundation.BOOL, global::Windows.Win32.UI.WindowsAndMessaging.MENUITEMINFOW*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL InsertMenuItem(global::System.Runtime.InteropServices.SafeHandle hmenu, uint item, global::Windows.Win32.Foundation.BOOL fByPosition, in global::Windows.Win32.UI.WindowsAndMessaging.MENUITEMINFOW lpmi)
        {
            // InsertMenuItem needs a non-null menu and pins the MENUITEMINFOW passed by in.
            bool hmenu_addref = false;
            try
            {
                // Pinning avoids copying the struct to unmanaged memory. The pointer is the
                // caller's variable for the span of the call.
                fixed (global::Windows.Win32.UI.WindowsAndMessaging.MENUITEMINFOW* __lpmi_local = &lpmi)
                {
                    global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hmenu_local;
                    if (hmenu is null)
                        throw new global::System.ArgumentNullException(nameof(hmenu));
                    hmenu.DangerousAddRef(ref hmenu_addref);
                    __hmenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hmenu.DangerousGetHandle();
                    // item and fByPosition pass unchanged. fByPosition decides whether item is
                    // read as a position or an identifier.
                    var __result = InsertMenuItem(__hmenu_local, item, fByPosition, __lpmi_local);
                    return __result;
                }
            }
            finally
            {
                if (hmenu_addref)
                    hmenu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="GetMenuItemInfo(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, uint, global::Windows.Win32.Foundation.BOOL, global::Windows.Win32.UI.WindowsAndMessaging.MENUITEMINFOW*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL GetMenuItemInfo(global::System.Runtime.InteropServices.SafeHandle hmenu, uint item, global::Windows.Win32.Foundation.BOOL fByPosition, ref global::Windows.Win32.UI.WindowsAndMessaging.MENUITEMINFOW lpmii)
        {
            // GetMenuItemInfo takes lpmii by ref, so the caller's struct is both read and written
            // by the inner call.
            bool hmenu_addref = false;
            try
            {
                // The caller's MENUITEMINFOW stays pinned while the menu is counted and the call
                // runs.
                fixed (global::Windows.Win32.UI.WindowsAndMessaging.MENUITEMINFOW* __lpmii_local = &lpmii)
                {
                    global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hmenu_local;
                    if (hmenu is null)
                        throw new global::System.ArgumentNullException(nameof(hmenu));
                    hmenu.DangerousAddRef(ref hmenu_addref);
                    __hmenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hmenu.DangerousGetHandle();
                    // Any fields the inner call fills in appear in the caller's lpmii once this
                    // returns.
                    var __result = GetMenuItemInfo(__hmenu_local, item, fByPosition, __lpmii_local);
                    return __result;
                }
            }
            finally
            {
                if (hmenu_addref)
                    hmenu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="SetMenuItemInfo(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, uint, global::Windows.Win32.Foundation.BOOL, global::Windows.Win32.UI.WindowsAndMessaging.MENUITEMINFOW*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL SetMenuItemInfo(global::System.Runtime.InteropServices.SafeHandle hmenu, uint item, global::Windows.Win32.Foundation.BOOL fByPositon, in global::Windows.Win32.UI.WindowsAndMessaging.MENUITEMINFOW lpmii)
        {
            // SetMenuItemInfo takes its struct by in and its position flag as fByPositon, passed
            // through unchanged.
            bool hmenu_addref = false;
            try
            {
                fixed (global::Windows.Win32.UI.WindowsAndMessaging.MENUITEMINFOW* __lpmii_local = &lpmii)
                {
                    global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hmenu_local;
                    if (hmenu is null)
                        throw new global::System.ArgumentNullException(nameof(hmenu));
                    hmenu.DangerousAddRef(ref hmenu_addref);
                    __hmenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hmenu.DangerousGetHandle();
                    // The pinned struct and the counted menu are both held until the call returns.
                    var __result = SetMenuItemInfo(__hmenu_local, item, fByPositon, __lpmii_local);
                    return __result;
                }
            }
            finally
            {
                if (hmenu_addref)
                    hmenu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="GetMenuDefaultItem(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, uint, global::Windows.Win32.UI.WindowsAndMessaging.GET_MENU_DEFAULT_ITEM_FLAGS)"/>
        public static uint GetMenuDefaultItem(global::System.Runtime.InteropServices.SafeHandle hMenu, uint fByPos, global::Windows.Win32.UI.WindowsAndMessaging.GET_MENU_DEFAULT_ITEM_FLAGS gmdiFlags)
        {
            // GetMenuDefaultItem takes fByPos as a uint rather than a BOOL. It is forwarded as
            // given along with gmdiFlags.
            bool hMenu_addref = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hMenu_local;
                if (hMenu is null)
                    throw new global::System.ArgumentNullException(nameof(hMenu));
                hMenu.DangerousAddRef(ref hMenu_addref);
                __hMenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hMenu.DangerousGetHandle();
                // The uint result is returned without interpretation.
                var __result = GetMenuDefaultItem(__hMenu_local, fByPos, gmdiFlags);
                return __result;
            }
            finally
            {
                if (hMenu_addref)
                    hMenu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="SetMenuDefaultItem(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, uint, uint)"/>
        public static global::Windows.Win32.Foundation.BOOL SetMenuDefaultItem(global::System.Runtime.InteropServices.SafeHandle hMenu, uint uItem, uint fByPos)
        {
            // SetMenuDefaultItem also takes fByPos as a uint, and rejects a null menu.
            bool hMenu_addref = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hMenu_local;
                if (hMenu is null)
                    throw new global::System.ArgumentNullException(nameof(hMenu));
                hMenu.DangerousAddRef(ref hMenu_addref);
                __hMenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hMenu.DangerousGetHandle();
                // uItem and fByPos reach the inner call unchanged. Only the menu was converted.
                var __result = SetMenuDefaultItem(__hMenu_local, uItem, fByPos);
                return __result;
            }
            finally
            {
                if (hMenu_addref)
                    hMenu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="GetMenuItemRect(global::Windows.Win32.Foundation.HWND, global::Windows.Win32.UI.WindowsAndMessaging.HMENU, uint, global::Windows.Win32.Foundation.RECT*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL GetMenuItemRect(global::Windows.Win32.Foundation.HWND hWnd, global::System.Runtime.InteropServices.SafeHandle hMenu, uint uItem, out global::Windows.Win32.Foundation.RECT lprcItem)
        {
            // hWnd is an HWND value, not a SafeHandle, so only hMenu is counted.
            bool hMenu_addref = false;
            try
            {
                // Taking the address of an out parameter counts as assigning it under C#
                // definite-assignment rules. The method compiles without writing lprcItem itself,
                // and the caller receives what the inner call writes.
                fixed (global::Windows.Win32.Foundation.RECT* __lprcItem_local = &lprcItem)
                {
                    global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hMenu_local;
                    if (hMenu is null)
                        throw new global::System.ArgumentNullException(nameof(hMenu));
                    hMenu.DangerousAddRef(ref hMenu_addref);
                    __hMenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hMenu.DangerousGetHandle();
                    // hWnd goes through as is, while the menu goes through as the raw value read
                    // under the count.
                    var __result = GetMenuItemRect(hWnd, __hMenu_local, uItem, __lprcItem_local);
                    return __result;
                }
            }
            finally
            {
                if (hMenu_addref)
                    hMenu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="MenuItemFromPoint(global::Windows.Win32.Foundation.HWND, global::Windows.Win32.UI.WindowsAndMessaging.HMENU, global::System.Drawing.Point)"/>
        public static int MenuItemFromPoint(global::Windows.Win32.Foundation.HWND hWnd, global::System.Runtime.InteropServices.SafeHandle hMenu, global::System.Drawing.Point ptScreen)
        {
            // MenuItemFromPoint has only the menu as a SafeHandle. The window and point are plain
            // values.
            bool hMenu_addref = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hMenu_local;
                if (hMenu is null)
                    throw new global::System.ArgumentNullException(nameof(hMenu));
                hMenu.DangerousAddRef(ref hMenu_addref);
                __hMenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hMenu.DangerousGetHandle();
                // ptScreen is passed by value, so no pinning is needed. The int result is returned
                // as is.
                var __result = MenuItemFromPoint(hWnd, __hMenu_local, ptScreen);
                return __result;
            }
            finally
            {
                if (hMenu_addref)
                    hMenu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="DragObject(global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Foundation.HWND, uint, nuint, global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR)"/>
        public static uint DragObject(global::Windows.Win32.Foundation.HWND hwndParent, global::Windows.Win32.Foundation.HWND hwndFrom, uint fmt, nuint data, global::System.Runtime.InteropServices.SafeHandle hcur)
        {
            // Only hcur is a SafeHandle. The two windows, fmt and data are values forwarded
            // unchanged.
            bool hcur_addref = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR __hcur_local;
                // A null cursor becomes the zero HCURSOR rather than an exception.
                if (hcur is null)
                    __hcur_local = default;
                else
                {
                    hcur.DangerousAddRef(ref hcur_addref);
                    __hcur_local = (global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR)hcur.DangerousGetHandle();
                }

                // Only hcur needed conversion. The remaining arguments reach the inner call in
                // their declared order.
                var __result = DragObject(hwndParent, hwndFrom, fmt, data, __hcur_local);
                return __result;
            }
            finally
            {
                if (hcur_addref)
                    hcur.DangerousRelease();
            }
        }

        /// <inheritdoc cref="DrawIcon(global::Windows.Win32.Graphics.Gdi.HDC, int, int, global::Windows.Win32.UI.WindowsAndMessaging.HICON)"/>
        public static global::Windows.Win32.Foundation.BOOL DrawIcon(global::Windows.Win32.Graphics.Gdi.HDC hDC, int X, int Y, global::System.Runtime.InteropServices.SafeHandle hIcon)
        {
            // Unlike the cursor in DragObject, a null icon throws ArgumentNullException.
            bool hIcon_addref = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HICON __hIcon_local;
                if (hIcon is null)
                    throw new global::System.ArgumentNullException(nameof(hIcon));
                hIcon.DangerousAddRef(ref hIcon_addref);
                __hIcon_local = (global::Windows.Win32.UI.WindowsAndMessaging.HICON)hIcon.DangerousGetHandle();
                // hDC is a raw HDC value, so no reference count is held on the device context
                // during the call.
                var __result = DrawIcon(hDC, X, Y, __hIcon_local);
                return __result;
            }
            finally
            {
                if (hIcon_addref)
                    hIcon.DangerousRelease();
            }
        }

        /// <inheritdoc cref="GetScrollRange(global::Windows.Win32.Foundation.HWND, global::Windows.Win32.UI.WindowsAndMessaging.SCROLLBAR_CONSTANTS, int*, int*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL GetScrollRange(global::Windows.Win32.Foundation.HWND hWnd, global::Windows.Win32.UI.WindowsAndMessaging.SCROLLBAR_CONSTANTS nBar, out int lpMinPos, out int lpMaxPos)
        {
            // GetScrollRange has no SafeHandle, so there is no try or finally. The two stacked
            // fixed statements pin both out ints for one shared block.
            fixed (int* __lpMaxPos_local = &lpMaxPos)
            fixed (int* __lpMinPos_local = &lpMinPos)
            {
                // The minimum pointer is passed first, even though the fixed statements are
                // declared maximum first. Pin order has no effect on the call.
                var __result = GetScrollRange(hWnd, nBar, __lpMinPos_local, __lpMaxPos_local);
                return __result;
            }
        }

        /// <inheritdoc cref="SetProp(global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Foundation.PCWSTR, global::Windows.Win32.Foundation.HANDLE)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL SetProp(global::Windows.Win32.Foundation.HWND hWnd, string lpString, global::System.Runtime.InteropServices.SafeHandle hData)
        {
            // hData is the only counted handle. The window is a value and the name is pinned.
            bool hData_addref = false;
            try
            {
                // lpString is pinned for the call. A null name gives a null pointer.
                fixed (char* __lpString_local = lpString)
                {
                    global::Windows.Win32.Foundation.HANDLE __hData_local;
                    // A null hData becomes the zero HANDLE rather than an exception.
                    if (hData is null)
                        __hData_local = default;
                    else
                    {
                        hData.DangerousAddRef(ref hData_addref);
                        __hData_local = (global::Windows.Win32.Foundation.HANDLE)hData.DangerousGetHandle();
                    }

                    // The raw hData value is passed while the count is held.
                    var __result = SetProp(hWnd, __lpString_local, __hData_local);
                    return __result;
                }
            }
            finally
            {
                // The count on hData is dropped as soon as the call returns.
                if (hData_addref)
                    hData.DangerousRelease();
            }
        }

        /// <inheritdoc cref="GetProp(global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Foundation.PCWSTR)"/>
        public static unsafe global::Microsoft.Win32.SafeHandles.SafeFileHandle GetProp(global::Windows.Win32.Foundation.HWND hWnd, string lpString)
        {
            // GetProp takes no SafeHandle, so pinning the name is the only setup.
            fixed (char* __lpString_local = lpString)
            {
                var __result = GetProp(hWnd, __lpString_local);
                // The raw HANDLE is converted to nint and wrapped in a new SafeFileHandle. That
                // type treats 0 and -1 as invalid, so a zero result gives a wrapper whose
                // IsInvalid is true.
                return new Microsoft.Win32.SafeHandles.SafeFileHandle((nint)__result, true);
            }
        }

        /// <inheritdoc cref="RemoveProp(global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Foundation.PCWSTR)"/>
        public static unsafe global::Microsoft.Win32.SafeHandles.SafeFileHandle RemoveProp(global::Windows.Win32.Foundation.HWND hWnd, string lpString)
        {
            // RemoveProp has the same shape as GetProp: pin the name, call, wrap the result.
            fixed (char* __lpString_local = lpString)
            {
                var __result = RemoveProp(hWnd, __lpString_local);
                // As in GetProp, a zero raw result yields a SafeFileHandle with IsInvalid true.
                return new Microsoft.Win32.SafeHandles.SafeFileHandle((nint)__result, true);
            }
        }

        /// <inheritdoc cref="SetWindowText(global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Foundation.PCWSTR)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL SetWindowText(global::Windows.Win32.Foundation.HWND hWnd, string lpString)
        {
            // The text is pinned for the call. A null lpString gives a null pointer.
            fixed (char* __lpString_local = lpString)
            {
                var __result = SetWindowText(hWnd, __lpString_local);
                return __result;
            }
        }

        /// <inheritdoc cref="GetClientRect(global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Foundation.RECT*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL GetClientRect(global::Windows.Win32.Foundation.HWND hWnd, out global::Windows.Win32.Foundation.RECT lpRect)
        {
            // The out RECT is pinned in place, so the inner call fills the caller's variable
            // directly.
            fixed (global::Windows.Win32.Foundation.RECT* __lpRect_local = &lpRect)
            {
                var __result = GetClientRect(hWnd, __lpRect_local);
                return __result;
            }
        }

        /// <inheritdoc cref="GetWindowRect(global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Foundation.RECT*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL GetWindowRect(global::Windows.Win32.Foundation.HWND hWnd, out global::Windows.Win32.Foundation.RECT lpRect)
        {
            // This takes the same approach as GetClientRect, with the result written straight into
            // the caller's lpRect.
            fixed (global::Windows.Win32.Foundation.RECT* __lpRect_local = &lpRect)
            {
                var __result = GetWindowRect(hWnd, __lpRect_local);
                return __result;
            }
        }

        /// <inheritdoc cref="AdjustWindowRect(global::Windows.Win32.Foundation.RECT*, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_STYLE, global::Windows.Win32.Foundation.BOOL)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL AdjustWindowRect(ref global::Windows.Win32.Foundation.RECT lpRect, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_STYLE dwStyle, global::Windows.Win32.Foundation.BOOL bMenu)
        {
            // lpRect is a ref parameter, so the caller's rectangle is both the input and the place
            // the adjusted result is written.
            fixed (global::Windows.Win32.Foundation.RECT* __lpRect_local = &lpRect)
            {
                var __result = AdjustWindowRect(__lpRect_local, dwStyle, bMenu);
                return __result;
            }
        }

        /// <inheritdoc cref="AdjustWindowRectEx(global::Windows.Win32.Foundation.RECT*, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_STYLE, global::Windows.Win32.Foundation.BOOL, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_EX_STYLE)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL AdjustWindowRectEx(ref global::Windows.Win32.Foundation.RECT lpRect, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_STYLE dwStyle, global::Windows.Win32.Foundation.BOOL bMenu, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_EX_STYLE dwExStyle)
        {
            // This is the same in-place update as AdjustWindowRect, with dwExStyle forwarded as an
            // extra value.
            fixed (global::Windows.Win32.Foundation.RECT* __lpRect_local = &lpRect)
            {
                var __result = AdjustWindowRectEx(__lpRect_local, dwStyle, bMenu, dwExStyle);
                return __result;
            }
        }

        /// <inheritdoc cref="MessageBox(global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Foundation.PCWSTR, global::Windows.Win32.Foundation.PCWSTR, global::Windows.Win32.UI.WindowsAndMessaging.MESSAGEBOX_STYLE)"/>
        public static unsafe global::Windows.Win32.UI.WindowsAndMessaging.MESSAGEBOX_RESULT MessageBox(global::Windows.Win32.Foundation.HWND hWnd, string lpText, string lpCaption, global::Windows.Win32.UI.WindowsAndMessaging.MESSAGEBOX_STYLE uType)
        {
            // Two fixed statements pin caption and text. Declaring the caption first does not
            // change the argument order below.
            fixed (char* __lpCaption_local = lpCaption)
            fixed (char* __lpText_local = lpText)
            {
                // Text precedes caption in the call, matching the inner overload's parameter
                // order. A null string becomes a null pointer.
                var __result = MessageBox(hWnd, __lpText_local, __lpCaption_local, uType);
                return __result;
            }
        }

        /// <inheritdoc cref="MessageBoxEx(global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Foundation.PCWSTR, global::Windows.Win32.Foundation.PCWSTR, global::Windows.Win32.UI.WindowsAndMessaging.MESSAGEBOX_STYLE, ushort)"/>
        public static unsafe global::Windows.Win32.UI.WindowsAndMessaging.MESSAGEBOX_RESULT MessageBoxEx(global::Windows.Win32.Foundation.HWND hWnd, string? lpText, string? lpCaption, global::Windows.Win32.UI.WindowsAndMessaging.MESSAGEBOX_STYLE uType, ushort wLanguageId)
        {
            // The nullable annotations allow null text or caption, which fixed turns into null
            // pointers.
            fixed (char* __lpCaption_local = lpCaption)
            fixed (char* __lpText_local = lpText)
            {
                // wLanguageId and uType are forwarded unchanged after the two strings.
                var __result = MessageBoxEx(hWnd, __lpText_local, __lpCaption_local, uType, wLanguageId);
                return __result;
            }
        }

        /// <inheritdoc cref="SetCursor(global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR)"/>
        public static global::Windows.Win32.DestroyCursorSafeHandle SetCursor(global::System.Runtime.InteropServices.SafeHandle hCursor)
        {
            // A null hCursor becomes the zero HCURSOR. Only a non-null one is counted.
            bool hCursor_addref = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR __hCursor_local;
                if (hCursor is null)
                    __hCursor_local = default;
                else
                {
                    hCursor.DangerousAddRef(ref hCursor_addref);
                    __hCursor_local = (global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR)hCursor.DangerousGetHandle();
                }

                var __result = SetCursor(__hCursor_local);
                // The return expression, including the new wrapper, is evaluated before the
                // finally block drops the count on hCursor.
                return new DestroyCursorSafeHandle((nint)__result, true);
            }
            finally
            {
                // Releasing here follows creation of the returned wrapper, so the input cursor is
                // held until then.
                if (hCursor_addref)
                    hCursor.DangerousRelease();
            }
        }

        /// <inheritdoc cref="GetCursorPos(global::System.Drawing.Point*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL GetCursorPos(out global::System.Drawing.Point lpPoint)
        {
            // The caller's Point is pinned and its address passed as the Point* the inner overload
            // takes.
            fixed (global::System.Drawing.Point* __lpPoint_local = &lpPoint)
            {
                var __result = GetCursorPos(__lpPoint_local);
                return __result;
            }
        }

        /// <inheritdoc cref="GetPhysicalCursorPos(global::System.Drawing.Point*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL GetPhysicalCursorPos(out global::System.Drawing.Point lpPoint)
        {
            // This pins the out Point and lets the inner call fill it in the same way as
            // GetCursorPos.
            fixed (global::System.Drawing.Point* __lpPoint_local = &lpPoint)
            {
                var __result = GetPhysicalCursorPos(__lpPoint_local);
                return __result;
            }
        }

        /// <inheritdoc cref="GetClipCursor(global::Windows.Win32.Foundation.RECT*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL GetClipCursor(out global::Windows.Win32.Foundation.RECT lpRect)
        {
            // The out RECT is pinned and receives the clip rectangle written by the inner call.
            fixed (global::Windows.Win32.Foundation.RECT* __lpRect_local = &lpRect)
            {
                var __result = GetClipCursor(__lpRect_local);
                return __result;
            }
        }

        /// <inheritdoc cref="GetCursor"/>
        public static global::Windows.Win32.DestroyCursorSafeHandle GetCursor_SafeHandle()
        {
            // GetCursor() with no parameters already exists, and C# cannot overload on return type
            // alone, so this wrapper carries a suffix. The raw cursor is converted to nint and
            // wrapped with ownsHandle true.
            var __result = GetCursor();
            return new DestroyCursorSafeHandle((nint)__result, true);
        }

        /// <inheritdoc cref="CreateCaret(global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Graphics.Gdi.HBITMAP, int, int)"/>
        public static global::Windows.Win32.Foundation.BOOL CreateCaret(global::Windows.Win32.Foundation.HWND hWnd, global::System.Runtime.InteropServices.SafeHandle hBitmap, int nWidth, int nHeight)
        {
            // A null hBitmap becomes the zero HBITMAP, which asks for a solid caret of nWidth by
            // nHeight.
            bool hBitmap_addref = false;
            try
            {
                global::Windows.Win32.Graphics.Gdi.HBITMAP __hBitmap_local;
                if (hBitmap is null)
                    __hBitmap_local = default;
                else
                {
                    hBitmap.DangerousAddRef(ref hBitmap_addref);
                    __hBitmap_local = (global::Windows.Win32.Graphics.Gdi.HBITMAP)hBitmap.DangerousGetHandle();
                }

                // The raw bitmap value is used only while counted. The width and height pass
                // unchanged.
                var __result = CreateCaret(hWnd, __hBitmap_local, nWidth, nHeight);
                return __result;
            }
            finally
            {
                if (hBitmap_addref)
                    hBitmap.DangerousRelease();
            }
        }

        /// <inheritdoc cref="GetCaretPos(global::System.Drawing.Point*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL GetCaretPos(out global::System.Drawing.Point lpPoint)
        {
            // The caret position is written straight into the caller's pinned Point.
            fixed (global::System.Drawing.Point* __lpPoint_local = &lpPoint)
            {
                var __result = GetCaretPos(__lpPoint_local);
                return __result;
            }
        }

        /// <inheritdoc cref="LogicalToPhysicalPoint(global::Windows.Win32.Foundation.HWND, global::System.Drawing.Point*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL LogicalToPhysicalPoint(global::Windows.Win32.Foundation.HWND hWnd, ref global::System.Drawing.Point lpPoint)
        {
            // lpPoint is a ref parameter, so the converted coordinates replace the caller's point
            // in place.
            fixed (global::System.Drawing.Point* __lpPoint_local = &lpPoint)
            {
                var __result = LogicalToPhysicalPoint(hWnd, __lpPoint_local);
                return __result;
            }
        }

        /// <inheritdoc cref="PhysicalToLogicalPoint(global::Windows.Win32.Foundation.HWND, global::System.Drawing.Point*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL PhysicalToLogicalPoint(global::Windows.Win32.Foundation.HWND hWnd, ref global::System.Drawing.Point lpPoint)
        {
            // This is the same in-place conversion as LogicalToPhysicalPoint, in the opposite
            // direction.
            fixed (global::System.Drawing.Point* __lpPoint_local = &lpPoint)
            {
                var __result = PhysicalToLogicalPoint(hWnd, __lpPoint_local);
                return __result;
            }
        }

        /// <inheritdoc cref="GetProcessDefaultLayout(uint*)"/>
        public static unsafe global::Windows.Win32.Foundation.BOOL GetProcessDefaultLayout(out uint pdwDefaultLayout)
        {
            // The out uint is pinned so the inner call can write the layout value into it.
            fixed (uint* __pdwDefaultLayout_local = &pdwDefaultLayout)
            {
                var __result = GetProcessDefaultLayout(__pdwDefaultLayout_local);
                return __result;
            }
        }

        /// <inheritdoc cref="FindWindow(global::Windows.Win32.Foundation.PCWSTR, global::Windows.Win32.Foundation.PCWSTR)"/>
        public static unsafe global::Windows.Win32.Foundation.HWND FindWindow(string? lpClassName, string? lpWindowName)
        {
            // A null class or title becomes a null pointer, which lets any class or any title
            // match.
            fixed (char* __lpWindowName_local = lpWindowName)
            fixed (char* __lpClassName_local = lpClassName)
            {
                var __result = FindWindow(__lpClassName_local, __lpWindowName_local);
                return __result;
            }
        }

        /// <inheritdoc cref="FindWindowEx(global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Foundation.PCWSTR, global::Windows.Win32.Foundation.PCWSTR)"/>
        public static unsafe global::Windows.Win32.Foundation.HWND FindWindowEx(global::Windows.Win32.Foundation.HWND hWndParent, global::Windows.Win32.Foundation.HWND hWndChildAfter, string? lpszClass, string? lpszWindow)
        {
            // The child search follows the same null-to-null-pointer rule for lpszClass and
            // lpszWindow. Both HWNDs pass unchanged.
            fixed (char* __lpszWindow_local = lpszWindow)
            fixed (char* __lpszClass_local = lpszClass)
            {
                var __result = FindWindowEx(hWndParent, hWndChildAfter, __lpszClass_local, __lpszWindow_local);
                return __result;
            }
        }

        /// <inheritdoc cref="SetWindowsHook(int, global::Windows.Win32.UI.WindowsAndMessaging.HOOKPROC)"/>
        public static global::Windows.Win32.UnhookWindowsHookExSafeHandle SetWindowsHook_SafeHandle(int nFilterType, global::Windows.Win32.UI.WindowsAndMessaging.HOOKPROC pfnFilterProc)
        {
            // SetWindowsHook(int, HOOKPROC) already exists with the same parameters, so this
            // wrapper needs the suffix. Its raw result is wrapped with ownsHandle true.
            var __result = SetWindowsHook(nFilterType, pfnFilterProc);
            return new UnhookWindowsHookExSafeHandle((nint)__result, true);
        }

        /// <inheritdoc cref="SetWindowsHookEx(global::Windows.Win32.UI.WindowsAndMessaging.WINDOWS_HOOK_ID, global::Windows.Win32.UI.WindowsAndMessaging.HOOKPROC, global::Windows.Win32.Foundation.HINSTANCE, uint)"/>
        public static global::Windows.Win32.UnhookWindowsHookExSafeHandle SetWindowsHookEx(global::Windows.Win32.UI.WindowsAndMessaging.WINDOWS_HOOK_ID idHook, global::Windows.Win32.UI.WindowsAndMessaging.HOOKPROC lpfn, global::System.Runtime.InteropServices.SafeHandle hmod, uint dwThreadId)
        {
            // hmod is the only SafeHandle. The hook id, callback and thread id are forwarded as
            // values.
            bool hmod_addref = false;
            try
            {
                global::Windows.Win32.Foundation.HINSTANCE __hmod_local;
                // A null hmod becomes the zero HINSTANCE.
                if (hmod is null)
                    __hmod_local = default;
                else
                {
                    hmod.DangerousAddRef(ref hmod_addref);
                    __hmod_local = (global::Windows.Win32.Foundation.HINSTANCE)hmod.DangerousGetHandle();
                }

                var __result = SetWindowsHookEx(idHook, lpfn, __hmod_local, dwThreadId);
                // The hook handle is wrapped before the finally block drops the count on hmod.
                return new UnhookWindowsHookExSafeHandle((nint)__result, true);
            }
            finally
            {
                if (hmod_addref)
                    hmod.DangerousRelease();
            }
        }

        /// <inheritdoc cref="CallNextHookEx(global::Windows.Win32.UI.WindowsAndMessaging.HHOOK, int, global::Windows.Win32.Foundation.WPARAM, global::Windows.Win32.Foundation.LPARAM)"/>
        public static global::Windows.Win32.Foundation.LRESULT CallNextHookEx(global::System.Runtime.InteropServices.SafeHandle hhk, int nCode, global::Windows.Win32.Foundation.WPARAM wParam, global::Windows.Win32.Foundation.LPARAM lParam)
        {
            // hhk may be null here, unlike the menu wrappers.
            bool hhk_addref = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HHOOK __hhk_local;
                // A null hook becomes the zero HHOOK, and its flag stays false.
                if (hhk is null)
                    __hhk_local = default;
                else
                {
                    hhk.DangerousAddRef(ref hhk_addref);
                    __hhk_local = (global::Windows.Win32.UI.WindowsAndMessaging.HHOOK)hhk.DangerousGetHandle();
                }

                // nCode, wParam and lParam pass unchanged. The LRESULT is returned as is.
                var __result = CallNextHookEx(__hhk_local, nCode, wParam, lParam);
                return __result;
            }
            finally
            {
                if (hhk_addref)
                    hhk.DangerousRelease();
            }
        }

        /// <inheritdoc cref="CheckMenuRadioItem(global::Windows.Win32.UI.WindowsAndMessaging.HMENU, uint, uint, uint, uint)"/>
        public static global::Windows.Win32.Foundation.BOOL CheckMenuRadioItem(global::System.Runtime.InteropServices.SafeHandle hmenu, uint first, uint last, uint check, uint flags)
        {
            // The menu is required. first, last, check and flags are plain uint values forwarded
            // unchanged.
            bool hmenu_addref = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HMENU __hmenu_local;
                if (hmenu is null)
                    throw new global::System.ArgumentNullException(nameof(hmenu));
                hmenu.DangerousAddRef(ref hmenu_addref);
                __hmenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hmenu.DangerousGetHandle();
                // Only the menu was converted. The four uint arguments keep their order.
                var __result = CheckMenuRadioItem(__hmenu_local, first, last, check, flags);
                return __result;
            }
            finally
            {
                if (hmenu_addref)
                    hmenu.DangerousRelease();
            }
        }

        /// <inheritdoc cref="LoadCursor(global::Windows.Win32.Foundation.HINSTANCE, global::Windows.Win32.Foundation.PCWSTR)"/>
        public static unsafe global::Windows.Win32.DestroyCursorSafeHandle LoadCursor(global::System.Runtime.InteropServices.SafeHandle hInstance, string? lpCursorName)
        {
            // hInstance is counted only when non-null. The cursor name is pinned around the whole
            // acquisition.
            bool hInstance_addref = false;
            try
            {
                // A null lpCursorName gives a null pointer.
                fixed (char* __lpCursorName_local = lpCursorName)
                {
                    global::Windows.Win32.Foundation.HINSTANCE __hInstance_local;
                    // A null hInstance becomes the zero HINSTANCE.
                    if (hInstance is null)
                        __hInstance_local = default;
                    else
                    {
                        hInstance.DangerousAddRef(ref hInstance_addref);
                        __hInstance_local = (global::Windows.Win32.Foundation.HINSTANCE)hInstance.DangerousGetHandle();
                    }

                    var __result = LoadCursor(__hInstance_local, __lpCursorName_local);
                    // This wrapper passes ownsHandle false, so disposing the returned
                    // DestroyCursorSafeHandle leaves the cursor alone. SetCursor and
                    // GetCursor_SafeHandle pass true.
                    return new DestroyCursorSafeHandle((nint)__result, false);
                }
            }
            finally
            {
                // The count on hInstance is dropped after the returned wrapper has been built.
                if (hInstance_addref)
                    hInstance.DangerousRelease();
            }
        }
    }
}
