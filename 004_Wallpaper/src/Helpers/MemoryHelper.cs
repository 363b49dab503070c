/*
 * Enumerates Win32_PhysicalMemory in the local machine's default WMI namespace. It returns one
 * MemoryInfo per module, with the part number, SMBIOS memory type, capacity in bytes and speed.
 * Errors are reported, and the modules read before them are returned.
 */
using System.Collections.Generic;
using System.Management;
using Wallpaper.Models;

namespace Wallpaper.Helpers
{
    public class MemoryHelper
    {
        public static List<MemoryInfo> GetMemoryInfo()
        {
            List<MemoryInfo> MemoryInfo = new List<MemoryInfo>();

            try
            {
                ManagementScope scope = new ManagementScope();
                ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_PhysicalMemory");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
                ManagementObjectCollection moc = searcher.Get();

                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                foreach (ManagementObject mbo in moc)
                {
                    MemoryInfo m = new MemoryInfo();
                    m.Name = mbo["PartNumber"].ToString();
                    // Convert.ToUInt32 maps a null property to 0, so a missing type code becomes 0
                    // instead of throwing; Capacity, by contrast, stays null when absent and
                    // otherwise holds bytes, e.g. 8589934592 for an 8 GiB module.
                    m.SMBIOSMemoryType = (int?)System.Convert.ToUInt32(mbo["SMBIOSMemoryType"]);
                    m.Capacity = (ulong?)mbo["Capacity"];
                    m.Speed = mbo["Speed"].ToString();

                    MemoryInfo.Add(m);
                }
            }
            catch (System.Exception ex)
            {
                Helpers.AnalysisReportHelper.Report_Exception(ex, "获取内存信息异常");
            }
            return MemoryInfo;
        }

    }
}
