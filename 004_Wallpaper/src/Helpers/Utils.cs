using System;
using System.Drawing;

namespace Wallpaper.Helpers
{
    public static class Utils
    {
        /// <summary>
        /// Scale of the primary screen against 96 DPI: 1 at 96 DPI, 1.25 at 120 DPI.
        /// </summary>
        public static double DpiRatio()
        {
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX / 96d;
            }
        }
    }
}
