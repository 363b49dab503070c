using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Wallpaper.Config
{
    /// <summary>
    /// Base addresses of the servers the program reads, by name, from servers.json beside
    /// Wallpaper.exe. An environment variable WALLPAPER_SERVER_&lt;NAME&gt; (the name in capitals)
    /// overrides an entry, so tests and scripts can point the program at a local server.
    /// </summary>
    public static class ServerSettings
    {
        public static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "servers.json");

        /// <summary>
        /// The address, always ending in "/"; null when neither the variable nor the file names it.
        /// </summary>
        public static string Get(string name)
        {
            string address = Environment.GetEnvironmentVariable("WALLPAPER_SERVER_" + name.ToUpperInvariant());
            if (string.IsNullOrEmpty(address) && File.Exists(FilePath))
            {
                JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)).TryGetValue(name, out address);
            }

            if (string.IsNullOrEmpty(address))
                return null;
            return address.EndsWith("/") ? address : address + "/";
        }
    }
}
