using System.Collections.Generic;
using Wallpaper.DataSource.Helper;

namespace Wallpaper.DataSource
{
    /// <summary>
    /// The wallpaper catalogue as one JSON document: the category names of the static wallpapers
    /// (Categorys_0) and of the others (Categorys_1), and the wallpapers. The wallpapers saved on
    /// this computer are kept in the same form.
    /// </summary>
    public class WallpaperMallDataSourceSchema
    {
        public List<string> Categorys_0 { get; set; } = new List<string>();

        public List<string> Categorys_1 { get; set; } = new List<string>();

        public List<WallpaperDescriptionJsonModel> WallpaperModels { get; set; } = new List<WallpaperDescriptionJsonModel>();
    }
}
