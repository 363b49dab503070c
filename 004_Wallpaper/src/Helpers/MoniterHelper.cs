/*
 * Builds one MonitorInfo from several sources. Win32_DesktopMonitor supplies the caption, maker
 * and maximum resolution. The root\WMI classes WmiMonitorID and WmiMonitorBasicDisplayParams
 * supply the manufacture date and physical size. Windows Forms' primary-monitor size gives the
 * current resolution and its reduced aspect ratio. Each loop writes into the same object, so with
 * several monitors the last instance of each query decides those fields; any exception is reported
 * and null is returned.
 */
using System;
using System.Management;
using System.Numerics;
using Wallpaper.Models;

namespace Wallpaper.Helpers
{
    public class MoniterHelper
    {
        public static MonitorInfo GetMoniterInfo()
        {
            try
            {
                MonitorInfo minfo = new MonitorInfo();
                ManagementObjectSearcher Finder = new ManagementObjectSearcher("SELECT * FROM Win32_DesktopMonitor");
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (ManagementObject mbo in Finder.Get())
                {
                    // Entries without a PNPDeviceID are skipped, so they never overwrite fields
                    // filled from a real device.
                    if (mbo["PNPDeviceID"] == null)
                    {
                        continue;
                    }
                    minfo.Name = mbo["Caption"].ToString();
                    minfo.Manufacturer = mbo["MonitorManufacturer"].ToString();
                    // Joins the raw width and height values with a multiplication sign, e.g.
                    // "1920×1080".
                    minfo.MaximumResolution = $"{mbo["ScreenWidth"]}×{mbo["ScreenHeight"]}";

                }

                // 文档连接：https://learn.microsoft.com/zh-cn/windows/win32/wmicoreprov/wmimonitorid
                ManagementObjectSearcher Finder2 = new ManagementObjectSearcher("\\\\.\\root\\WMI", "SELECT * FROM WmiMonitorID");
                foreach (ManagementObject mbo in Finder2.Get())
                {
                    minfo.YearOfManufacture = System.Convert.ToUInt32(mbo["YearOfManufacture"]);
                    minfo.WeekOfManufacture = System.Convert.ToUInt32(mbo["WeekOfManufacture"]);
                }
                // 文档连接：https://learn.microsoft.com/zh-cn/windows/win32/wmicoreprov/wmimonitorbasicdisplayparams
                ManagementObjectSearcher Finder3 = new ManagementObjectSearcher("\\\\.\\root\\WMI", "SELECT * FROM WmiMonitorBasicDisplayParams");
                foreach (ManagementObject mbo in Finder3.Get())
                {
                    uint horizontal = System.Convert.ToUInt32(mbo["MaxHorizontalImageSize"]); // 屏幕横向最大尺寸
                    uint vertical = System.Convert.ToUInt32(mbo["MaxVerticalImageSize"]); // 屏幕纵向最大尺寸
                    minfo.Width = horizontal; // 屏幕横向最大尺寸
                    minfo.Height = vertical;
                    // The WMI sizes are in centimetres; ×10 gives millimetres and ×0.0393701 gives
                    // inches. E.g. 60 by 34 cm: √(3600+1156) ≈ 68.96 cm → 689.6 mm → 27.15 in
                    // after rounding to two places. The squares are computed in uint arithmetic
                    // before widening to double.
                    double inchSize = Math.Round(Math.Sqrt(horizontal * horizontal + vertical * vertical) * 0.0393701 * 10, 2);
                    minfo.DiagonalSize = inchSize;
                }




                // 获取主显示器的逻辑分辨率
                int screenWidth = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
                int screenHeight = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height;
                minfo.CurrentResolution = screenWidth.ToString() + " x " + screenHeight.ToString();


                // 计算最大公约数
                int gcd = (int)BigInteger.GreatestCommonDivisor(screenWidth, screenHeight);

                // 计算长边和短边
                int longSide = screenWidth / gcd;
                int shortSide = screenHeight / gcd;
                // Both sides were divided by their greatest common divisor: 1920×1080 has divisor
                // 120, giving 16:9, and 1366×768 has divisor 2, giving 683:384. A 0×0 size would
                // make the divisor 0, so the division throws and ends in the catch.
                minfo.DisplayScale = $"{longSide}:{shortSide}";
                return minfo;
            }
            catch (System.Exception ex)
            {
                Helpers.AnalysisReportHelper.Report_Exception(ex, "获取声卡信息异常");
                return null;
            }
        }

        /// <summary>
        /// 显示器已被发现的年份。
        /// </summary>
        public static void GetDateOfManufacture()
        {
            ManagementObjectSearcher Finder = new ManagementObjectSearcher("\\\\.\\root\\WMI", "SELECT * FROM WmiMonitorID");

            System.Text.StringBuilder sb = new System.Text.StringBuilder();


            foreach (ManagementObject mbo in Finder.Get())
            {
            }

            string result = sb.ToString();
        }

        /// <summary>
        /// 数组转字符串
        /// </summary>
        /// <param name="array">数组</param>
        /// <returns>字符串</returns>
        private static string ArrayToString(System.Array array)
        {
            if (array == null)
            {
                return "null";
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Each element is written followed by a space and the trailing space is trimmed, so
            // {1, 2, 3} becomes "1 2 3"; a null array yields the literal text "null".
            foreach (var item in array)
            {
                sb.Append(string.Format("{0} ", item));
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// UInt16 数组转字符串
        /// </summary>
        /// <param name="array">数组</param>
        /// <returns>字符串</returns>
        private static string UInt16ArrayToString(UInt16[] array)
        {
            if (array == null)
            {
                return "null";
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (UInt16 item in array)
            {
                // Zero entries are dropped rather than ending the text, and each remaining value
                // becomes the char with that UTF-16 code.
                if (item != 0)
                {
                    sb.Append(System.Convert.ToChar(item));
                }
            }
            return sb.ToString();
        }



        public static void GetSize()
        {
            ManagementObjectSearcher Finder = new ManagementObjectSearcher("\\\\.\\root\\WMI", "SELECT * FROM WmiMonitorBasicDisplayParams");

            System.Text.StringBuilder sb = new System.Text.StringBuilder();


            foreach (ManagementObject mbo in Finder.Get())
            {
                //显示器的尺寸计算
                uint horizontal = System.Convert.ToUInt32(mbo["MaxHorizontalImageSize"]); // 屏幕横向最大尺寸
                uint vertical = System.Convert.ToUInt32(mbo["MaxVerticalImageSize"]); // 屏幕纵向最大尺寸
                double inchSize = Math.Sqrt(horizontal * horizontal + vertical * vertical) * 0.0393701 * 10;
            }

            string result = sb.ToString();
        }
    }
}
