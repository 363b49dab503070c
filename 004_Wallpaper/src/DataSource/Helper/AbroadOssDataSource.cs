namespace Wallpaper.DataSource.Helper
{
    /// <summary>
    /// The catalogue of abroad builds: its lists are kept per language, e.g. WallpaperMall.en-US.json.
    /// </summary>
    public class AbroadOssDataSource : OssDataSource
    {
        /// <summary>
        /// "." and the culture name, set at start for every language but zh-CN.
        /// </summary>
        public static string Lang { get; set; } = string.Empty;

        protected override string ListFileName(string name)
        {
            return name + Lang + ".json";
        }
    }
}
