using System;
using System.Linq;
using System.Runtime.InteropServices;
using Accessibility;

namespace Wallpaper.Taskbar.Win10Taskbar;

/// <summary>
/// Microsoft Active Accessibility (oleacc.dll), through which TaskbarCenteringService reads where
/// the taskbar buttons are.
/// </summary>
public static class MSAA
{
    /// <summary>
    /// Screen rectangle as accLocation gives it: left, top, width and height.
    /// </summary>
    public struct Rect
    {
        public int left;
        public int top;
        public int width;
        public int height;
    }

    private const uint OBJID_WINDOW = 0x00000000;

    private static Guid IID_IAccessible = new Guid("618736E0-3C3D-11CF-810C-00AA00389B71");

    [DllImport("oleacc.dll")]
    private static extern int AccessibleObjectFromWindow(IntPtr hwnd, uint dwObjectID, ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppvObject);

    [DllImport("oleacc.dll")]
    private static extern int AccessibleChildren(IAccessible paccContainer, int iChildStart, int cChildren, [Out] object[] rgvarChildren, out int pcObtained);

    /// <summary>
    /// The accessible object of a window, or null for no window or when it has none.
    /// </summary>
    public static IAccessible GetAccessibleObjectFromHandle(IntPtr hwnd)
    {
        if (hwnd == IntPtr.Zero) return null;
        if (AccessibleObjectFromWindow(hwnd, OBJID_WINDOW, ref IID_IAccessible, out object accObject) < 0) return null;
        return accObject as IAccessible;
    }

    /// <summary>
    /// Location of the object itself (childId 0) or of one of its simple children (1-based).
    /// </summary>
    public static Rect GetLocation(IAccessible acc, int childId)
    {
        acc.accLocation(out int left, out int top, out int width, out int height, childId);
        return new Rect { left = left, top = top, width = width, height = height };
    }

    /// <summary>
    /// The children that are accessible objects of their own; simple children (child ids) are left out.
    /// </summary>
    public static IAccessible[] GetAccessibleChildren(IAccessible acc)
    {
        int count = acc.accChildCount;
        if (count <= 0) return Array.Empty<IAccessible>();
        object[] children = new object[count];
        if (AccessibleChildren(acc, 0, count, children, out int obtained) < 0) return Array.Empty<IAccessible>();
        return children.Take(obtained).OfType<IAccessible>().ToArray();
    }
}
