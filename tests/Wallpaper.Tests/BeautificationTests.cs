using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using Wallpaper.DataSource.Helper;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Models.PreviewableModel;
using Wallpaper.Tests.Support;
using Wallpaper.ViewModels;
using Xunit;

namespace Wallpaper.Tests
{
    // The rules under taskbar, start-menu, cursor, icon, folder and whole themes: what a theme
    // applies and in what order, what a non-VIP user may keep, what undoing all reaches, and what
    // happens when a file is missing. The registry, user32 and shell32 calls at the end of each
    // kind need Windows; these tests stop short of them.
    //
    // A model's constructor reads ConfigHelper, whose settings hold WPF value types that cannot be
    // loaded here, so the tests make models without running a constructor and set what the code
    // reads; the parts of a theme are stand-ins that record what they are asked to do.
    [Collection("Catalogue")]
    public class BeautificationTests
    {
        private const string ThemeGuid = "7c2e3d4b-5e6f-4a71-9b8c-000000000007";
        private const string TaskbarGuid = "7c2e3d4b-5e6f-4a71-9b8c-000000000001";
        private readonly CatalogueServer _server;

        public BeautificationTests(CatalogueServer server)
        {
            _server = server;
            TempAppData.Use();
            Environment.SetEnvironmentVariable("WALLPAPER_SERVER_CATALOGUE", server.BaseUrl);
        }

        private static T Make<T>(string guid = null) where T : DefaultPreviewableModel
        {
            var model = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
            model.GUID = guid;
            return model;
        }

        private interface IRecorded
        {
            List<string> Log { get; set; }
        }

        private static T Part<T>(List<string> log, string guid = null) where T : DefaultPreviewableModel, IRecorded
        {
            var part = Make<T>(guid);
            part.Log = log;
            return part;
        }

        private class Cursor : CursorModel, IRecorded
        {
            public Cursor() : base(null) { }
            public List<string> Log { get; set; }
            public override Task Use() { Log.Add("use cursor " + GUID); return Task.CompletedTask; }
            public override void StopUse() => Log.Add("stop cursor " + GUID);
        }

        private class Taskbar : TaskbarModel, IRecorded
        {
            public Taskbar() : base(null) { }
            public List<string> Log { get; set; }
            public override Task Use() { Log.Add("use taskbar " + GUID); return Task.CompletedTask; }
            public override void StopUse() => Log.Add("stop taskbar " + GUID);
        }

        private class StartMenu : StartMenuModel, IRecorded
        {
            public StartMenu() : base(null) { }
            public List<string> Log { get; set; }
            public override Task Use() { Log.Add("use startmenu " + GUID); return Task.CompletedTask; }
            public override void StopUse() => Log.Add("stop startmenu " + GUID);
        }

        private class Icon : IconModel, IRecorded
        {
            public Icon() : base(null) { }
            public List<string> Log { get; set; }
            public override Task Use() { Log.Add("use icon " + GUID); return Task.CompletedTask; }
            public override void StopUse() => Log.Add("stop icon " + GUID);
        }

        private class Explorer : FileExplorerModel, IRecorded
        {
            public Explorer() : base(null) { }
            public List<string> Log { get; set; }
            public override Task Use() { Log.Add("use fileexplorer " + GUID); return Task.CompletedTask; }
            public override void StopUse() => Log.Add("stop fileexplorer " + GUID);
        }

        /// <summary>
        /// Goes through BeautificationModel.Use (files from the cache or the catalogue) and
        /// records the main file it would apply instead of applying it.
        /// </summary>
        private class DownloadedTaskbar : TaskbarModel
        {
            public DownloadedTaskbar() : base(null) { }
            public string AppliedFile;
            public override void UseMainFile() => AppliedFile = MainFilePath;
        }

        private class DownloadedStartMenu : StartMenuModel
        {
            public DownloadedStartMenu() : base(null) { }
            public string AppliedFile;
            public override void UseMainFile() => AppliedFile = MainFilePath;
        }

        [Fact]
        public async Task AThemeFetchesItsPreviewThenAppliesItsPartsInOrderLeavingOutThoseItLacks()
        {
            await Tencent_Oss_DataSourceHelper.Instance.Init();
            var log = new List<string>();
            var theme = Make<ThemeModel>(ThemeGuid);
            // Named by the theme but not in the catalogue: left out, as is the start menu the
            // theme does not name.
            theme.CursorGuid = "not-in-the-catalogue";
            theme.TaskbarModel = Part<Taskbar>(log, "t");
            theme.FileExplorerModel = Part<Explorer>(log, "f");
            theme.IconModel = Part<Icon>(log, "i");

            await theme.Use();
            // UseMainFile is async void: Use returns at its first real wait, the catalogue lookup
            // of the cursor, and the parts follow.
            Assert.True(SpinWait.SpinUntil(() => log.Count == 3, TimeSpan.FromSeconds(10)));

            Assert.Equal(File.ReadAllBytes(Path.Combine(_server.Folder, "Beautification", "Theme", ThemeGuid + "_preview.jpg")),
                File.ReadAllBytes(theme.PreviewImagePath));
            Assert.Null(theme.CursorModel);
            Assert.Null(theme.StartMenuModel);
            Assert.Equal(new[] { "use taskbar t", "use fileexplorer f", "use icon i" }, log);
        }

