namespace Wallpaper.DataSource.Model
{
    /// <summary>
    /// One start-menu style of the catalogue (StartMenu.json).
    /// </summary>
    public class StartMenuJsonModel : BeautificationJsonModel
    {
    }
}
