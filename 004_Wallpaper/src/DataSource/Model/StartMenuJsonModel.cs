using System;

namespace Wallpaper.DataSource.Model
{
    /// <summary>
    /// One start-menu style of the catalogue (StartMenu.json).
    /// </summary>
    public class StartMenuJsonModel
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
