/*
 * Combines cursor, taskbar, start menu, file explorer, icon and wallpaper choices into one theme
 * that is applied or undone together. Each part is held twice, as a GUID string and as a resolved
 * model, and a model is fetched by its GUID only while it is still null. The parameterless
 * constructor resolves parts from GUIDs stored under the app's registry key. The JSON constructor
 * only copies GUIDs and leaves resolution to UseMainFile. UseMainFile resolves missing models,
 * sets the wallpaper at once, then applies the other parts in a fixed order; StopUse undoes each
 * part and clears its model.
 */
using GalaSoft.MvvmLight.Ioc;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Wallpaper.Config;
using Wallpaper.DataSource.Helper;
using Wallpaper.DataSource.Model;
using Wallpaper.Helpers;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.MessageModel;

namespace Wallpaper.Models.PreviewableModel
{
    public class ThemeModel : BeautificationModel
    {
        public ThemeModel()
        {
            // ReadFromRegistry is async void, so the constructor returns before any part is
            // resolved. Models arrive later through PropertyChanged, and failures are not reported
            // to the caller.
            ReadFromRegistry();
        }

        private async void ReadFromRegistry()
        {
            // The key stays open across every await below and is disposed only after the last
            // lookup ends.
            using (var explorer = Registry.CurrentUser.OpenSubKey("SOFTWARE\\TorlaVex\\DynamicWallpaper", true))
            {
                // GetValue returns the "" default when the value is missing, and
                // DoNotExpandEnvironmentNames returns the stored text unchanged; an empty GUID
                // skips the lookup.
                TaskbarGuid = (string)explorer.GetValue("Taskbar", "", RegistryValueOptions.DoNotExpandEnvironmentNames);
                if (!string.IsNullOrEmpty(TaskbarGuid) && TaskbarModel == null)
                {
                    // Passing the GUID makes the preview method return at most the first matching
                    // entry; null or an empty array leaves the model unset.
                    TaskbarModel[] ret = await TaskbarModel.GetTaskbarModel_Preview(0, 1, TaskbarGuid);
                    if (ret!=null&&ret.Length > 0)
                    {
                        // Assigning through the property raises PropertyChanged, so listeners
                        // learn of the model even though the constructor has already returned.
                        TaskbarModel = ret[0];
                    }
                }
                // The remaining parts repeat the taskbar pattern; a missing value leaves its GUID
                // empty and its model unchanged.
                StartMenuGuid = (string)explorer.GetValue("StartMenu", "", RegistryValueOptions.DoNotExpandEnvironmentNames);
                if (!string.IsNullOrEmpty(StartMenuGuid) && StartMenuModel == null)
                {
                    StartMenuModel[] ret = await StartMenuModel.GetStartMenuStyle_Preview(0, 1, StartMenuGuid);
                    if (ret != null && ret.Length > 0)
                    {
                        StartMenuModel = ret[0];
                    }
                }
                FileExplorerGuid = (string)explorer.GetValue("FileExplorer", "", RegistryValueOptions.DoNotExpandEnvironmentNames);
                if (!string.IsNullOrEmpty(FileExplorerGuid) && FileExplorerModel == null)
                {
                    FileExplorerModel[] ret = await FileExplorerModel.GetFileExplorerModel_Preview(0, 1, FileExplorerGuid);
                    if (ret != null && ret.Length > 0)
                    {
                        FileExplorerModel = ret[0];
                    }
                }
                IconGuid = (string)explorer.GetValue("Icon", "", RegistryValueOptions.DoNotExpandEnvironmentNames);
                if (!string.IsNullOrEmpty(IconGuid) && IconModel == null)
                {
                    IconModel[] ret = await IconModel.GetIconModel_Preview(0, 1, IconGuid);
                    if (ret != null && ret.Length > 0)
                    {
                        IconModel = ret[0];
                    }
                }
                CursorGuid = (string)explorer.GetValue("Cursor", "", RegistryValueOptions.DoNotExpandEnvironmentNames);
                if (!string.IsNullOrEmpty(CursorGuid) && CursorModel == null)
                {
                    CursorModel[] ret = await CursorModel.GetCursorModel_Preview(0, 1, CursorGuid);
                    if (ret != null && ret.Length > 0)
                    {
                        CursorModel = ret[0];
                    }
                }
                // WallpaperGuid is not read from the registry here, so this step acts only if the
                // property already holds a value when execution reaches it.
                if (!string.IsNullOrEmpty(WallpaperGuid) && WallpaperModel == null)
                {
                    // GetWallpaperByGUID yields a single model rather than an array, so only null
                    // is checked.
                    var ret = await Wallpaper.GetWallpaperByGUID(WallpaperGuid);
                    if (ret != null)
                    {
                        WallpaperModel = ret;
                    }
                }
            }
        }

