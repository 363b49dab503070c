// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// the extern declarations of USER32.dll that the friendly overloads and SafeHandle classes call.
// W entry points are the Unicode ones; a POINT is System.Drawing.Point, as CsWin32 maps it.
// Type names are relative to Windows.Win32 (Foundation.BOOL is Windows.Win32.Foundation.BOOL).
using System.Runtime.InteropServices;

namespace Windows.Win32;

public static unsafe partial class PInvoke
{
    // Cursors and icons

    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "LoadCursorFromFileW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HCURSOR LoadCursorFromFile(Foundation.PCWSTR lpFileName);

    /// <summary>
    /// Because ExactSpelling is true, the runtime does not try name suffixes, so EntryPoint must
    /// name the Unicode export LoadCursorW. With a null hInstance the name may be a predefined
    /// system cursor ID packed into the PCWSTR, and the returned handle is shared, so it must not
    /// be passed to DestroyCursor.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "LoadCursorW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HCURSOR LoadCursor(Foundation.HINSTANCE hInstance, Foundation.PCWSTR lpCursorName);

    /// <summary>
    /// The AND and XOR planes are monochrome bitmaps whose rows are padded to 16 bits. A 32x32
    /// cursor therefore needs 4 bytes × 32 rows = 128 bytes per plane. The hotspot must lie inside
    /// nWidth × nHeight, and the result is released with DestroyCursor.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HCURSOR CreateCursor(Foundation.HINSTANCE hInst, int xHotSpot, int yHotSpot, int nWidth, int nHeight, void* pvANDPlane, void* pvXORPlane);

    /// <summary>
    /// Use this only for cursors the process created, such as CreateCursor results. Shared handles
    /// from LoadCursor must not be destroyed here.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DestroyCursor(UI.WindowsAndMessaging.HCURSOR hCursor);

    /// <summary>
    /// On success the system takes ownership of hcur and destroys it later. A caller that still
    /// needs the cursor should pass a copy made with CopyIcon. id selects which standard system
    /// cursor is replaced.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetSystemCursor(UI.WindowsAndMessaging.HCURSOR hcur, UI.WindowsAndMessaging.SYSTEM_CURSOR_ID id);

    /// <summary>
    /// Returns the previous cursor, or null if there was none. Passing null hides the cursor. A
    /// window class cursor can replace it again on the next mouse move.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HCURSOR SetCursor(UI.WindowsAndMessaging.HCURSOR hCursor);

    /// <summary>
    /// Returns null when no cursor is set for the calling thread.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HCURSOR GetCursor();

    /// <summary>
    /// The position is written in screen coordinates. System.Drawing.Point holds two int fields in
    /// X, Y order, the same layout as the native POINT, so the caller can pass the address of a
    /// local Point directly.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetCursorPos(global::System.Drawing.Point* lpPoint);

    /// <summary>
    /// Physical coordinates are actual screen pixels, unaffected by DPI virtualization, so on a
    /// scaled display they can differ from GetCursorPos.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPhysicalCursorPos(global::System.Drawing.Point* lpPoint);

    /// <summary>
    /// When the cursor is not confined, the rectangle returned covers the whole screen.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetClipCursor(Foundation.RECT* lpRect);

    /// <summary>
    /// CURSORINFO.cbSize must be set to the structure's size before the call, or the call fails.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetCursorInfo(UI.WindowsAndMessaging.CURSORINFO* pci);

    /// <summary>
    /// Like LoadCursor, this needs the explicit W entry point, and it returns a shared handle that
    /// DestroyIcon must not release. With a null hInstance the name may be a predefined system icon
    /// ID.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "LoadIconW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HICON LoadIcon(Foundation.HINSTANCE hInstance, Foundation.PCWSTR lpIconName);

    /// <summary>
    /// With phicon null, the return value is the number of icons in the file and no handles are
    /// made. Otherwise up to nIcons handles are written starting at nIconIndex, and each must later
    /// go to DestroyIcon. piconid may be null when resource IDs are not needed.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "PrivateExtractIconsW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint PrivateExtractIcons(Foundation.PCWSTR szFileName, int nIconIndex, int cxIcon, int cyIcon, UI.WindowsAndMessaging.HICON* phicon, uint* piconid, uint nIcons, uint flags);

    /// <summary>
    /// The AND mask is monochrome, and the XOR bits use cPlanes and cBitsPixel. With 1 plane at 32
    /// bits a 32x32 icon needs 32 × 32 × 4 = 4096 XOR bytes plus a 128-byte AND mask. Release the
    /// icon with DestroyIcon.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HICON CreateIcon(Foundation.HINSTANCE hInstance, int nWidth, int nHeight, byte cPlanes, byte cBitsPixel, byte* lpbANDbits, byte* lpbXORbits);

    /// <summary>
    /// Pairs with CreateIcon, CreateIconIndirect, CopyIcon, CreateIconFromResource(Ex) and
    /// PrivateExtractIcons results. It must not be called on the shared handles returned by
    /// LoadIcon.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DestroyIcon(UI.WindowsAndMessaging.HICON hIcon);

    /// <summary>
    /// presbits points to icon or cursor directory resource data, not to image bits. The return
    /// value is the resource ID of the image that best fits the current display. fIcon false
    /// selects cursor entries instead of icon entries.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int LookupIconIdFromDirectory(byte* presbits, Foundation.BOOL fIcon);

    /// <summary>
    /// With cxDesired and cyDesired at 0 and the LR_DEFAULTSIZE flag, the system metric sizes are
    /// used. The returned ID locates the image bits that CreateIconFromResourceEx then consumes.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int LookupIconIdFromDirectoryEx(byte* presbits, Foundation.BOOL fIcon, int cxDesired, int cyDesired, UI.WindowsAndMessaging.IMAGE_FLAGS Flags);

    /// <summary>
    /// presbits must point to one image's bits, not to a directory, and dwResSize gives their
    /// length in bytes. dwVer is expected to be 0x00030000 for the current resource format.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HICON CreateIconFromResource(byte* presbits, uint dwResSize, Foundation.BOOL fIcon, uint dwVer);

    /// <summary>
    /// Adds a desired size and flags to the plain version. A size of 0,0 together with
    /// LR_DEFAULTSIZE picks the system default dimensions.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HICON CreateIconFromResourceEx(byte* presbits, uint dwResSize, Foundation.BOOL fIcon, uint dwVer, int cxDesired, int cyDesired, UI.WindowsAndMessaging.IMAGE_FLAGS Flags);

    /// <summary>
    /// One entry point covers bitmaps, icons and cursors, selected by type, so the returned HANDLE
    /// must be treated as that kind. With LR_LOADFROMFILE, name is a file path and hInst is null.
    /// Images loaded with LR_SHARED must never be freed. Other results go to DeleteObject,
    /// DestroyIcon or DestroyCursor to match the type.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "LoadImageW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.HANDLE LoadImage(Foundation.HINSTANCE hInst, Foundation.PCWSTR name, UI.WindowsAndMessaging.GDI_IMAGE_TYPE type, int cx, int cy, UI.WindowsAndMessaging.IMAGE_FLAGS fuLoad);

    /// <summary>
    /// A cx or cy of 0 keeps the source dimension. With LR_COPYDELETEORG the original image is
    /// deleted when the copy succeeds, so h must not be used afterwards.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.HANDLE CopyImage(Foundation.HANDLE h, UI.WindowsAndMessaging.GDI_IMAGE_TYPE type, int cx, int cy, UI.WindowsAndMessaging.IMAGE_FLAGS flags);

    /// <summary>
    /// X and Y are in the logical units of hDC, and the icon is drawn at its default size.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DrawIcon(Graphics.Gdi.HDC hDC, int X, int Y, UI.WindowsAndMessaging.HICON hIcon);

    /// <summary>
    /// cxWidth and cyWidth of 0 use the resource's own size unless DI_DEFAULTSIZE is given.
    /// istepIfAniCur selects an animated cursor frame and is ignored otherwise. A non-null brush
    /// makes the call draw off-screen first to avoid flicker.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DrawIconEx(Graphics.Gdi.HDC hdc, int xLeft, int yTop, UI.WindowsAndMessaging.HICON hIcon, int cxWidth, int cyWidth, uint istepIfAniCur, Graphics.Gdi.HBRUSH hbrFlickerFreeDraw, UI.WindowsAndMessaging.DI_FLAGS diFlags);

    /// <summary>
    /// The bitmaps named in ICONINFO are copied into the new icon. The caller still owns hbmMask
    /// and hbmColor and must release them with DeleteObject from the GDI32 declarations.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HICON CreateIconIndirect(UI.WindowsAndMessaging.ICONINFO* piconinfo);

    /// <summary>
    /// The copy is independent of the source, so both handles need their own DestroyIcon.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HICON CopyIcon(UI.WindowsAndMessaging.HICON hIcon);

    /// <summary>
    /// Creates new bitmaps in hbmMask and hbmColor that the caller must release with DeleteObject.
    /// For a monochrome icon hbmColor is null, and the mask is twice as tall, with AND above XOR: a
    /// 32x32 icon yields a 32x64 mask.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetIconInfo(UI.WindowsAndMessaging.HICON hIcon, UI.WindowsAndMessaging.ICONINFO* piconinfo);

    /// <summary>
    /// ICONINFOEXW.cbSize must be set before the call. Besides the ICONINFO fields it fills module
    /// and resource names, and its bitmaps follow the same DeleteObject rule as GetIconInfo.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "GetIconInfoExW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetIconInfoEx(UI.WindowsAndMessaging.HICON hicon, UI.WindowsAndMessaging.ICONINFOEXW* piconinfo);

    /// <summary>
    /// The loaded bitmap belongs to the caller and is released with DeleteObject.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "LoadBitmapW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Graphics.Gdi.HBITMAP LoadBitmap(Foundation.HINSTANCE hInstance, Foundation.PCWSTR lpBitmapName);

    /// <summary>
    /// A null hBitmap gives a solid caret of nWidth × nHeight, where zero uses the system border
    /// size. With a bitmap the size arguments are ignored, and the system does not free that
    /// bitmap. The caret starts hidden.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL CreateCaret(Foundation.HWND hWnd, Graphics.Gdi.HBITMAP hBitmap, int nWidth, int nHeight);

    /// <summary>
    /// The position is in client coordinates of the window that owns the caret.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetCaretPos(global::System.Drawing.Point* lpPoint);

    // Dialogs

    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "IsDialogMessageW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL IsDialogMessage(Foundation.HWND hDlg, UI.WindowsAndMessaging.MSG* lpMsg);

