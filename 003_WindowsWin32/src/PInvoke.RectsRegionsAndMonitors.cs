using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Principal;
using Foundation = global::Windows.Win32.Foundation;
using Security = global::Windows.Win32.Security;
using System.Diagnostics.CodeAnalysis;

namespace Windows.Win32;

public static partial class PInvoke
{
    /// <summary>
    /// <para>Obtains a copy of the window region of a window. The window region of a window is set by calling the <a
    /// href="/windows/desktop/api/winuser/nf-winuser-setwindowrgn">SetWindowRgn</a> function. The window region determines the area
    /// within the <a href="https://docs.microsoft.com/windows/desktop/learnwin32/what-is-a-window-">window</a> where the operating
    /// system permits drawing. The operating system does not display any portion of a window that lies outside of the window
    /// region.</para>
    /// <para> <strong>GetWindowRgn </strong>returns a copy of the window region of a window, not the handle to the original (internal)
    /// window region.</para>
    /// </summary>
    /// <param name="hWnd"><para>Type: <b>HWND</b></para><para>A handle to the window whose window region is to be obtained.</para></param>
    /// <param name="hRgn"><para>Type: <b>HRGN</b></para><para>A handle to the copy of the window region.</para></param>
    /// <returns>
    /// <para>Type: <b>int</b></para>
    /// <para>The return value specifies the type of the region that is returned. It can be one of the following values. </para>
    /// <para>If the function succeeds, the return value is one of the following values.</para>
    /// <para>
    /// </para>
    /// <para> If the specified window does not have a window region, the return value is ERROR ( 0 ). If the window handle is not
    /// valid, the return value is ERROR. For extended error information, call GetLastError. The error code <a href="/windows/win32/Debug/system-error-codes--0-499-">ERROR_INVALID_WINDOW_HANDLE</a> indicates the window handle is not valid.</para>
    /// <para>To determine the bounding box of the window region, call the GetWindowRgnBox.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-getwindowrgn
    // int GetWindowRgn( HWND hWnd, HRGN hRgn );
    public static Graphics.Gdi.GDI_REGION_TYPE GetWindowRgn(
        Foundation.HWND hWnd,
        SafeHandle hRgn)
    {
        // Set only once DangerousAddRef has succeeded, so the finally block releases exactly the
        // reference this call took and never one it did not take.
        bool hRgnAddRef = false;
        try
        {
            // The raw HRGN is read inside the add-ref window so the SafeHandle cannot be released
            // and its handle value reused by another object while the native call is running.
            Graphics.Gdi.HRGN hRgnLocal;
            if (hRgn != null)
            {
                // DangerousAddRef raises the handle's reference count; a Dispose on another thread
                // then only marks the handle closed and leaves the native region alive until
                // DangerousRelease runs.
                hRgn.DangerousAddRef(ref hRgnAddRef);
                hRgnLocal = (Graphics.Gdi.HRGN)hRgn.DangerousGetHandle();
            }
            else
            {
                // GetWindowRgn writes the window region into a region the caller supplies, so a
                // null handle is rejected here instead of passing a zero HRGN to the native call.
                throw new ArgumentNullException(nameof(hRgn));
            }

            // The region type comes straight from the native call; ERROR (0) covers both a window
            // with no region and an invalid window handle.
            return GetWindowRgn(hWnd, hRgnLocal);
        }
        finally
        {
            // DangerousRelease must run only when the add-ref succeeded; releasing without a
            // matching add-ref would drop the count too far and could free the handle early.
            if (hRgnAddRef)
            {
                hRgn.DangerousRelease();
            }
        }
    }

    /// <summary>
    /// <para>
    /// Retrieves the rectangle of the <a href="https://docs.microsoft.com/windows/win32/winmsg/window-region">window region</a> of a
    /// window.
    /// </para>
    /// </summary>
    /// <param name="hWnd">
    /// <para>Type: <b>HWND</b></para>
    /// <para>A handle to the window whose window region is to be obtained.</para>
    /// </param>
    /// <param name="lprc">
    /// <para>Type: <b>LPRECT</b></para>
    /// <para>
    /// A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that
    /// receives the dimensions of the bounding rectangle of the specified window's window region.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>Type: <b>int</b></para>
    /// <para>
    /// If the function succeeds, the return value specifies the complexity of the region and is one of the following values.
    /// </para>
    /// <para> </para>
    /// <para>If the specified window does not have a window region, the return value is <b>ERROR</b> and lprc gets zeros.</para>
    /// <para>If the function fails, the return value is <b>ERROR</b>.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-getwindowrgnbox
    // int GetWindowRgnBox( HWND hWnd, LPRECT lprc );
    public static unsafe Graphics.Gdi.GDI_REGION_TYPE GetWindowRgnBox(
        Foundation.HWND hWnd,
        out Foundation.RECT lprc)
    {
        // The out RECT is pinned so the native call can write through a stable pointer; when the
        // window has no region the native side zeroes the RECT rather than leaving it unassigned.
        fixed (Foundation.RECT* lprcLocal = &lprc)
        {
            return GetWindowRgnBox(hWnd, lprcLocal);
        }
    }

    /// <summary>
    /// <para>
    /// Adds a rectangle or region to the specified window's update region. The update region represents the portion of the window's
    /// client area that must be redrawn.
    /// </para>
    /// </summary>
    /// <param name="hWnd">
    /// <para>Type: <b>HWND</b></para>
    /// <para>
    /// A handle to the window with an update region that is to be modified. If this parameter is <b>NULL</b>, the system invalidates
    /// and redraws all windows and sends the <b>WM_ERASEBKGND</b> and <b>WM_NCPAINT</b> messages to the window procedure before the
    /// function returns. Setting this parameter to <b>NULL</b> is not recommended.
    /// </para>
    /// </param>
    /// <param name="hRgn">
    /// <para>Type: <b>HRGN</b></para>
    /// <para>
    /// A handle to the update region to add to the window's existing update region. If this parameter is <b>NULL</b>, the entire
    /// client area is added to the existing update region.
    /// </para>
    /// </param>
    /// <param name="bErase">
    /// <para>Type: <b>BOOL</b></para>
    /// <para>
    /// Indicates whether the background within the update region is to be erased when the update region is processed. If this
    /// parameter is <b>FALSE</b>, the background remains unchanged. If this parameter is <b>TRUE</b>, the background is erased when
    /// the <b>BeginPaint</b> function is called; <b>BeginPaint</b> sends a <b>WM_ERASEBKGND</b> message to the window if any part of
    /// the update region is marked for erasure.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>
    /// If the function succeeds, the return value is nonzero. If the function fails, the return value is zero. To get extended error
    /// information, call GetLastError.
    /// </para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-invalidatergn
    // BOOL InvalidateRgn( HWND hWnd, HRGN hRgn, BOOL bErase );
    public static Foundation.BOOL InvalidateRgn(
        Foundation.HWND hWnd,
        SafeHandle? hRgn,
        Foundation.BOOL bErase)
    {
        // Same add-ref and release pattern as GetWindowRgn, but here a null region is allowed.
        bool hRgnAddRef = false;
        try
        {
            Graphics.Gdi.HRGN hRgnLocal;
            if (hRgn != null)
            {
                hRgn.DangerousAddRef(ref hRgnAddRef);
                hRgnLocal = (Graphics.Gdi.HRGN)hRgn.DangerousGetHandle();
            }
            else
            {
                // A null SafeHandle becomes a zero HRGN, which InvalidateRgn treats as the whole
                // client area. This is why the parameter is nullable, unlike the one in
                // GetWindowRgn.
                hRgnLocal = (Graphics.Gdi.HRGN)new IntPtr(0L);
            }

            return InvalidateRgn(hWnd, hRgnLocal, bErase);
        }
        finally
        {
            // No add-ref is taken on the null path, so hRgnAddRef stays false and no release
            // happens.
            if (hRgnAddRef)
            {
                hRgn.DangerousRelease();
            }
        }
    }

