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
        _4K=4
    }
}
