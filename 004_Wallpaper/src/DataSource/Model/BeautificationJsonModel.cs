using System;

namespace Wallpaper.DataSource.Model
{
    /// <summary>
    /// What every beautification item of the catalogue lists (Cursor, Icon, FileExplorer, StartMenu
    /// and Taskbar .json).
    /// </summary>
    public class BeautificationJsonModel
    {
        public string Guid { get; set; }

        public string Name { get; set; }

        public string Md5 { get; set; }

        public int? AuthorId { get; set; }

        public DateTime CreateTime { get; set; }

        public int IsFree { get; set; }

        public int Price { get; set; }
    }
}