    /// <summary>
    /// <para>
    /// Validates the client area within a rectangle by removing the rectangle from the update region of the specified window.
    /// </para>
    /// </summary>
    /// <param name="hWnd">
    /// <para>Type: <b>HWND</b></para>
    /// <para>
    /// A handle to the window whose update region is to be modified. If this parameter is <b>NULL</b>, the system invalidates and
    /// redraws all windows and sends the <b>WM_ERASEBKGND</b> message and the <b>WM_NCPAINT</b> to the window procedure before
    /// returning. Setting this parameter to <b>NULL</b> is not recommended.
    /// </para>
    /// </param>
    /// <param name="hRgn">
    /// <para>Type: <b>HRGN</b></para>
    /// <para>
    /// A handle to the update region to remove from the update region. If this parameter is <b>NULL</b>, the entire client area is removed.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>
    /// If the function succeeds, the return value is nonzero. If the function fails, the return value is zero. To get extended error
    /// information, call GetLastError.
    /// </para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-validatergn
    // BOOL ValidateRgn( HWND hWnd, HRGN hRgn );
    public static Foundation.BOOL ValidateRgn(
        Foundation.HWND hWnd,
        SafeHandle? hRgn)
    {
        // Same add-ref and release pattern as InvalidateRgn, with the same null-is-allowed rule.
        bool hRgnAddRef = false;
        try
        {
            Graphics.Gdi.HRGN hRgnLocal;
            if (hRgn != null)
            {
                hRgn.DangerousAddRef(ref hRgnAddRef);
                hRgnLocal = (Graphics.Gdi.HRGN)hRgn.DangerousGetHandle();
            }
            else
            {
                // A zero HRGN tells ValidateRgn to validate the whole client area.
                hRgnLocal = (Graphics.Gdi.HRGN)new IntPtr(0L);
            }

            return ValidateRgn(hWnd, hRgnLocal);
        }
        finally
        {
            if (hRgnAddRef)
            {
                hRgn.DangerousRelease();
            }
        }
    }

    /// <summary>
    /// <para>Converts the client-area coordinates of a specified point to screen coordinates.</para>
    /// </summary>
    /// <param name="hWnd"><para>Type: <b>HWND</b></para><para>A handle to the window whose client area is used for the conversion.</para></param>
    /// <param name="lpPoint"><para>Type: <b>LPPOINT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-point">POINT</a> structure that contains the client coordinates to be converted. The new screen coordinates are copied into this structure if the function succeeds.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the function succeeds, the return value is nonzero.</para>
    /// <para>If the function fails, the return value is zero. </para>
    /// <para>To get extended error information, call GetLastError.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-clienttoscreen
    // BOOL ClientToScreen( HWND hWnd, LPPOINT lpPoint );
    public static unsafe Foundation.BOOL ClientToScreen(
        Foundation.HWND hWnd,
        ref Point lpPoint)
    {
        // System.Drawing.Point is pinned and passed as a POINT pointer. This relies on both being
        // two sequential 32-bit ints, X then Y.
        fixed (Point* lpPointLocal = &lpPoint)
        {
            return ClientToScreen(hWnd, lpPointLocal);
        }
    }

    /// <summary>
    /// <para>Converts the screen coordinates of a specified point on the screen to client-area coordinates.</para>
    /// </summary>
    /// <param name="hWnd"><para>Type: <b>HWND</b></para><para>A handle to the window whose client area will be used for the conversion.</para></param>
    /// <param name="lpPoint"><para>Type: <b>LPPOINT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-point">POINT</a> structure that specifies the     screen coordinates to be converted.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the function succeeds, the return value is true.</para>
    /// <para>If the function fails, the return value is false. </para>
    /// <para>To get extended error information, call GetLastError.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-screentoclient
    // BOOL ScreenToClient( HWND hWnd, LPPOINT lpPoint );
    public static unsafe Foundation.BOOL ScreenToClient(
        Foundation.HWND hWnd,
        ref Point lpPoint)
    {
        // Same pinning as in ClientToScreen. The point is converted in place, so the caller's
        // variable holds client coordinates after a successful call.
        fixed (Point* lpPointLocal = &lpPoint)
        {
            return ScreenToClient(hWnd, lpPointLocal);
        }
    }

    /// <summary>
    /// <para>The <b>GetSysColorBrush</b> function returns a handle that identifies a logical brush that corresponds to the specified
    /// color index. System colors are represented by logical <a href="https://docs.microsoft.com/windows/desktop/GDI/brushes">brushes</a>.</para>
    /// </summary>
    /// <param name="nIndex"><para>Type: <b>int</b></para><para>Specifies a system color index. The color index must be equal to one of the values defined for <a href="https://docs.microsoft.com/windows/win32/api/winuser/nf-winuser-getsyscolor">GetSysColor</a>.</para></param>
    /// <returns>
    /// <para>Type: <b>HBRUSH</b></para>
    /// <para>The return value is a handle that identifies a logical brush.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-getsyscolorbrush
    // HBRUSH GetSysColorBrush( int nIndex );
    public static DeleteObjectSafeHandle GetSysColorBrush_SafeHandle(
        Graphics.Gdi.SYS_COLOR_INDEX nIndex)
    {
        // A handle from GetSysColorBrush is not checked for zero before it is wrapped. A zero
        // value makes the wrapper report IsInvalid.
        Graphics.Gdi.HBRUSH brush = GetSysColorBrush(nIndex);
        // Ownership is set to true, so disposing or finalizing the returned handle runs the
        // DeleteObject release on this brush.
        return new DeleteObjectSafeHandle((nint)brush, true);
    }

