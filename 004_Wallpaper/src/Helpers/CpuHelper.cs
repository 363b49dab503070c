/*
 * Reads every Win32_Processor instance through WMI and turns each into a CpuInfo holding name,
 * maker, clock speed, core and thread counts and cache sizes. The instance collection is fetched
 * before the try block, so a failure to reach WMI propagates to the caller. An error inside the
 * per-processor loop is reported instead, and the processors read before it are returned.
 */
using System.Collections.Generic;
using System.Management;
using Wallpaper.Models;

namespace Wallpaper.Helpers
{
    public class CpuHelper
    {
        /// <summary>
        /// 获取 CPU 属性
        /// </summary>
        /// <returns>CPU 属性数组</returns>
        public static List<CpuInfo> GetProcessorInformation()
        {
            ManagementClass mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = mc.GetInstances();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            List<CpuInfo> Cpus = new List<CpuInfo>();
            try
            {
                foreach (var mo in moc)
                {
                    CpuInfo temp = new CpuInfo();
                    temp.Name = mo["Name"].ToString();
                    temp.Manufacturer = mo["Manufacturer"].ToString();
                    // The numeric properties are unboxed straight to uint, so a null or
                    // differently typed value throws and ends the loop early.
                    temp.CurrentClockSpeed = (uint)mo["CurrentClockSpeed"];

                    temp.Caption = mo["Caption"].ToString();
                    temp.NumberOfCores = (uint)mo["NumberOfCores"];
                    temp.NumberOfLogicalProcessors = (uint)mo["NumberOfLogicalProcessors"];
                    temp.L2CacheSize = (uint)mo["L2CacheSize"];
                    temp.L3CacheSize = (uint)mo["L3CacheSize"];
                    Cpus.Add(temp);
                }
            }
            catch (System.Exception ex)
            {
                Helpers.AnalysisReportHelper.Report_Exception(ex, "获取CPU属性异常");
            }
            return Cpus;
        }
    }
}
