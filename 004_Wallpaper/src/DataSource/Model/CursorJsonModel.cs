namespace Wallpaper.DataSource.Model
{
    /// <summary>
    /// One mouse-cursor theme of the catalogue (Cursor.json).
    /// </summary>
    public class CursorJsonModel : BeautificationJsonModel
    {
    }
}
