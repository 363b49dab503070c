// Stand-in for the maker's library (Torlavex.Common.TorlavexDev, also reached as TorlavexDev.Logger):
// writes each line to a daily log file.
using System;
using System.IO;

namespace Torlavex.Common.TorlavexDev
{
    public static class Logger
    {
        private static readonly object Lock = new object();

        private static readonly string LogDirectory = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Torlavex", "Logs");

        private static string LogFile => Path.Combine(LogDirectory, DateTime.Now.ToString("yyyy-MM-dd") + ".log");

        public static void Info(string message, string source) => Write("INFO", message, source);

        public static void Error(string message, string source) => Write("ERROR", message, source);

        public static void Error(Exception ex, string source) => Write("ERROR", ex?.ToString(), source);

        private static void Write(string level, string message, string source)
        {
            try
            {
                lock (Lock)
                {
                    Directory.CreateDirectory(LogDirectory);
                    File.AppendAllText(LogFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {source}: {message}{Environment.NewLine}");
                }
            }
            catch
            {
                // A log that cannot be written must not stop the program.
            }
        }
    }
}

namespace TorlavexDev
{
    /// <summary>The same logger under the short name the program's files also use.</summary>
    public static class Logger
    {
        public static void Error(string message, string source) => Torlavex.Common.TorlavexDev.Logger.Error(message, source);

        public static void Error(Exception ex, string source) => Torlavex.Common.TorlavexDev.Logger.Error(ex, source);
    }
}
