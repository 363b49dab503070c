/*
 * Applies one cache-or-download rule to three file kinds. Each Set*Value asks the subclass for a
 * cache path and uses it directly on a hit. On a miss, it awaits the subclass download into that
 * same path and then stores the path. Only the detail and preview setters mark
 * CurrentPreviewObtainType as ObtainSucceed; the main-file setter does not. A download exception
 * propagates before any path or status is set.
 */
using System.Threading.Tasks;
using Wallpaper.Enums;

namespace Wallpaper.Models.PreviewableModel;

public abstract class CacheablePreviewModel : DefaultPreviewableModel
{
    public abstract bool FindPreviewImagePathInCache(out string cachePath);
    public abstract Task DownloadPreviewImage(string destinationPath);
    public abstract bool FindDetailFilePathInCache(out string cachePath);
    public abstract Task DownloadDetailFile(string destinationPath);
    public abstract bool FindMainFilePathInCache(out string cachePath);
    public abstract Task DownloadMainFile(string destinationPath);

    /// <summary>
    /// Sealed, unlike the other two setters, so subclasses can change only the detail lookup and
    /// download, not this flow.
    /// </summary>
    public sealed override async Task SetDetailFilePathValue()
    {
        if (FindDetailFilePathInCache(out var cachePath))
        {
            DetailFilePath = cachePath;
        }
        else
        {
            await DownloadDetailFile(cachePath);
            DetailFilePath = cachePath;
        }

        CurrentPreviewObtainType = PreviewObtainType.ObtainSucceed;
    }

    public override async Task SetPreviewImagePathValue()
    {
        if (FindPreviewImagePathInCache(out var cachePath))
        {
            PreviewImagePath = cachePath;
        }
        else
        {
            await DownloadPreviewImage(cachePath);
            PreviewImagePath = cachePath;
        }

        CurrentPreviewObtainType = PreviewObtainType.ObtainSucceed;
    }

    public override async Task SetMainFilePathValue()
    {
        if (FindMainFilePathInCache(out var cachePath))
        {
            MainFilePath = cachePath;
        }
        else
        {
            await DownloadMainFile(cachePath);
            MainFilePath = cachePath;
        }
    }
}
