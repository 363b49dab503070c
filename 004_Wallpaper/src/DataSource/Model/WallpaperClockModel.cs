namespace Wallpaper.DataSource.Model
{
    /// <summary>
    /// Where and how a wallpaper's own clock is drawn over it.
    /// </summary>
    public class WallpaperClockModel
    {
        /// <summary>
        /// Left offset as a fraction of the primary screen width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Top offset as a fraction of the primary screen height.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Skew angles in degrees, so the clock follows the wallpaper's perspective.
        /// </summary>
        public double XAngle { get; set; }

        public double YAngle { get; set; }
    }
}
