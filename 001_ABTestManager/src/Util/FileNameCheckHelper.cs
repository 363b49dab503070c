namespace ABTestManager.Util
{
    public class FileNameCheckHelper
    {
        /// <summary>
        /// Keeps the path when nothing else stands there under another kind (a file where a folder
        /// is wanted); otherwise appends " (n)" with the first free n.
        /// </summary>
        public static string GetNewPathForDupes(string path)
        {
            if (!System.IO.File.Exists(path))
            {
                return path;
            }
            int count = 1;
            string newPath;
            do
            {
                newPath = path + " (" + count++ + ")";
            }
            while (System.IO.File.Exists(newPath));
            return newPath;
        }
    }
}
