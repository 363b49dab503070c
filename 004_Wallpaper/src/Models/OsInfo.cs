using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Wallpaper.Models
{
    /// <summary>
    /// 操作系统信息
    /// </summary>
    public class OsInfo
    {
        /// <summary>
        /// 名称
        /// </summary>
        [Description("名称")]
        public string OsName { get; set; }

        /// <summary>
        /// 位数
        /// </summary>
        [Description("位数")]
        public string Bit { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        [Description("版本号")]
        public Version Version { get; set; }

        /// <summary>
        /// 账户名
        /// </summary>
        [Description("账户名")]
        public string AccountName { get; set; }

    }
}
