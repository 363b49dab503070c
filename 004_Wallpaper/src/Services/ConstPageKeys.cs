/*
 * Page keys shared by the page registration and by each NavigateTo call, so both sides use the
 * same string; each value equals its constant's name. NavigateTo throws ArgumentException for a
 * key that was never configured, and configuring a key again keeps only the later page.
 */
namespace Wallpaper.Services
{
    /// <summary>
    /// Keys under which ViewModelLocator registers the pages with FrameNavigationService.
    /// </summary>
    public static class ConstPageKeys
    {
        /// <summary>
        /// The keys are Dictionary keys with the default string comparer, so matching is ordinal
        /// and case-sensitive: a literal spelled with a different case elsewhere finds no page.
        /// </summary>
        public const string Detail = "Detail";
        public const string AnimateWallpaper = "AnimateWallpaper";
        public const string Wallpaper = "Wallpaper";
        public const string DesktopBeautification = "DesktopBeautification";
        public const string MyWallpaper = "MyWallpaper";
        public const string Search = "Search";
        public const string Preview_Home = "Preview_Home";
        public const string Preview_Category = "Preview_Category";
        public const string Taskbar_Beautification = "Taskbar_Beautification";
        public const string Mouse_Beautification = "Mouse_Beautification";
        public const string Theme_Beautification = "Theme_Beautification";
        public const string Detail_Beautification = "Detail_Beautification";
        public const string Cursor_Beautification = "Cursor_Beautification";
        public const string StartMenu_Beautification = "StartMenu_Beautification";
        public const string Icon_Beautification = "Icon_Beautification";
        public const string FileExplorer_Beautification = "FileExplorer_Beautification";
        public const string Clock_Beautification = "Clock_Beautification";
        public const string DesktopTools_Beautification = "DesktopTools_Beautification";
    }
}
