/*
 * Collects the baseboard maker, product and serial from Win32_BaseBoard, and the BIOS maker,
 * SMBIOS version, release date and serial from Win32_BIOS, into one MainBoardInfo. Both queries
 * are executed before the try block, so their failures reach the caller. Errors while reading
 * properties are reported and yield null rather than a partly filled object.
 */
using System.Management;
using Wallpaper.Models;

namespace Wallpaper.Helpers
{
    public class MainBoardHelper
    {
        public static MainBoardInfo GetMainBoardInfo()
        {
            MainBoardInfo Info = new MainBoardInfo();
            ManagementObjectSearcher Finder = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BaseBoard");
            ManagementObjectSearcher FinderBIOS = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BIOS");
            ManagementObjectCollection moc2 = FinderBIOS.Get();
            ManagementObjectCollection moc = Finder.Get();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            try
            {
                // Each instance overwrites the same fields, so with several boards the last one
                // enumerated wins; the same holds for the BIOS loop below.
                foreach (ManagementObject mbo in moc)
                {
                    foreach (var item in mbo.Properties)
                    {
                        sb.AppendLine(string.Format("{0}: {1}", item.Name, item.Value));
                    }
                    sb.AppendLine(mbo.ToString());
                    Info.Manufacturer = mbo["Manufacturer"].ToString();
                    Info.Product = mbo["Product"].ToString();
                    Info.SerialNumber = mbo["SerialNumber"].ToString();
                }
                foreach (ManagementObject mbo in moc2)
                {
                    Info.BIOSManufacturer = mbo["Manufacturer"].ToString();
                    Info.SMBIOSBIOSVersion = mbo["SMBIOSBIOSVersion"].ToString();
                    // ReleaseDate arrives as a WMI DMTF datetime string; it is parsed to a
                    // DateTime and reformatted with the current culture's default format.
                    Info.ReleaseDate = System.Management.ManagementDateTimeConverter.ToDateTime(mbo["ReleaseDate"].ToString()).ToString();
                    Info.BIOSSerialNumber = mbo["SerialNumber"].ToString();
                }
                return Info;
            }
            catch (System.Exception ex)
            {
                Helpers.AnalysisReportHelper.Report_Exception(ex, "获取主板信息异常");
                return null;
            }
        }
    }
}
