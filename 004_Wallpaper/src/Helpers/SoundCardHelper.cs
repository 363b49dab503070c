/*
 * Queries Win32_SoundDevice in root\CIMV2 and returns a SoundCardInfo with the name and
 * manufacturer of each device. A failure such as a null Manufacturer, whose ToString would throw,
 * is reported and ends the loop. The devices already added are returned, or an empty list if the
 * query itself failed.
 */
using System.Collections.Generic;
using System.Management;
using Wallpaper.Models;

namespace Wallpaper.Helpers
{
    public class SoundCardHelper
    {

        /// <summary>
        /// 获取声卡属性
        /// </summary>
        /// <returns>声卡属性数组</returns>
        public static List<SoundCardInfo> SoundCardCardInfo()
        {
            List<SoundCardInfo> SoundCam = new List<SoundCardInfo>();
            try
            {
                ManagementObjectSearcher Finder = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_SoundDevice");

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                uint ethcount = 1;

                var mboList = Finder.Get();
                foreach (var mbo in mboList)
                {
                    SoundCardInfo temp = new SoundCardInfo();
                    temp.Name = mbo["Name"].ToString();
                    temp.Manufacturer = mbo["Manufacturer"].ToString();
                    SoundCam.Add(temp);
                }
            }
            catch (System.Exception ex)
            {
                Helpers.AnalysisReportHelper.Report_Exception(ex, "获取声卡信息异常");
            }
            return SoundCam;
        }
    }
}
