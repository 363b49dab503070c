using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;

namespace Wallpaper.Models.PreviewableModel;

/// <summary>
/// Desktop icon theme. The main file is a zip of .ico files named after the desktop icons they
/// replace (Computer, UserFiles, Network, ControlPanel, RecycleBinEmpty, RecycleBinFull); each one
/// found is set as that icon's DefaultIcon under HKCU, where Windows' own desktop icon settings
/// keep it.
/// </summary>
public partial class IconModel
{
    private const string ExplorerClsidPath = "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\CLSID\\";

    /// <summary>
    /// File name (without extension), desktop icon CLSID and DefaultIcon value name ("" is the
    /// default value).
    /// </summary>
    private static readonly (string FileName, string Clsid, string ValueName)[] DesktopIcons =
    {
        ("Computer", "{20D04FE0-3AEA-1069-A2D8-08002B30309D}", ""),
        ("UserFiles", "{59031a47-3f72-44a7-89c5-5595fe6b30ee}", ""),
        ("Network", "{F02C1A0D-BE21-4350-88B0-7367FC96EF3C}", ""),
        ("ControlPanel", "{5399E694-6CE5-4D6C-8FCE-1D8870FDCBA0}", ""),
        ("RecycleBinEmpty", "{645FF040-5081-101B-9F08-00AA002F954E}", "empty"),
        ("RecycleBinFull", "{645FF040-5081-101B-9F08-00AA002F954E}", "full"),
    };

    [DllImport("shell32.dll")]
    private static extern void SHChangeNotify(int wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);

    /// <summary>
    /// SHCNE_ASSOCCHANGED: explorer drops its icon cache and draws the desktop icons again.
    /// </summary>
    public static void NotifyWindowsIconChanged()
    {
        SHChangeNotify(0x08000000, 0, IntPtr.Zero, IntPtr.Zero);
    }

    /// <summary>
    /// The DefaultIcon values for the icon files in dir: key path under HKCU, value name and
    /// "file,0". Icons with no file in dir are left out, so they keep what Windows shows.
    /// </summary>
    public (string KeyPath, string ValueName, string Value)[] GenIconValue(string dir)
    {
        var files = Directory.GetFiles(dir);
        var values = new List<(string, string, string)>();
        foreach (var icon in DesktopIcons)
        {
            var file = files.FirstOrDefault(v =>
                Path.GetFileNameWithoutExtension(v).Equals(icon.FileName, StringComparison.OrdinalIgnoreCase));
            if (file != null)
                values.Add((ExplorerClsidPath + icon.Clsid + "\\DefaultIcon", icon.ValueName, file + ",0"));
        }

        return values.ToArray();
    }

    public override void UseMainFile()
    {
        // Unpacked beside the archive, as cursor themes are: "cache\abc.zip" to "cache\abc".
        var unCompressDirectionPath = Path.Combine(Path.GetDirectoryName(MainFilePath),
            Path.GetFileNameWithoutExtension(MainFilePath));
        if (!Directory.Exists(unCompressDirectionPath))
            ZipFile.ExtractToDirectory(MainFilePath, unCompressDirectionPath);

        ClearIconScheme();
        foreach (var value in GenIconValue(unCompressDirectionPath))
            using (var key = Registry.CurrentUser.CreateSubKey(value.KeyPath))
                key.SetValue(value.ValueName, value.Value, RegistryValueKind.ExpandString);
        NotifyWindowsIconChanged();

        using (var key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\TorlaVex\\DynamicWallpaper"))
        {
            key.SetValue("Icon", GUID, RegistryValueKind.String);
        }
    }

    public override void StopUse()
    {
        ClearIconScheme();
        NotifyWindowsIconChanged();
        using (var key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\TorlaVex\\DynamicWallpaper"))
        {
            key.SetValue("Icon", "", RegistryValueKind.String);
        }
    }

    /// <summary>
    /// Removes the DefaultIcon values of the desktop icons, so Windows shows its own icons again.
    /// </summary>
    public void ClearIconScheme()
    {
        foreach (var icon in DesktopIcons)
            using (var key = Registry.CurrentUser.OpenSubKey(ExplorerClsidPath + icon.Clsid + "\\DefaultIcon", true))
                key?.DeleteValue(icon.ValueName, false);
    }
}
