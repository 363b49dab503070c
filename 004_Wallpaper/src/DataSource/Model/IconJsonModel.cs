namespace Wallpaper.DataSource.Model
{
    /// <summary>
    /// One desktop icon theme of the catalogue (Icon.json).
    /// </summary>
    public class IconJsonModel : BeautificationJsonModel
    {
    }
}