    /// <summary>
    /// Converts the rectangle in place from dialog template units to pixels, using the font of
    /// hDlg, so hDlg must be a dialog created from a template.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL MapDialogRect(Foundation.HWND hDlg, Foundation.RECT* lpRect);

    /// <summary>
    /// Creates a modeless dialog and returns at once. dwInitParam arrives as the lParam of
    /// WM_INITDIALOG. The message loop must route messages through IsDialogMessage for keyboard
    /// navigation. lpDialogFunc is called for as long as the dialog lives, so it must stay valid
    /// that long.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "CreateDialogParamW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.HWND CreateDialogParam(Foundation.HINSTANCE hInstance, Foundation.PCWSTR lpTemplateName, Foundation.HWND hWndParent, UI.WindowsAndMessaging.DLGPROC lpDialogFunc, Foundation.LPARAM dwInitParam);

    /// <summary>
    /// The in-memory template must be DWORD-aligned. Otherwise this behaves like CreateDialogParam.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "CreateDialogIndirectParamW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.HWND CreateDialogIndirectParam(Foundation.HINSTANCE hInstance, UI.WindowsAndMessaging.DLGTEMPLATE* lpTemplate, Foundation.HWND hWndParent, UI.WindowsAndMessaging.DLGPROC lpDialogFunc, Foundation.LPARAM dwInitParam);

    /// <summary>
    /// Runs a modal loop and returns the value passed to EndDialog. It returns 0 if hWndParent is
    /// invalid and -1 on other failures, so nint results near those values need care.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "DialogBoxParamW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern nint DialogBoxParam(Foundation.HINSTANCE hInstance, Foundation.PCWSTR lpTemplateName, Foundation.HWND hWndParent, UI.WindowsAndMessaging.DLGPROC lpDialogFunc, Foundation.LPARAM dwInitParam);

    /// <summary>
    /// Same result convention as DialogBoxParam: the EndDialog value, 0 for an invalid parent, or
    /// -1 for other failures.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "DialogBoxIndirectParamW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern nint DialogBoxIndirectParam(Foundation.HINSTANCE hInstance, UI.WindowsAndMessaging.DLGTEMPLATE* hDialogTemplate, Foundation.HWND hWndParent, UI.WindowsAndMessaging.DLGPROC lpDialogFunc, Foundation.LPARAM dwInitParam);

    /// <summary>
    /// Sends WM_SETTEXT to the control whose ID is nIDDlgItem inside hDlg.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "SetDlgItemTextW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetDlgItemText(Foundation.HWND hDlg, int nIDDlgItem, Foundation.PCWSTR lpString);

    // Scroll bars

    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetScrollInfo(Foundation.HWND hwnd, UI.WindowsAndMessaging.SCROLLBAR_CONSTANTS nBar, UI.WindowsAndMessaging.SCROLLINFO* lpsi);

    /// <summary>
    /// Last error is not captured here. The return value is the scroll box position after the
    /// update, not a success flag. SCROLLINFO needs cbSize and fMask. The position is clamped to
    /// nMax − (nPage − 1): with nMin 0, nMax 99 and nPage 10 the largest position is 90.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int SetScrollInfo(Foundation.HWND hwnd, UI.WindowsAndMessaging.SCROLLBAR_CONSTANTS nBar, UI.WindowsAndMessaging.SCROLLINFO* lpsi, Foundation.BOOL redraw);

    /// <summary>
    /// Writes the minimum and maximum to the two int pointers. Both come back 0 when the window has
    /// no standard scroll bar of that kind.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetScrollRange(Foundation.HWND hWnd, UI.WindowsAndMessaging.SCROLLBAR_CONSTANTS nBar, int* lpMinPos, int* lpMaxPos);

    /// <summary>
    /// SCROLLBARINFO.cbSize must be set. idObject selects the horizontal or vertical bar, or the
    /// client area for a scroll bar control.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetScrollBarInfo(Foundation.HWND hwnd, UI.WindowsAndMessaging.OBJECT_IDENTIFIER idObject, UI.WindowsAndMessaging.SCROLLBARINFO* psbi);

    // Windows

    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL TranslateMDISysAccel(Foundation.HWND hWndClient, UI.WindowsAndMessaging.MSG* lpMsg);

    /// <summary>
    /// Creates an MDI child. hWndParent is the MDI client window, not the frame, and lParam reaches
    /// the child through its creation data.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "CreateMDIWindowW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.HWND CreateMDIWindow(Foundation.PCWSTR lpClassName, Foundation.PCWSTR lpWindowName, UI.WindowsAndMessaging.WINDOW_STYLE dwStyle, int X, int Y, int nWidth, int nHeight, Foundation.HWND hWndParent, Foundation.HINSTANCE hInstance, Foundation.LPARAM lParam);

    /// <summary>
    /// lpParam appears as CREATESTRUCT.lpCreateParams during WM_NCCREATE and WM_CREATE, before this
    /// call returns. For child windows hMenu carries the child ID instead of a menu. A null result
    /// means failure, with the last error captured.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "CreateWindowExW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.HWND CreateWindowEx(UI.WindowsAndMessaging.WINDOW_EX_STYLE dwExStyle, Foundation.PCWSTR lpClassName, Foundation.PCWSTR lpWindowName, UI.WindowsAndMessaging.WINDOW_STYLE dwStyle, int X, int Y, int nWidth, int nHeight, Foundation.HWND hWndParent, UI.WindowsAndMessaging.HMENU hMenu, Foundation.HINSTANCE hInstance, void* lpParam);

    /// <summary>
    /// Fails while any window of the class still exists. hInstance must match the one used to
    /// register the class.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "UnregisterClassW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL UnregisterClass(Foundation.PCWSTR lpClassName, Foundation.HINSTANCE hInstance);

    /// <summary>
    /// The out parameter lets the marshaller write WNDCLASSW straight into the caller's variable. A
    /// null hInstance queries system classes.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "GetClassInfoW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetClassInfo(Foundation.HINSTANCE hInstance, Foundation.PCWSTR lpClassName, out UI.WindowsAndMessaging.WNDCLASSW lpWndClass);

    /// <summary>
    /// A nonzero result is the class atom rather than just TRUE, so it can be kept for later
    /// lookups.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "GetClassInfoExW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetClassInfoEx(Foundation.HINSTANCE hInstance, Foundation.PCWSTR lpszClass, out UI.WindowsAndMessaging.WNDCLASSEXW lpwcx);

    /// <summary>
    /// Searches only top-level windows. A null class or title matches anything.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "FindWindowW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.HWND FindWindow(Foundation.PCWSTR lpClassName, Foundation.PCWSTR lpWindowName);

    /// <summary>
    /// The search starts after hWndChildAfter, or at the first child when that is null. Feeding
    /// each result back in as hWndChildAfter walks every match in turn. A null parent searches the
    /// desktop's children.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "FindWindowExW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.HWND FindWindowEx(Foundation.HWND hWndParent, Foundation.HWND hWndChildAfter, Foundation.PCWSTR lpszClass, Foundation.PCWSTR lpszWindow);

    /// <summary>
    /// Sends WM_SETTEXT to the window. For a control in another process this cannot change the
    /// control's text.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "SetWindowTextW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetWindowText(Foundation.HWND hWnd, Foundation.PCWSTR lpString);

    /// <summary>
    /// The client rectangle's left and top are always 0, so right and bottom are the width and
    /// height: an 800x600 client area gives {0,0,800,600}.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetClientRect(Foundation.HWND hWnd, Foundation.RECT* lpRect);

    /// <summary>
    /// Returns screen coordinates that include the non-client frame, so the result is larger than
    /// the client size.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetWindowRect(Foundation.HWND hWnd, Foundation.RECT* lpRect);

    /// <summary>
    /// Grows a desired client rectangle in place into the full window rectangle. Starting from
    /// {0,0,w,h}, left and top turn negative and right and bottom grow by the border, caption and
    /// (with bMenu) menu bar.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL AdjustWindowRect(Foundation.RECT* lpRect, UI.WindowsAndMessaging.WINDOW_STYLE dwStyle, Foundation.BOOL bMenu);

    /// <summary>
    /// Same as AdjustWindowRect but also accounts for extended styles, which can change the border
    /// size.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL AdjustWindowRectEx(Foundation.RECT* lpRect, UI.WindowsAndMessaging.WINDOW_STYLE dwStyle, Foundation.BOOL bMenu, UI.WindowsAndMessaging.WINDOW_EX_STYLE dwExStyle);

    /// <summary>
    /// Uses the given dpi instead of the system value: 96 is 100% scaling and 144 is 150%.
    /// Per-monitor-aware code passes the target window's DPI.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL AdjustWindowRectExForDpi(Foundation.RECT* lpRect, UI.WindowsAndMessaging.WINDOW_STYLE dwStyle, Foundation.BOOL bMenu, UI.WindowsAndMessaging.WINDOW_EX_STYLE dwExStyle, uint dpi);

    /// <summary>
    /// WINDOWINFO.cbSize must be set before the call.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetWindowInfo(Foundation.HWND hwnd, UI.WindowsAndMessaging.WINDOWINFO* pwi);

    /// <summary>
    /// TITLEBARINFO.cbSize must be set. The rgstate array reports one state per title bar element.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetTitleBarInfo(Foundation.HWND hwnd, UI.WindowsAndMessaging.TITLEBARINFO* pti);

    /// <summary>
    /// ALTTABINFO.cbSize must be set. pszItemText receives at most cchItemText characters.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "GetAltTabInfoW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetAltTabInfo(Foundation.HWND hwnd, int iItem, UI.WindowsAndMessaging.ALTTABINFO* pati, Foundation.PWSTR pszItemText, uint cchItemText);

    /// <summary>
    /// An idThread of 0 queries the foreground thread. GUITHREADINFO.cbSize must be set first.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetGUIThreadInfo(uint idThread, UI.WindowsAndMessaging.GUITHREADINFO* pgui);

    /// <summary>
    /// WINDOWPLACEMENT.length must be set before the call. Restored positions are in workspace
    /// coordinates, which differ from screen coordinates when the taskbar sits on the top or left.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetWindowPlacement(Foundation.HWND hWnd, UI.WindowsAndMessaging.WINDOWPLACEMENT* lpwndpl);

    /// <summary>
    /// Needs the same length field. Feeding back a structure saved from GetWindowPlacement restores
    /// the window's earlier layout.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetWindowPlacement(Foundation.HWND hWnd, UI.WindowsAndMessaging.WINDOWPLACEMENT* lpwndpl);

    /// <summary>
    /// The current affinity value is written through pdwAffinity.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetWindowDisplayAffinity(Foundation.HWND hWnd, uint* pdwAffinity);

