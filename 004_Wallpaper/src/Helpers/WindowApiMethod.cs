using System.Runtime.InteropServices;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// Win32 calls used by the helpers.
    /// </summary>
    public static class WindowApiMethod
    {
        /// <summary>
        /// Free and total bytes of the volume that holds lpDirectoryName (e.g. "C:\").
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);
    }
}
