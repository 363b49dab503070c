using System;

namespace Wallpaper.DataSource.Helper
{
    /// <summary>
    /// One wallpaper of the catalogue (WallpaperMall.json) or of the wallpapers saved on this
    /// computer, as the JSON holds it.
    /// </summary>
    public class WallpaperDescriptionJsonModel
    {
        public string GUID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The number of WallpaperType: 0 static, 1 video, 2 web page.
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// Index of the category in Categorys_0 (static) or Categorys_1 (the others).
        /// </summary>
        public int Category { get; set; }

        public DateTime CreateTime { get; set; }

        /// <summary>
        /// Extension of the wallpaper's files, such as ".jpg", ".mp4" or ".zip"; previews are ".jpg".
        /// </summary>
        public string Extension { get; set; }

        public string MD5 { get; set; }

        public int Has4k { get; set; }

        public int HasClock { get; set; }

        public string[] WallpaperTags { get; set; }

        /// <summary>
        /// 1 for a wallpaper the user imported.
        /// </summary>
        public int UserUpload { get; set; }

        /// <summary>
        /// Popularity; the Hot_* values are the popularity counted for those publish channels.
        /// </summary>
        public int Hot { get; set; }

        public int Hot_WQL { get; set; }

        public int Hot_QHSEM { get; set; }

        public int Hot_YSGMS { get; set; }

        public WallpaperDescriptionJsonModel Clone()
        {
            return (WallpaperDescriptionJsonModel)MemberwiseClone();
        }
    }
}
