namespace Wallpaper.DataSource.Manager
{
    /// <summary>
    /// The Tencent cloud object storage (COS) that holds the catalogue files. InitCosXml is called
    /// once at start-up; there is no COS client to set up, as OssDataSource reads the catalogue
    /// over plain HTTP from the server named "Catalogue" in ServerSettings.
    /// </summary>
    public class TencentCosManager
    {
        public static TencentCosManager Instance { get; } = new TencentCosManager();

        public void InitCosXml()
        {
        }
    }
}
