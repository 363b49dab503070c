/*
 * Builds paths under the app data folder for the stored role files and writes those files.
 * CreatUserRoleFilePath first makes sure the named folder exists through CreateFileDirectoryIfNeed
 * and then appends the file name. TxtFileOverwrite replaces the whole content of a file.
 */
using System;
using System.Text;
using Wallpaper.Config;

namespace ABTestManager.Util
{
    public class PathUtils
    {

        public static string GetRootFolder()
        {
            return AppConfigManager.AppDataPath;
        }

        public static string CreateFileDirectoryIfNeed(string directoryName)
        {
            var parentPath = GetRootFolder();
            // An empty directoryName yields the root itself. A non-empty one is combined with the
            // root and passed through FileNameCheckHelper.GetNewPathForDupes before the folder is
            // created.
            if (!string.IsNullOrEmpty(directoryName))
            {
                parentPath = System.IO.Path.Combine(parentPath, directoryName);
                parentPath = FileNameCheckHelper.GetNewPathForDupes(parentPath);
            }
            // CreateDirectory does nothing when the folder already exists. If it fails, the error
            // is swallowed and the path is still returned, so the later file access is where it
            // fails.
            try
            {
                System.IO.Directory.CreateDirectory(parentPath);
                return parentPath;
            }
            catch (Exception ex)
            {
                return parentPath;
            }
        }

        public static string CreatUserRoleFilePath(string fileName, string directoryName)
        {
            var parentPath = CreateFileDirectoryIfNeed(directoryName);
            // The folder is created before this check, so even an empty file name creates it; the
            // empty string returned then makes TxtFileOverwrite throw.
            if (string.IsNullOrEmpty(fileName))
            {
                return "";
            }

            var locationBingInfoPath = System.IO.Path.Combine(parentPath, fileName);

            return locationBingInfoPath;
        }

        public static void TxtFileOverwrite(string filePath, string txtConteng)
        {
            // 如果 需要覆盖则使用 FileMode.Create 
            System.IO.FileStream fileStreame = new System.IO.FileStream(filePath, System.IO.FileMode.Create);
            // Encoding.Default is the system code page on .NET Framework and UTF-8 on .NET Core
            // and later, while the readers decode with File.ReadAllText's default detection.
            byte[] buffer = Encoding.Default.GetBytes(txtConteng);
            fileStreame.Write(buffer, 0, buffer.Length);
            fileStreame.Flush();
            fileStreame.Close();
        }
    }
}
