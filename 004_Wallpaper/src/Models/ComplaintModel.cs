using System.Collections.Generic;

namespace Wallpaper.Models
{
    /// <summary>
    /// What the complaint form sends to the server.
    /// </summary>
    public class ComplaintModel
    {
        /// <summary>
        /// 投诉对象
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 投诉内容 (required)
        /// </summary>
        public string ComplaintDetails { get; set; }

        /// <summary>
        /// 手机号 (required, 11 digits)
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// 图片 (file contents; JSON carries them as base64)
        /// </summary>
        public List<byte[]> Photos { get; set; } = new List<byte[]>();
    }
}
