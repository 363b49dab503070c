/*
 * Describes one entry of a screen picker: either the single all-screens entry, with no Screen and
 * a fixed Chinese title and description, or an entry that copies a ScreenModel's name and
 * description. Setters are private, so only the two factories fill the values; IsMain is false
 * whenever Screen is null.
 */
using Wallpaper.Models;

namespace Wallpaper.Views
{
    public class ScreenWallpaperSelectOption
    {
        /// <summary>是否为“设置全部屏幕”选项</summary>
        public bool IsAllScreens { get; private set; }

        /// <summary>屏幕模型（IsAllScreens=true 时为 null）</summary>
        public ScreenModel Screen { get; private set; }

        /// <summary>显示标题</summary>
        public string Title { get; private set; }

        /// <summary>描述/副标题</summary>
        public string Description { get; private set; }

        /// <summary>是否为主屏</summary>
        public bool IsMain => Screen?.IsMain ?? false;

        /// <summary>创建"设置全部屏幕"选项</summary>
        public static ScreenWallpaperSelectOption CreateAllScreensOption()
        {
            return new ScreenWallpaperSelectOption
            {
                IsAllScreens = true,
                Title = "设置全部屏幕",
                Description = "应用到当前所有屏幕"
            };
        }

        /// <summary>创建单屏幕选项</summary>
        public static ScreenWallpaperSelectOption CreateScreenOption(ScreenModel screen)
        {
            // A null screen gives an entry with null Title and Description and IsAllScreens false,
            // not the all-screens entry.
            return new ScreenWallpaperSelectOption
            {
                Screen = screen,
                Title = screen?.ScreenName,
                Description = screen?.ScreenDescription
            };
        }
    }
}
