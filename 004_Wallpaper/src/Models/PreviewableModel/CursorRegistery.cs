using Microsoft.Win32;

namespace Wallpaper.Models.PreviewableModel;

/// <summary>
/// One value of the cursor scheme under HKCU\Control Panel\Cursors: its name, its data (a cursor
/// file path or a number) and its registry kind.
/// </summary>
public class CursorRegistery
{
    public string Name { get; set; }

    public string Value { get; set; }

    public RegistryValueKind Kind { get; set; }
}
