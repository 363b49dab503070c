/*
 * Bindable disk-usage model in which each property raises PropertyChanged only when its value
 * really changes. InitializationWindow sums total and free bytes over all drives for an overall
 * figure and takes the same two numbers for the drive holding the system folder. It turns each
 * pair into a used percentage and maps that percentage to a colour level through GetRange.
 * CleaningCompletedMethod reruns that refresh. On an exception, the size text properties are all
 * set to the same failure string, while the percentages and levels keep their previous values.
 */
using System;
using System.IO;

namespace Wallpaper.Helpers
{
    public class MemorySizeModel : GalaSoft.MvvmLight.ViewModelBase
    {
        private string _CDiskSize;

        public string CDiskSize
        {
            get => _CDiskSize;
            set
            {
                // Ordinal comparison makes the check exact, so assigning equal text skips the
                // notification and avoids needless rebinding.
                if (string.Equals(_CDiskSize, value, StringComparison.Ordinal))
                    return;
                _CDiskSize = value;
                RaisePropertyChanged(nameof(CDiskSize));
            }
        }
        private string _UseC_DiskSize;

        public string UseC_DiskSize
        {
            get => _UseC_DiskSize;
            set
            {
                if (string.Equals(_UseC_DiskSize, value, StringComparison.Ordinal))
                    return;
                _UseC_DiskSize = value;
                RaisePropertyChanged(nameof(UseC_DiskSize));
            }
        }


        private double _UseC_DiskSizeProportion;


        public double UseC_DiskSizeProportion
        {
            get => _UseC_DiskSizeProportion;
            set
            {
                // Exact double equality is used; NaN never equals itself, so assigning NaN raises
                // the notification every time.
                if (_UseC_DiskSizeProportion == value)
                    return;
                _UseC_DiskSizeProportion = value;
                RaisePropertyChanged(nameof(UseC_DiskSizeProportion));
            }
        }

        /// <summary>
        /// Starts at "-1", the same level GetRange returns for out-of-range values, so the view
        /// sees that level until the first refresh.
        /// </summary>
        private string _UseC_Disk_Colour = "-1";


        public string UseC_Disk_Colour
        {
            get => _UseC_Disk_Colour;
            set
            {
                if (string.Equals(_UseC_Disk_Colour, value, StringComparison.Ordinal))
                    return;
                _UseC_Disk_Colour = value;
                RaisePropertyChanged(nameof(UseC_Disk_Colour));
            }
        }
        private string _UseC_Usable_DiskSize;

        public string UseC_Usable_DiskSize
        {
            get => _UseC_Usable_DiskSize;
            set
            {
                if (string.Equals(_UseC_Usable_DiskSize, value, StringComparison.Ordinal))
                    return;
                _UseC_Usable_DiskSize = value;
                RaisePropertyChanged(nameof(UseC_Usable_DiskSize));
            }
        }
        private string _DiskSize;

        public string DiskSize
        {
            get => _DiskSize;
            set
            {
                if (string.Equals(_DiskSize, value, StringComparison.Ordinal))
                    return;
                _DiskSize = value;
                RaisePropertyChanged(nameof(DiskSize));
            }
        }
        #region 表信息
        /// <summary>
        /// 使用硬盘大小
        /// </summary>
        private string _UseDiskSize;

        /// <summary>
        /// 使用硬盘大小
        /// </summary>
        public string UseDiskSize
        {
            get => _UseDiskSize;
            set
            {
                if (string.Equals(_UseDiskSize, value, StringComparison.Ordinal))
                    return;
                _UseDiskSize = value;
                RaisePropertyChanged(nameof(UseDiskSize));
            }
        }


        /// <summary>
        /// 使用硬盘可用大小
        /// </summary>
        private string _UseUsableDiskSize;

        /// <summary>
        /// 使用硬盘可用大小
        /// </summary>
        public string UseUsableDiskSize
        {
            get => _UseUsableDiskSize;
            set
            {
                if (string.Equals(_UseUsableDiskSize, value, StringComparison.Ordinal))
                    return;
                _UseUsableDiskSize = value;
                RaisePropertyChanged(nameof(UseUsableDiskSize));
            }
        }

        /// <summary>
        /// 使用硬盘可用大小比例
        /// </summary>
        public double _UseDiskSizeProportion;

