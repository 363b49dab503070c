using System.ComponentModel;

namespace Wallpaper.Enums
{
    /// <summary>
    /// 功能类型（金刚区、banner、发现banner  都有用到这个属性标记自己是什么内容）
    /// </summary>
    public enum FunctionalType
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("无")]
        None,

        /// <summary>
        /// 任务栏
        /// </summary>
        [Description("任务栏")]
        Taskbar,

        /// <summary>
        /// 图标
        /// </summary>
        [Description("图标")]
        Icon,

        /// <summary>
        /// 文件夹风格
        /// </summary>
        [Description("文件夹风格")]
        FileExplorer,

        /// <summary>
        /// 光标
        /// </summary>
        [Description("光标")]
        Cursor,

        /// <summary>
        /// 主题
        /// </summary>
        [Description("主题")]
        Theme,

        /// <summary>
        /// 开始菜单风格
        /// </summary>
        [Description("开始菜单风格")]
        StartMenu,

        /// <summary>
        /// 锁屏
        /// </summary>
        [Description("锁屏")]
        LockScreen,

        /// <summary>
        /// 动态壁纸
        /// </summary>
        [Description("动态壁纸")]
        Video,

        /// <summary>
        /// 静态壁纸
        /// </summary>
        [Description("静态壁纸")]
        Picture,

        /// <summary>
        /// 桌面时钟
        /// </summary>
        [Description("桌面时钟")]
        Clock
    }
}