        /// <summary>
        /// 使用美化资源
        /// </summary>
        public override async Task Use()
        {
            // SetPreviewImagePathValue is awaited only when no path is set or the file no longer
            // exists, and always before applying.
            if (string.IsNullOrEmpty(PreviewImagePath) || !File.Exists(PreviewImagePath))
            {
                await SetPreviewImagePathValue();
            }
            // UseMainFile is async void, so Use completes once UseMainFile reaches its first
            // unfinished await. The parts are applied afterwards, and their exceptions do not flow
            // into the returned Task.
            UseMainFile();   
        }

        public ThemeModel(ThemeJsonModel jsonModel)
        {
            // Only GUIDs and catalog fields are copied; the part models stay null until
            // UseMainFile resolves them, and no registry read happens.
            CursorGuid = jsonModel.Cursor_GUID;
            TaskbarGuid = jsonModel.Taskbar_GUID;
            StartMenuGuid = jsonModel.StartMenu_GUID;
            FileExplorerGuid = jsonModel.File_Explorer_GUID;
            IconGuid = jsonModel.Icon_GUID;
            WallpaperGuid = jsonModel.Wallpaper_GUID;
            GUID = jsonModel.Guid;
            CreateTime = jsonModel.CreateTime;
            Title = jsonModel.Name;
        }

        /// <summary>
        /// 光标GUID
        /// </summary>
        public string CursorGuid
        {
            get
            {
                return _cursorModelGUID;
            }

            set
            {
                // Ordinal comparison skips the notification when the same GUID is assigned again;
                // the other GUID setters follow the same rule.
                if (string.Equals(_cursorModelGUID, value, StringComparison.Ordinal))
                {
                    return;
                }

                _cursorModelGUID = value;
                OnPropertyChanged(nameof(CursorGuid));
            }
        }

        /// <summary>
        /// 任务栏GUID
        /// </summary>
        public string TaskbarGuid
        {
            get
            {
                return _taskbarModelGUID;
            }

            set
            {
                if (string.Equals(_taskbarModelGUID, value, StringComparison.Ordinal))
                {
                    return;
                }

                _taskbarModelGUID = value;
                OnPropertyChanged(nameof(TaskbarGuid));
            }
        }

        /// <summary>
        /// 开始菜单Guid
        /// </summary>
        public string StartMenuGuid
        {
            get
            {
                return _startMenuModelGUID;
            }

            set
            {
                if (string.Equals(_startMenuModelGUID, value, StringComparison.Ordinal))
                {
                    return;
                }

                _startMenuModelGUID = value;
                OnPropertyChanged(nameof(StartMenuGuid));
            }
        }

        /// <summary>
        /// 文件浏览器Guid
        /// </summary>
        public string FileExplorerGuid
        {
            get
            {
                return _fileExplorerModelGUID;
            }

            set
            {
                if (string.Equals(_fileExplorerModelGUID, value, StringComparison.Ordinal))
                {
                    return;
                }

                _fileExplorerModelGUID = value;
                OnPropertyChanged(nameof(FileExplorerGuid));
            }
        }

        /// <summary>
        /// 图标Guid
        /// </summary>
        public string IconGuid
        {
            get
            {
                return _iconModelGUID;
            }

            set
            {
                if (string.Equals(_iconModelGUID, value, StringComparison.Ordinal))
                {
                    return;
                }

                _iconModelGUID = value;
                OnPropertyChanged(nameof(IconGuid));
            }
        }

