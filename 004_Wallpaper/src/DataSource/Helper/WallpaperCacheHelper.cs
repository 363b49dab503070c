using System.IO;
using System.Threading.Tasks;
using Wallpaper.Config;
using Wallpaper.Infrastructure.Enum;

namespace Wallpaper.DataSource.Helper
{
    /// <summary>
    /// Folders of the files downloaded from the catalogue, under the app data folder: Cache\Wallpaper,
    /// Cache\Beautification\&lt;type&gt; and Cache\ClockResourceImg. A file is named as on the
    /// catalogue server, so a download lands where the cache lookup finds it.
    /// </summary>
    public static class WallpaperCacheHelper
    {
        public static string CacheFolderPath => Path.Combine(AppConfigManager.AppDataPath, "Cache");

        public static string WallpaperCacheFolderPath => Path.Combine(CacheFolderPath, "Wallpaper");

        public static string BeautificationCacheFolderPath => Path.Combine(CacheFolderPath, "Beautification");

        public static string ClockResourceImgFolderPath => Path.Combine(CacheFolderPath, "ClockResourceImg");

        public static Task Init()
        {
            return Task.Run(() =>
            {
                Directory.CreateDirectory(WallpaperCacheFolderPath);
                Directory.CreateDirectory(BeautificationCacheFolderPath);
                Directory.CreateDirectory(ClockResourceImgFolderPath);
            });
        }

        /// <summary>
        /// Preview and detail are images ("abc_preview.jpg", "abc_detail.jpg"); the main file is the
        /// start button image of a taskbar style ("abc.png"), else a zip package ("abc.zip").
        /// </summary>
        public static string GetBeautificationFileName(BeautificationType type, BeautificationFileType fileType, string guid)
        {
            switch (fileType)
            {
                case BeautificationFileType.PreviewImage:
                    return guid + "_preview.jpg";
                case BeautificationFileType.DetailImage:
                    return guid + "_detail.jpg";
                default:
                    return guid + (type == BeautificationType.Taskbar ? ".png" : ".zip");
            }
        }

        /// <summary>
        /// True when the file is in the cache; cachePath is where it is or is to be downloaded to.
        /// </summary>
        public static bool GetBeautificationCacheFilePath(BeautificationType type, BeautificationFileType fileType, string guid, out string cachePath)
        {
            cachePath = Path.Combine(BeautificationCacheFolderPath, type.ToString(), GetBeautificationFileName(type, fileType, guid));
            return File.Exists(cachePath);
        }
    }
}
