// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// the extern declarations of GDI32.dll that the friendly overloads and SafeHandle classes call.
// W entry points are the Unicode ones; a POINT is System.Drawing.Point, as CsWin32 maps it.
// Type names are relative to Windows.Win32 (Foundation.BOOL is Windows.Win32.Foundation.BOOL).
using System.Runtime.InteropServices;

namespace Windows.Win32;

public static unsafe partial class PInvoke
{
    // GDI objects

    [DllImport("GDI32.dll", ExactSpelling = true)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    public static extern Foundation.BOOL DeleteObject(Graphics.Gdi.HGDIOBJ ho);
}