    /// <summary>
    /// UPDATELAYEREDWINDOWINFO.cbSize must be set, and the window must carry the layered extended
    /// style.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL UpdateLayeredWindowIndirect(Foundation.HWND hWnd, UI.WindowsAndMessaging.UPDATELAYEREDWINDOWINFO* pULWInfo);

    /// <summary>
    /// Last error is not captured. The return value reports whether the window was active before
    /// the call, not whether flashing worked. FLASHWINFO.cbSize must be set.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL FlashWindowEx(UI.WindowsAndMessaging.FLASHWINFO* pfwi);

    /// <summary>
    /// The default layout is written through the pointer and applies to windows created later.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetProcessDefaultLayout(uint* pdwDefaultLayout);

    /// <summary>
    /// The system never frees hData, so every property must be removed with RemoveProp before the
    /// window is destroyed, and the handle freed by its owner.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "SetPropW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetProp(Foundation.HWND hWnd, Foundation.PCWSTR lpString, Foundation.HANDLE hData);

    /// <summary>
    /// Last error is not captured. A null result means the property is missing, which cannot be
    /// told apart from a stored null.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "GetPropW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.HANDLE GetProp(Foundation.HWND hWnd, Foundation.PCWSTR lpString);

    /// <summary>
    /// Returns the stored handle so the caller can free it. A null result means no such property
    /// existed.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "RemovePropW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.HANDLE RemoveProp(Foundation.HWND hWnd, Foundation.PCWSTR lpString);

    /// <summary>
    /// Blocks until the box closes. Returns 0 on failure, otherwise the ID of the button pressed. A
    /// null hWnd gives a box with no owner.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "MessageBoxW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.MESSAGEBOX_RESULT MessageBox(Foundation.HWND hWnd, Foundation.PCWSTR lpText, Foundation.PCWSTR lpCaption, UI.WindowsAndMessaging.MESSAGEBOX_STYLE uType);

    /// <summary>
    /// wLanguageId selects the language of the button text. 0 uses the current language.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "MessageBoxExW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.MESSAGEBOX_RESULT MessageBoxEx(Foundation.HWND hWnd, Foundation.PCWSTR lpText, Foundation.PCWSTR lpCaption, UI.WindowsAndMessaging.MESSAGEBOX_STYLE uType, ushort wLanguageId);

    /// <summary>
    /// The meaning of dwData depends on uCommand. It is nuint so that a pointer fits on both 32-
    /// and 64-bit.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "WinHelpW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL WinHelp(Foundation.HWND hWndMain, Foundation.PCWSTR lpszHelp, uint uCommand, nuint dwData);

    // Coordinates and DPI

    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL ClientToScreen(Foundation.HWND hWnd, global::System.Drawing.Point* lpPoint);

    /// <summary>
    /// Converts the point in place, the inverse of ClientToScreen. If the client origin sits at
    /// screen (100,50), screen (130,70) becomes client (30,20).
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL ScreenToClient(Foundation.HWND hWnd, global::System.Drawing.Point* lpPoint);

    /// <summary>
    /// Last error is not captured. The point is converted in place from logical to physical
    /// coordinates for hWnd.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL LogicalToPhysicalPoint(Foundation.HWND hWnd, global::System.Drawing.Point* lpPoint);

    /// <summary>
    /// Last error is not captured. The point is converted in place, the reverse of
    /// LogicalToPhysicalPoint.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL PhysicalToLogicalPoint(Foundation.HWND hWnd, global::System.Drawing.Point* lpPoint);

    /// <summary>
    /// Uses the DPI of the monitor hWnd is on rather than the system DPI. The point is changed in
    /// place.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL LogicalToPhysicalPointForPerMonitorDPI(Foundation.HWND hWnd, global::System.Drawing.Point* lpPoint);

    /// <summary>
    /// Per-monitor inverse of the previous call. Last error is not captured.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL PhysicalToLogicalPointForPerMonitorDPI(Foundation.HWND hWnd, global::System.Drawing.Point* lpPoint);

    /// <summary>
    /// Returns the system DPI in effect for that process, for example 96 at 100% scaling.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint GetSystemDpiForProcess(Foundation.HANDLE hProcess);

    /// <summary>
    /// The returned context can be compared with other awareness contexts to learn how the process
    /// is scaled.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.HiDpi.DPI_AWARENESS_CONTEXT GetDpiAwarenessContextForProcess(Foundation.HANDLE hProcess);

    // Messages

    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "RegisterWindowMessageW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint RegisterWindowMessage(Foundation.PCWSTR lpString);

    /// <summary>
    /// Blocks until a message arrives. The raw BOOL value is -1 on error, 0 when WM_QUIT is
    /// received and positive otherwise, so a loop should stop on anything not greater than 0. A
    /// null hWnd and a 0,0 filter accept every message for the thread.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "GetMessageW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetMessage(UI.WindowsAndMessaging.MSG* lpMsg, Foundation.HWND hWnd, uint wMsgFilterMin, uint wMsgFilterMax);

    /// <summary>
    /// Last error is not captured. Posts WM_CHAR messages for key messages. It goes after
    /// IsDialogMessage and TranslateAccelerator have declined the message and before
    /// DispatchMessage.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL TranslateMessage(UI.WindowsAndMessaging.MSG* lpMsg);

    /// <summary>
    /// Calls the target window procedure synchronously and returns its result.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "DispatchMessageW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.LRESULT DispatchMessage(UI.WindowsAndMessaging.MSG* lpMsg);

    /// <summary>
    /// Never blocks. Returns zero when nothing matches, and wRemoveMsg decides whether a found
    /// message stays in the queue.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "PeekMessageW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL PeekMessage(UI.WindowsAndMessaging.MSG* lpMsg, Foundation.HWND hWnd, uint wMsgFilterMin, uint wMsgFilterMax, UI.WindowsAndMessaging.PEEK_MESSAGE_REMOVE_TYPE wRemoveMsg);

    /// <summary>
    /// lpReserved must be null. A result of 0 means the thread is not handling a message sent from
    /// another thread.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint InSendMessageEx(void* lpReserved);

    /// <summary>
    /// Hands the message to the installed message-filter hooks. A nonzero result means a hook
    /// handled it, so the caller should not process it further.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "CallMsgFilterW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL CallMsgFilter(UI.WindowsAndMessaging.MSG* lpMsg, int nCode);

    /// <summary>
    /// NotificationFilter points to a broadcast header whose size and type fields must be set.
    /// Flags says whether hRecipient is a window or a service handle. Every handle returned must
    /// later go to UnregisterDeviceNotification.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "RegisterDeviceNotificationW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HDEVNOTIFY RegisterDeviceNotification(Foundation.HANDLE hRecipient, void* NotificationFilter, UI.WindowsAndMessaging.REGISTER_NOTIFICATION_FLAGS Flags);

    /// <summary>
    /// Ends notifications for a handle returned by RegisterDeviceNotification. Each handle is
    /// unregistered once.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL UnregisterDeviceNotification(UI.WindowsAndMessaging.HDEVNOTIFY Handle);

    /// <summary>
    /// Pass the address of a local Guid: System.Guid has the same 16-byte layout as the native
    /// GUID. Notifications arrive as WM_POWERBROADCAST when hRecipient is a window.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern System.Power.HPOWERNOTIFY RegisterPowerSettingNotification(Foundation.HANDLE hRecipient, global::System.Guid* PowerSettingGuid, UI.WindowsAndMessaging.REGISTER_NOTIFICATION_FLAGS Flags);

    /// <summary>
    /// Releases a handle from RegisterPowerSettingNotification.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL UnregisterPowerSettingNotification(System.Power.HPOWERNOTIFY Handle);

    /// <summary>
    /// Flags decides whether hRecipient is a window handle or a callback registration.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern System.Power.HPOWERNOTIFY RegisterSuspendResumeNotification(Foundation.HANDLE hRecipient, UI.WindowsAndMessaging.REGISTER_NOTIFICATION_FLAGS Flags);

    /// <summary>
    /// Releases a handle from RegisterSuspendResumeNotification.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL UnregisterSuspendResumeNotification(System.Power.HPOWERNOTIFY Handle);

    /// <summary>
    /// hWnd must belong to the calling thread. The reason string is shown while shutdown is held
    /// up.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL ShutdownBlockReasonCreate(Foundation.HWND hWnd, Foundation.PCWSTR pwszReason);

    /// <summary>
    /// Call with a null pwszBuff first: *pcchBuff then receives the needed length in characters.
    /// Allocate that many, then call again.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL ShutdownBlockReasonQuery(Foundation.HWND hWnd, Foundation.PWSTR pwszBuff, uint* pcchBuff);

    // Hooks

    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "SetWindowsHookW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HHOOK SetWindowsHook(int nFilterType, UI.WindowsAndMessaging.HOOKPROC pfnFilterProc);

    /// <summary>
    /// A dwThreadId of 0 hooks every thread on the desktop and then usually needs hmod to name the
    /// module holding lpfn. A hook on the calling thread alone can pass a null hmod. lpfn must stay
    /// valid until UnhookWindowsHookEx runs.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "SetWindowsHookExW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HHOOK SetWindowsHookEx(UI.WindowsAndMessaging.WINDOWS_HOOK_ID idHook, UI.WindowsAndMessaging.HOOKPROC lpfn, Foundation.HINSTANCE hmod, uint dwThreadId);

    /// <summary>
    /// Removes a hook installed by SetWindowsHookEx. The handle is invalid afterwards.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL UnhookWindowsHookEx(UI.WindowsAndMessaging.HHOOK hhk);

    /// <summary>
    /// Last error is not captured. When nCode is negative a hook procedure must return this call's
    /// result without doing its own work. Otherwise returning its result keeps later hooks running.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.LRESULT CallNextHookEx(UI.WindowsAndMessaging.HHOOK hhk, int nCode, Foundation.WPARAM wParam, Foundation.LPARAM lParam);

    /// <summary>
    /// Last error is not captured, and a null handle means failure. idProcess and idThread of 0
    /// watch every process and thread. With out-of-context flags hmodWinEventProc may be null.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.Accessibility.HWINEVENTHOOK SetWinEventHook(uint eventMin, uint eventMax, Foundation.HMODULE hmodWinEventProc, UI.Accessibility.WINEVENTPROC pfnWinEventProc, uint idProcess, uint idThread, uint dwFlags);

    /// <summary>
    /// Last error is not captured. It must be called from the thread that installed the hook.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL UnhookWinEvent(UI.Accessibility.HWINEVENTHOOK hWinEventHook);

    // Strings

    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "LoadStringW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int LoadString(Foundation.HINSTANCE hInstance, uint uID, Foundation.PWSTR lpBuffer, int cchBufferMax);

