using System;

namespace Wallpaper.DataSource.Model
{
    /// <summary>
    /// One taskbar style of the catalogue (Taskbar.json); its main file is the start button image.
    /// </summary>
    public class TaskbarJsonModel
    {
        public string Guid { get; set; }

        public string Name { get; set; }

        public string Md5 { get; set; }

        public int? AuthorId { get; set; }

        public DateTime CreateTime { get; set; }

        public int IsFree { get; set; }

        public int Price { get; set; }

        /// <summary>
        /// Colour text such as "#FF202020".
        /// </summary>
        public string Color { get; set; }

        public int Transparent { get; set; }

        public int Material { get; set; }
    }
}
