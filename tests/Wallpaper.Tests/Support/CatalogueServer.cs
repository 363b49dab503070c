using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace Wallpaper.Tests.Support
{
    /// <summary>
    /// Runs the catalogue server stand-in (stubs/catalogue-server/serve.py) on a free port of
    /// 127.0.0.1, serving a temporary copy of its sample catalogue that a test may change.
    /// </summary>
    public sealed class CatalogueServer : IDisposable
    {
        private readonly Process _process;
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "catalogue-" + Guid.NewGuid().ToString("N"));
        public string BaseUrl { get; }

        public CatalogueServer()
        {
            string serverDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(SourcePath()), "..", "..", "..", "stubs", "catalogue-server"));
            string sample = Path.Combine(serverDir, "catalogue");
            foreach (var file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(Folder, Path.GetRelativePath(sample, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }

            var start = new ProcessStartInfo("python3") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            foreach (var arg in new[] { Path.Combine(serverDir, "serve.py"), "--port", "0", "--dir", Folder, "--until-stdin-closes" })
                start.ArgumentList.Add(arg);
            _process = Process.Start(start);
            BaseUrl = _process.StandardOutput.ReadLine() ?? throw new InvalidOperationException("the catalogue server did not start");
        }

        /// <summary>
        /// This file's path in the source tree (tests/Wallpaper.Tests/Support), which the build
        /// output may be far from.
        /// </summary>
        private static string SourcePath([CallerFilePath] string path = null) => path;

        public void Dispose()
        {
            _process.StandardInput.Close();
            if (!_process.WaitForExit(5000))
                _process.Kill();
            Directory.Delete(Folder, true);
        }
    }
}
