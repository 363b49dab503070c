/*
 * Queries Win32_VideoController in the root\CIMV2 namespace and returns one GraphicsCardInfo per
 * adapter, with its Caption stored as the name and its AdapterCompatibility value. Any failure,
 * including a null property whose ToString throws, is reported and stops the loop, and the list is
 * returned with whatever adapters were added before it.
 */
using System.Collections.Generic;
using System.Management;
using Wallpaper.Models;

namespace Wallpaper.Helpers
{
    public class GraphicsCardHelper
    {
        /// <summary>
        /// 获取显卡属性
        /// </summary>
        /// <returns>显卡属性数组</returns>
        public static List<GraphicsCardInfo> GetGraphicsCardInfo()
        {
            List<GraphicsCardInfo> GraphicsCam = new List<GraphicsCardInfo>();
            try
            {
                ManagementObjectSearcher Finder = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_VideoController");
                ManagementObjectCollection moc = Finder.Get();
                foreach (var mbo in moc)
                {
                    GraphicsCardInfo temp = new GraphicsCardInfo();
                    temp.Name = mbo["Caption"].ToString();
                    temp.AdapterCompatibility = mbo["AdapterCompatibility"].ToString();
                    GraphicsCam.Add(temp);
                }
            }
            catch (System.Exception ex)
            {
                Helpers.AnalysisReportHelper.Report_Exception(ex, "获取显卡信息异常");
            }
            return GraphicsCam;
        }
    }
}
