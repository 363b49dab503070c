using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Wallpaper.Models
{
    /// <summary>
    /// 显卡信息
    /// </summary>
    public class GraphicsCardInfo
    {
        /// <summary>
        /// 名称
        /// </summary>
        [Description("名称")]
        public string Name { get; set; }

        /// <summary>
        /// 厂商名称
        /// </summary>
        [Description("厂商名称")]
        public string AdapterCompatibility { get; set; }
    }
}
