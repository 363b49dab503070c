namespace Wallpaper.Models
{
    /// <summary>
    /// The author shown on the detail page of a beautification item.
    /// </summary>
    public class AuthorModel
    {
    }
}