    /// <summary>
    /// <para>
    /// The <b>DrawFocusRect</b> function draws a rectangle in the style used to indicate that the rectangle has the focus. The
    /// <b>DrawFocusRect</b> function can be called with the same parameters twice, first to draw the focus rectangle, and
    /// then to remove the rectangle.
    /// </para>
    /// </summary>
    /// <param name="hDC">
    /// <para>Type: <b>HDC</b></para>
    /// <para>
    /// Handle to the device context. The mapping mode of the specified device context must be the MM_TEXT mode as defined in the
    /// SetMapMode function. Coordinates for the rectangle are logical coordinates if the device context's mapping mode is not MM_TEXT.
    /// </para>
    /// </param>
    /// <param name="lprc">
    /// <para>Type: <b>LPRECT</b></para>
    /// <para>Pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that contains the logical coordinates of the bounding rectangle for the focus rectangle.</para>
    /// </param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>Returns nonzero if successful, or zero otherwise.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-drawfocusrect
    // BOOL DrawFocusRect( HDC hDC, LPCRECT lprc );
    public static unsafe Foundation.BOOL DrawFocusRect(
        Graphics.Gdi.HDC hDC,
        in Foundation.RECT lprc)
    {
        // The in parameter is pinned without copying; the native call only reads through the
        // pointer.
        fixed (Foundation.RECT* lprcLocal = &lprc)
        {
            return DrawFocusRect(hDC, lprcLocal);
        }
    }

    /// <summary>
    /// <para>The <b>FillRect</b> function fills a rectangle by using the specified brush. This function includes the left and top borders, but excludes the right and bottom borders of the rectangle.</para>
    /// </summary>
    /// <param name="hDC"><para>Type: <b>HDC</b></para><para>A handle to the device context.</para></param>
    /// <param name="lprc"><para>Type: <b>LPRECT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that contains the logical coordinates of the rectangle to be filled.</para></param>
    /// <param name="hbr"><para>Type: <b>HBRUSH</b></para><para>A handle to the brush used to fill the rectangle.</para></param>
    /// <returns>
    /// <para>Type: <b>int</b></para>
    /// <para>If the function succeeds, the return value is nonzero.</para>
    /// <para>If the function fails, the return value is zero.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-fillrect
    // int FillRect( HDC hDC, LPCRECT lprc, HBRUSH hbr );
    public static unsafe int FillRect(
        Graphics.Gdi.HDC hDC,
        in Foundation.RECT lprc,
        SafeHandle hbr)
    {
        // Same add-ref and release pattern as the region overloads. The add-ref happens inside the
        // fixed block and the release happens outside it, after unpinning.
        bool hbrAddRef = false;
        try
        {
            // The pinned RECT and the add-ref'd brush both have to stay valid for the whole
            // FillRect call, so both are taken before the call and undone only after it returns.
            fixed (Foundation.RECT* lprcLocal = &lprc)
            {
                Graphics.Gdi.HBRUSH hbrLocal;
                if (hbr != null)
                {
                    hbr.DangerousAddRef(ref hbrAddRef);
                    hbrLocal = (Graphics.Gdi.HBRUSH)hbr.DangerousGetHandle();
                }
                else
                {
                    // Throwing here leaves hbrAddRef false, so the finally block makes no release
                    // call.
                    throw new ArgumentNullException(nameof(hbr));
                }

                return FillRect(hDC, lprcLocal, hbrLocal);
            }
        }
        finally
        {
            if (hbrAddRef)
            {
                hbr.DangerousRelease();
            }
        }
    }

    /// <summary>
    /// <para>The <b>FrameRect</b> function draws a border around the specified rectangle by using the specified brush. The width and height of the border are always one logical unit.</para>
    /// </summary>
    /// <param name="hDC"><para>Type: <b>HDC</b></para><para>A handle to the device context.</para></param>
    /// <param name="lprc"><para>Type: <b>LPRECT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that contains the logical coordinates of the upper-left and lower-right corners of the rectangle, in that order.</para></param>
    /// <param name="hbr"><para>Type: <b>HBRUSH</b></para><para>A handle to the brush used to draw the border.</para></param>
    /// <returns>
    /// <para>Type: <b>int</b></para>
    /// <para>If the function succeeds, the return value is nonzero.</para>
    /// <para>If the function fails, the return value is zero.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-framerect
    // int FrameRect( HDC hDC, LPCRECT lprc, HBRUSH hbr );
    public static unsafe int FrameRect(
        Graphics.Gdi.HDC hDC,
        in Foundation.RECT lprc,
        SafeHandle hbr)
    {
        // Same add-ref and release pattern as FillRect; a null brush is rejected.
        bool hbrAddRef = false;
        try
        {
            fixed (Foundation.RECT* lprcLocal = &lprc)
            {
                Graphics.Gdi.HBRUSH hbrLocal;
                if (hbr != null)
                {
                    hbr.DangerousAddRef(ref hbrAddRef);
                    hbrLocal = (Graphics.Gdi.HBRUSH)hbr.DangerousGetHandle();
                }
                else
                {
                    // A null brush throws before any reference is taken.
                    throw new ArgumentNullException(nameof(hbr));
                }

                return FrameRect(hDC, lprcLocal, hbrLocal);
            }
        }
        finally
        {
            if (hbrAddRef)
            {
                hbr.DangerousRelease();
            }
        }
    }

    /// <summary>
    /// <para>
    /// The <b>InvertRect</b> function inverts a rectangle in a window by performing a logical NOT operation on the color values for
    /// each pixel in the rectangle's interior.
    /// </para>
    /// </summary>
    /// <param name="hDC">
    /// <para>Type: <b>HDC</b></para>
    /// <para>A handle to the device context.</para>
    /// </param>
    /// <param name="lprc">
    /// <para>Type: <b>LPRECT</b></para>
    /// <para>Pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that contains the logical coordinates of the rectangle.</para>
    /// </param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>Returns <b>TRUE</b> if successful; otherwise it returns <b>FALSE</b>.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-invertrect
    // BOOL InvertRect( HDC hDC, LPCRECT lprc );
    public static unsafe Foundation.BOOL InvertRect(
        Graphics.Gdi.HDC hDC,
        in Foundation.RECT lprc)
    {
        // The in RECT is pinned and only read by the native call.
        fixed (Foundation.RECT* lprcLocal = &lprc)
        {
            return InvertRect(hDC, lprcLocal);
        }
    }

