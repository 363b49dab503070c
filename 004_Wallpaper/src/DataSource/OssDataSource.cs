using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using MediaInfo;
using Newtonsoft.Json;
using Torlavex.Common.Utils;
using Wallpaper.Config;
using Wallpaper.DataSource.Helper;
using Wallpaper.DataSource.Model;
using Wallpaper.Infrastructure.Enum;

namespace Wallpaper.DataSource
{
    /// <summary>
    /// The wallpaper catalogue, read over HTTP from the server named "Catalogue" in ServerSettings,
    /// and the wallpapers saved on this computer (LocalWallpaper in the app data folder).
    /// On the server: the lists (WallpaperMall.json, Theme.json, Taskbar.json, StartMenu.json,
    /// Cursor.json, Icon.json, FileExplorer.json, Clock.json, BubbleText.json), the files of a
    /// wallpaper in Wallpaper/ (see WallpaperFileName) and those of the beautification items in
    /// Beautification/&lt;type&gt;/ (see WallpaperCacheHelper.GetBeautificationFileName).
    /// </summary>
    public class OssDataSource
    {
        private static HttpClient Client => HttpClientFactory.Instance.Get();

        public WallpaperMallDataSourceSchema OssDS { get; private set; } = new WallpaperMallDataSourceSchema();

        public WallpaperMallDataSourceSchema LocalDS { get; private set; } = new WallpaperMallDataSourceSchema();

        public List<ThemeJsonModel> themeModels { get; private set; }

        public List<TaskbarJsonModel> taskbarJsonModels { get; private set; }

        public List<StartMenuJsonModel> startMenuJsonModels { get; private set; }

        public List<CursorJsonModel> Cursor { get; private set; }

        public List<IconJsonModel> iconJsonModels { get; private set; }

        public List<FileExplorerJsonModel> fileExplorerJsonModels { get; private set; }

        public List<ClockModel> DesktopClockModels { get; private set; }

        public BubbleTextModel BubbleText { get; private set; }

        /// <summary>
        /// Wallpapers the catalogue has gained since the last start; 0 on the first start.
        /// </summary>
        public int NewPaperCount { get; private set; }

        public static string LocalFolderPath => Path.Combine(AppConfigManager.AppDataPath, "LocalWallpaper");

        private static string LocalDataSourcePath => Path.Combine(LocalFolderPath, "LocalDataSource.json");

        /// <summary>
        /// The catalogue as read at the last start, to count the new wallpapers against.
        /// </summary>
        private static string LastCatalogueCachePath => Path.Combine(WallpaperCacheHelper.CacheFolderPath, "WallpaperMall.json");

        protected virtual string ListFileName(string name)
        {
            return name + ".json";
        }

        /// <summary>
        /// Reads the saved wallpapers, then every list of the catalogue. An unreachable server, a
        /// missing list or malformed JSON throws and leaves the catalogue as it was.
        /// </summary>
        public async Task Init()
        {
            if (File.Exists(LocalDataSourcePath))
                LocalDS = JsonConvert.DeserializeObject<WallpaperMallDataSourceSchema>(File.ReadAllText(LocalDataSourcePath));

            string catalogue = await GetStringAsync(ListFileName("WallpaperMall"));
            var ossDS = JsonConvert.DeserializeObject<WallpaperMallDataSourceSchema>(catalogue);
            var themes = await GetListAsync<ThemeJsonModel>("Theme");
            var taskbars = await GetListAsync<TaskbarJsonModel>("Taskbar");
            var startMenus = await GetListAsync<StartMenuJsonModel>("StartMenu");
            var cursors = await GetListAsync<CursorJsonModel>("Cursor");
            var icons = await GetListAsync<IconJsonModel>("Icon");
            var fileExplorers = await GetListAsync<FileExplorerJsonModel>("FileExplorer");
            var clocks = await GetListAsync<ClockModel>("Clock");
            var bubbleText = JsonConvert.DeserializeObject<BubbleTextModel>(await GetStringAsync(ListFileName("BubbleText")));

            if (File.Exists(LastCatalogueCachePath))
            {
                var last = JsonConvert.DeserializeObject<WallpaperMallDataSourceSchema>(File.ReadAllText(LastCatalogueCachePath));
                var known = new HashSet<string>(last.WallpaperModels.Select(v => v.GUID));
                NewPaperCount = ossDS.WallpaperModels.Count(v => !known.Contains(v.GUID));
            }
            Directory.CreateDirectory(WallpaperCacheHelper.CacheFolderPath);
            File.WriteAllText(LastCatalogueCachePath, catalogue);

            OssDS = ossDS;
            themeModels = themes;
            taskbarJsonModels = taskbars;
            startMenuJsonModels = startMenus;
            Cursor = cursors;
            iconJsonModels = icons;
            fileExplorerJsonModels = fileExplorers;
            DesktopClockModels = clocks;
            BubbleText = bubbleText;
        }

