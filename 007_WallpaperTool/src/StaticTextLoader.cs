/*
 * Exposes fixed UI labels as static properties that query LanguageHelper on every read, so a
 * change of Language shows on the next access. GetKey turns a Chinese category or section name
 * into the matching resource key.
 */
namespace Wallpaper.Tool
{
    public class StaticTextLoader
    {
        /// <summary>
        /// Each read reloads the language file; a missing key yields null, not the key.
        /// </summary>
        public static string Home => LanguageHelper.GetValue("L_FrontPage");

        public static string Newest => LanguageHelper.GetValue("L_Latest");

        public static string Theme => LanguageHelper.GetValue("L_Theme");

        public static string Mouse => LanguageHelper.GetValue("L_Mouse");

        public static string TaskBar => LanguageHelper.GetValue("L_Taskbar");

        public static string StartMenu => LanguageHelper.GetValue("L_StartMenu");

        public static string DesktopIcons => LanguageHelper.GetValue("L_DesktopIcon");

        public static string Anime => LanguageHelper.GetValue("L_Anime");

        public static string Beauty => LanguageHelper.GetValue("L_Beauty");

        public static string Scenery => LanguageHelper.GetValue("L_Landscape");

        public static string Pets => LanguageHelper.GetValue("L_CutePet");

        public static string SciFi => LanguageHelper.GetValue("L_ScienceFiction");

        public static string Fresh => LanguageHelper.GetValue("L_Fresh");

        /// <summary>
        /// Property and key names differ here (Funny reads L_Hobby), as with Scenery/L_Landscape
        /// and Pets/L_CutePet.
        /// </summary>
        public static string Funny => LanguageHelper.GetValue("L_Hobby");

        public static string Others => LanguageHelper.GetValue("L_Other");

        public static string Recommended => LanguageHelper.GetValue("L_Recommend");

        /// <summary>
        /// Matches the whole string exactly. Any name not listed, such as an English name, returns
        /// an empty string instead of a key. Several keys here, like L_Game or L_Icon, have no
        /// property above.
        /// </summary>
        public static string GetKey(string key)
        {
            return key switch
            {
                "动漫" => "L_Anime",
                "美女" => "L_Beauty",
                "风景" => "L_Landscape",
                "萌宠" => "L_CutePet",
                "科幻" => "L_ScienceFiction",
                "清新" => "L_Fresh",
                "趣味" => "L_Hobby",
                "其他" => "L_Other",
                "游戏" => "L_Game",
                "护眼" => "L_EyeProtection",
                "推荐" => "L_Recommend",

                "任务栏" => "L_Taskbar",
                "图标" => "L_Icon",
                "文件夹风格" => "L_FolderStyle",
                "光标" => "L_Cursor",
                "主题" => "L_Theme",
                "开始菜单风格" => "L_StartMenuStyle",
                "锁屏" => "L_LockScreen",
                "动态壁纸" => "L_DynamicWallpaper",
                "静态壁纸" => "L_StaticWallpaper",
                "桌面时钟" => "L_DesktopClock",
                _ => ""
            };
        }
    }
}
