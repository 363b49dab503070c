namespace Wallpaper.DataSource.Model
{
    /// <summary>
    /// One taskbar style of the catalogue (Taskbar.json); its main file is the start button image.
    /// </summary>
    public class TaskbarJsonModel : BeautificationJsonModel
    {
        /// <summary>
        /// Colour text such as "#FF202020".
        /// </summary>
        public string Color { get; set; }

        public int Transparent { get; set; }

        public int Material { get; set; }
    }
}