        /// <summary>
        /// 桌面壁纸Guid
        /// </summary>
        public string WallpaperGuid
        {
            get
            {
                return _wallpaperModelGUID;
            }

            set
            {
                if (string.Equals(_wallpaperModelGUID, value, StringComparison.Ordinal))
                {
                    return;
                }

                _wallpaperModelGUID = value;
                OnPropertyChanged(nameof(WallpaperGuid));
            }
        }

        /// <summary>
        /// 光标
        /// </summary>
        public CursorModel CursorModel
        {
            get
            {
                return _cursorModel;
            }

            set
            {
                // The static Equals is null-safe and defers to the model's Equals, so reassigning
                // the same instance raises no notification; the other part setters work the same
                // way.
                if (Equals(_cursorModel, value))
                {
                    return;
                }

                _cursorModel = value;
                OnPropertyChanged(nameof(CursorModel));
            }
        }

        /// <summary>
        /// 任务栏
        /// </summary>
        public TaskbarModel TaskbarModel
        {
            get
            {
                return _taskbarModel;
            }

            set
            {
                if (Equals(_taskbarModel, value))
                {
                    return;
                }

                _taskbarModel = value;
                OnPropertyChanged(nameof(TaskbarModel));

            }
        }

        /// <summary>
        /// 开始菜单
        /// </summary>
        public StartMenuModel StartMenuModel
        {
            get
            {
                return _startMenuModel;
            }

            set
            {
                if (Equals(_startMenuModel, value))
                {
                    return;
                }

                _startMenuModel = value;
                OnPropertyChanged(nameof(StartMenuModel));

            }
        }

        /// <summary>
        /// 文件浏览器
        /// </summary>
        public FileExplorerModel FileExplorerModel
        {
            get
            {
                return _fileExplorerModel;
            }

            set
            {
                if (Equals(_fileExplorerModel, value))
                {
                    return;
                }

                _fileExplorerModel = value;
                OnPropertyChanged(nameof(FileExplorerModel));

            }
        }

        /// <summary>
        /// 桌面壁纸
        /// </summary>
        public Wallpaper WallpaperModel
        {
            get
            {
                return _wallpaperModel;
            }

            set
            {
                if (Equals(_wallpaperModel, value))
                {
                    return;
                }

                _wallpaperModel = value;
                OnPropertyChanged(nameof(WallpaperModel));

            }
        }

        /// <summary>
        /// 图标
        /// </summary>
        public IconModel IconModel
        {
            get
            {
                return _iconModel;
            }

            set
            {
                if (Equals(_iconModel, value))
                {
                    return;
                }

                _iconModel = value;
                OnPropertyChanged(nameof(IconModel));

            }
        }

        /// <summary>
        /// A GUID can be set while its model is still null; that pairing is the state the resolve
        /// steps in ReadFromRegistry and UseMainFile look for.
        /// </summary>
        private string _cursorModelGUID;
        private string _taskbarModelGUID;
        private string _startMenuModelGUID;
        private string _fileExplorerModelGUID;
        private string _iconModelGUID;
        private string _wallpaperModelGUID;
        private CursorModel _cursorModel;
        private TaskbarModel _taskbarModel;
        private StartMenuModel _startMenuModel;
        private FileExplorerModel _fileExplorerModel;
        private Wallpaper _wallpaperModel;
        private IconModel _iconModel;

        /// <summary>
        /// 美化资源类型--主题
        /// </summary>
        public override BeautificationType TheBeautificationType => BeautificationType.Theme;

