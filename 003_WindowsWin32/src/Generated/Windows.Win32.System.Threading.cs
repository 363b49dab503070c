// Written by hand in the shape CsWin32 0.3.106 generates (CsWin32 itself is not available here):
// only the types the PInvoke overloads of this project use, laid out as the Windows SDK headers
// define them.
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Windows.Win32.System.Threading;

/// <summary>The kind of GUI objects <c>GetGuiResources</c> counts (GR_*).</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.106+a37a0b4b70")]
public enum GET_GUI_RESOURCES_FLAGS : uint
{
    GR_GDIOBJECTS = 0,
    GR_USEROBJECTS = 1,
    GR_GDIOBJECTS_PEAK = 2,
    GR_USEROBJECTS_PEAK = 4,
}