    /// <summary>
    /// <para>The <b>SetRect</b> function sets the coordinates of the specified rectangle.</para>
    /// </summary>
    /// <param name="lprc"><para>Type: <b>LPRECT</b></para><para>A pointer to the structure with the rectangle to be set.</para></param>
    /// <param name="xLeft"><para>Type: <b>int</b></para><para>The x-coordinate of the upper-left corner of the rectangle.</para></param>
    /// <param name="yTop"><para>Type: <b>int</b></para><para>The y-coordinate of the upper-left corner of the rectangle.</para></param>
    /// <param name="xRight"><para>Type: <b>int</b></para><para>The x-coordinate of the lower-right corner of the rectangle.</para></param>
    /// <param name="yBottom"><para>Type: <b>int</b></para><para>The y-coordinate of the lower-right corner of the rectangle.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the function succeeds, the return value is nonzero. If the function fails, the return value is zero.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-setrect
    // BOOL SetRect( LPRECT lprc, int xLeft, int yTop, int xRight, int yBottom );
    public static unsafe Foundation.BOOL SetRect(
        out Foundation.RECT lprc,
        int xLeft,
        int yTop,
        int xRight,
        int yBottom)
    {
        // The out RECT is pinned and filled entirely by the native call, which is what satisfies
        // C#'s definite-assignment rule.
        fixed (Foundation.RECT* lprcLocal = &lprc)
        {
            return SetRect(lprcLocal, xLeft, yTop, xRight, yBottom);
        }
    }

    /// <summary>
    /// <para>The <b>SetRectEmpty</b> function creates an empty rectangle.</para>
    /// </summary>
    /// <param name="lprc"><para>Type: <b>LPRECT</b></para><para>A pointer to the rectangle structure to be set to empty.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the function succeeds, the return value is nonzero. If the function fails, the return value is zero.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-setrectempty
    // BOOL SetRectEmpty( LPRECT lprc );
    public static unsafe Foundation.BOOL SetRectEmpty(
        out Foundation.RECT lprc)
    {
        // The native call sets all four coordinates of the pinned out RECT to zero.
        fixed (Foundation.RECT* lprcLocal = &lprc)
        {
            return SetRectEmpty(lprcLocal);
        }
    }

    /// <summary>
    /// <para>The <b>CopyRect</b> function copies the coordinates of one rectangle to another.</para>
    /// </summary>
    /// <param name="lprcDst"><para>Type: <b>LPRECT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that is the destination rectangle.</para></param>
    /// <param name="lprcSrc"><para>Type: <b>LPCRECT</b></para><para>A pointer to the <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that is the source rectangle.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the function succeeds, the return value is nonzero. If the function fails, the return value is zero.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-copyrect
    // BOOL CopyRect( LPRECT lprcDst, LPCRECT lprcSrc );
    public static unsafe Foundation.BOOL CopyRect(
        out Foundation.RECT lprcDst,
        in Foundation.RECT lprcSrc)
    {
        // Pinning order does not matter here; each fixed pointer stays valid until its own block
        // ends.
        fixed (Foundation.RECT* lprcSrcLocal = &lprcSrc)
        {
            // Pinning the out destination relies on the native call writing every field. If the
            // call fails, the destination contents are not defined.
            fixed (Foundation.RECT* lprcDstLocal = &lprcDst)
            {
                return CopyRect(lprcDstLocal, lprcSrcLocal);
            }
        }
    }

    /// <summary>
    /// <para>The <b>InflateRect</b> function increases or decreases the width and height of the specified rectangle.</para>
    /// </summary>
    /// <param name="lprc"><para>Type: <b>LPRECT</b></para><para>A pointer to a structure that contains the logical coordinates of the rectangle to be inflated.</para></param>
    /// <param name="dx"><para>Type: <b>int</b></para><para>The amount to inflate the rectangle's width. The rectangle is inflated on the left and right sides by the specified amount.</para></param>
    /// <param name="dy"><para>Type: <b>int</b></para><para>The amount to inflate the rectangle's height. The rectangle is inflated on the top and bottom sides by the specified amount.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the function succeeds, the return value is nonzero. If the function fails, the return value is zero.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-inflaterect
    // BOOL InflateRect( LPRECT lprc, int dx, int dy );
    public static unsafe Foundation.BOOL InflateRect(
        ref Foundation.RECT lprc,
        int dx,
        int dy)
    {
        // InflateRect changes the caller's RECT in place. A negative dx or dy shrinks it; for
        // example, Left 10, Right 20 with dx -2 gives Left 12, Right 18.
        fixed (Foundation.RECT* lprcLocal = &lprc)
        {
            return InflateRect(lprcLocal, dx, dy);
        }
    }

    /// <summary>
    /// <para>The <b>IntersectRect</b> function calculates the intersection of two source rectangles and places the coordinates of     the intersection rectangle into the destination rectangle. If the source rectangles do not intersect, an empty rectangle     (with all coordinates set to zero) is placed into the destination rectangle.</para>
    /// </summary>
    /// <param name="lprcDst"><para>Type: <b>LPRECT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that contains the intersection of the two source rectangles.</para></param>
    /// <param name="lprcSrc1"><para>Type: <b>LPCRECT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that contains the first source rectangle.</para></param>
    /// <param name="lprcSrc2"><para>Type: <b>LPCRECT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that contains the second source rectangle.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the rectangles intersect, the return value is <b>TRUE</b>. If the rectangles do not intersect, the return value is <b>FALSE</b>.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-intersectrect
    // BOOL IntersectRect( LPRECT lprcDst, LPCRECT lprcSrc1, LPCRECT lprcSrc2 );
    public static unsafe Foundation.BOOL IntersectRect(
        out Foundation.RECT lprcDst,
        in Foundation.RECT lprcSrc1,
        in Foundation.RECT lprcSrc2)
    {
        // Pinning three pointers at once lets the destination alias a source without an extra
        // copy, as in IntersectRect(out a, a, b).
        fixed (Foundation.RECT* lprcSrc2Local = &lprcSrc2)
        {
            fixed (Foundation.RECT* lprcSrc1Local = &lprcSrc1)
            {
                fixed (Foundation.RECT* lprcDstLocal = &lprcDst)
                {
                    // When the rectangles do not intersect, the result is FALSE and the
                    // destination is all zeros.
                    return IntersectRect(lprcDstLocal, lprcSrc1Local, lprcSrc2Local);
                }
            }
        }
    }

    /// <summary>
    /// <para>The <b>UnionRect</b> function creates the union of two rectangles. The union is the smallest rectangle that contains both     source rectangles. To determine whether the resulting rectangle is empty, use the IsRectEmpty function.</para>
    /// </summary>
    /// <param name="lprcDst"><para>Type: <b>LPRECT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that will be the union of two source rectangles.</para></param>
    /// <param name="lprcSrc1"><para>Type: <b>LPCRECT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that contains the first source rectangle.</para></param>
    /// <param name="lprcSrc2"><para>Type: <b>LPCRECT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that contains the second     source rectangle.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the function succeeds, the return value is nonzero. If the function fails, the return value is zero.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-unionrect
    // BOOL UnionRect( LPRECT lprcDst, LPCRECT lprcSrc1, LPCRECT lprcSrc2 );
    public static unsafe Foundation.BOOL UnionRect(
        out Foundation.RECT lprcDst,
        in Foundation.RECT lprcSrc1,
        in Foundation.RECT lprcSrc2)
    {
        // Same three-pointer pinning as IntersectRect.
        fixed (Foundation.RECT* lprcSrc2Local = &lprcSrc2)
        {
            fixed (Foundation.RECT* lprcSrc1Local = &lprcSrc1)
            {
                fixed (Foundation.RECT* lprcDstLocal = &lprcDst)
                {
                    // For example, (0,0,10,10) united with (5,5,20,20) gives (0,0,20,20).
                    return UnionRect(lprcDstLocal, lprcSrc1Local, lprcSrc2Local);
                }
            }
        }
    }

