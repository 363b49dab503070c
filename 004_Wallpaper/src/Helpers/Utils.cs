namespace Wallpaper.Helpers
{
    public static class Utils
    {
        /// <summary>
        /// Scale of the system DPI against 96 DPI: 1 at 96 DPI, 1.25 at 120 DPI.
        /// </summary>
        public static double DpiRatio()
        {
            return ResolutionHelper.GetDpiForSystem() / 96d;
        }
    }
}