        /// <summary>
        /// Saves the list of saved wallpapers (LocalDS).
        /// </summary>
        public void UpdateLocalDataSource()
        {
            Directory.CreateDirectory(LocalFolderPath);
            File.WriteAllText(LocalDataSourcePath, JsonConvert.SerializeObject(LocalDS));
        }

        /// <summary>
        /// Copies a file of a wallpaper into the saved wallpapers, as the file of that resolution.
        /// </summary>
        public void SetLocalWallpaper(string filePath, string guid, ResolutionType resolution)
        {
            Directory.CreateDirectory(LocalFolderPath);
            File.Copy(filePath, Path.Combine(LocalFolderPath, WallpaperFileName(guid, resolution, Path.GetExtension(filePath))), true);
        }

        /// <summary>
        /// The saved file of that resolution, or null. A full size the wallpaper was not saved in,
        /// or its own file, is read from its own file (an imported wallpaper has only that one),
        /// else from the largest full size saved (a wallpaper saved when it was set).
        /// </summary>
        public Task<string> GetLocalWallpaperAsync(string guid, ResolutionType resolution, Action<double> progress)
        {
            return Task.Run(() =>
            {
                string file = FindLocalFile(guid, resolution);
                if (resolution != ResolutionType.Unknown_pre)
                    foreach (var saved in new[] { ResolutionType.Unknown, ResolutionType.Full_UHD, ResolutionType.Full_2K, ResolutionType.Full_1080P })
                        file ??= FindLocalFile(guid, saved);
                return file;
            });
        }

        /// <summary>
        /// Deletes the saved files of a wallpaper; its entry in LocalDS is the caller's to remove.
        /// </summary>
        public void DeleteLocal(string guid)
        {
            if (!Directory.Exists(LocalFolderPath))
                return;
            foreach (var file in Directory.GetFiles(LocalFolderPath, guid + "_*").Concat(Directory.GetFiles(LocalFolderPath, guid + ".*")))
                File.Delete(file);
        }

        /// <summary>
        /// Downloads a file of a catalogue wallpaper into the cache and returns its path; a file
        /// already there is not downloaded again. progress gets the percentage done.
        /// </summary>
        public async Task<string> DownloadWallpaperAsync(string guid, ResolutionType resolution, Action<double> progress)
        {
            string fileName = WallpaperFileName(guid, resolution, CatalogueExtension(guid, resolution));
            string path = Path.Combine(WallpaperCacheHelper.WallpaperCacheFolderPath, fileName);
            if (!File.Exists(path))
                await DownloadFileAsync("Wallpaper/" + fileName, path, progress);
            return path;
        }

        /// <summary>
        /// Width, height and byte count of a wallpaper's file, from the server (online) or from the
        /// saved file. Of an image only the header is decoded. A video's width and height are
        /// probed in its file (online, its own file, which Detail has downloaded into the cache),
        /// its byte count online is the one the server gives; width and height stay 0 for a file
        /// that can be read neither way.
        /// </summary>
        public async Task<(int Width, int Height, long Bytes)> GetWallpaperSize(bool online, string guid, ResolutionType resolution)
        {
            bool video = (online ? OssDS : LocalDS).WallpaperModels.FirstOrDefault(v => v.GUID == guid)?.Type == (int)WallpaperType.Video;
            if (online)
            {
                string url = "Wallpaper/" + WallpaperFileName(guid, resolution, CatalogueExtension(guid, resolution));
                long bytes;
                using (var response = await Client.GetAsync(CatalogueUrl(url), HttpCompletionOption.ResponseHeadersRead))
                {
                    response.EnsureSuccessStatusCode();
                    bytes = response.Content.Headers.ContentLength ?? 0;
                    if (!video)
                        using (var stream = await response.Content.ReadAsStreamAsync())
                        {
                            var info = SixLabors.ImageSharp.Image.Identify(stream);
                            return (info?.Width ?? 0, info?.Height ?? 0, bytes);
                        }
                }
                var probed = new MediaInfoWrapper(await DownloadWallpaperAsync(guid, ResolutionType.Unknown, null));
                return (probed.Width, probed.Height, bytes);
            }

            string file = await GetLocalWallpaperAsync(guid, resolution, null);
            if (file == null)
                return (0, 0, 0);
            if (video)
            {
                var probedFile = new MediaInfoWrapper(file);
                return (probedFile.Width, probedFile.Height, new FileInfo(file).Length);
            }
            var localInfo = SixLabors.ImageSharp.Image.Identify(file);
            return (localInfo?.Width ?? 0, localInfo?.Height ?? 0, new FileInfo(file).Length);
        }