    /// <summary>
    /// <para>The SubtractRect function determines the coordinates of a rectangle formed by subtracting one rectangle from another.</para>
    /// </summary>
    /// <param name="lprcDst">
    /// <para>Type: <b>LPRECT</b></para>
    /// <para>A pointer to the <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that receives the coordinates of one rectangle that is formed by subtracting the rectangle pointed to by lprcSrc2 from the rectangle pointed to by lprcSrc1.</para>
    /// <para>If the rectangles pointed to by lprcSrc1 and lprcSrc2 are the same, then the destination <a href="https://docs.microsoft.com/windows/desktop/gdi/rectangles">Rectangle</a> has the coordinates {0,0,0,0}.</para>
    /// </param>
    /// <param name="lprcSrc1"><para>Type: <b>LPCRECT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure from which the function retrieves the rectangle to be subtracted from.</para></param>
    /// <param name="lprcSrc2"><para>Type: <b>LPCRECT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that contains the rectangle to subtract from the rectangle that is pointed to by the lprcSrc1 parameter. This rectangle must be on the left, right, top, or bottom of the rectangle pointed to by the lprcSrc1 parameter.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the source rectangles overlap to produce a valid destination rectangle, the return value is TRUE.</para>
    /// <para>If the source rectangles do not overlap, the return value is FALSE.</para>
    /// <para>In other words, the function returns true only if one of the rectangles matches a side of the other and the shared sides are the same size.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-subtractrect
    // BOOL SubtractRect( LPRECT lprcDst, LPCRECT lprcSrc1, LPCRECT lprcSrc2 );
    public static unsafe Foundation.BOOL SubtractRect(
        out Foundation.RECT lprcDst,
        in Foundation.RECT lprcSrc1,
        in Foundation.RECT lprcSrc2)
    {
        // Same three-pointer pinning as IntersectRect.
        fixed (Foundation.RECT* lprcSrc2Local = &lprcSrc2)
        {
            fixed (Foundation.RECT* lprcSrc1Local = &lprcSrc1)
            {
                fixed (Foundation.RECT* lprcDstLocal = &lprcDst)
                {
                    // The result is TRUE only when lprcSrc2 covers a full side of lprcSrc1. For
                    // example, (0,0,10,10) minus (5,0,10,10) gives (0,0,5,10).
                    return SubtractRect(lprcDstLocal, lprcSrc1Local, lprcSrc2Local);
                }
            }
        }
    }

    /// <summary>
    /// <para>The <b>OffsetRect</b> function moves the specified rectangle by the specified offsets.</para>
    /// </summary>
    /// <param name="lprc"><para>Type: <b>LPRECT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that contains the logical coordinates of the rectangle to move.</para></param>
    /// <param name="dx"><para>Type: <b>int</b></para><para>he amount to move left or right. This parameter is negative to move left and positive to move right.</para></param>
    /// <param name="dy"><para>Type: <b>int</b></para><para>The amount to move up or down. This parameter is negative to move up and positive to move down.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the function succeeds, the return value is nonzero. If the function fails, the return value is zero.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-offsetrect
    // BOOL OffsetRect( LPRECT lprc, int dx, int dy );
    public static unsafe Foundation.BOOL OffsetRect(
        ref Foundation.RECT lprc,
        int dx,
        int dy)
    {
        // OffsetRect moves the caller's RECT in place. For example, (1,2,3,4) offset by dx 10 and
        // dy -1 gives (11,1,13,3).
        fixed (Foundation.RECT* lprcLocal = &lprc)
        {
            return OffsetRect(lprcLocal, dx, dy);
        }
    }

    /// <summary>
    /// <para>The <b>IsRectEmpty</b> function determines whether the specified rectangle is empty. An empty rectangle is one that has
    /// no area; that is, the coordinate of the right side is less than or equal to the coordinate of the left side, or the
    /// coordinate of the bottom side is less than or equal to the coordinate of the top side.</para>
    /// </summary>
    /// <param name="lprc"><para>Type: <b>LPRECT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that contains the logical coordinates of the upper-left and lower-right corners of the specified rectangle.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>Returns nonzero if the specified rectangle is empty. Otherwise, it returns zero.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-isrectempty
    // BOOL IsRectEmpty( LPCRECT lprc );
    public static unsafe Foundation.BOOL IsRectEmpty(
        in Foundation.RECT lprc)
    {
        // IsRectEmpty treats Right <= Left or Bottom <= Top as empty. For example, (5,0,5,10) is
        // empty because its width is 0.
        fixed (Foundation.RECT* lprcLocal = &lprc)
        {
            return IsRectEmpty(lprcLocal);
        }
    }

    /// <summary>
    /// <para>The <b>EqualRect</b> function determines whether the two specified rectangles are equal by comparing the coordinates of their upper-left and lower-right corners.</para>
    /// </summary>
    /// <param name="lprc1"><para>Type: <b>LPCRECT</b></para><para>A pointer to the first <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure to compare.</para></param>
    /// <param name="lprc2"><para>Type: <b>LPCRECT</b></para><para>A pointer to the second <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure to compare.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the two rectangles are equal, the return value is nonzero. if the two rectangles are not equal, the return value is zero.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-equalrect
    // BOOL EqualRect( LPCRECT lprc1, LPCRECT lprc2 );
    public static unsafe Foundation.BOOL EqualRect(
        in Foundation.RECT lprc1,
        in Foundation.RECT lprc2)
    {
        // Only the two in parameters are pinned; neither is written.
        fixed (Foundation.RECT* lprc2Local = &lprc2)
        {
            fixed (Foundation.RECT* lprc1Local = &lprc1)
            {
                return EqualRect(lprc1Local, lprc2Local);
            }
        }
    }

    /// <summary>
    /// <para>The <b>PtInRect</b> function determines whether the specified point lies within the specified rectangle. A point is     within a rectangle if it lies on the left or top side or is within all four sides. A point on the right or bottom side is     outside the rectangle.</para>
    /// </summary>
    /// <param name="lprc"><para>Type: <b>LPCRECT</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that contains the specified rectangle.</para></param>
    /// <param name="pt"><para>Type: <b>POINT</b></para><para>The point specified by an x and y coordinate.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the specified point lies within the specified rectangle, the return value is nonzero. If the point does not lie     within the specified rectangle, the return value is zero.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-ptinrect
    // BOOL PtInRect( LPCRECT lprc, POINT pt );
    public static unsafe Foundation.BOOL PtInRect(
        in Foundation.RECT lprc,
        Point pt)
    {
        // The point is passed by value as System.Drawing.Point, which relies on its layout
        // matching POINT. A point on the right or bottom edge counts as outside.
        fixed (Foundation.RECT* lprcLocal = &lprc)
        {
            return PtInRect(lprcLocal, pt);
        }
    }

