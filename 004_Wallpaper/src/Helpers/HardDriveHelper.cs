/*
 * Lists physical disks from Win32_DiskDrive as HardDriveInfo entries that pair the model string
 * with a whole-gigabyte size label. ConvertByteToGB does the sizing with integer division. Any
 * failure during the query or the loop is reported, and the disks gathered so far are returned.
 */
using System.Collections.Generic;
using System.Management;
using Wallpaper.Models;

namespace Wallpaper.Helpers
{
    public class HardDriveHelper
    {
        /// <summary>
        /// 获取硬盘信息
        /// </summary>
        /// <returns>硬盘信息数组</returns>
        public static List<HardDriveInfo> GetHardDriveInfo()
        {
            List<HardDriveInfo> hdInfos = new List<HardDriveInfo>();

            try
            {
                ManagementClass mc = new ManagementClass("Win32_DiskDrive");
                ManagementObjectCollection moc = mc.GetInstances();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                uint ethcount = 1;

                foreach (var mbo in moc)
                {
                    HardDriveInfo t = new HardDriveInfo();
                    t.Name = mbo["Model"].ToString();
                    t.Size = ConvertByteToGB((ulong)mbo["Size"]) + "GB";
                    hdInfos.Add(t);
                }
            }

            catch (System.Exception ex)
            {

                Helpers.AnalysisReportHelper.Report_Exception(ex, "获取硬盘信息异常");
            }
            return hdInfos;
        }

        public static string ConvertByteToGB(ulong size)
        {
            // Divides by 1024 three times in integer arithmetic, so the fraction is dropped:
            // 500107862016 bytes gives 465, not 466.
            return $"{size / 1024 / 1024 / 1024}";
        }
    }
}
