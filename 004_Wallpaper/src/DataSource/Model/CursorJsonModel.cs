using System;

namespace Wallpaper.DataSource.Model
{
    /// <summary>
    /// One mouse-cursor theme of the catalogue (Cursor.json).
    /// </summary>
    public class CursorJsonModel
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