    /// <summary>
    /// <para>The <b>EnumDisplaySettings</b> function obtains information about one of a display device's graphics modes. You can     obtain information for all of a display device's graphics modes by making a series of calls to this function.</para>
    /// </summary>
    /// <param name="lpszDeviceName"><para>Type: <b>LPCWSTR</b></para>
    /// <para>The display device whose graphics mode the function will obtain information about. This parameter can be one of the following values.</para>
    /// <para>
    /// </para>
    /// </param>
    /// <param name="iModeNum"><para>Type: <b>DWORD</b></para><para>The index value that specifies the graphics mode for which information is obtained. Graphics mode indexes start at zero. To obtain information for all of a display device's graphics modes, make a series of calls to   <b>EnumDisplaySettings</b> , as follows:</para><para>
    /// </para></param>
    /// <param name="lpDevMode"><para>Type: <b>DEVMODE*</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/wingdi/ns-wingdi-devmodew">DEVMODE</a> structure into which the function stores information about the specified graphics mode.</para><para>Windows 95/98/Me: The dmSize member of the <b>DEVMODE</b> structure must be initialized to the size, in bytes, of the <b>DEVMODE</b> structure. The dmDriverExtra member of the <b>DEVMODE</b> should be initialized to zero, or to the size, in bytes, of the private driver data that follows the <b>DEVMODE</b> structure.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the function succeeds, the return value is nonzero.</para>
    /// <para>If the function fails because lpszDeviceName does not specify a valid device name or iModeNum is greater than the largest valid mode number, the return value is 0.</para>
    /// <para>If the function succeeds but iModeNum = ENUM_CURRENT_SETTINGS, we recommend that you check the Remote Desktop value of the SM_REMOTE_SESSION system metric to determine whether a remote session is active. If a remote session is active, settings such as color depth and resolution might be affected. If you want to retrieve information that is accurate for the display device instead of a remote session, use the EnumDisplaySettingsEx function and specify EDS_ROTATEDMODE. </para><para>The DEVMODE structure may not contain display frequency values if the frequency denominator multiplied by the resolution multiplied by 32 does not fit in a 32 bit unsigned integer (this case only occurs if resolution and frequency values are extremely large).</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-enumdisplaysettingsw
    // BOOL EnumDisplaySettingsW( LPCWSTR lpszDeviceName, DWORD iModeNum, DEVMODEW *lpDevMode );
    public static unsafe Foundation.BOOL EnumDisplaySettings(
        string lpszDeviceName,
        Graphics.Gdi.ENUM_DISPLAY_SETTINGS_MODE iModeNum,
        ref Graphics.Gdi.DEVMODEW lpDevMode)
    {
        // The caller has to set dmSize on the DEVMODEW before the call; the wrapper passes the
        // struct through as it stands.
        fixed (Graphics.Gdi.DEVMODEW* lpDevModeLocal = &lpDevMode)
        {
            // Pinning a null string gives a null pointer, so passing null selects the display
            // device the calling thread runs on.
            fixed (char* lpszDeviceNameLocal = lpszDeviceName)
            {
                // The pinned string is passed as a null-terminated PCWSTR, which relies on .NET
                // keeping a terminating null after string contents.
                return EnumDisplaySettings((Foundation.PCWSTR)lpszDeviceNameLocal, iModeNum, lpDevModeLocal);
            }
        }
    }

    /// <summary>
    /// <para>
    /// The <b>EnumDisplaySettingsEx</b> function obtains information about one of a display device's graphics modes. You can obtain
    /// information about all of a display device's graphics modes by making a series of calls to this function.
    /// </para>
    /// </summary>
    /// <param name="lpszDeviceName">
    /// <para>Type: <b>LPCWSTR</b></para>
    /// <para>
    /// The display device whose graphics mode the function is obtaining information about. This parameter can be one of the following
    /// values.
    /// </para>
    /// <para>
    /// </para>
    /// </param>
    /// <param name="iModeNum">
    /// <para>Type: <b>DWORD</b></para>
    /// <para>
    /// The index value that specifies the graphics mode about which the function is obtaining information. Graphics mode indexes start
    /// at zero. To obtain information for all of a display device's graphics modes, make a series of calls to      <b>EnumDisplaySettingsEx</b> , as follows:
    /// </para>
    /// </param>
    /// <param name="lpDevMode">
    /// <para>Type: <b>DEVMODE*</b></para>
    /// <para>
    /// A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/wingdi/ns-wingdi-devmodew">DEVMODE</a> structure into
    /// which the function stores information about the specified graphics mode. You must initialize the dmSize member of the      <b>DEVMODE</b> structure to the size, in bytes, of the      <b>DEVMODE</b> structure. Initialize the dmDriverExtra member of      <b>DEVMODE</b> to zero, or to the number of logical pixels used to adjust the zoom level of the display, if a display mode is being specified.
    /// </para>
    /// </param>
    /// <param name="dwFlags">
    /// <para>Type: <b>DWORD</b></para>
    /// <para>
    /// Flags that control which graphics modes are returned, such as <c>EDS_RAWMODE</c> or <c>EDS_ROTATEDMODE</c>.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>
    /// If the function succeeds, the return value is <b>TRUE</b>. If the function fails because lpszDeviceName does not specify a
    /// valid device or iModeNum is greater than the largest valid mode number, the return value is <b>FALSE</b>.
    /// </para>
    /// <para>
    /// If the function succeeds but iModeNum = <c>ENUM_CURRENT_SETTINGS</c>, it is recommended to check <c>SM_REMOTESESSION</c>
    /// system metric value to determine if remote session is active or not. If remote session is active, settings such as color and
    /// resolution may be affected.
    /// </para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-enumdisplaysettingsexw
    // BOOL EnumDisplaySettingsExW( LPCWSTR lpszDeviceName, DWORD iModeNum, DEVMODEW *lpDevMode, DWORD dwFlags );
    public static unsafe Foundation.BOOL EnumDisplaySettingsEx(
        string lpszDeviceName,
        Graphics.Gdi.ENUM_DISPLAY_SETTINGS_MODE iModeNum,
        ref Graphics.Gdi.DEVMODEW lpDevMode,
        Graphics.Gdi.ENUM_DISPLAY_SETTINGS_FLAGS dwFlags)
    {
        // Same pinning as EnumDisplaySettings; dmSize still has to be set by the caller.
        fixed (Graphics.Gdi.DEVMODEW* lpDevModeLocal = &lpDevMode)
        {
            // A null device name is passed as a null pointer, as in EnumDisplaySettings.
            fixed (char* lpszDeviceNameLocal = lpszDeviceName)
            {
                return EnumDisplaySettingsEx((Foundation.PCWSTR)lpszDeviceNameLocal, iModeNum, lpDevModeLocal, dwFlags);
            }
        }
    }