    /// <summary>
    /// Output is capped at 1024 characters, so param0 needs room for that much. arglist points to
    /// the packed arguments in the order the format expects.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "wvsprintfW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int wvsprintf(Foundation.PWSTR param0, Foundation.PCWSTR param1, sbyte* arglist);

    /// <summary>
    /// Cdecl is used because the export is variadic and the caller clears the stack. No arguments
    /// follow the format in this declaration, so only formats without conversion specifiers produce
    /// defined output.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "wsprintfW", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int wsprintf(Foundation.PWSTR param0, Foundation.PCWSTR param1);

    /// <summary>
    /// Converts UTF-16 text to the OEM code page. No destination size is passed, so pDst must hold
    /// the whole converted string with its terminator.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "CharToOemW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL CharToOem(Foundation.PCWSTR pSrc, Foundation.PSTR pDst);

    /// <summary>
    /// Converts exactly cchDstLength characters and adds no terminator, which suits buffers that
    /// are not null-terminated.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "CharToOemBuffW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL CharToOemBuff(Foundation.PCWSTR lpszSrc, Foundation.PSTR lpszDst, uint cchDstLength);

    /// <summary>
    /// Returns a pointer to the next character. At the terminator it returns the same pointer, so
    /// loops stop there.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "CharNextW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.PWSTR CharNext(Foundation.PCWSTR lpsz);

    /// <summary>
    /// Returns lpszStart when lpszCurrent already equals it, so backward loops cannot run past the
    /// start.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "CharPrevW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.PWSTR CharPrev(Foundation.PCWSTR lpszStart, Foundation.PCWSTR lpszCurrent);

    // Accelerators

    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "LoadAcceleratorsW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HACCEL LoadAccelerators(Foundation.HINSTANCE hInstance, Foundation.PCWSTR lpTableName);

    /// <summary>
    /// The entries are copied, so the ACCEL array can be freed after the call. The table must be
    /// released later with DestroyAcceleratorTable.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "CreateAcceleratorTableW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HACCEL CreateAcceleratorTable(UI.WindowsAndMessaging.ACCEL* paccel, int cAccel);

    /// <summary>
    /// With a null lpAccelDst the return value is the entry count. Otherwise up to cAccelEntries
    /// entries are copied and the number copied is returned.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "CopyAcceleratorTableW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int CopyAcceleratorTable(UI.WindowsAndMessaging.HACCEL hAccelSrc, UI.WindowsAndMessaging.ACCEL* lpAccelDst, int cAccelEntries);

    /// <summary>
    /// A nonzero result means the key became a WM_COMMAND, so the message must not also go to
    /// TranslateMessage or DispatchMessage.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "TranslateAcceleratorW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int TranslateAccelerator(Foundation.HWND hWnd, UI.WindowsAndMessaging.HACCEL hAccTable, UI.WindowsAndMessaging.MSG* lpMsg);

    /// <summary>
    /// Only for tables from CreateAcceleratorTable. Tables from LoadAccelerators are freed with
    /// their module.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DestroyAcceleratorTable(UI.WindowsAndMessaging.HACCEL hAccel);

    // Menus

    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "LoadMenuW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HMENU LoadMenu(Foundation.HINSTANCE hInstance, Foundation.PCWSTR lpMenuName);

    /// <summary>
    /// The template sits in memory. The menu must be destroyed with DestroyMenu unless it is
    /// attached to a window.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "LoadMenuIndirectW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HMENU LoadMenuIndirect(void* lpMenuTemplate);

    /// <summary>
    /// Last error is not captured. Returns null when the window has no menu, and child windows
    /// cannot have one.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HMENU GetMenu(Foundation.HWND hWnd);

    /// <summary>
    /// The replaced menu is not destroyed, so the caller keeps and releases it. A null hMenu
    /// removes the menu bar.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetMenu(Foundation.HWND hWnd, UI.WindowsAndMessaging.HMENU hMenu);

    /// <summary>
    /// cmd, cmdInsert and flags together decide whether an item is inserted, appended, changed or
    /// removed.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "ChangeMenuW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL ChangeMenu(UI.WindowsAndMessaging.HMENU hMenu, uint cmd, Foundation.PCWSTR lpszNewItem, uint cmdInsert, uint flags);

    /// <summary>
    /// Last error is not captured. uHilite holds both the highlight state and whether uIDHiliteItem
    /// is a command ID or a position.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL HiliteMenuItem(Foundation.HWND hWnd, UI.WindowsAndMessaging.HMENU hMenu, uint uIDHiliteItem, uint uHilite);

    /// <summary>
    /// With a null lpString the return value is the text length in characters without the
    /// terminator. cchMax counts the terminator, so allocate length + 1.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "GetMenuStringW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int GetMenuString(UI.WindowsAndMessaging.HMENU hMenu, uint uIDItem, Foundation.PWSTR lpString, int cchMax, UI.WindowsAndMessaging.MENU_ITEM_FLAGS flags);

    /// <summary>
    /// Returns 0xFFFFFFFF when the item does not exist. For an item that opens a submenu, the high
    /// byte holds the submenu's item count.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint GetMenuState(UI.WindowsAndMessaging.HMENU hMenu, uint uId, UI.WindowsAndMessaging.MENU_ITEM_FLAGS uFlags);

    /// <summary>
    /// bRevert false returns a copy the window may edit. True restores the default menu and returns
    /// null. The caller does not destroy this menu.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HMENU GetSystemMenu(Foundation.HWND hWnd, Foundation.BOOL bRevert);

    /// <summary>
    /// The empty menu is destroyed with its window once attached, and otherwise needs DestroyMenu.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HMENU CreateMenu();

    /// <summary>
    /// Produces a menu used as a submenu or shown as a shortcut menu. It follows the same destroy
    /// rule as CreateMenu.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HMENU CreatePopupMenu();

    /// <summary>
    /// Also destroys every submenu. A menu attached to a window that is being destroyed needs no
    /// separate call.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DestroyMenu(UI.WindowsAndMessaging.HMENU hMenu);

    /// <summary>
    /// Only reports whether the handle currently names a menu. The handle may still be destroyed
    /// later.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL IsMenu(UI.WindowsAndMessaging.HMENU hMenu);

    /// <summary>
    /// Returns the previous check state, or 0xFFFFFFFF when the item is missing. uCheck combines
    /// the check flags with by-command or by-position addressing.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint CheckMenuItem(UI.WindowsAndMessaging.HMENU hMenu, uint uIDCheckItem, uint uCheck);

    /// <summary>
    /// Checks item check as a radio item and unchecks all others in first..last inclusive: first
    /// 10, last 12, check 11 leaves 10 and 12 unchecked.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL CheckMenuRadioItem(UI.WindowsAndMessaging.HMENU hmenu, uint first, uint last, uint check, uint flags);

    /// <summary>
    /// Last error is not captured. The raw result is the item's previous state, where 0 means it
    /// was enabled, and -1 means the item does not exist.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL EnableMenuItem(UI.WindowsAndMessaging.HMENU hMenu, uint uIDEnableItem, UI.WindowsAndMessaging.MENU_ITEM_FLAGS uEnable);

    /// <summary>
    /// Returns null when the item at nPos does not open a submenu. nPos is 0-based.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.WindowsAndMessaging.HMENU GetSubMenu(UI.WindowsAndMessaging.HMENU hMenu, int nPos);

    /// <summary>
    /// Returns 0xFFFFFFFF for an item that opens a submenu or for a position out of range.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint GetMenuItemID(UI.WindowsAndMessaging.HMENU hMenu, int nPos);

    /// <summary>
    /// Returns -1 on failure, for example for an invalid menu handle.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int GetMenuItemCount(UI.WindowsAndMessaging.HMENU hMenu);

    /// <summary>
    /// With MF_POPUP, uIDNewItem carries the submenu's HMENU, which is why it is pointer-sized
    /// nuint. With MF_BYPOSITION, uPosition is a 0-based index.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "InsertMenuW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL InsertMenu(UI.WindowsAndMessaging.HMENU hMenu, uint uPosition, UI.WindowsAndMessaging.MENU_ITEM_FLAGS uFlags, nuint uIDNewItem, Foundation.PCWSTR lpNewItem);

    /// <summary>
    /// Follows the same uIDNewItem rule as InsertMenu. The item is added after the last existing
    /// one.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "AppendMenuW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL AppendMenu(UI.WindowsAndMessaging.HMENU hMenu, UI.WindowsAndMessaging.MENU_ITEM_FLAGS uFlags, nuint uIDNewItem, Foundation.PCWSTR lpNewItem);

    /// <summary>
    /// If the item being replaced opened a submenu, that submenu is destroyed along with the old
    /// item.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "ModifyMenuW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL ModifyMenu(UI.WindowsAndMessaging.HMENU hMnu, uint uPosition, UI.WindowsAndMessaging.MENU_ITEM_FLAGS uFlags, nuint uIDNewItem, Foundation.PCWSTR lpNewItem);

    /// <summary>
    /// The submenu of a removed item is kept alive, so it can be reused or must be destroyed later.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL RemoveMenu(UI.WindowsAndMessaging.HMENU hMenu, uint uPosition, UI.WindowsAndMessaging.MENU_ITEM_FLAGS uFlags);

    /// <summary>
    /// Unlike RemoveMenu, this also destroys the item's submenu.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DeleteMenu(UI.WindowsAndMessaging.HMENU hMenu, uint uPosition, UI.WindowsAndMessaging.MENU_ITEM_FLAGS uFlags);

    /// <summary>
    /// The bitmaps are not destroyed with the menu, so the caller deletes them afterwards. Null
    /// handles give the default check mark or none.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetMenuItemBitmaps(UI.WindowsAndMessaging.HMENU hMenu, uint uPosition, UI.WindowsAndMessaging.MENU_ITEM_FLAGS uFlags, Graphics.Gdi.HBITMAP hBitmapUnchecked, Graphics.Gdi.HBITMAP hBitmapChecked);

    /// <summary>
    /// MENUINFO.cbSize must be set, and fMask chooses which fields are read.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetMenuInfo(UI.WindowsAndMessaging.HMENU param0, UI.WindowsAndMessaging.MENUINFO* param1);

    /// <summary>
    /// fMask chooses which fields are applied. The apply-to-submenus flag spreads them down the
    /// menu tree.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetMenuInfo(UI.WindowsAndMessaging.HMENU param0, UI.WindowsAndMessaging.MENUINFO* param1);

    /// <summary>
    /// MENUITEMINFOW.cbSize and fMask must be set. fByPosition true makes item a 0-based index, and
    /// false makes it a command ID.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "InsertMenuItemW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL InsertMenuItem(UI.WindowsAndMessaging.HMENU hmenu, uint item, Foundation.BOOL fByPosition, UI.WindowsAndMessaging.MENUITEMINFOW* lpmi);

