namespace Wallpaper.DataSource.Model
{
    /// <summary>
    /// The text of the bubble pop-up (BubbleText.json).
    /// </summary>
    public class BubbleTextModel
    {
        public string BubbleText { get; set; }
    }
}
