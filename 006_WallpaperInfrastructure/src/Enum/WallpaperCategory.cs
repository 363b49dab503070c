/*
 * Wallpaper categories, each with a Description attribute holding its Chinese display label; None
 * is 0 and every later member counts up by one, so AI is 9 and Other is 10.
 */
using System;
using System.ComponentModel;
namespace Wallpaper.Infrastructure.Enum
{
    public enum WallpaperCategory
    {
        [Description("无")]
        None = 0,
        [Description("动漫")]
        Anime,
        [Description("风景")]
        Landscape,
        [Description("美女")]
        Belle,
        [Description("萌宠")]
        Pet,
        [Description("科幻")]
        ScienceFiction,
        [Description("清新")]
        Fresh,
        [Description("趣味")]
        Interest,
        [Description("护眼")]
        EyeProtection,
        [Description("AI")]
        AI,
        [Description("其他")]
        Other
    }
}