    /// <summary>
    /// To read text, first call with MIIM_STRING and a null dwTypeData: cch receives the length.
    /// Then allocate cch + 1 characters and call again.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "GetMenuItemInfoW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetMenuItemInfo(UI.WindowsAndMessaging.HMENU hmenu, uint item, Foundation.BOOL fByPosition, UI.WindowsAndMessaging.MENUITEMINFOW* lpmii);

    /// <summary>
    /// Only fields selected by fMask are changed. fByPositon has the same meaning as fByPosition in
    /// InsertMenuItem.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "SetMenuItemInfoW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetMenuItemInfo(UI.WindowsAndMessaging.HMENU hmenu, uint item, Foundation.BOOL fByPositon, UI.WindowsAndMessaging.MENUITEMINFOW* lpmii);

    /// <summary>
    /// Returns 0xFFFFFFFF when there is no default item. A nonzero fByPos asks for a position
    /// instead of an ID.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint GetMenuDefaultItem(UI.WindowsAndMessaging.HMENU hMenu, uint fByPos, UI.WindowsAndMessaging.GET_MENU_DEFAULT_ITEM_FLAGS gmdiFlags);

    /// <summary>
    /// Passing 0xFFFFFFFF as uItem removes the current default item.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetMenuDefaultItem(UI.WindowsAndMessaging.HMENU hMenu, uint uItem, uint fByPos);

    /// <summary>
    /// The rectangle is in screen coordinates. hWnd may be null for a popup menu.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetMenuItemRect(Foundation.HWND hWnd, UI.WindowsAndMessaging.HMENU hMenu, uint uItem, Foundation.RECT* lprcItem);

    /// <summary>
    /// Last error is not captured. ptScreen is passed by value, and its 8 bytes match POINT.
    /// Returns the 0-based item position under the point, or -1.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int MenuItemFromPoint(Foundation.HWND hWnd, UI.WindowsAndMessaging.HMENU hMenu, global::System.Drawing.Point ptScreen);

    /// <summary>
    /// idItem 0 describes the whole menu, and 1 and up select items 1-based. MENUBARINFO.cbSize
    /// must be set.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetMenuBarInfo(Foundation.HWND hwnd, UI.WindowsAndMessaging.OBJECT_IDENTIFIER idObject, int idItem, UI.WindowsAndMessaging.MENUBARINFO* pmbi);

    /// <summary>
    /// Associates a help context ID with the menu for later retrieval.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetMenuContextHelpId(UI.WindowsAndMessaging.HMENU param0, uint param1);

    /// <summary>
    /// Last error is not captured. Returns 0 when no ID was set.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint GetMenuContextHelpId(UI.WindowsAndMessaging.HMENU param0);

    /// <summary>
    /// fmt and data are passed through to the drop target. hcur is the cursor shown while dragging.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint DragObject(Foundation.HWND hwndParent, Foundation.HWND hwndFrom, uint fmt, nuint data, UI.WindowsAndMessaging.HCURSOR hcur);

    // Painting and drawing

    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DrawEdge(Graphics.Gdi.HDC hdc, Foundation.RECT* qrc, Graphics.Gdi.DRAWEDGE_FLAGS edge, Graphics.Gdi.DRAW_EDGE_FLAGS grfFlags);

    /// <summary>
    /// Last error is not captured. param2 picks the control type and param3 its look, drawn within
    /// param1.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DrawFrameControl(Graphics.Gdi.HDC param0, Foundation.RECT* param1, Graphics.Gdi.DFC_TYPE param2, Graphics.Gdi.DFCS_STATE param3);

    /// <summary>
    /// Last error is not captured. flags choose the active look and whether icon and text are
    /// drawn.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DrawCaption(Foundation.HWND hwnd, Graphics.Gdi.HDC hdc, Foundation.RECT* lprect, Graphics.Gdi.DRAW_CAPTION_FLAGS flags);

    /// <summary>
    /// Animates a rectangle from lprcFrom to lprcTo, and idAni picks the animation kind.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DrawAnimatedRects(Foundation.HWND hwnd, int idAni, Foundation.RECT* lprcFrom, Foundation.RECT* lprcTo);

    /// <summary>
    /// cchText -1 means null-terminated text. DT_CALCRECT rewrites lprc with the needed size and
    /// draws nothing. The return value is the text height in logical units, with 0 on failure.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "DrawTextW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int DrawText(Graphics.Gdi.HDC hdc, Foundation.PCWSTR lpchText, int cchText, Foundation.RECT* lprc, Graphics.Gdi.DRAW_TEXT_FORMAT format);

    /// <summary>
    /// With a null lpOutputFunc, lpData is taken as a string pointer and nCount characters are
    /// drawn, where 0 means its full length. A width or height of 0 is then computed from the text.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "GrayStringW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GrayString(Graphics.Gdi.HDC hDC, Graphics.Gdi.HBRUSH hBrush, Graphics.Gdi.GRAYSTRINGPROC lpOutputFunc, Foundation.LPARAM lpData, int nCount, int X, int Y, int nWidth, int nHeight);

    /// <summary>
    /// uFlags picks both what lData and wData mean, such as text, icon or bitmap, and the drawn
    /// state, such as disabled.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "DrawStateW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DrawState(Graphics.Gdi.HDC hdc, Graphics.Gdi.HBRUSH hbrFore, Graphics.Gdi.DRAWSTATEPROC qfnCallBack, Foundation.LPARAM lData, Foundation.WPARAM wData, int x, int y, int cx, int cy, Graphics.Gdi.DRAWSTATE_FLAGS uFlags);

    /// <summary>
    /// The result packs width in the low 16 bits and height in the high 16 bits. With nTabPositions
    /// 0 and no stops, tabs fall every eight average character widths, and a single stop repeats at
    /// that interval.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "TabbedTextOutW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int TabbedTextOut(Graphics.Gdi.HDC hdc, int x, int y, Foundation.PCWSTR lpString, int chCount, int nTabPositions, int* lpnTabStopPositions, int nTabOrigin);

    /// <summary>
    /// Uses the same packing as TabbedTextOut without drawing: a result of 0x00100050 means height
    /// 16 and width 80.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "GetTabbedTextExtentW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint GetTabbedTextExtent(Graphics.Gdi.HDC hdc, Foundation.PCWSTR lpString, int chCount, int nTabPositions, int* lpnTabStopPositions);

    /// <summary>
    /// Last error is not captured. The DC must be returned with ReleaseDC. With the intersect or
    /// exclude region flags, the system takes ownership of hrgnClip.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Graphics.Gdi.HDC GetDCEx(Foundation.HWND hWnd, Graphics.Gdi.HRGN hrgnClip, Graphics.Gdi.GET_DCX_FLAGS flags);

    /// <summary>
    /// Valid only while handling WM_PAINT. It validates the update region and fills PAINTSTRUCT,
    /// whose rcPaint gives the area to redraw.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Graphics.Gdi.HDC BeginPaint(Foundation.HWND hWnd, Graphics.Gdi.PAINTSTRUCT* lpPaint);

    /// <summary>
    /// Must follow every BeginPaint with the same PAINTSTRUCT. It releases the DC that BeginPaint
    /// handed out.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL EndPaint(Foundation.HWND hWnd, Graphics.Gdi.PAINTSTRUCT* lpPaint);

    /// <summary>
    /// hRgn must be an existing region, which is overwritten with the update region. A null-region
    /// result means nothing needs painting.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Graphics.Gdi.GDI_REGION_TYPE GetUpdateRgn(Foundation.HWND hWnd, Graphics.Gdi.HRGN hRgn, Foundation.BOOL bErase);

    /// <summary>
    /// After success the system owns hRgn, so the caller must neither use nor delete it.
    /// Coordinates are relative to the window's upper-left corner, not its client area. Returns 0
    /// on failure.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int SetWindowRgn(Foundation.HWND hWnd, Graphics.Gdi.HRGN hRgn, Foundation.BOOL bRedraw);

    /// <summary>
    /// Copies into the existing hRgn and returns an error type when the window has no region.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Graphics.Gdi.GDI_REGION_TYPE GetWindowRgn(Foundation.HWND hWnd, Graphics.Gdi.HRGN hRgn);

    /// <summary>
    /// Writes the bounding box of the window region and returns the region type, including the
    /// no-region case.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Graphics.Gdi.GDI_REGION_TYPE GetWindowRgnBox(Foundation.HWND hWnd, Foundation.RECT* lprc);

    /// <summary>
    /// A null hRgn invalidates the whole client area. bErase marks the background for erasing
    /// before the next paint.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL InvalidateRgn(Foundation.HWND hWnd, Graphics.Gdi.HRGN hRgn, Foundation.BOOL bErase);

    /// <summary>
    /// Removes the region from the update region so that part is not repainted. A null hRgn
    /// validates everything.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL ValidateRgn(Foundation.HWND hWnd, Graphics.Gdi.HRGN hRgn);

    /// <summary>
    /// Returns a cached brush owned by the system rather than a new object.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Graphics.Gdi.HBRUSH GetSysColorBrush(Graphics.Gdi.SYS_COLOR_INDEX nIndex);

    /// <summary>
    /// Draws with XOR, so drawing the same rectangle twice removes it again.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DrawFocusRect(Graphics.Gdi.HDC hDC, Foundation.RECT* lprc);

    /// <summary>
    /// The right and bottom edges are excluded: {0,0,10,10} fills pixels 0..9 on each axis, a 10×10
    /// block.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int FillRect(Graphics.Gdi.HDC hDC, Foundation.RECT* lprc, Graphics.Gdi.HBRUSH hbr);

    /// <summary>
    /// Draws a border one logical unit wide with hbr, using the same exclusive right and bottom
    /// edges as FillRect.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int FrameRect(Graphics.Gdi.HDC hDC, Foundation.RECT* lprc, Graphics.Gdi.HBRUSH hbr);

    /// <summary>
    /// Inverts colors in place, so a second call on the same rectangle restores the original.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL InvertRect(Graphics.Gdi.HDC hDC, Foundation.RECT* lprc);

    // Rectangles

    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetRect(Foundation.RECT* lprc, int xLeft, int yTop, int xRight, int yBottom);

    /// <summary>
    /// Sets all four coordinates to 0, which IsRectEmpty then reports as empty.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetRectEmpty(Foundation.RECT* lprc);

    /// <summary>
    /// Copies all four coordinates from lprcSrc to lprcDst.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL CopyRect(Foundation.RECT* lprcDst, Foundation.RECT* lprcSrc);

