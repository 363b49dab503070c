/*
 * Numbers the beautification file kinds; Detail and Main are aliases of DetailImage and MainFile.
 */
using System;

namespace Wallpaper.Infrastructure.Enum
{
    public enum BeautificationFileType
    {
        PreviewImage=0,
        DetailImage=1,
        MainFile=2,
        Detail=DetailImage,
        Main=MainFile
    }
}
