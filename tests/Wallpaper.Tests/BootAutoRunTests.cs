/*
 * Checks that Program.StartNameUwpProcess, given only a file name, starts that file from the
 * test's base directory and passes it the argument. A shell script stands in for the program and
 * writes its arguments to a temporary record file.
 */
using System;
using System.IO;
using System.Threading;
using Wallpaper.UWPBootAutoRun;
using Xunit;

namespace Wallpaper.Tests
{
    public class BootAutoRunTests
    {
        [Fact]
        public void StartsTheProgramBesideTheStarterWithItsArgument()
        {
            string record = Path.Combine(Path.GetTempPath(), "autorun-" + Guid.NewGuid().ToString("N") + ".txt");
            string name = "fake-wallpaper-" + Guid.NewGuid().ToString("N") + ".sh";
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > '" + record + "'\n");
            // Without the execute bit, the script could not be started on Unix.
            File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

            Program.StartNameUwpProcess(name, "DoNotDisplayMainWindow");

            // Waits up to 100 × 50 ms, which is 5 s, for the record to appear. It then waits a
            // further 100 ms so that the echo has finished writing before the file is read.
            for (int i = 0; i < 100 && !File.Exists(record); i++) Thread.Sleep(50);
            Thread.Sleep(100);
            Assert.Equal("DoNotDisplayMainWindow", File.ReadAllText(record).Trim());
            File.Delete(script);
        }
    }
}
