/*
 * Checks how the A/B config that a local HTTP listener serves gives each experiment a role: an
 * open experiment whose platforms include "Evritra" takes the role in its weights, saves it and
 * reads it back, while a closed experiment, an experiment listing only "Huawei" or an empty config
 * leaves the default role "a".
 */
using ABTestManager;
using Wallpaper.Tests.Support;
using Xunit;

namespace Wallpaper.Tests
{
    // The account start in AccountVipTests downloads its A/B config to the same file.
    [Collection("AppManager.Current")]
    public class ABTestRoleTests
    {
        public ABTestRoleTests() => TempAppData.Use();

        /// <summary>
        /// Builds one JSON member for the config. For example, Experiment("X", "1", "Evritra",
        /// "{\"b\":\"1\"}") gives
        /// "X":{"isOpen":"1","platforms":["Evritra"],"ab_config":[{"b":"1"}]}, and the callers join
        /// such members inside braces.
        /// </summary>
        private static string Experiment(string name, string isOpen, string platform, string weights) =>
            "\"" + name + "\":{\"isOpen\":\"" + isOpen + "\",\"platforms\":[\"" + platform + "\"],\"ab_config\":[" + weights + "]}";

        [Fact]
        public void DownloadedConfigAssignsSavesAndReadsBackTheRole()
        {
            using var server = new LocalHttpServer();
            server.Routes["/ab.json"] = "{" + Experiment("MicrosoftPriceTest20240919", "1", "Evritra", "{\"b\":\"1\"}") + ","
                + Experiment("WxDeviceTest", "0", "Evritra", "{\"b\":\"1\"}") + "}";

            var related = new ABTestRelated();
            // The role is checked in two places after the download: through ABTestAccountHelper
            // and through the saved role read back from ABTestRelated. Both must give "b".
            related.DownloadFile(server.BaseUrl + "ab.json", ABTestRelated.locationPath);

            Assert.Equal("b", ABTestAccountHelper.MicrosoftPriceTest20240919);
            Assert.Equal("b", ABTestRelated.GetLocationABRole(ABTestRelated.MicrosoftPriceTest20240919));
            // A closed experiment saves the default role.
            Assert.Equal("a", ABTestRelated.GetLocationABRole(ABTestRelated.WxDeviceTest));
        }

        [Fact]
        public void UnlistedPlatformOrEmptyConfigKeepsTheDefaultRole()
        {
            var related = new ABTestRelated();
            // This experiment is open and weighted wholly to "b", yet analyticalData still answers
            // "a" because its only platform is "Huawei".
            string other = "{" + Experiment("QihuIntermodalDeviceTest", "1", "Huawei", "{\"b\":\"1\"}") + "}";

            Assert.Equal("a", related.analyticalData(other, ABTestRelated.QihuIntermodalDeviceTest));
            // An empty string gets no role either, and the saved role read back afterwards is also
            // "a".
            Assert.Equal("a", related.analyticalData("", ABTestRelated.QihuIntermodalDeviceTest));
            Assert.Equal("a", ABTestRelated.GetLocationABRole(ABTestRelated.QihuIntermodalDeviceTest));
        }
    }
}
