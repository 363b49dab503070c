using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Wallpaper.Models
{
    /// <summary>
    /// 网卡信息
    /// </summary>
    public class NetworkCardInfo
    {
        /// <summary>
        /// 名称
        /// </summary>
        [Description("名称")]
        public string Name { get; set; }

        /// <summary>
        /// ip地址
        /// </summary>
        [Description("ip地址")]
        public string IpAddress { get; set; }

        /// <summary>
        /// mac地址
        /// </summary>
        [Description("mac地址")]
        public string MacAddress { get; set; }

        /// <summary>
        /// 网关
        /// </summary>
        [Description("网关")]
        public string Gateway { get; set; }
    }
}