    /// <summary>
    /// Moves every side outward by dx and dy: {10,10,20,20} with dx 2 and dy 3 becomes {8,7,22,23}.
    /// Negative values shrink it.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL InflateRect(Foundation.RECT* lprc, int dx, int dy);

    /// <summary>
    /// {0,0,10,10} and {5,5,15,15} give {5,5,10,10}. When they do not overlap, lprcDst becomes
    /// empty and the result is 0.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL IntersectRect(Foundation.RECT* lprcDst, Foundation.RECT* lprcSrc1, Foundation.RECT* lprcSrc2);

    /// <summary>
    /// Returns the smallest rectangle holding both, ignoring empty inputs: {0,0,10,10} and
    /// {5,5,15,15} give {0,0,15,15}.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL UnionRect(Foundation.RECT* lprcDst, Foundation.RECT* lprcSrc1, Foundation.RECT* lprcSrc2);

    /// <summary>
    /// Subtracts only when src2 spans src1 fully along one axis: {0,0,10,10} minus {0,0,10,4} gives
    /// {0,4,10,10}. Otherwise lprcDst is a copy of src1.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SubtractRect(Foundation.RECT* lprcDst, Foundation.RECT* lprcSrc1, Foundation.RECT* lprcSrc2);

    /// <summary>
    /// Moves without resizing: {0,0,10,10} offset by 5 and -2 becomes {5,-2,15,8}.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL OffsetRect(Foundation.RECT* lprc, int dx, int dy);

    /// <summary>
    /// Empty means right ≤ left or bottom ≤ top, so {5,5,5,10} is empty even though its height is
    /// nonzero.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL IsRectEmpty(Foundation.RECT* lprc);

    /// <summary>
    /// True only when all four coordinates match exactly.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL EqualRect(Foundation.RECT* lprc1, Foundation.RECT* lprc2);

    /// <summary>
    /// pt is passed by value. Left and top are inclusive, and right and bottom exclusive:
    /// {0,0,10,10} holds (9,9) but not (10,5).
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL PtInRect(Foundation.RECT* lprc, global::System.Drawing.Point pt);

    // Displays and monitors

    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "EnumDisplaySettingsW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL EnumDisplaySettings(Foundation.PCWSTR lpszDeviceName, Graphics.Gdi.ENUM_DISPLAY_SETTINGS_MODE iModeNum, Graphics.Gdi.DEVMODEW* lpDevMode);

    /// <summary>
    /// DEVMODEW.dmSize must be set. A null device name means the current display. Counting iModeNum
    /// up from 0 until the call fails lists every mode, and the current-settings value reads the
    /// active one.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "EnumDisplaySettingsExW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL EnumDisplaySettingsEx(Foundation.PCWSTR lpszDeviceName, Graphics.Gdi.ENUM_DISPLAY_SETTINGS_MODE iModeNum, Graphics.Gdi.DEVMODEW* lpDevMode, Graphics.Gdi.ENUM_DISPLAY_SETTINGS_FLAGS dwFlags);

    /// <summary>
    /// A null lpDevice enumerates adapters by iDevNum. Passing an adapter's device name enumerates
    /// its monitors. DISPLAY_DEVICEW.cb must be set, and the loop ends when the call fails.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "EnumDisplayDevicesW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL EnumDisplayDevices(Foundation.PCWSTR lpDevice, uint iDevNum, Graphics.Gdi.DISPLAY_DEVICEW* lpDisplayDevice, uint dwFlags);

    /// <summary>
    /// When the rectangle touches several monitors, the one with the largest overlap is returned.
    /// dwFlags decides between null, primary and nearest when it touches none.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Graphics.Gdi.HMONITOR MonitorFromRect(Foundation.RECT* lprc, Graphics.Gdi.MONITOR_FROM_FLAGS dwFlags);

    /// <summary>
    /// cbSize must be the size of the structure actually passed, the plain one or the larger one
    /// with a device name. rcWork excludes areas such as the taskbar.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "GetMonitorInfoW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetMonitorInfo(Graphics.Gdi.HMONITOR hMonitor, Graphics.Gdi.MONITORINFO* lpmi);

    /// <summary>
    /// The result is the error code itself, with 0 meaning success, and last error is not used. The
    /// two counts size the arrays passed to QueryDisplayConfig.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.WIN32_ERROR GetDisplayConfigBufferSizes(Devices.Display.QUERY_DISPLAY_CONFIG_FLAGS flags, uint* numPathArrayElements, uint* numModeInfoArrayElements);

    /// <summary>
    /// The counts are in/out. If the configuration changes between the two calls, it reports an
    /// insufficient buffer and both calls must be repeated. currentTopologyId is used only with the
    /// current-database flag and must be null otherwise.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.WIN32_ERROR QueryDisplayConfig(Devices.Display.QUERY_DISPLAY_CONFIG_FLAGS flags, uint* numPathArrayElements, Devices.Display.DISPLAYCONFIG_PATH_INFO* pathArray, uint* numModeInfoArrayElements, Devices.Display.DISPLAYCONFIG_MODE_INFO* modeInfoArray, Devices.Display.DISPLAYCONFIG_TOPOLOGY_ID* currentTopologyId);

    /// <summary>
    /// The header's type, size (of the whole request structure), adapterId and id must be filled
    /// from path data first. The int result is a Win32 error code, 0 on success.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int DisplayConfigGetDeviceInfo(Devices.Display.DISPLAYCONFIG_DEVICE_INFO_HEADER* requestPacket);

    /// <summary>
    /// Uses the same header rules as DisplayConfigGetDeviceInfo and the same error-code result.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int DisplayConfigSetDeviceInfo(Devices.Display.DISPLAYCONFIG_DEVICE_INFO_HEADER* setPacket);

    /// <summary>
    /// Writes the current auto-rotation state through pState.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetAutoRotationState(Devices.Display.AR_STATE* pState);

    /// <summary>
    /// Writes the process's preferred orientations through pOrientation.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetDisplayAutoRotationPreferences(Devices.Display.ORIENTATION_PREFERENCE* pOrientation);

    // Keyboard and mouse

    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "LoadKeyboardLayoutW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.Input.KeyboardAndMouse.HKL LoadKeyboardLayout(Foundation.PCWSTR pwszKLID, UI.Input.KeyboardAndMouse.ACTIVATE_KEYBOARD_LAYOUT_FLAGS Flags);

    /// <summary>
    /// Returns the previously active layout, or null on failure.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.Input.KeyboardAndMouse.HKL ActivateKeyboardLayout(UI.Input.KeyboardAndMouse.HKL hkl, UI.Input.KeyboardAndMouse.ACTIVATE_KEYBOARD_LAYOUT_FLAGS Flags);

    /// <summary>
    /// Fails for a layout still in use by some thread.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL UnloadKeyboardLayout(UI.Input.KeyboardAndMouse.HKL hkl);

    /// <summary>
    /// lpKeyState is a 256-byte array indexed by virtual key, with the high bit meaning pressed.
    /// The result is the number of characters written, negative for a dead key, or 0 for no
    /// translation. Dead-key state is kept between calls.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int ToUnicodeEx(uint wVirtKey, uint wScanCode, byte* lpKeyState, Foundation.PWSTR pwszBuff, int cchBuff, uint wFlags, UI.Input.KeyboardAndMouse.HKL dwhkl);

    /// <summary>
    /// With nBuff 0 the return value is the number of installed layouts and lpList is not touched,
    /// which sizes the buffer for a second call.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int GetKeyboardLayoutList(int nBuff, UI.Input.KeyboardAndMouse.HKL* lpList);

    /// <summary>
    /// Last error is not captured. An idThread of 0 reads the calling thread's layout.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.Input.KeyboardAndMouse.HKL GetKeyboardLayout(uint idThread);

    /// <summary>
    /// cbSize is the size of one MOUSEMOVEPOINT. lppt gives the point and time to search back from.
    /// Returns the number of points written, or -1 on error.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int GetMouseMovePointsEx(uint cbSize, UI.Input.KeyboardAndMouse.MOUSEMOVEPOINT* lppt, UI.Input.KeyboardAndMouse.MOUSEMOVEPOINT* lpptBuf, int nBufPoints, UI.Input.KeyboardAndMouse.GET_MOUSE_MOVE_POINTS_EX_RESOLUTION resolution);

    /// <summary>
    /// TRACKMOUSEEVENT.cbSize must be set. Hover and leave tracking stop after one notification and
    /// must be requested again.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL TrackMouseEvent(UI.Input.KeyboardAndMouse.TRACKMOUSEEVENT* lpEventTrack);

    /// <summary>
    /// Last error is not captured. lpKeyState is the same 256-byte array, and lpChar can receive up
    /// to two characters, the count of which is returned.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int ToAscii(uint uVirtKey, uint uScanCode, byte* lpKeyState, ushort* lpChar, uint uFlags);

    /// <summary>
    /// Same as ToAscii but translates using layout dwhkl instead of the thread's layout.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern int ToAsciiEx(uint uVirtKey, uint uScanCode, byte* lpKeyState, ushort* lpChar, uint uFlags, UI.Input.KeyboardAndMouse.HKL dwhkl);

    /// <summary>
    /// CharSet.Unicode marshals char as UTF-16 for the W export. The low byte is the virtual key
    /// and the high byte the shift state (1 Shift, 2 Ctrl, 4 Alt): 0x0141 is key 0x41 with Shift.
    /// Both bytes are -1 when no key produces the character.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "VkKeyScanExW", CharSet = CharSet.Unicode)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern short VkKeyScanEx(char ch, UI.Input.KeyboardAndMouse.HKL dwhkl);

    /// <summary>
    /// LASTINPUTINFO.cbSize must be set. dwTime is a tick count in milliseconds, so idle time is
    /// the current tick minus it: 50000 − 47000 gives 3 seconds.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetLastInputInfo(UI.Input.KeyboardAndMouse.LASTINPUTINFO* plii);

    /// <summary>
    /// Last error is not captured. Returns 0 when the code has no translation for that map type.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "MapVirtualKeyExW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint MapVirtualKeyEx(uint uCode, UI.Input.KeyboardAndMouse.MAP_VIRTUAL_KEY_TYPE uMapType, UI.Input.KeyboardAndMouse.HKL dwhkl);

    // Raw input

    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint GetRawInputData(UI.Input.HRAWINPUT hRawInput, UI.Input.RAW_INPUT_DATA_COMMAND_FLAGS uiCommand, void* pData, uint* pcbSize, uint cbSizeHeader);

    /// <summary>
    /// *pcbSize counts characters for the device name command and bytes for the others. A null
    /// pData just writes the needed size.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "GetRawInputDeviceInfoW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint GetRawInputDeviceInfo(Foundation.HANDLE hDevice, UI.Input.RAW_INPUT_DEVICE_INFO_COMMAND uiCommand, void* pData, uint* pcbSize);

