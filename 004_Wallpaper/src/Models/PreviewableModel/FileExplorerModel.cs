/*
 * Builds file explorer style items from the fileExplorerJsonModels list of
 * Tencent_Oss_DataSourceHelper's data source, on a worker thread and optionally filtered by GUID.
 * The Apply part of this class later unpacks and applies the chosen item.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Wallpaper.DataSource.Helper;
using Wallpaper.DataSource.Model;
using Wallpaper.Infrastructure.Enum;

namespace Wallpaper.Models.PreviewableModel
{
    /// <summary>
    /// 文件浏览器
    /// </summary>
    public partial class FileExplorerModel : BeautificationModel
    {
        /// <summary>
        /// 美化资源类型--文件浏览器
        /// </summary>
        public override BeautificationType TheBeautificationType => BeautificationType.FileExplorer;

        /// <summary>
        /// Copies the catalogue entry's fields. GUID is the value UseMainFile writes under
        /// FileExplorer in the registry, and a missing AuthorId becomes 0.
        /// </summary>
        public FileExplorerModel(FileExplorerJsonModel jsonModel)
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
        public static Task<FileExplorerModel[]> GetFileExplorerModel_Preview(int start, int end, string guid = null)
        {
            // Runs on the thread pool, so a caller awaiting on the UI thread is not held while the
            // list is walked.
            return Task.Run(() =>
            {
                var jsonModels = Tencent_Oss_DataSourceHelper.Instance.dataSource.fileExplorerJsonModels;
                if (jsonModels != null)
                {
                    List<FileExplorerModel> fileExplorerModels = new List<FileExplorerModel>();
                    foreach (var jsonModel in jsonModels)
                    {
                        // A null guid takes every entry; otherwise the string comparison is
                        // ordinal and case-sensitive.
                        if (guid == null || jsonModel.Guid == guid)
                        {
                            fileExplorerModels.Add(new FileExplorerModel(jsonModel));
                        }
                    }
                    // With a guid that no entry has, the result is null rather than an empty
                    // array. With no guid, an empty catalogue still gives an empty array.
                    if (guid == null || fileExplorerModels.Count > 0)
                    {
                        return fileExplorerModels.ToArray();
                    }
                }
                // Also reached while the data source's list is null.
                return null;
            });
        }

        /// <summary>
        /// 从服务器获取推荐的装扮，用于在本地没有对应装扮的时候进行下载
        /// </summary>
        /// <returns></returns>
        public override async Task<IPreviewableModel[]> GetRecommondModels()
        {
            // Asks for the whole catalogue, so the result can be null. The FileExplorerModel[] is
            // returned as IPreviewableModel[] through array covariance.
            FileExplorerModel[] ret = await GetFileExplorerModel_Preview(0, 5, null);
            return ret;
        }
    }
}
