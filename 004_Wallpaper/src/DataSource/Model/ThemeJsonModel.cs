using System;

namespace Wallpaper.DataSource.Model
{
    /// <summary>
    /// One whole theme of the catalogue (Theme.json): the GUIDs of the items it puts together.
    /// </summary>
    public class ThemeJsonModel
    {
        public string Guid { get; set; }

        public string Name { get; set; }

        public DateTime CreateTime { get; set; }

        public string Cursor_GUID { get; set; }

        public string Taskbar_GUID { get; set; }

        public string StartMenu_GUID { get; set; }

        public string File_Explorer_GUID { get; set; }

        public string Icon_GUID { get; set; }

        public string Wallpaper_GUID { get; set; }
    }
}
