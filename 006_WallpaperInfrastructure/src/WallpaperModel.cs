/*
 * Holds a wallpaper's file paths at four resolutions, whether it is touchable, and its type; any
 * path may be left null.
 */
using System;
using Wallpaper.Infrastructure.Enum;

namespace Wallpaper.Infrastructure
{
    public class WallpaperModel
    {
        public string FilePath_480P { get; set; }

        public string FilePath_720P { get; set; }

        public string FilePath_1080P { get; set; }

        public string FilePath_2K { get; set; }

        public bool IsTouchable { get; set; }

        public WallpaperType Type { get; set; }
    }
}
