using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Wallpaper.Models
{
    /// <summary>
    /// 电脑基本信息
    /// </summary>
    public class PcInfo
    {
        /// <summary>
        /// 制造商
        /// </summary>
        [Description("制造商")]
        public string Manufacturer { get; set; }
        /// <summary>
        /// 型号
        /// </summary>
        [Description("型号")]
        public string Model { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        [Description("类型")]
        public string PcType { get; set; }
    }
}