    /// <summary>
    /// With a null pData, *pcbSize gets the minimum buffer size. cbSizeHeader is the size of
    /// RAWINPUTHEADER. Returns the number of RAWINPUT records, or (uint)-1 on error.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint GetRawInputBuffer(UI.Input.RAWINPUT* pData, uint* pcbSize, uint cbSizeHeader);

    /// <summary>
    /// A null array writes the count into *puiNumDevices. cbSize is the size of one RAWINPUTDEVICE.
    /// A buffer that is too small returns (uint)-1 with the count updated.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint GetRegisteredRawInputDevices(UI.Input.RAWINPUTDEVICE* pRawInputDevices, uint* puiNumDevices, uint cbSize);

    /// <summary>
    /// Uses the same two-call pattern: a null list gives the device count, then an array of that
    /// many entries of cbSize bytes is filled.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint GetRawInputDeviceList(UI.Input.RAWINPUTDEVICELIST* pRawInputDeviceList, uint* puiNumDevices, uint cbSize);

    /// <summary>
    /// Meaningful only while an input message is being processed. Outside that, the source reported
    /// is unavailable.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetCurrentInputMessageSource(UI.Input.INPUT_MESSAGE_SOURCE* inputMessageSource);

    /// <summary>
    /// Like GetCurrentInputMessageSource, this is only meaningful while an input message is being
    /// processed.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetCIMSSM(UI.Input.INPUT_MESSAGE_SOURCE* inputMessageSource);

    // Pointer, touch and gestures

    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerType(uint pointerId, UI.WindowsAndMessaging.POINTER_INPUT_TYPE* pointerType);

    /// <summary>
    /// Like the other pointer queries, pointerId comes from the pointer message being handled.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerCursorId(uint pointerId, uint* cursorId);

    /// <summary>
    /// Returns the latest frame for pointerId as seen by the message being processed.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerInfo(uint pointerId, UI.Input.Pointer.POINTER_INFO* pointerInfo);

    /// <summary>
    /// *entriesCount passes in the array capacity and receives the number of history entries.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerInfoHistory(uint pointerId, uint* entriesCount, UI.Input.Pointer.POINTER_INFO* pointerInfo);

    /// <summary>
    /// *pointerCount is in/out. The call returns every pointer in the same input frame as
    /// pointerId.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerFrameInfo(uint pointerId, uint* pointerCount, UI.Input.Pointer.POINTER_INFO* pointerInfo);

    /// <summary>
    /// The array must hold entriesCount × pointerCount entries: 3 history entries for 2 pointers
    /// need 6 POINTER_INFO.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerFrameInfoHistory(uint pointerId, uint* entriesCount, uint* pointerCount, UI.Input.Pointer.POINTER_INFO* pointerInfo);

    /// <summary>
    /// Touch-specific form of GetPointerInfo, and it fails for non-touch pointers.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerTouchInfo(uint pointerId, UI.Input.Pointer.POINTER_TOUCH_INFO* touchInfo);

    /// <summary>
    /// Same in/out entriesCount rule as GetPointerInfoHistory, with touch data.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerTouchInfoHistory(uint pointerId, uint* entriesCount, UI.Input.Pointer.POINTER_TOUCH_INFO* touchInfo);

    /// <summary>
    /// Same in/out pointerCount rule as GetPointerFrameInfo, with touch data.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerFrameTouchInfo(uint pointerId, uint* pointerCount, UI.Input.Pointer.POINTER_TOUCH_INFO* touchInfo);

    /// <summary>
    /// Needs entriesCount × pointerCount touch entries, sized as in GetPointerFrameInfoHistory.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerFrameTouchInfoHistory(uint pointerId, uint* entriesCount, uint* pointerCount, UI.Input.Pointer.POINTER_TOUCH_INFO* touchInfo);

    /// <summary>
    /// Pen-specific form of GetPointerInfo, and it fails for non-pen pointers.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerPenInfo(uint pointerId, UI.Input.Pointer.POINTER_PEN_INFO* penInfo);

    /// <summary>
    /// Same in/out entriesCount rule, with pen data.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerPenInfoHistory(uint pointerId, uint* entriesCount, UI.Input.Pointer.POINTER_PEN_INFO* penInfo);

    /// <summary>
    /// Same in/out pointerCount rule, with pen data.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerFramePenInfo(uint pointerId, uint* pointerCount, UI.Input.Pointer.POINTER_PEN_INFO* penInfo);

    /// <summary>
    /// Needs entriesCount × pointerCount pen entries.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerFramePenInfoHistory(uint pointerId, uint* entriesCount, uint* pointerCount, UI.Input.Pointer.POINTER_PEN_INFO* penInfo);

    /// <summary>
    /// maxCount caps how many contacts one injection may carry. The device must later go to
    /// DestroySyntheticPointerDevice.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern UI.Controls.HSYNTHETICPOINTERDEVICE CreateSyntheticPointerDevice(UI.WindowsAndMessaging.POINTER_INPUT_TYPE pointerType, uint maxCount, UI.Controls.POINTER_FEEDBACK_MODE mode);

    /// <summary>
    /// Returns nothing, so no failure can be observed.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern void DestroySyntheticPointerDevice(UI.Controls.HSYNTHETICPOINTERDEVICE device);

    /// <summary>
    /// count must not exceed the maxCount given at creation, and pointerInfo points to that many
    /// entries.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL InjectSyntheticPointerInput(UI.Controls.HSYNTHETICPOINTERDEVICE device, UI.Controls.POINTER_TYPE_INFO* pointerInfo, uint count);

    /// <summary>
    /// A null array writes the device count, which sizes the second call.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerDevices(uint* deviceCount, UI.Controls.POINTER_DEVICE_INFO* pointerDevices);

    /// <summary>
    /// device is a handle taken from the device list or from pointer data.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerDevice(Foundation.HANDLE device, UI.Controls.POINTER_DEVICE_INFO* pointerDevice);

    /// <summary>
    /// A null array writes the property count, which sizes the second call.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerDeviceProperties(Foundation.HANDLE device, uint* propertyCount, UI.Controls.POINTER_DEVICE_PROPERTY* pointerProperties);

    /// <summary>
    /// Returns the device's own coordinate range and the display area it maps to.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerDeviceRects(Foundation.HANDLE device, Foundation.RECT* pointerDeviceRect, Foundation.RECT* displayRect);

    /// <summary>
    /// A null array writes the cursor count, which sizes the second call.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetPointerDeviceCursors(Foundation.HANDLE device, uint* cursorCount, UI.Controls.POINTER_DEVICE_CURSOR_INFO* deviceCursors);

    /// <summary>
    /// pValues needs historyCount × propertiesCount ints: 4 history frames of 3 properties fill 12.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetRawPointerDeviceData(uint pointerId, uint historyCount, uint propertiesCount, UI.Controls.POINTER_DEVICE_PROPERTY* pProperties, int* pValues);

    /// <summary>
    /// hTouchInput comes from WM_TOUCH's lParam, and cInputs from the low word of its wParam.
    /// cbSize is the size of one TOUCHINPUT.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetTouchInputInfo(UI.Input.Touch.HTOUCHINPUT hTouchInput, uint cInputs, UI.Input.Touch.TOUCHINPUT* pInputs, int cbSize);

    /// <summary>
    /// The handle comes from WM_GESTURE's lParam. GESTUREINFO.cbSize must be set.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetGestureInfo(UI.Input.Touch.HGESTUREINFO hGestureInfo, UI.Input.Touch.GESTUREINFO* pGestureInfo);

    /// <summary>
    /// cbExtraArgs should match the extra-argument size reported in GESTUREINFO.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetGestureExtraArgs(UI.Input.Touch.HGESTUREINFO hGestureInfo, uint cbExtraArgs, byte* pExtraArgs);

    /// <summary>
    /// *pcIDs is in/out for the number of entries. cbSize is the size of one GESTURECONFIG.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetGestureConfig(Foundation.HWND hwnd, uint dwReserved, uint dwFlags, uint* pcIDs, UI.Input.Touch.GESTURECONFIG* pGestureConfig, uint cbSize);

    /// <summary>
    /// Scores a touch contact against the control's bounding box while handling WM_TOUCHHITTESTING.
    /// The result is packed by PackTouchHitTestingProximityEvaluation.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL EvaluateProximityToRect(Foundation.RECT* controlBoundingBox, UI.Controls.TOUCH_HIT_TESTING_INPUT* pHitTestingInput, UI.Controls.TOUCH_HIT_TESTING_PROXIMITY_EVALUATION* pProximityEval);

    /// <summary>
    /// controlPolygon holds numVertices points whose layout matches POINT. Otherwise it works like
    /// EvaluateProximityToRect.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL EvaluateProximityToPolygon(uint numVertices, global::System.Drawing.Point* controlPolygon, UI.Controls.TOUCH_HIT_TESTING_INPUT* pHitTestingInput, UI.Controls.TOUCH_HIT_TESTING_PROXIMITY_EVALUATION* pProximityEval);

    /// <summary>
    /// The LRESULT is the value the window procedure returns for WM_TOUCHHITTESTING.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.LRESULT PackTouchHitTestingProximityEvaluation(UI.Controls.TOUCH_HIT_TESTING_INPUT* pHitTestingInput, UI.Controls.TOUCH_HIT_TESTING_PROXIMITY_EVALUATION* pProximityEval);

    /// <summary>
    /// *pSize is in/out in bytes for config.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetWindowFeedbackSetting(Foundation.HWND hwnd, UI.Controls.FEEDBACK_TYPE feedback, uint dwFlags, uint* pSize, void* config);

    /// <summary>
    /// Last error is not captured. COMBOBOXINFO.cbSize must be set first.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetComboBoxInfo(Foundation.HWND hwndCombo, UI.Controls.COMBOBOXINFO* pcbi);

    // Dynamic Data Exchange

    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "DdeInitializeW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint DdeInitialize(uint* pidInst, System.DataExchange.PFNCALLBACK pfnCallback, System.DataExchange.DDE_INITIALIZE_COMMAND afCmd, uint ulRes);

    /// <summary>
    /// Start with a null hConvPrev and pass each result back in. A null result ends the list.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern System.DataExchange.HCONV DdeQueryNextServer(System.DataExchange.HCONVLIST hConvList, System.DataExchange.HCONV hConvPrev);

    /// <summary>
    /// Last error is not captured. Returns a new conversation handle to replace the old one.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern System.DataExchange.HCONV DdeReconnect(System.DataExchange.HCONV hConv);

