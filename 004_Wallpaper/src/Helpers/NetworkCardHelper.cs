/*
 * Lists network adapter configurations from Win32_NetworkAdapterConfiguration, keeping only those
 * with IPEnabled set. Each is returned as a NetworkCardInfo with its description, MAC address, up
 * to two IP addresses and the first default gateway. An exception is reported, and the adapters
 * collected before it are returned.
 */
using System.Collections.Generic;
using System.Management;
using Wallpaper.Models;

namespace Wallpaper.Helpers
{
    public class NetworkCardHelper
    {
        /// <summary>
        /// 获取网络设备属性
        /// </summary>
        /// <returns>网络设备属性数组</returns>
        public static List<NetworkCardInfo> GetNetworkAdapters()
        {
            List<NetworkCardInfo> net = new List<NetworkCardInfo>();
            try
            {
                ManagementClass MC = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection MOC = MC.GetInstances();

                List<ManagementObject> LSTM = new List<ManagementObject>();

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (ManagementObject mo in MOC)
                {
                    // IPEnabled is unboxed directly, so a null value would throw and end the loop.
                    if ((bool)mo["IPEnabled"] != true)
                    {
                        continue;
                    }
                    NetworkCardInfo temp = new NetworkCardInfo();

                    object ipAddresses = mo["IPAddress"];//ip地址
                    object defaultIPGateways = mo["DefaultIPGateway"];//默认网关


                    if (ipAddresses != null)
                    {
                        if (((string[])ipAddresses).Length > 1)
                        {
                            temp.IpAddress = ((string[])ipAddresses)[0] + "|" + ((string[])ipAddresses)[1];
                        }
                        else
                        {
                            temp.IpAddress = ((string[])ipAddresses)[0] ?? "";
                        }
                    }

                    if (defaultIPGateways != null)
                    {
                        // Only the first gateway is kept; when none is set, Gateway keeps its
                        // default.
                        temp.Gateway = ((string[])defaultIPGateways)[0] ?? "";
                    }

                    temp.Name = mo["Description"].ToString();
                    temp.MacAddress = mo["MACAddress"].ToString();
                    net.Add(temp);

                }
            }
            catch (System.Exception ex)
            {
                Helpers.AnalysisReportHelper.Report_Exception(ex, "获取网卡信息异常");
            }
            return net;
        }
    }
}
