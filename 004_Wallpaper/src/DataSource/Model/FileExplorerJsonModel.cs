namespace Wallpaper.DataSource.Model
{
    /// <summary>
    /// One file explorer folder style of the catalogue (FileExplorer.json).
    /// </summary>
    public class FileExplorerJsonModel : BeautificationJsonModel
    {
    }
}