    /// <summary>
    /// <para>The <b>EnumDisplayDevices</b> function lets you obtain information about the display devices in the current session.</para>
    /// </summary>
    /// <param name="lpDevice"><para>Type: <b>LPCWSTR</b></para><para> A pointer to a null-terminated string that specifies the display adapter name or <b>NULL</b>, as follows:</para><para>
    /// </para></param>
    /// <param name="iDevNum"><para>Type: <b>DWORD</b></para><para> The index value that specifies the display device for which to obtain information. An application should      make a series of calls to <b>EnumDisplayDevices</b> with iDevNum set to zero (0) on the first call,      then incrementing the value of iDevNum by one each time <b>EnumDisplayDevices</b> is called.      When there are no more display devices to retrieve, <b>EnumDisplayDevices</b> returns <b>FALSE</b>.</para><para>
    /// </para></param>
    /// <param name="lpDisplayDevice"><para>Type: <b>PDISPLAY_DEVICE</b></para><para> A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/wingdi/ns-wingdi-display_devicew">DISPLAY_DEVICE</a> structure that receives information about the display      device specified by iDevNum. Before calling <b>EnumDisplayDevices</b>, you must initialize      the cb member of <b>DISPLAY_DEVICE</b> to the size, in bytes, of <b>DISPLAY_DEVICE</b>.      No other members should be initialized.</para></param>
    /// <param name="dwFlags"><para>Type: <b>DWORD</b></para><para> Set this flag to EDD_GET_DEVICE_INTERFACE_NAME (0x00000001) to retrieve the device interface name; otherwise zero.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the function succeeds, the return value is <b>TRUE</b> and the members of lpDisplayDevice are filled with the display      device information. If the function fails because iDevNum is greater than the largest device index or lpDevice points      to a nonexistent display device, the return value is <b>FALSE</b> and lpDisplayDevice is not changed.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-enumdisplaydevicesw
    // BOOL EnumDisplayDevicesW( LPCWSTR lpDevice, DWORD iDevNum, DISPLAY_DEVICEW *lpDisplayDevice, DWORD dwFlags );
    public static unsafe Foundation.BOOL EnumDisplayDevices(
        string lpDevice,
        uint iDevNum,
        ref Graphics.Gdi.DISPLAY_DEVICEW lpDisplayDevice,
        uint dwFlags)
    {
        // The caller has to set cb on the DISPLAY_DEVICEW first; on failure the struct is left
        // unchanged.
        fixed (Graphics.Gdi.DISPLAY_DEVICEW* lpDisplayDeviceLocal = &lpDisplayDevice)
        {
            // A null lpDevice gives a null pointer, which enumerates adapters; a device name
            // enumerates the monitors on that adapter.
            fixed (char* lpDeviceLocal = lpDevice)
            {
                // To enumerate, call with iDevNum 0, 1, 2 and so on until the result is FALSE.
                return EnumDisplayDevices((Foundation.PCWSTR)lpDeviceLocal, iDevNum, lpDisplayDeviceLocal, dwFlags);
            }
        }
    }

    /// <summary>
    /// <para>The <b>MonitorFromRect</b> function retrieves a handle to the display monitor that has the largest area of intersection with a specified     rectangle.</para>
    /// </summary>
    /// <param name="lprc"><para>Type: <b>LPCRECT</b></para><para> A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/windef/ns-windef-rect">RECT</a> structure that specifies the rectangle of interest in virtual-screen coordinates.</para></param>
    /// <param name="dwFlags"><para>Type: <b>DWORD</b></para><para>
    /// </para><para>Determines the function's return value if the rectangle does not intersect any display monitor.</para><table><tr><th>Value</th><th>Meaning</th></tr><tr><td width="40%">
    /// <para><b>MONITOR_DEFAULTTONEAREST</b></para><para>Returns a handle to the display monitor that is nearest to the rectangle.</para>
    /// </td><td width="60%">
    /// </td></tr><tr><td width="40%">
    /// <para><b>MONITOR_DEFAULTTONULL</b></para><para>Returns <b>NULL</b>.</para>
    /// </td><td width="60%">
    /// </td></tr><tr><td width="40%">
    /// <para><b>MONITOR_DEFAULTTOPRIMARY</b></para><para>Returns a handle to the primary display monitor.</para>
    /// </td><td width="60%">
    /// </td></tr></table></param>
    /// <returns>
    /// <para>Type: <b>HMONITOR</b></para>
    /// <para>If the rectangle intersects one or more display monitor rectangles, the return value is an <b>HMONITOR</b> handle to the display      monitor that has the largest area of intersection with the rectangle.</para>
    /// <para>If the rectangle does not intersect a display monitor, the return value depends on the value of dwFlags.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-monitorfromrect
    // HMONITOR MonitorFromRect( LPCRECT lprc, DWORD dwFlags );
    public static unsafe Graphics.Gdi.HMONITOR MonitorFromRect(
        in Foundation.RECT lprc,
        Graphics.Gdi.MONITOR_FROM_FLAGS dwFlags)
    {
        // The RECT is in virtual-screen coordinates. dwFlags decides what is returned when the
        // rectangle touches no monitor, including a null HMONITOR.
        fixed (Foundation.RECT* lprcLocal = &lprc)
        {
            return MonitorFromRect(lprcLocal, dwFlags);
        }
    }

    /// <summary>
    /// <para>The <b>GetMonitorInfo</b> function retrieves information about a display monitor.</para>
    /// </summary>
    /// <param name="hMonitor"><para>Type: <b>HMONITOR</b></para><para>A handle to the display monitor of interest.</para></param>
    /// <param name="lpmi"><para>Type: <b>LPMONITORINFO</b></para><para>A pointer to a <a href="https://docs.microsoft.com/windows/desktop/api/winuser/ns-winuser-monitorinfoexw">MONITORINFOEX</a> structure or a <a href="https://docs.microsoft.com/windows/desktop/api/winuser/ns-winuser-monitorinfo">MONITORINFO</a> structure that receives information about the specified display monitor.</para><para>You must set the cbSize member of the structure to sizeof(MONITORINFOEX) or sizeof(MONITORINFO) before calling the <b>GetMonitorInfo</b> function. Doing so lets the function determine the type of structure you are passing to it.</para><para>The <b>MONITORINFOEX</b> structure is a superset of the <b>MONITORINFO</b>. The <b>MONITORINFOEX</b> structure adds a string member to contain a name for the display monitor.</para></param>
    /// <returns>
    /// <para>Type: <b>BOOL</b></para>
    /// <para>If the function succeeds, the return value is nonzero.</para>
    /// <para>If the function fails, the return value is zero.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-getmonitorinfow
    // BOOL GetMonitorInfoW( HMONITOR hMonitor, LPMONITORINFO lpmi );
    public static unsafe Foundation.BOOL GetMonitorInfo(
        Graphics.Gdi.HMONITOR hMonitor,
        ref Graphics.Gdi.MONITORINFO lpmi)
    {
        // Only MONITORINFO is accepted here, so cbSize has to equal sizeof(MONITORINFO); a
        // MONITORINFOEX cannot be passed through this overload.
        fixed (Graphics.Gdi.MONITORINFO* lpmiLocal = &lpmi)
        {
            return GetMonitorInfo(hMonitor, lpmiLocal);
        }
    }

