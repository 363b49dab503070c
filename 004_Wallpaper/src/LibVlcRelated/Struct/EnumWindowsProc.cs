/*
 * Callback shape for window enumeration; returning true continues the enumeration.
 */
using System;

namespace Wallpaper.LibVlcRelated.Struct
{
    public delegate bool EnumWindowsProc(IntPtr hwnd, IntPtr lParam);
}
