using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;

namespace Wallpaper.Models.PreviewableModel;

/// <summary>
/// Folder style of the file explorer. Explorer draws it through the program's shell plugin
/// (FileExplorer\FileExplorerPlugin.dll beside Wallpaper.exe, a COM server), which reads the
/// unpacked style folder from HKCU\SOFTWARE\TorlaVex\DynamicWallpaper\FileExplorerSkin.
/// </summary>
public partial class FileExplorerModel
{
    public static readonly string PluginPath =
        Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileExplorer", "FileExplorerPlugin.dll");

    /// <summary>
    /// Registers the shell plugin (regsvr32, which calls its DllRegisterServer). False when the
    /// plugin is missing or will not register, so no folder style can be shown.
    /// </summary>
    public bool CheckRegisterServer()
    {
        if (!File.Exists(PluginPath)) return false;
        try
        {
            using (var process = Process.Start(new ProcessStartInfo("regsvr32.exe", $"/s \"{PluginPath}\"") { UseShellExecute = false, CreateNoWindow = true }))
            {
                process.WaitForExit();
                return process.ExitCode == 0;
            }
        }
        catch (Exception)
        {
            return false;
        }
    }

    public override void UseMainFile()
    {
        // Unpacked beside the archive, as cursor themes are: "cache\abc.zip" to "cache\abc".
        var unCompressDirectionPath = Path.Combine(Path.GetDirectoryName(MainFilePath),
            Path.GetFileNameWithoutExtension(MainFilePath));
        if (!Directory.Exists(unCompressDirectionPath))
            ZipFile.ExtractToDirectory(MainFilePath, unCompressDirectionPath);

        using (var key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\TorlaVex\\DynamicWallpaper"))
        {
            key.SetValue("FileExplorerSkin", unCompressDirectionPath, RegistryValueKind.String);
            key.SetValue("FileExplorer", GUID, RegistryValueKind.String);
        }
        // Explorer redraws its windows and icons.
        IconModel.NotifyWindowsIconChanged();
    }

    public override void StopUse()
    {
        using (var key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\TorlaVex\\DynamicWallpaper"))
        {
            key.SetValue("FileExplorerSkin", "", RegistryValueKind.String);
            key.SetValue("FileExplorer", "", RegistryValueKind.String);
        }
        IconModel.NotifyWindowsIconChanged();
    }
}
