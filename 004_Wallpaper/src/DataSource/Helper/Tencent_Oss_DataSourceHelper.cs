using System.Threading.Tasks;
using Wallpaper.Config;

namespace Wallpaper.DataSource.Helper
{
    /// <summary>
    /// Holds the program's one catalogue data source; abroad builds read the catalogue of their
    /// language.
    /// </summary>
    public class Tencent_Oss_DataSourceHelper
    {
        public static Tencent_Oss_DataSourceHelper Instance { get; } = new Tencent_Oss_DataSourceHelper();

        public OssDataSource dataSource { get; } = AppConfigManager.IsAbroad ? new AbroadOssDataSource() : new OssDataSource();

        public Task Init()
        {
            return dataSource.Init();
        }
    }
}
