using System;
using System.IO;
using System.Security.Cryptography;

namespace Wallpaper.Helpers
{
    public static class MD5Helper
    {
        /// <summary>
        /// MD5 of the file's content as 32 lower-case hex digits.
        /// </summary>
        public static string CalculateMD5(string filePath)
        {
            using (var stream = File.OpenRead(filePath))
            using (var md5 = MD5.Create())
            {
                return Convert.ToHexString(md5.ComputeHash(stream)).ToLowerInvariant();
            }
        }
    }
}