        public Task DownloadBeautificationFile(BeautificationType type, BeautificationFileType fileType, string guid, string destinationPath)
        {
            return DownloadFileAsync("Beautification/" + type + "/" + WallpaperCacheHelper.GetBeautificationFileName(type, fileType, guid), destinationPath, null);
        }

        /// <summary>
        /// Downloads the preview or detail image of a clock into the clock image folder.
        /// </summary>
        public Task DownloadClockPreviewdetail(BeautificationFileType fileType, string guid)
        {
            string fileName = WallpaperCacheHelper.GetBeautificationFileName(BeautificationType.Clock, fileType, guid);
            return DownloadBeautificationFile(BeautificationType.Clock, fileType, guid,
                Path.Combine(WallpaperCacheHelper.ClockResourceImgFolderPath, fileName));
        }

        /// <summary>
        /// The name of a wallpaper's file, the same on the server, in the cache and in the saved
        /// wallpapers: "abc_preview.jpg", "abc_1080P.jpg", "abc_2K.jpg", "abc_4K.jpg", and "abc.mp4"
        /// for its own file (detail image, video or web archive).
        /// </summary>
        private static string WallpaperFileName(string guid, ResolutionType resolution, string extension)
        {
            switch (resolution)
            {
                case ResolutionType.Unknown_pre:
                    return guid + "_preview" + extension;
                case ResolutionType.Full_1080P:
                    return guid + "_1080P" + extension;
                case ResolutionType.Full_2K:
                    return guid + "_2K" + extension;
                case ResolutionType.Full_UHD:
                    return guid + "_4K" + extension;
                case ResolutionType.Unknown:
                    return guid + extension;
                default:
                    throw new ArgumentOutOfRangeException(nameof(resolution), resolution, null);
            }
        }

        /// <summary>
        /// Previews are ".jpg"; the other files have the extension the catalogue gives the wallpaper.
        /// </summary>
        private string CatalogueExtension(string guid, ResolutionType resolution)
        {
            if (resolution == ResolutionType.Unknown_pre)
                return ".jpg";
            return OssDS.WallpaperModels.FirstOrDefault(v => v.GUID == guid)?.Extension;
        }

        private static string FindLocalFile(string guid, ResolutionType resolution)
        {
            if (!Directory.Exists(LocalFolderPath))
                return null;
            return Directory.GetFiles(LocalFolderPath, WallpaperFileName(guid, resolution, ".*")).FirstOrDefault();
        }

        private static string CatalogueUrl(string relativeUrl)
        {
            string baseAddress = ServerSettings.Get("Catalogue")
                ?? throw new InvalidOperationException("No catalogue server: set \"Catalogue\" in " + ServerSettings.FilePath);
            return baseAddress + relativeUrl;
        }

        private async Task<List<T>> GetListAsync<T>(string name)
        {
            return JsonConvert.DeserializeObject<List<T>>(await GetStringAsync(ListFileName(name)));
        }

        private static async Task<string> GetStringAsync(string relativeUrl)
        {
            using (var response = await Client.GetAsync(CatalogueUrl(relativeUrl)))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
        }

        /// <summary>
        /// Writes to a ".download" file first and renames it when complete, so a failed download
        /// leaves no file that a later lookup would take for the wallpaper.
        /// </summary>
        private static async Task DownloadFileAsync(string relativeUrl, string destinationPath, Action<double> progress)
        {
            using (var response = await Client.GetAsync(CatalogueUrl(relativeUrl), HttpCompletionOption.ResponseHeadersRead))
            {
                response.EnsureSuccessStatusCode();
                long? total = response.Content.Headers.ContentLength;
                string partPath = destinationPath + ".download";
                Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
                using (var source = await response.Content.ReadAsStreamAsync())
                using (var target = File.Create(partPath))
                {
                    var buffer = new byte[81920];
                    long done = 0;
                    int read;
                    while ((read = await source.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    {
                        await target.WriteAsync(buffer, 0, read);
                        done += read;
                        if (total > 0)
                            progress?.Invoke(done * 100.0 / total.Value);
                    }
                }
                File.Move(partPath, destinationPath, true);
            }
        }
    }
}
