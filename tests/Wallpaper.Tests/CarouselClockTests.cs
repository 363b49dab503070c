using System;
using System.IO;
using System.Threading.Tasks;
using Wallpaper.DataSource.Helper;
using Wallpaper.Helpers;
using Wallpaper.Models.PreviewableModel;
using Wallpaper.Tests.Support;
using Xunit;

namespace Wallpaper.Tests
{
    /// <summary>
    /// Desktop arrange: the arrange-on-startup and "do not prompt again" flags that App.StartUp,
    /// the settings page and the desktop file-count tip read and write.
    /// </summary>
    public class CarouselClockTests
    {
        /// <summary>
        /// DesktopArrangeStartupConfigHelper keeps its file under LocalApplicationData, which is
        /// XDG_DATA_HOME here; it must point at the test folder before the helper is first used.
        /// </summary>
        static CarouselClockTests() => TempAppData.Use();

        private static string ConfigFile => Path.Combine(TempAppData.Root, "TorlaVex Wallpaper", "DesktopArrangeStartupConfig.json");

        [Fact]
        public void ArrangeOnStartupIsSavedReadBackAndAnnounced_KeepingTheTipFlag()
        {
            bool? announced = null;
            Action<bool> listener = v => announced = v;
            DesktopArrangeStartupConfigHelper.ArrangeOnStartupChanged += listener;
            try
            {
                DesktopArrangeStartupConfigHelper.SuppressDesktopFileCountTip();
                DesktopArrangeStartupConfigHelper.EnableArrangeOnStartup();

                Assert.True(File.Exists(ConfigFile));
                Assert.True(DesktopArrangeStartupConfigHelper.ShouldArrangeOnStartup());
                Assert.True(announced);
                Assert.True(DesktopArrangeStartupConfigHelper.ShouldSuppressDesktopFileCountTip());

                DesktopArrangeStartupConfigHelper.SetArrangeOnStartup(false);

                Assert.False(DesktopArrangeStartupConfigHelper.ShouldArrangeOnStartup());
                Assert.False(announced);
                Assert.True(DesktopArrangeStartupConfigHelper.ShouldSuppressDesktopFileCountTip());
            }
            finally
            {
                DesktopArrangeStartupConfigHelper.ArrangeOnStartupChanged -= listener;
            }
        }

        [Fact]
        public void ArrangeOnStartupIsOff_WhenTheFileIsMissingOrNotInTheSavedLayout()
        {
            File.Delete(ConfigFile);
            Assert.False(DesktopArrangeStartupConfigHelper.ShouldArrangeOnStartup());

            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
            File.WriteAllText(ConfigFile, "{\"ArrangeOnStartup\":true}");
            Assert.False(DesktopArrangeStartupConfigHelper.ShouldArrangeOnStartup());
        }
    }

    /// <summary>
    /// Desktop clock: a clock is looked up by its GUID in the catalogue's clock list before it is
    /// shown or set up.
    /// </summary>
    [Collection("Catalogue")]
    public class ClockCatalogueTests
    {
        public ClockCatalogueTests(CatalogueServer server)
        {
            TempAppData.Use();
            Environment.SetEnvironmentVariable("WALLPAPER_SERVER_CATALOGUE", server.BaseUrl);
        }

        [Fact]
        public async Task AClockIdTheCatalogueDoesNotListFindsNoClock()
        {
            await WallpaperCacheHelper.Init();
            await Tencent_Oss_DataSourceHelper.Instance.Init();
            Assert.NotEmpty(Tencent_Oss_DataSourceHelper.Instance.dataSource.DesktopClockModels);

            Assert.Null(await ClockModel.GetClockModel_Preview(0, 12, "no-such-clock"));
        }
    }
}