    /// <inheritdoc cref="SetUserObjectSecurity(Foundation.HANDLE, Security.OBJECT_SECURITY_INFORMATION*, Security.PSECURITY_DESCRIPTOR)" />
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-setuserobjectsecurity
    // BOOL SetUserObjectSecurity( HANDLE hObj, PSECURITY_INFORMATION pSIRequested, PSECURITY_DESCRIPTOR pSID );
    public static unsafe Foundation.BOOL SetUserObjectSecurity(
        SafeHandle hObj,
        in Security.OBJECT_SECURITY_INFORMATION pSIRequested,
        Security.PSECURITY_DESCRIPTOR pSID)
    {
        // Same add-ref and release pattern as the region overloads, applied to a desktop or
        // window-station handle.
        bool hObjAddRef = false;
        try
        {
            // The flags are passed by pointer, matching the PSECURITY_INFORMATION parameter, so
            // the in value is pinned instead of copied.
            fixed (Security.OBJECT_SECURITY_INFORMATION* pSIRequestedLocal = &pSIRequested)
            {
                Foundation.HANDLE hObjLocal;
                if (hObj != null)
                {
                    hObj.DangerousAddRef(ref hObjAddRef);
                    hObjLocal = (Foundation.HANDLE)hObj.DangerousGetHandle();
                }
                else
                {
                    throw new ArgumentNullException(nameof(hObj));
                }

                // pSID is a raw pointer and is not pinned or kept alive here; the caller has to
                // keep the descriptor memory valid for the call.
                return SetUserObjectSecurity(hObjLocal, pSIRequestedLocal, pSID);
            }
        }
        finally
        {
            if (hObjAddRef)
            {
                hObj.DangerousRelease();
            }
        }
    }

    /// <inheritdoc cref="GetUserObjectSecurity(Foundation.HANDLE, uint*, Security.PSECURITY_DESCRIPTOR, uint, uint*)" />
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-getuserobjectsecurity
    // BOOL GetUserObjectSecurity( HANDLE hObj, PSECURITY_INFORMATION pSIRequested, PSECURITY_DESCRIPTOR pSID, DWORD nLength, [out] LPDWORD lpnLengthNeeded );
    public static unsafe Foundation.BOOL GetUserObjectSecurity(
        SafeHandle hObj,
        in uint pSIRequested,
        Security.PSECURITY_DESCRIPTOR pSID,
        uint nLength,
        out uint lpnLengthNeeded)
    {
        // Same add-ref and release pattern as SetUserObjectSecurity.
        bool hObjAddRef = false;
        try
        {
            // lpnLengthNeeded is pinned so the native call can report the buffer size it needs. A
            // first call with nLength 0 returns FALSE and sets that size.
            fixed (uint* lpnLengthNeededLocal = &lpnLengthNeeded)
            {
                fixed (uint* pSIRequestedLocal = &pSIRequested)
                {
                    Foundation.HANDLE hObjLocal;
                    if (hObj != null)
                    {
                        hObj.DangerousAddRef(ref hObjAddRef);
                        hObjLocal = (Foundation.HANDLE)hObj.DangerousGetHandle();
                    }
                    else
                    {
                        throw new ArgumentNullException(nameof(hObj));
                    }

                    // pSID has to point to at least nLength bytes.
                    return GetUserObjectSecurity(hObjLocal, pSIRequestedLocal, pSID, nLength, lpnLengthNeededLocal);
                }
            }
        }
        finally
        {
            if (hObjAddRef)
            {
                hObj.DangerousRelease();
            }
        }
    }

    /// <summary>
    /// <para>The <b>LoadBitmap</b> function loads the specified bitmap resource from a module's executable file.</para>
    /// </summary>
    /// <param name="hInstance"><para>Type: <b>HINSTANCE</b></para><para>A handle to the module of the executable file that contains the bitmap resource to be loaded; or <b>NULL</b> for an OEM bitmap.</para></param>
    /// <param name="lpBitmapName">
    /// <para>Type: <b>LPCTSTR</b></para>
    /// <para>The name of the bitmap resource to be loaded. Alternatively, this parameter can consist of the resource identifier in the low-order word and zero in the high-order word. The MAKEINTRESOURCE macro can also be used to create this value.</para>
    /// <para>To load an OEM bitmap, set hInstance to NULL and lpBitmapName to one of the OEM bitmap values.</para>
    /// </param>
    /// <returns>
    /// <para>Type: <b>HBITMAP</b></para>
    /// <para>If the function succeeds, the return value is the handle to the specified bitmap.</para>
    /// <para>If the function fails, the return value is NULL. To get extended error information, call GetLastError.</para>
    /// </returns>
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-loadbitmapw
    // HBITMAP LoadBitmapW( HINSTANCE hInstance, LPCWSTR lpBitmapName );
    public static unsafe DeleteObjectSafeHandle LoadBitmap(
        SafeHandle? hInstance,
        string lpBitmapName)
    {
        // Same add-ref and release pattern, but a null hInstance is allowed here.
        bool hInstanceAddRef = false;
        try
        {
            fixed (char* lpBitmapNameLocal = lpBitmapName)
            {
                Foundation.HINSTANCE hInstanceLocal;
                if (hInstance != null)
                {
                    hInstance.DangerousAddRef(ref hInstanceAddRef);
                    hInstanceLocal = (Foundation.HINSTANCE)hInstance.DangerousGetHandle();
                }
                else
                {
                    // A zero HINSTANCE selects the OEM bitmaps instead of a module's resources.
                    hInstanceLocal = (Foundation.HINSTANCE)new IntPtr(0L);
                }

                // lpBitmapName is pinned as a PCWSTR; a resource ID cannot be passed through this
                // string overload.
                Graphics.Gdi.HBITMAP bitmap = LoadBitmap(hInstanceLocal, (Foundation.PCWSTR)lpBitmapNameLocal);
                // A null HBITMAP on failure is wrapped anyway and shows up as IsInvalid on the
                // returned handle, so check IsInvalid before using it.
                return new DeleteObjectSafeHandle((nint)bitmap, true);
            }
        }
        finally
        {
            if (hInstanceAddRef)
            {
                hInstance.DangerousRelease();
            }
        }
    }
}
