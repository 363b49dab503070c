/*
 * Base for beautification items (clocks, cursors) that are never free to use. Preview, detail and
 * main files are found through a cache lookup keyed by item type, file kind and GUID; on a miss,
 * the file is downloaded into the path that lookup returned. By default, Use resolves the preview
 * if needed, then the main file, and then lets the subclass apply it.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Wallpaper.DataSource.Helper;
using Wallpaper.Enums;
using Wallpaper.Infrastructure.Enum;

namespace Wallpaper.Models.PreviewableModel;

public abstract class BeautificationModel : CacheablePreviewModel
{
    /// <summary>
    /// Sealed, so every subclass reports false here.
    /// </summary>
    public sealed override bool IsFreeUse()
    {
        return false;
    }

    public override async Task Use()
    {
        // The preview is resolved again only when its path is unset or the file has gone from
        // disk. The main file is resolved on every call.
        if (string.IsNullOrEmpty(PreviewImagePath) || !File.Exists(PreviewImagePath))
        {
            await SetPreviewImagePathValue();
        }

        // Order matters: UseMainFile reads MainFilePath, so the path must be set before it runs.
        await SetMainFilePathValue();
        UseMainFile();
    }

    public override bool FindPreviewImagePathInCache(out string cachePath)
    {
        // The base class uses the returned path as the download target when this returns false, so
        // the path matters on a miss as well as on a hit.
        return WallpaperCacheHelper.GetBeautificationCacheFilePath(TheBeautificationType,
            BeautificationFileType.PreviewImage, GUID, out cachePath);
    }

    public override async Task DownloadPreviewImage(string destinationPath)
    {
        await Tencent_Oss_DataSourceHelper.Instance.dataSource.DownloadBeautificationFile(
            TheBeautificationType, BeautificationFileType.PreviewImage, GUID, destinationPath);
    }

    public override bool FindDetailFilePathInCache(out string cachePath)
    {
        return WallpaperCacheHelper.GetBeautificationCacheFilePath(TheBeautificationType,
            BeautificationFileType.Detail, GUID, out cachePath);
    }

    public override async Task DownloadDetailFile(string destinationPath)
    {
        await Tencent_Oss_DataSourceHelper.Instance.dataSource.DownloadBeautificationFile(
            TheBeautificationType, BeautificationFileType.Detail, GUID, destinationPath);
    }

    public override bool FindMainFilePathInCache(out string cachePath)
    {
        return WallpaperCacheHelper.GetBeautificationCacheFilePath(TheBeautificationType,
            BeautificationFileType.Main, GUID, out cachePath);
    }

    public override async Task DownloadMainFile(string destinationPath)
    {
        await Tencent_Oss_DataSourceHelper.Instance.dataSource.DownloadBeautificationFile(TheBeautificationType,
            BeautificationFileType.Main, GUID, destinationPath);
    }

    /// <summary>
    /// Subclasses apply the item from MainFilePath here, and StopUse undoes it.
    /// </summary>
    public abstract void UseMainFile();
    public abstract void StopUse();
    /// <summary>
    /// Selects the cache location and remote category for every lookup and download above.
    /// </summary>
    public abstract BeautificationType TheBeautificationType { get; }
}
