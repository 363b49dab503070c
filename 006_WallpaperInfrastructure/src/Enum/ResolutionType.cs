using System;

namespace Wallpaper.Infrastructure.Enum
{
    /// <summary>
    /// Ordered low to high, so numeric comparison follows resolution size.
    /// </summary>
    public enum ResolutionType
    {
        _360P=0,
        _720P=1,
        _1080P=2,
        _2K=3,
        _4K=4,
        /// <summary>
        /// Below 1080P. A wallpaper's preview image is such an image and is kept in this slot, so
        /// Unknown_pre (the preview) and Wallpaper4k (the list image of an imported wallpaper)
        /// are the same value.
        /// </summary>
        Lower_1080P=_720P,
        Unknown_pre=Lower_1080P,
        Wallpaper4k=Lower_1080P,
        Full_1080P=_1080P,
        Upper_1080P=5,
        Full_2K=_2K,
        Full_UHD=_4K,
        /// <summary>
        /// The wallpaper's own file whose size is not one of the above: the detail image, the
        /// video or the web archive; an imported wallpaper stores its file as Preview.
        /// </summary>
        Unknown=6,
        Preview=Unknown
    }
}
