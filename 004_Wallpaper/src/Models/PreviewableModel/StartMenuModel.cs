/*
 * Wraps one start-menu style from the cached data source as a beautification model.
 * GetStartMenuStyle_Preview builds models on a worker thread from the cached JSON entries: either
 * all of them or the one matching a GUID. UseMainFile applies the style through StartMenuHelper
 * and StopUse restores it. Each then records the active GUID, or an empty string, under the app's
 * registry key, where ThemeModel reads it back.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Wallpaper.DataSource.Helper;
using Wallpaper.DataSource.Model;
using Wallpaper.Helpers;
using Wallpaper.Infrastructure.Enum;

namespace Wallpaper.Models.PreviewableModel
{
    public class StartMenuModel : BeautificationModel
    {
        /// <summary>
        /// 美化资源类型--开始菜单
        /// </summary>
        public override BeautificationType TheBeautificationType => BeautificationType.StartMenu;

        /// <summary>
        /// Copies the catalog fields; a null AuthorId becomes 0.
        /// </summary>
        public StartMenuModel(StartMenuJsonModel jsonModel)
        {
            Title = jsonModel.Name;
            GUID = jsonModel.Guid;
            MD5 = jsonModel.Md5;
            AuthorId = jsonModel.AuthorId ?? 0;
            CreateTime = jsonModel.CreateTime;
            IsFree = jsonModel.IsFree;
            Price = jsonModel.Price;
        }

        /// <summary>
        /// 获取文件类型的Models
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="guid">如果为空的话，则为全部</param>
        /// <returns></returns>
        public static Task<StartMenuModel[]> GetStartMenuStyle_Preview(int start, int end, string guid = null)
        {
            // Returns null when the source list is null, or when a GUID is given but no entry
            // matches. Otherwise it returns all entries, or a one-element array holding the first
            // entry whose Guid equals the argument.
            return Task.Run(() =>
            {
                var jsonModels = Tencent_Oss_DataSourceHelper.Instance.dataSource.startMenuJsonModels;
                if (jsonModels != null)
                {
                    if (guid == null)
                    {
                        List<StartMenuModel> startMenuStyleModels = new List<StartMenuModel>();
                        foreach (var jsonModel in jsonModels)
                        {
                            StartMenuModel model = new StartMenuModel(jsonModel);
                            startMenuStyleModels.Add(model);

                        }
                        return startMenuStyleModels.ToArray();
                    }
                    else
                    {
                        foreach (var jsonModel in jsonModels)
                        {
                            if (jsonModel.Guid == guid)
                            {
                                List<StartMenuModel> startMenuStyleModels = new List<StartMenuModel>();
                                StartMenuModel model = new StartMenuModel(jsonModel);
                                startMenuStyleModels.Add(model);
                                return startMenuStyleModels.ToArray();
                            }
                        }
                    }
                }
                return null;
            });
        }
        public override void UseMainFile()
        {
            // ApplySetting follows SetStartMenuStyle. The GUID written to the "StartMenu" value is
            // what ThemeModel.ReadFromRegistry looks up to rebuild this model.
            StartMenuHelper.SetStartMenuStyle(GUID);
            StartMenuHelper.ApplySetting();
            using (var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\TorlaVex\\DynamicWallpaper", true))
            {
                key.SetValue("StartMenu", GUID);
            }
        }
        /// <summary>
        /// 停止使用美化资源
        /// </summary>
        public override void StopUse()
        {
            StartMenuHelper.RestoreStartMenuStyle();
            StartMenuHelper.ApplySetting();
            using (var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\TorlaVex\\DynamicWallpaper", true))
            {
                // An empty string, not a deleted value, marks no style; ThemeModel treats it as
                // none through string.IsNullOrEmpty.
                key.SetValue("StartMenu", "");
            }
        }

        /// <summary>
        /// 从服务器获取推荐的装扮，用于在本地没有对应装扮的时候进行下载
        /// </summary>
        /// <returns></returns>
        public override async Task<IPreviewableModel[]> GetRecommondModels()
        {
            // Array covariance lets the StartMenuModel[] pass as IPreviewableModel[]; a null from
            // the data source passes through as null.
            StartMenuModel[] ret = await GetStartMenuStyle_Preview(0, 5, null);
            return ret;
        }
    }
}
