/*
 * Models a taskbar look as a bindable beautification model: transparency, color, material and a
 * start-button image. The three appearance properties are filled from a TaskbarJsonModel in the
 * constructor and raise PropertyChanged only on a real change. GetTaskbarModel_Preview builds
 * models from the cached JSON on a worker thread. UseMainFile pushes all values through
 * StartMenuHelper, applies them and records the GUID under the app's registry key for ThemeModel
 * to read back; StopUse restores the taskbar and clears that value.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Wallpaper.DataSource.Helper;
using Wallpaper.DataSource.Model;
using Wallpaper.Helpers;
using Wallpaper.Infrastructure.Enum;

namespace Wallpaper.Models.PreviewableModel
{
    /// <summary>
    /// 任务栏
    /// </summary>
    public class TaskbarModel : BeautificationModel
    {
        /// <summary>
        /// 任务栏透明度
        /// </summary>
        public int Transparency
        {
            get
            {
                return _transparency;
            }

            set
            {
                // Skipping equal values keeps listeners from receiving a change notice for a no-op
                // assignment.
                if (_transparency == value)
                {
                    return;
                }

                _transparency = value;
                OnPropertyChanged(nameof(Transparency));
            }
        }

        /// <summary>
        /// 任务栏颜色
        /// </summary>
        public string Color
        {
            get
            {
                return _color;
            }

            set
            {
                // Strings compare by value with ==, so assigning an equal color raises nothing.
                if (_color == value)
                {
                    return;
                }

                _color = value;
                OnPropertyChanged(nameof(Color));
            }
        }

        /// <summary>
        /// 任务栏材质
        /// </summary>
        public int Material
        {
            get
            {
                return _material;
            }

            set
            {
                if (_material == value)
                {
                    return;
                }

                _material = value;
                OnPropertyChanged(nameof(Material));
            }
        }


        /// <summary>
        /// Backing fields for the three notifying properties; write through the properties so
        /// listeners are told of changes.
        /// </summary>
        private int _transparency;
        private string _color;
        private int _material;

        /// <summary>
        /// 美化资源类型--任务栏
        /// </summary>
        public override BeautificationType TheBeautificationType => BeautificationType.Taskbar;

        public TaskbarModel(TaskbarJsonModel jsonModel)
        {
            Title = jsonModel.Name;
            GUID = jsonModel.Guid;
            MD5 = jsonModel.Md5;
            AuthorId = jsonModel.AuthorId ?? 0;
            CreateTime = jsonModel.CreateTime;
            IsFree = jsonModel.IsFree;
            Price = jsonModel.Price;
            // Assigning through the properties raises PropertyChanged for each one, even during
            // construction; the JSON field Transparent feeds Transparency.
            Transparency = jsonModel.Transparent;
            Color = jsonModel.Color;
            Material = jsonModel.Material;
        }

        /// <summary>
        /// 获取文件类型的Models
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="guid">如果为空的话，则为全部</param>
        /// <returns></returns>
        public static Task<TaskbarModel[]> GetTaskbarModel_Preview(int start, int end, string guid = null)
        {
            return Task.Run(() =>
            {
                // Same lookup as the start-menu version. It returns null if the source list is
                // null or a requested GUID has no match, all entries when guid is null, and
                // otherwise a one-element array with the first match.
                var jsonModels = Tencent_Oss_DataSourceHelper.Instance.dataSource.taskbarJsonModels;
                if (jsonModels != null)
                {
                    if (guid == null)
                    {
                        List<TaskbarModel> taskbarStyleModels = new List<TaskbarModel>();
                        foreach (var jsonModel in jsonModels)
                        {
                            TaskbarModel model = new TaskbarModel(jsonModel);
                            taskbarStyleModels.Add(model);

                        }
                        return taskbarStyleModels.ToArray();
                    }
                    else
                    {
                        foreach (var jsonModel in jsonModels)
                        {
                            if (jsonModel.Guid == guid)
                            {
                                List<TaskbarModel> taskbarStyleModels = new List<TaskbarModel>();
                                TaskbarModel model = new TaskbarModel(jsonModel);
                                taskbarStyleModels.Add(model);
                                return taskbarStyleModels.ToArray();
                            }
                        }
                    }
                }
                return null;
            });
        }
        public override void UseMainFile()
        {
            // All four values are set before the single ApplySetting call; the start-button image
            // comes from MainFilePath rather than from the JSON fields.
            StartMenuHelper.SetColor(Color);
            StartMenuHelper.SetTransparent(Transparency);
            StartMenuHelper.SetMaterial(Material);
            StartMenuHelper.SetStartButton(MainFilePath);
            StartMenuHelper.ApplySetting();
            using (var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\TorlaVex\\DynamicWallpaper", true))
            {
                // The stored GUID is what ThemeModel.ReadFromRegistry reads under "Taskbar" to
                // rebuild this model.
                key.SetValue("Taskbar", GUID);
            }
        }
        public override void StopUse()
        {
            // Restores the taskbar and applies it, then writes an empty string, which ThemeModel
            // treats as no taskbar model.
            StartMenuHelper.RestoreTaskBar();
            StartMenuHelper.ApplySetting();
            using (var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\TorlaVex\\DynamicWallpaper", true))
            {
                key.SetValue("Taskbar", "");
            }

        }

        /// <summary>
        /// 从服务器获取推荐的装扮，用于在本地没有对应装扮的时候进行下载
        /// </summary>
        /// <returns></returns>
        public override async Task<IPreviewableModel[]> GetRecommondModels()
        {
            // Returns the full catalog, or null from the data source, viewed as
            // IPreviewableModel[] through array covariance.
            TaskbarModel[] ret = await GetTaskbarModel_Preview(0, 5, null);
            return ret;
        }
    }
}
