/*
 * Numbers the seven beautification kinds, from Cursor at 0 up to Clock at 6.
 */
using System;

namespace Wallpaper.Infrastructure.Enum
{
    public enum BeautificationType
    {
        Cursor=0,
        Taskbar=1,
        StartMenu=2,
        Icon=3,
        FileExplorer=4,
        Theme=5,
        Clock=6
    }
}
