using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Wallpaper.Models
{
    /// <summary>
    /// 主板信息
    /// </summary>
    public class MainBoardInfo
    {
        /// <summary>
        /// 厂商
        /// </summary>
        [Description("厂商")]
        public string Manufacturer { get; set; }

        /// <summary>
        /// 产品
        /// </summary>
        [Description("产品")]
        public string Product { get; set; }

        /// <summary>
        /// 序列号
        /// </summary>
        [Description("序列号")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [Description("名称")]
        public string Name => Manufacturer + " " + Product;

        /// <summary>
        /// BIOS厂商
        /// </summary>
        [Description("BIOS厂商")]
        public string BIOSManufacturer { get; set; }

        /// <summary>
        /// BIOS 版本
        /// </summary>
        [Description("BIOS 版本")]
        public string SMBIOSBIOSVersion { get; set; }

        /// <summary>
        /// 出厂日期
        /// </summary>
        [Description("BIOS出厂日期")]
        public string ReleaseDate { get; set; }

        /// <summary>
        /// BIOS序列号
        /// </summary>
        [Description("BIOS序列号")]
        public string BIOSSerialNumber { get; set; }

    }
}
