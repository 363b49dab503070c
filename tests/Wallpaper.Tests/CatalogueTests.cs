/*
 * Drives the wallpaper data source against a local catalogue server through the same start-up
 * steps as the main window, checking what it reads, downloads, saves, restores and deletes. The
 * constructor points the per-user data folders at a temporary root and the catalogue address at
 * the shared server before any test runs. Started repeats the start-up order on each call, so a
 * second call inside one test acts as a restart that reads back whatever the first one persisted.
 * Served reads the bytes of a file as the server holds it, so downloads and local copies are
 * compared byte for byte.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Wallpaper.DataSource;
using Wallpaper.DataSource.Helper;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Tests.Support;
using Xunit;

namespace Wallpaper.Tests
{
    /// <summary>
    /// The wallpaper catalogue read from the catalogue server stand-in with its sample catalogue.
    /// </summary>
    [Collection("Catalogue")]
    public class CatalogueTests
    {
        private const string Hills = "6b1f2c3a-4d5e-4f60-8a7b-1c2d3e4f5a01";
        private const string Sky = "6b1f2c3a-4d5e-4f60-8a7b-1c2d3e4f5a02";
        private readonly CatalogueServer _server;

        /// <summary>
        /// The server is the collection fixture, so every test in the collection uses the same
        /// process and the same copy of the catalogue files.
        /// </summary>
        public CatalogueTests(CatalogueServer server)
        {
            _server = server;
            TempAppData.Use();
            Environment.SetEnvironmentVariable("WALLPAPER_SERVER_CATALOGUE", server.BaseUrl);
        }

        /// <summary>
        /// As the main window starts: the cache folders, then the data source.
        /// </summary>
        private static async Task<OssDataSource> Started()
        {
            // The cache folders must exist before the data source starts, because downloads are
            // written into them.
            await WallpaperCacheHelper.Init();
            var source = new OssDataSource();
            await source.Init();
            return source;
        }

        private byte[] Served(string file) => File.ReadAllBytes(Path.Combine(_server.Folder, "Wallpaper", file));

        [Fact]
        public async Task InitReadsCategoriesWallpapersAndItemListsAndCountsWallpapersAddedSinceTheLastStart()
        {
            var source = await Started();

            Assert.Equal(new[] { "Landscape", "Anime" }, source.OssDS.Categorys_0);
            var hills = source.OssDS.WallpaperModels.Single(v => v.GUID == Hills);
            Assert.Equal(("Grey hills", 0, 0, 1, ".jpg"), (hills.Name, hills.Type, hills.Category, hills.Has4k, hills.Extension));
            Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0), hills.CreateTime);
            Assert.Equal(new[] { "hills", "grey" }, hills.WallpaperTags);
            Assert.Equal(Hills, Assert.Single(source.themeModels).Wallpaper_GUID);
            Assert.Equal("#FF404040", Assert.Single(source.taskbarJsonModels).Color);
            Assert.Equal("Grey clock", Assert.Single(source.DesktopClockModels).Name);

            // Editing the server's copy of the catalogue adds one wallpaper after the first start,
            // so the next start sees exactly one entry it has not seen before.
            string mall = Path.Combine(_server.Folder, "WallpaperMall.json");
            var catalogue = JObject.Parse(File.ReadAllText(mall));
            var added = catalogue["WallpaperModels"][0].DeepClone();
            // A cloned entry needs a new GUID to be counted as added rather than as the same
            // wallpaper.
            added["GUID"] = Guid.NewGuid().ToString();
            ((JArray)catalogue["WallpaperModels"]).Add(added);
            File.WriteAllText(mall, catalogue.ToString());

            Assert.Equal(1, (await Started()).NewPaperCount);
        }

        [Fact]
        public async Task ADownloadedWallpaperIsSavedLocallyReadBackAfterARestartAndDeleted()
        {
            var source = await Started();
            double progress = 0;
            // Only this call passes a progress callback, and its last report must be 100.
            string full = await source.DownloadWallpaperAsync(Sky, ResolutionType.Full_1080P, p => progress = p);
            string preview = await source.DownloadWallpaperAsync(Sky, ResolutionType.Unknown_pre, null);
            Assert.Equal(Served(Sky + "_1080P.jpg"), File.ReadAllBytes(full));
            Assert.Equal(100, progress);
            // With true, the size is read from the served 2K file: its pixel size and its byte
            // length.
            Assert.Equal((96, 54, Served(Sky + "_2K.jpg").LongLength), await source.GetWallpaperSize(true, Sky, ResolutionType.Full_2K));

            // As Wallpaper.SetWallpaperAsLocal saves a wallpaper that was set.
            source.LocalDS.WallpaperModels.Add(source.OssDS.WallpaperModels.Single(v => v.GUID == Sky).Clone());
            // The preview is recorded under Lower_1080P, yet after the restart it is found by
            // asking for Unknown_pre.
            source.SetLocalWallpaper(preview, Sky, ResolutionType.Lower_1080P);
            source.SetLocalWallpaper(full, Sky, ResolutionType.Full_1080P);
            // Persists LocalDS so the restarted source below reads both entries back.
            source.UpdateLocalDataSource();

            var restarted = await Started();
            Assert.Equal("Grey sky", restarted.LocalDS.WallpaperModels.Single(v => v.GUID == Sky).Name);
            Assert.Equal(Served(Sky + "_preview.jpg"), File.ReadAllBytes(await restarted.GetLocalWallpaperAsync(Sky, ResolutionType.Unknown_pre, null)));
            Assert.Equal(Served(Sky + "_1080P.jpg"), File.ReadAllBytes(await restarted.GetLocalWallpaperAsync(Sky, ResolutionType.Full_1080P, null)));
            // Its Detail (own file, not saved) as History opens it: the full size that was saved.
            Assert.Equal(Served(Sky + "_1080P.jpg"), File.ReadAllBytes(await restarted.GetLocalWallpaperAsync(Sky, ResolutionType.Unknown, null)));
            // With false, the size comes from the saved 1080P copy, whose pixels differ from the
            // 2K file above.
            Assert.Equal((64, 36, Served(Sky + "_1080P.jpg").LongLength), await restarted.GetWallpaperSize(false, Sky, ResolutionType.Full_1080P));

            // As the Mine page deletes it.
            var saved = restarted.LocalDS.WallpaperModels.Single(v => v.GUID == Sky);
            // Files are deleted first, then the model is removed and the list saved; afterwards
            // neither a lookup nor a fresh start finds the wallpaper.
            restarted.DeleteLocal(saved.GUID);
            restarted.LocalDS.WallpaperModels.Remove(saved);
            restarted.UpdateLocalDataSource();
            Assert.Null(await restarted.GetLocalWallpaperAsync(Sky, ResolutionType.Full_1080P, null));
            Assert.DoesNotContain((await Started()).LocalDS.WallpaperModels, v => v.GUID == Sky);
        }

        [Fact]
        public async Task AnImportedWallpaperGivesItsOwnFileForEveryFullSize()
        {
            var source = await Started();
            string guid = Guid.NewGuid().ToString();
            string file = Path.Combine(_server.Folder, "Wallpaper", Hills + ".jpg");

            // An imported file is registered only under Preview, with a GUID the catalogue does
            // not know.
            source.SetLocalWallpaper(file, guid, ResolutionType.Preview);

            // Any full size request returns the imported file itself, but a preview request
            // returns null.
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(await source.GetLocalWallpaperAsync(guid, ResolutionType.Full_2K, null)));
            Assert.Null(await source.GetLocalWallpaperAsync(guid, ResolutionType.Unknown_pre, null));
        }

        [Fact]
        public async Task AFileTheServerDoesNotHaveFailsAndLeavesNothingTheCacheWouldTakeForIt()
        {
            var source = await Started();

            // The server has no 4K file for Sky, so the download throws HttpRequestException.
            await Assert.ThrowsAsync<HttpRequestException>(() => source.DownloadWallpaperAsync(Sky, ResolutionType.Full_UHD, null));

            // No file starting with Sky_4K may remain in the cache, so a later lookup cannot take
            // a partial download for the real file.
            Assert.Empty(Directory.GetFiles(WallpaperCacheHelper.WallpaperCacheFolderPath, Sky + "_4K*"));
        }
    }
}
