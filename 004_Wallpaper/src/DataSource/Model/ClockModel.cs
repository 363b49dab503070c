namespace Wallpaper.DataSource.Model
{
    /// <summary>
    /// One desktop clock of the catalogue (Clock.json).
    /// </summary>
    public class ClockModel
    {
        public string Guid { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Creation time as text, such as "2024-05-01 12:00:00".
        /// </summary>
        public string Create_Time { get; set; }

        public bool IsVip { get; set; }
    }
}
