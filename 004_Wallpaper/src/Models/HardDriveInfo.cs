using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Wallpaper.Models
{
    /// <summary>
    /// 硬盘信息
    /// </summary>
    public class HardDriveInfo
    {
        /// <summary>
        /// 名称
        /// </summary>
        [Description("名称")]
        public string Name { get; set; }

        /// <summary>
        /// 容量
        /// </summary>
        [Description("容量")]
        public string Size { get; set; }
    }
}