        /// <summary>
        /// 使用硬盘可用大小比例
        /// </summary>
        public double UseDiskSizeProportion
        {
            get => _UseDiskSizeProportion;
            set
            {
                if (_UseDiskSizeProportion == value)
                    return;
                _UseDiskSizeProportion = value;
                RaisePropertyChanged(nameof(UseDiskSizeProportion));
            }
        }

        /// <summary>
        /// 使用硬盘颜色等级
        /// </summary>
        public string _UseDiskColour = "-1";

        public string UseDiskColour
        {
            get => _UseDiskColour;
            set
            {
                if (string.Equals(_UseDiskColour, value, StringComparison.Ordinal))
                    return;
                _UseDiskColour = value;
                RaisePropertyChanged(nameof(UseDiskColour));
            }
        }
        #endregion
        /// <summary>
        /// 清理完成后执行的方法
        /// </summary>
        public async void CleaningCompletedMethod()
        {
            // Refreshes every percentage and colour level by rerunning the full drive measurement.
            InitializationWindow();
        }
        public void InitializationWindow()
        {
            try
            {
                double dUsableDiskSize = 0;
                double dDiskSize = 0;
                double dUsableDiskSize1 = 0;
                double dDiskSize1 = 0;
                DriveInfo[] drives = DriveInfo.GetDrives();
                string systemDrivePath = System.Environment.GetFolderPath(Environment.SpecialFolder.System);
                // The root is derived from the system folder rather than fixed, so the separate
                // figure follows whichever drive holds that folder.
                string systemDriveLetter = Path.GetPathRoot(systemDrivePath);  // 获取C盘的根路径，例如 "C:\"

                foreach (DriveInfo drive in drives)
                {
                    // The call's result is not checked here, so whatever the out values hold for
                    // each drive is added to the totals.
                    WindowApiMethod.GetDiskFreeSpaceEx(drive.Name, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);
                    // dUsableDiskSize collects total bytes and dDiskSize collects free bytes; the
                    // overall percentage below relies on that pairing.
                    dUsableDiskSize += lpTotalNumberOfBytes;
                    dDiskSize += lpTotalNumberOfFreeBytes;
                }
                if (WindowApiMethod.GetDiskFreeSpaceEx(systemDriveLetter, out ulong lpFreeBytesAvailable1, out ulong lpTotalNumberOfBytes1, out ulong lpTotalNumberOfFreeBytes1))
                {
                    dUsableDiskSize1 = lpTotalNumberOfBytes1;
                    dDiskSize1 = lpTotalNumberOfFreeBytes1;
                }

                // Used share = (total − free) / total × 100; e.g. 500 GB total and 125 GB free
                // give 75, which GetRange maps to "1". If the system-drive call fails, both values
                // stay 0, the result is NaN and the level becomes "-1".
                UseC_DiskSizeProportion = (dUsableDiskSize1 - dDiskSize1) / dUsableDiskSize1 * 100;
                UseC_Disk_Colour = GetRange(UseC_DiskSizeProportion);

                UseDiskSizeProportion = (dUsableDiskSize - dDiskSize) / dUsableDiskSize * 100;
                UseDiskColour = GetRange(UseDiskSizeProportion);
            }
            catch (Exception)
            {
                // Only the text properties are reset here; the two percentages and colour levels
                // keep whatever they held before the exception.
                DiskSize = UseC_DiskSize = "获取失败";
                UseUsableDiskSize = CDiskSize = UseC_Usable_DiskSize = UseDiskSize = "获取失败";

            }
        }
        /// <summary>
        /// Maps a percentage to a colour level; the first matching range wins: 0–50 gives "0", above
        /// 50 up to 80 gives "1" and above 80 up to 100 gives "2". Any other value, NaN included, gives "-1".
        /// </summary>
        private static string GetRange(double value)
        {
            (double min, double max, string colour)[] range = { (0, 50, "0"), (50, 80, "1"), (80, 100, "2") };
            foreach (var item in range)
            {
                (double ItemMin, double ItemMax, string ItemColour) = item;

                // Bounds are inclusive at both ends, so a shared edge such as 80 matches the
                // earlier range and yields "1", not "2".
                if (value >= ItemMin && value <= ItemMax)
                {
                    return ItemColour;
                }
            }
            return "-1";
        }
    }
}
