using System.IO;
using IWshRuntimeLibrary;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// Creates and deletes "name.lnk" shortcuts through the Windows Script Host.
    /// </summary>
    public static class ShortcutHelper
    {
        /// <summary>
        /// Writes directory\shortcutName.lnk pointing at targetPath, started in its folder. A null
        /// description or iconLocation leaves the shortcut's default (the target's icon).
        /// </summary>
        public static void CreateShortcut(string shortcutName, string directory, string description, string iconLocation, string targetPath)
        {
            WshShell shell = new WshShell();
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(Path.Combine(directory, shortcutName + ".lnk"));
            shortcut.TargetPath = targetPath;
            shortcut.WorkingDirectory = Path.GetDirectoryName(targetPath);
            if (description != null)
            {
                shortcut.Description = description;
            }
            if (iconLocation != null)
            {
                shortcut.IconLocation = iconLocation;
            }
            shortcut.Save();
        }

        public static void DeleteShortCut(string shortcutName, string directory)
        {
            string shortcutPath = Path.Combine(directory, shortcutName + ".lnk");
            if (System.IO.File.Exists(shortcutPath))
            {
                System.IO.File.Delete(shortcutPath);
            }
        }
    }
}
