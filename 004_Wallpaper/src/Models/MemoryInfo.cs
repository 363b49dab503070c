using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Wallpaper.Enums;

namespace Wallpaper.Models
{
    /// <summary>
    /// 内存信息
    /// </summary>
    public class MemoryInfo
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
        public ulong? Capacity { get; set; }

        /// <summary>
        /// 容量描述
        /// </summary>
        [Description("容量描述")]
        public string CapacityDesc => string.Format("{0}MB", ConvertBtyeToMb(Capacity.Value));

        /// <summary>
        /// 频率
        /// </summary>
        [Description("频率")]
        public string Speed { get; set; }

        /// <summary>
        /// 频率描述
        /// </summary>
        [Description("频率描述")]
        public string SpeedDesc => Speed + "MHZ";

        /// <summary>
        /// 内存类型
        /// </summary>
        [Description("内存类型")]
        public int? SMBIOSMemoryType { get; set; }

        /// <summary>
        /// 内存类型描述
        /// </summary>
        [Description("内存类型描述")]
        public string SMBIOSMemoryTypeDesc => string.Format("{0}-{1}", (MemoryType)SMBIOSMemoryType.Value, Speed);

        /// <summary>
        /// byte转Mb
        /// </summary>
        /// <param name="byteSize"></param>
        /// <returns></returns>
        public static int ConvertBtyeToMb(ulong byteSize)
        {
            // Integer division truncates, so 8589934592 bytes gives 8192 and 1.5 MB gives 1.
            // CapacityDesc and SMBIOSMemoryTypeDesc read .Value, so they throw while Capacity or
            // SMBIOSMemoryType is null.
            return (int)(byteSize / 1024 / 1024);

        }

    }
}