    /// <summary>
    /// CONVINFO.cb must be set. idTransaction may name the synchronous transaction. Returns the
    /// number of bytes copied, with 0 on failure.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint DdeQueryConvInfo(System.DataExchange.HCONV hConv, uint idTransaction, System.DataExchange.CONVINFO* pConvInfo);

    /// <summary>
    /// Stores hUser with the conversation, or with a single transaction when id names one.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DdeSetUserHandle(System.DataExchange.HCONV hConv, uint id, nuint hUser);

    /// <summary>
    /// Ends asynchronous transactions without waiting for results.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DdeAbandonTransaction(uint idInst, System.DataExchange.HCONV hConv, uint idTransaction);

    /// <summary>
    /// wCmd enables or disables callbacks for one conversation or, when hConv is null, for all of
    /// them.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DdeEnableCallback(uint idInst, System.DataExchange.HCONV hConv, System.DataExchange.DDE_ENABLE_CALLBACK_CMD wCmd);

    /// <summary>
    /// The caller must revert to its own security context afterwards.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DdeImpersonateClient(System.DataExchange.HCONV hConv);

    /// <summary>
    /// The handle is invalid once this returns.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DdeDisconnect(System.DataExchange.HCONV hConv);

    /// <summary>
    /// hsz1 is the service name being registered or unregistered, and afCmd chooses which.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern System.DataExchange.HDDEDATA DdeNameService(uint idInst, System.DataExchange.HSZ hsz1, System.DataExchange.HSZ hsz2, System.DataExchange.DDE_NAME_SERVICE_CMD afCmd);

    /// <summary>
    /// Copies cb bytes from pSrc into a new object at offset cbOff. A null pSrc leaves it to be
    /// filled by DdeAddData. The app-owned flag keeps the handle with the app until
    /// DdeFreeDataHandle.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern System.DataExchange.HDDEDATA DdeCreateDataHandle(uint idInst, byte* pSrc, uint cb, uint cbOff, System.DataExchange.HSZ hszItem, uint wFmt, uint afCmd);

    /// <summary>
    /// Growing the object can return a different handle, and only the returned one may be used
    /// afterwards.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern System.DataExchange.HDDEDATA DdeAddData(System.DataExchange.HDDEDATA hData, byte* pSrc, uint cb, uint cbOff);

    /// <summary>
    /// A null pDst returns the object's size. Otherwise up to cbMax bytes from offset cbOff are
    /// copied and the count is returned.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint DdeGetData(System.DataExchange.HDDEDATA hData, byte* pDst, uint cbMax, uint cbOff);

    /// <summary>
    /// The pointer stays valid until DdeUnaccessData, and the object's size is written through
    /// pcbDataSize.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern byte* DdeAccessData(System.DataExchange.HDDEDATA hData, uint* pcbDataSize);

    /// <summary>
    /// Ends access granted by DdeAccessData, so the pointer from that call must not be used
    /// afterwards.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DdeUnaccessData(System.DataExchange.HDDEDATA hData);

    /// <summary>
    /// Only for handles the app still owns. A handle already handed to the system is freed by it.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DdeFreeDataHandle(System.DataExchange.HDDEDATA hData);

    /// <summary>
    /// With this Unicode entry, iCodePage is the Windows Unicode code page, 1200. Equal strings,
    /// compared without case, yield the same handle.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "DdeCreateStringHandleW")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern System.DataExchange.HSZ DdeCreateStringHandle(uint idInst, Foundation.PCWSTR psz, int iCodePage);

    /// <summary>
    /// The previous settings are written through pqosPrev.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DdeSetQualityOfService(Foundation.HWND hwndClient, Security.SECURITY_QUALITY_OF_SERVICE* pqosNew, Security.SECURITY_QUALITY_OF_SERVICE* pqosPrev);

    /// <summary>
    /// Splits lParam as packed for msg into its two pointer-sized halves.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL UnpackDDElParam(uint msg, Foundation.LPARAM lParam, nuint* puiLo, nuint* puiHi);

    // Clipboard

    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.HANDLE SetClipboardData(uint uFormat, Foundation.HANDLE hMem);

    /// <summary>
    /// The clipboard must be open. The handle belongs to the clipboard, so the caller must not free
    /// it, and it is valid only until the clipboard is closed or emptied.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.HANDLE GetClipboardData(uint uFormat);

    /// <summary>
    /// The same name, compared without case, always yields the same ID in the session, in the range
    /// 0xC000 to 0xFFFF.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "RegisterClipboardFormatW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint RegisterClipboardFormat(Foundation.PCWSTR lpszFormat);

    /// <summary>
    /// cFormats is the array capacity, and *pcFormatsOut receives the real count. A too-small array
    /// fails with an insufficient-buffer last error.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetUpdatedClipboardFormats(uint* lpuiFormats, uint cFormats, uint* pcFormatsOut);

    // Window stations, desktops and user objects

    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "OpenDesktopW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern System.StationsAndDesktops.HDESK OpenDesktop(Foundation.PCWSTR lpszDesktop, System.StationsAndDesktops.DESKTOP_CONTROL_FLAGS dwFlags, Foundation.BOOL fInherit, uint dwDesiredAccess);

    /// <summary>
    /// The desktop that receives user input is opened here and released with CloseDesktop.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern System.StationsAndDesktops.HDESK OpenInputDesktop(System.StationsAndDesktops.DESKTOP_CONTROL_FLAGS dwFlags, Foundation.BOOL fInherit, System.StationsAndDesktops.DESKTOP_ACCESS_FLAGS dwDesiredAccess);

    /// <summary>
    /// A null hwinsta uses the current window station. Returning false from the callback stops the
    /// walk.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "EnumDesktopsW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL EnumDesktops(System.StationsAndDesktops.HWINSTA hwinsta, System.StationsAndDesktops.DESKTOPENUMPROCW lpEnumFunc, Foundation.LPARAM lParam);

    /// <summary>
    /// A null hDesktop walks the current desktop's top-level windows.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL EnumDesktopWindows(System.StationsAndDesktops.HDESK hDesktop, UI.WindowsAndMessaging.WNDENUMPROC lpfn, Foundation.LPARAM lParam);

    /// <summary>
    /// Makes hDesktop the visible desktop that receives input.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SwitchDesktop(System.StationsAndDesktops.HDESK hDesktop);

    /// <summary>
    /// Fails if the calling thread already has windows or hooks on its current desktop.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetThreadDesktop(System.StationsAndDesktops.HDESK hDesktop);

    /// <summary>
    /// The returned handle is not closed by the caller.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern System.StationsAndDesktops.HDESK GetThreadDesktop(uint dwThreadId);

    /// <summary>
    /// Fails for a desktop that a thread of the process is currently using.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL CloseDesktop(System.StationsAndDesktops.HDESK hDesktop);

    /// <summary>
    /// The handle is released with CloseWindowStation when no longer needed.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "OpenWindowStationW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern System.StationsAndDesktops.HWINSTA OpenWindowStation(Foundation.PCWSTR lpszWinSta, Foundation.BOOL fInherit, uint dwDesiredAccess);

    /// <summary>
    /// Binds the process to hWinSta. Handles returned earlier stay open.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetProcessWindowStation(System.StationsAndDesktops.HWINSTA hWinSta);

    /// <summary>
    /// The returned handle must not be closed.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern System.StationsAndDesktops.HWINSTA GetProcessWindowStation();

    /// <summary>
    /// Fails for the window station currently assigned to the process.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL CloseWindowStation(System.StationsAndDesktops.HWINSTA hWinSta);

    /// <summary>
    /// nLength is in bytes. With a too-small or null buffer it fails and *lpnLengthNeeded reports
    /// the size: a 7-character name plus terminator needs 16 bytes.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "GetUserObjectInformationW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetUserObjectInformation(Foundation.HANDLE hObj, System.StationsAndDesktops.USER_OBJECT_INFORMATION_INDEX nIndex, void* pvInfo, uint nLength, uint* lpnLengthNeeded);

    /// <summary>
    /// nLength gives the byte size of the data at pvInfo.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, EntryPoint = "SetUserObjectInformationW", SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetUserObjectInformation(Foundation.HANDLE hObj, int nIndex, void* pvInfo, uint nLength);

    /// <summary>
    /// *pSIRequested selects which parts of the descriptor are applied.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL SetUserObjectSecurity(Foundation.HANDLE hObj, Security.OBJECT_SECURITY_INFORMATION* pSIRequested, Security.PSECURITY_DESCRIPTOR pSID);

    /// <summary>
    /// nLength is the buffer size in bytes. Too small, and *lpnLengthNeeded reports what is
    /// required for a second call.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL GetUserObjectSecurity(Foundation.HANDLE hObj, uint* pSIRequested, Security.PSECURITY_DESCRIPTOR pSID, uint nLength, uint* lpnLengthNeeded);

    /// <summary>
    /// bGrant true gives jobs with UI limits access to the USER handle, and false withdraws it.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL UserHandleGrantAccess(Foundation.HANDLE hUserHandle, Foundation.HANDLE hJob, Foundation.BOOL bGrant);

    // Processes

    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint WaitForInputIdle(Foundation.HANDLE hProcess, uint dwMilliseconds);

    /// <summary>
    /// uiFlags selects whether GDI or USER objects are counted for the process.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern uint GetGuiResources(Foundation.HANDLE hProcess, System.Threading.GET_GUI_RESOURCES_FLAGS uiFlags);

    /// <summary>
    /// Reports whether hProcess runs as an immersive app.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true, SetLastError = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL IsImmersiveProcess(Foundation.HANDLE hProcess);

    // IME (Windows 3.1 compatibility)

    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL IMPGetIMEA(Foundation.HWND param0, System.WindowsProgramming.IMEPROA* param1);

    /// <summary>
    /// The export name already ends in W, so ExactSpelling needs no EntryPoint. Strings in IMEPROW
    /// are UTF-16.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL IMPGetIMEW(Foundation.HWND param0, System.WindowsProgramming.IMEPROW* param1);

    /// <summary>
    /// ANSI form: the IMEPROA strings use the ANSI code page.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL IMPQueryIMEA(System.WindowsProgramming.IMEPROA* param0);

    /// <summary>
    /// Wide form of IMPQueryIMEA, taking IMEPROW.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL IMPQueryIMEW(System.WindowsProgramming.IMEPROW* param0);

    /// <summary>
    /// ANSI setter, paired with IMPGetIMEA.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL IMPSetIMEA(Foundation.HWND param0, System.WindowsProgramming.IMEPROA* param1);

    /// <summary>
    /// Wide setter, paired with IMPGetIMEW.
    /// </summary>
    [DllImport("USER32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL IMPSetIMEW(Foundation.HWND param0, System.WindowsProgramming.IMEPROW* param1);
}