        /// <summary>
        /// The override returns void, so callers cannot await it; the resolve and apply steps below
        /// finish after the call has returned.
        /// </summary>
        public override async void UseMainFile()
        {
            //先对数据进行填充
            if (!string.IsNullOrEmpty(CursorGuid) && CursorModel == null)
            {
                // Parts already resolved, for example by ReadFromRegistry, are kept. Only null
                // models with a non-empty GUID are fetched, one at a time, in the order cursor,
                // taskbar, start menu, file explorer, icon.
                CursorModel[] ret = await CursorModel.GetCursorModel_Preview(0, 1, CursorGuid);
                if (ret != null && ret.Length > 0)
                {
                    CursorModel = ret[0];
                }
            }
            if (!string.IsNullOrEmpty(TaskbarGuid) && TaskbarModel == null)
            {
                TaskbarModel[] ret = await TaskbarModel.GetTaskbarModel_Preview(0, 1, TaskbarGuid);
                if (ret != null && ret.Length > 0)
                {
                    TaskbarModel = ret[0];
                }
            }
            if (!string.IsNullOrEmpty(StartMenuGuid) && StartMenuModel == null)
            {
                StartMenuModel[] ret = await StartMenuModel.GetStartMenuStyle_Preview(0, 1, StartMenuGuid);
                if (ret != null && ret.Length > 0)
                {
                    StartMenuModel = ret[0];
                }
            }
            if (!string.IsNullOrEmpty(FileExplorerGuid) && FileExplorerModel == null)
            {
                FileExplorerModel[] ret = await FileExplorerModel.GetFileExplorerModel_Preview(0, 1, FileExplorerGuid);
                if (ret != null && ret.Length > 0)
                {
                    FileExplorerModel = ret[0];
                }
            }
            if (!string.IsNullOrEmpty(IconGuid) && IconModel == null)
            {
                IconModel[] ret = await IconModel.GetIconModel_Preview(0, 1, IconGuid);
                if (ret != null && ret.Length > 0)
                {
                    IconModel = ret[0];
                }
            }
            if (!string.IsNullOrEmpty(WallpaperGuid))
            {
                // Unlike the other parts, the wallpaper is fetched again whenever a GUID is set.
                // It is applied right away through SetAsWallpaper rather than in the Use sequence
                // below.
                var ret = await Wallpaper.GetWallpaperByGUID(WallpaperGuid);
                if (ret != null)
                {
                    WallpaperModel = ret;
                    // WallpaperModel was just set from a non-null result, so the null-conditional
                    // does not yield null here; awaiting a null Task would throw.
                    await WallpaperModel?.SetAsWallpaper(false, false);
                }
            }
            //开始使用
            await (CursorModel?.Use() ?? Task.CompletedTask);
            // As with the cursor line above, ?? Task.CompletedTask turns a missing part into a
            // finished task, because awaiting the null that ?. yields would throw. The parts run
            // one after another, ending with the icon.
            await (TaskbarModel?.Use() ?? Task.CompletedTask);
            await (StartMenuModel?.Use() ?? Task.CompletedTask);
            await (FileExplorerModel?.Use() ?? Task.CompletedTask);
            await (IconModel?.Use() ?? Task.CompletedTask);
        }

        /// <summary>
        /// 停止使用美化资源
        /// </summary>
        public override void StopUse()
        {
            // Each part is stopped and then cleared, so a later UseMainFile fetches it again from
            // its GUID, which stays set; WallpaperModel is not touched here.
            CursorModel?.StopUse();
            CursorModel = null;
            TaskbarModel?.StopUse();
            TaskbarModel = null;
            StartMenuModel?.StopUse();
            StartMenuModel = null;
            FileExplorerModel?.StopUse();
            FileExplorerModel = null;
            IconModel?.StopUse();
            IconModel = null;
        }

        /// <summary>
        /// 获取文件类型的Models
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static Task<ThemeModel[]> GetThemeModel_Preview(int start, int end, string guid = null)
        {
            // Builds one model per theme entry through the JSON constructor, so no registry read
            // runs; returns null when the source list is null.
            return Task.Run(() =>
            {
                var jsonModels = Tencent_Oss_DataSourceHelper.Instance.dataSource.themeModels;
                if (jsonModels != null)
                {
                        List<ThemeModel> themeModels = new List<ThemeModel>();
                        foreach (var jsonModel in jsonModels)
                        {
                            ThemeModel model = new ThemeModel(jsonModel);
                            themeModels.Add(model);

                        }
                        return themeModels.ToArray();
                }
                return null;
            });
        }

        /// <summary>
        /// 从服务器获取推荐的装扮，用于在本地没有对应装扮的时候进行下载
        /// </summary>
        /// <returns></returns>
        public override async Task<IPreviewableModel[]> GetRecommondModels()
        {
            // Returns every theme, or null, viewed as IPreviewableModel[] through array
            // covariance.
            ThemeModel[] ret = await GetThemeModel_Preview(0, 5, null);
            return ret;
        }
    }
}
