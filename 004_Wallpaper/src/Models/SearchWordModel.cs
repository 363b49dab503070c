namespace Wallpaper.Models
{
    /// <summary>
    /// A word offered under the search box.
    /// </summary>
    public class SearchWordModel
    {
        public string Word { get; set; }
    }
}