        [Fact]
        public void NoBeautificationIsFreeToUseWhateverTheCatalogueSays()
        {
            // One sealed rule in BeautificationModel for every kind.
            var theme = Make<ThemeModel>();
            theme.IsFree = 1;
            Assert.False(theme.IsFreeUse());
        }

        [Fact]
        public void UndoingAllStopsEveryKindStillAppliedAndEmptiesEverySlot()
        {
            var panel = (ThemeProhibitionViewModel)RuntimeHelpers.GetUninitializedObject(typeof(ThemeProhibitionViewModel));
            // Before the data source has loaded there is nothing to undo.
            panel.CleanAllBeatificationCommandHandler();

            var log = new List<string>();
            var first = Make<ThemeModel>();
            first.CursorModel = Part<Cursor>(log, "c0");
            first.TaskbarModel = Part<Taskbar>(log, "t0");
            first.StartMenuModel = Part<StartMenu>(log, "s0");
            first.IconModel = Part<Icon>(log, "i0");
            first.FileExplorerModel = Part<Explorer>(log, "f0");
            panel.ThemeModel = first;
            // A theme with only a taskbar replaces the taskbar; the other kinds stay applied.
            var second = Make<ThemeModel>();
            second.TaskbarGuid = "t1";
            second.TaskbarModel = Part<Taskbar>(log, "t1");
            panel.ThemeModel = second;

            panel.CleanAllBeatificationCommandHandler();

            Assert.Equal(new[] { "stop cursor c0", "stop taskbar t1", "stop startmenu s0", "stop fileexplorer f0", "stop icon i0" }, log);
            Assert.Null(second.CursorModel);
            Assert.Null(second.TaskbarModel);
            Assert.Null(second.StartMenuModel);
            Assert.Null(second.FileExplorerModel);
            Assert.Null(second.IconModel);
        }

        [Fact]
        public void CursorAndIconFilesAreMatchedByNameAndThoseMissingKeepWhatWindowsShows()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            foreach (var name in new[] { "arrow.cur", "computer.ico" })
                File.WriteAllText(Path.Combine(dir, name), "");

            var scheme = Make<CursorModel>().GenSchemeValue(dir);
            Assert.Equal(Path.Combine(dir, "arrow.cur"), scheme.Single(v => v.Name == "Arrow").Value);
            Assert.Null(scheme.Single(v => v.Name == "Help").Value);
            Assert.Equal(("1", RegistryValueKind.DWord), (scheme.Single(v => v.Name == "Scheme Source").Value, scheme.Single(v => v.Name == "Scheme Source").Kind));

            var icons = Make<IconModel>().GenIconValue(dir);
            Assert.Equal((@"Software\Microsoft\Windows\CurrentVersion\Explorer\CLSID\{20D04FE0-3AEA-1069-A2D8-08002B30309D}\DefaultIcon", "", Path.Combine(dir, "computer.ico") + ",0"),
                Assert.Single(icons));
        }

        [Fact]
        public void ACursorOrIconThemeWhosePackageIsMissingIsNotApplied()
        {
            string missing = Path.Combine(Directory.CreateTempSubdirectory().FullName, "gone.zip");
            var cursor = Make<CursorModel>("c");
            cursor.MainFilePath = missing;
            var icon = Make<IconModel>("i");
            icon.MainFilePath = missing;

            Assert.Throws<FileNotFoundException>(() => cursor.UseMainFile());
            Assert.Throws<FileNotFoundException>(() => icon.UseMainFile());
            Assert.False(Directory.Exists(Path.ChangeExtension(missing, null)));
            // A folder style cannot be shown without the program's shell plugin.
            Assert.False(Make<FileExplorerModel>("f").CheckRegisterServer());
        }

        [Fact]
        public async Task ASkinIsAppliedFromItsDownloadedFileAndNotAtAllWhenTheCatalogueLacksIt()
        {
            var taskbar = Make<DownloadedTaskbar>(TaskbarGuid);
            await taskbar.Use();

            string served = Path.Combine(_server.Folder, "Beautification", "Taskbar", TaskbarGuid + ".png");
            Assert.Equal(Path.Combine(WallpaperCacheHelper.BeautificationCacheFolderPath, "Taskbar", TaskbarGuid + ".png"), taskbar.AppliedFile);
            Assert.Equal(File.ReadAllBytes(served), File.ReadAllBytes(taskbar.AppliedFile));
            Assert.True(File.Exists(taskbar.PreviewImagePath));

            // Its preview is at hand, its main file is on no server.
            var startMenu = Make<DownloadedStartMenu>("not-in-the-catalogue");
            startMenu.PreviewImagePath = taskbar.PreviewImagePath;
            await Assert.ThrowsAsync<HttpRequestException>(() => startMenu.Use());
            Assert.Null(startMenu.AppliedFile);
            Assert.False(WallpaperCacheHelper.GetBeautificationCacheFilePath(BeautificationType.StartMenu, BeautificationFileType.MainFile, "not-in-the-catalogue", out _));
        }
    }
}
