/*
 * Mouse cursor scheme item whose main file is a zip archive. UseMainFile extracts the archive
 * beside itself when needed. It then writes one value per standard cursor role under HKCU Control
 * Panel\Cursors, pointing at the matching extracted file, tells Windows to reload cursors, and
 * records the GUID under the application's own HKCU key. StopUse deletes every value under the
 * Cursors key, reloads cursors, and blanks the recorded GUID. The static loader turns the data
 * source's cursor list into models.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using Wallpaper.DataSource.Helper;
using Wallpaper.DataSource.Model;
using Wallpaper.Helpers;
using Wallpaper.Infrastructure.Enum;

namespace Wallpaper.Models.PreviewableModel;

public class CursorModel : BeautificationModel
{
    /// <summary>
    /// AuthorId falls back to 0 when the JSON value is null.
    /// </summary>
    public CursorModel(CursorJsonModel jsonModel)
    {
        Title = jsonModel.Name;
        GUID = jsonModel.Guid;
        MD5 = jsonModel.Md5;
        AuthorId = jsonModel.AuthorId.GetValueOrDefault();
        CreateTime = jsonModel.CreateTime;
        IsFree = jsonModel.IsFree;
        Price = jsonModel.Price;
    }

    public override BeautificationType TheBeautificationType => BeautificationType.Cursor;

    /// <summary>
    /// Win32 SystemParametersInfo from user32; callers ignore its return value.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool SystemParametersInfo(int uAction, int uParam, string lpvParam, int fuWinIni);

    public static void NotifyWindowsCursorChanged()
    {
        // 0x57 is SPI_SETCURSORS, which reloads system cursors from the registry. The flags save
        // the setting to the user profile and broadcast the change.
        SystemParametersInfo(0x57, 0, null, 0x02 | 0x01);
    }

    public override void StopUse()
    {
        // Values are deleted before the reload so Windows finds no custom cursor paths to load.
        ClearCursorScheme();
        NotifyWindowsCursorChanged();
        // 记录配置
        using (var key =
               Registry.CurrentUser.OpenSubKey(
                   "SOFTWARE\\" + "TorlaVex" + "\\" + "DynamicWallpaper", true))
        {
            // An empty string records that no cursor pack is applied.
            key.SetValue("Cursor", "", RegistryValueKind.String);
        }
    }

    public void ClearCursorScheme()
    {
        using (var key =
               Registry.CurrentUser.OpenSubKey("Control Panel\\Cursors", true))
        {
            // A missing Cursors key means there is nothing to clear.
            if (key != null)
                foreach (var item in key.GetValueNames())
                    key.DeleteValue(item);
        }
    }

    public void GenCursorScheme(string dir)
    {
        // Any registry error is swallowed: values already written stay, and no error reaches
        // UseMainFile.
        try
        {
            using (var key =
                   Registry.CurrentUser.OpenSubKey("Control Panel\\Cursors", true))
            {
                // Old values are removed first, so roles the new pack lacks are not left pointing
                // at an earlier pack's files.
                if (key != null)
                    foreach (var item in key.GetValueNames())
                        key.DeleteValue(item);
                else
                    key.CreateSubKey("Control Panel\\Cursors");
                var keyValueMap = GenSchemeValue(dir);
                // Roles with no matching file keep a null Value and are skipped rather than
                // written.
                foreach (var keyPair in keyValueMap)
                    if (keyPair.Value != null)
                        key.SetValue(keyPair.Name, keyPair.Value, keyPair.Kind);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    ///     生成光标方案注册表项
    /// </summary>
    public CursorRegistery[] GenSchemeValue(string dir)
    {
        // Role entries start with no Value and are filled from file names below. The DWord entries
        // carry fixed values that are written as given.
        CursorRegistery[] standardCursors =
        {
            new()
            {
                Name = "Arrow",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "Help",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "AppStarting",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "Wait",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "Crosshair",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "IBeam",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "NWPen",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "No",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "SizeAll",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "SizeNESW",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "SizeNS",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "SizeNWSE",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "SizeWE",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "UpArrow",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "Wait",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "Hand",
                Kind = RegistryValueKind.String
            },
            new()
            {
                Name = "Scheme Source",
                Value = "1",
                Kind = RegistryValueKind.DWord
            },
            new()
            {
                Name = "CursorBaseSize",
                Value = "32",
                Kind = RegistryValueKind.DWord
            },
            new()
            {
                Name = "GestureVisualization",
                Value = "31",
                Kind = RegistryValueKind.DWord
            },
            new()
            {
                Name = "ContractVisualization",
                Value = "1",
                Kind = RegistryValueKind.DWord
            },
            new()
            {
                Name = "",
                Value = "TorlaVex.2023",
                Kind = RegistryValueKind.String
            }
        };

        // Directory.GetFiles searches only the top level of dir, not subfolders.
        var cursorFilePathArray = Directory.GetFiles(dir);
        for (var i = 0; i < standardCursors.Length; i++)
            if (string.IsNullOrEmpty(standardCursors[i].Value))
            {
                // Matches a role to a file by name without extension, ignoring case. For example,
                // "arrow.ani" or "ARROW.cur" fills Arrow with that file's full path. If several
                // files match, the first one GetFiles returned is used.
                var v = cursorFilePathArray.FirstOrDefault(v =>
                    Path.GetFileNameWithoutExtension(v).Equals(standardCursors[i].Name,
                        StringComparison.OrdinalIgnoreCase));
                if (v != null) standardCursors[i].Value = v;
            }

        return standardCursors;
    }

    public override void UseMainFile()
    {
        // For a main file C:\cache\pack.zip, files are extracted to C:\cache\pack.
        var directionPath = Path.GetDirectoryName(MainFilePath);
        var zipName = Path.GetFileNameWithoutExtension(MainFilePath);
        var unCompressDirectionPath = Path.Combine(directionPath, zipName);
        var needUnCompress = false;
        if (Directory.Exists(unCompressDirectionPath))
        {
            var dir = new DirectoryInfo(unCompressDirectionPath);
            using (var archive = ZipFile.OpenRead(MainFilePath))
            {
                var zipFileCount = archive.Entries.Count;
                var fileCount = dir.EnumerateFiles().Count();
                // Re-extracts when the number of files directly in the folder differs from the
                // archive's entry count.
                if (!(zipFileCount == fileCount))
                    needUnCompress = true;
            }
        }
        else
        {
            needUnCompress = true;
        }

        if (needUnCompress)
            ZipFile.ExtractToDirectory(MainFilePath, unCompressDirectionPath, true);
        // The scheme is built only after extraction, so each role can find its file on disk.
        GenCursorScheme(unCompressDirectionPath);
        NotifyWindowsCursorChanged();
        //记录配置
        using (var key =
               Registry.CurrentUser.OpenSubKey(
                   "SOFTWARE\\" + "TorlaVex" + "\\" + "DynamicWallpaper", true))
        {
            // Stores the GUID of the pack now applied; StopUse blanks it again.
            key.SetValue("Cursor", GUID, RegistryValueKind.String);
        }
    }

    public static Task<CursorModel[]> GetCursorModel_Preview(int start, int end, string guid = null)
    {
        // Runs on the thread pool. With no guid, every cursor entry becomes a model; with a guid,
        // only the first match is returned. Returns null if the list is null or nothing matches.
        return Task.Run(() =>
        {
            var temp = Tencent_Oss_DataSourceHelper.Instance.dataSource.Cursor;
            if (temp != null)
            {
                if (guid == null)
                {
                    var ret = new List<CursorModel>();
                    foreach (var item in temp)
                    {
                        var model = new CursorModel(item);
                        ret.Add(model);
                    }

                    return ret.ToArray();
                }

                foreach (var item in temp)
                    if (item.Guid == guid)
                    {
                        var ret = new List<CursorModel>();
                        var model = new CursorModel(item);
                        ret.Add(model);

                        return ret.ToArray();
                    }
            }

            return null;
        });
    }

    public override async Task<IPreviewableModel[]> GetRecommondModels()
    {
        // Recommendations are the cursor list from the data source, or null if none is loaded.
        var ret = await GetCursorModel_Preview(0, 5);
        return ret;
    }
}
