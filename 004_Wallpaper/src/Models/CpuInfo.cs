using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Wallpaper.Models
{
    /// <summary>
    /// Cpu信息
    /// </summary>
    public class CpuInfo
    {
        /// <summary>
        /// 名称
        /// </summary>
        [Description("名称")]
        public string Name { get; set; }

        /// <summary>
        /// 制造商
        /// </summary>
        [Description("制造商")]
        public string Manufacturer { get; set; }

        /// <summary>
        /// 主频
        /// </summary>
        [Description("主频")]
        public uint? CurrentClockSpeed { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        [Description("标题")]
        public string Caption { get; set; }

        /// <summary>
        /// 物理内核
        /// </summary>
        [Description("物理内核")]
        public uint? NumberOfCores { get; set; }

        /// <summary>
        /// 逻辑内核
        /// </summary>
        [Description("逻辑内核")]
        public uint? NumberOfLogicalProcessors { get; set; }

        /// <summary>
        /// L2缓存大小
        /// </summary>
        [Description("L2缓存大小")]
        public uint? L2CacheSize { get; set; }

        /// <summary>
        /// L3缓存大小
        /// </summary>
        [Description("L3缓存大小")]
        public uint? L3CacheSize { get; set; }

        /// <summary>
        /// 物理内核描述
        /// </summary>
        [Description("物理内核描述")]
        public string NumberOfCoresDesc => string.Format("{0}核", NumberOfCores);

        /// <summary>
        /// 逻辑内核描述
        /// </summary>
        [Description("逻辑内核描述")]
        public string NumberOfLogicalProcessorsDesc => string.Format("{0}核", NumberOfLogicalProcessors);

        /// <summary>
        /// 主频描述
        /// </summary>
        [Description("主频描述")]
        public string CurrentClockSpeedDesc => string.Format("{0}GHz", 0.001 * CurrentClockSpeed);

        /// <summary>
        /// L2缓存大小描述
        /// </summary>
        [Description("L2缓存大小描述")]
        public string L2CacheSizeDesc => string.Format("{0}MB", L2CacheSize.HasValue ? ConvertKbToMb(L2CacheSize.Value) : (double?)null);

        /// <summary>
        /// L3缓存大小描述
        /// </summary>
        [Description("L3缓存大小描述")]
        public string L3CacheSizeDesc => string.Format("{0}MB", L3CacheSize.HasValue ? ConvertKbToMb(L3CacheSize.Value) : (double?)null);

        /// <summary>
        /// 是否超线程技术
        /// </summary>
        [Description("是否超线程技术")]
        public string IsHyperThreading => NumberOfLogicalProcessors == NumberOfCores * 2 ? "是" : "否";

        /// <summary>
        /// kb转为mb
        /// </summary>
        /// <param name="kilobytes"></param>
        /// <returns></returns>
        public static double ConvertKbToMb(uint kilobytes)
        {
            // Divides by 1024.0 so fractions are kept: 512 KB gives 0.5 MB, and 12288 KB gives 12
            // MB. The cache descriptions convert a size only when it has a value, and print
            // nothing before MB when it is null. The core descriptions
            // accept null and print nothing before 核. The clock speed is multiplied by 0.001,
            // turning megahertz into GHz. IsHyperThreading needs exactly twice the cores, and two
            // null counts compare equal, giving 是.
            return kilobytes / 1024.0;
        }

    }
}
