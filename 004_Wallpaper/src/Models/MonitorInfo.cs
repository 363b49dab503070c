/*
 * Holds descriptive data about one monitor: its name, maker, pixel width and height, diagonal
 * size, year and week of manufacture, resolutions and display scale. Each property carries a
 * Description attribute with a display label. Two read-only properties derive text from the stored
 * values: SizeDesc adds an inch suffix to DiagonalSize, and DateOfManufacture converts the year
 * and week numbers into a calendar date through GetDateOfManufacture.
 */
using System;

namespace Wallpaper.Models
{
    public class MonitorInfo
    {
        /// <summary>
        /// 名称
        /// </summary>
        [System.ComponentModel.Description("名称")]
        public string Name { get; set; }

        /// <summary>
        /// 制造商
        /// </summary>
        [System.ComponentModel.Description("厂商名称")]
        public string Manufacturer { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        [System.ComponentModel.Description("宽")]
        public uint? Width { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        [System.ComponentModel.Description("高")]
        public uint? Height { get; set; }

        /// <summary>
        /// 对角线上的屏幕尺寸
        /// </summary>
        [System.ComponentModel.Description("屏幕尺寸")]
        public double? DiagonalSize { get; set; }

        /// <summary>
        /// Shares DiagonalSize's label; when DiagonalSize is null the interpolation yields only the
        /// suffix.
        /// </summary>
        [System.ComponentModel.Description("屏幕尺寸")]
        public string SizeDesc => $"{DiagonalSize}英寸";


        /// <summary>
        /// 生产年份
        /// </summary>
        [System.ComponentModel.Description("年")]
        public uint? YearOfManufacture { get; set; }

        /// <summary>
        /// 生产周
        /// </summary>
        [System.ComponentModel.Description("周")]
        public uint? WeekOfManufacture { get; set; }

        /// <summary>
        /// 生产日期
        /// </summary>
        [System.ComponentModel.Description("生产日期")]
        public string DateOfManufacture => GetDateOfManufacture();

        /// <summary>
        /// 最大分辨率
        /// </summary>
        [System.ComponentModel.Description("最大分辨率")]
        public string MaximumResolution { get; set; }
        
        /// <summary>
        /// 当前分辨率
        /// </summary>
        [System.ComponentModel.Description("当前分辨率")]
        public string CurrentResolution { get; set; }

        /// <summary>
        /// 显示尺寸(100,120)
        /// </summary>
        [System.ComponentModel.Description("显示尺寸")]
        public string DisplayScale { get; set; }

        /// <summary>
        /// Both YearOfManufacture and WeekOfManufacture must have values, since .Value on a null
        /// throws InvalidOperationException; reading DateOfManufacture therefore throws in the same
        /// case.
        /// </summary>
        public string GetDateOfManufacture()
        {
            DateTime firstDateOfThisYear = new DateTime((int)YearOfManufacture.Value, 1, 1);
            DayOfWeek dayOfWeek = firstDateOfThisYear.DayOfWeek;
            // Steps back from January 1 to the Sunday that starts the requested week, counting
            // week 1 as the week containing January 1; e.g. 2020 week 10: Jan 1 is Wednesday (3),
            // 9*7-3=60 days gives 2020-03-01, a Sunday.
            var tempDate = firstDateOfThisYear.AddDays((int)((WeekOfManufacture.Value - 1) * 7 - (uint)dayOfWeek));
            return tempDate.ToString("yyyy-MM-dd");
        }
    }
}
