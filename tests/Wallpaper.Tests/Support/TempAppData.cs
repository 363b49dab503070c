using System;
using System.IO;

namespace Wallpaper.Tests.Support
{
    /// <summary>Points the per-user data roots (roaming and local), and so AppConfigManager.AppDataPath, at a new temporary folder.</summary>
    public static class TempAppData
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "wallpaper-tests-" + Guid.NewGuid().ToString("N"));

        public static void Use()
        {
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Root);
            Environment.SetEnvironmentVariable("APPDATA", Root);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Root);
        }
    }
}
