/*
 * Two run states with implicit values: Suspend is 0 and Running is 1.
 */
using System;

namespace Wallpaper.Infrastructure.Enum
{
    public enum RunState
    {
        Suspend,
        Running
    }
}
