using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Wallpaper.Tests
{
    /// <summary>
    /// The start: Wallpaper.exe's Main runs the program through SingleInstanceWrapper,
    /// whose Startup starts the application and whose StartupNextInstance carries a later start's
    /// arguments to RunCommands of the running one.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// Records what reaches StartupNextInstance. The base class would hop to the WPF
        /// application's UI thread first, which does not exist here.
        /// </summary>
        private class RecordingWrapper : SingleInstanceWrapper
        {
            public readonly BlockingCollection<string[]> NextInstances = new BlockingCollection<string[]>();

            protected override void OnStartupNextInstance(CommandLineEventArgs e)
            {
                NextInstances.Add(e.CommandLine.ToArray());
            }
        }

        /// <summary>
        /// The instance name comes from the program's path, which is dotnet's for every test run
        /// on this machine: runs going at once take turns through this file lock.
        /// </summary>
        private static FileStream TakeTurn()
        {
            string path = Path.Combine(Path.GetTempPath(), "wallpaper-tests-single-instance.lock");
            for (int i = 0; ; i++)
            {
                try { return new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None); }
                catch (IOException) when (i < 600) { Thread.Sleep(100); }
            }
        }

        [Fact]
        public async Task A_second_start_hands_its_arguments_to_the_first_and_does_not_start()
        {
            using var turn = TakeTurn();
            var first = new RecordingWrapper();
            string[] firstArgs = null;
            var started = new ManualResetEventSlim();
            var exit = new ManualResetEventSlim();
            first.Startup += (sender, e) =>
            {
                firstArgs = e.CommandLine.ToArray();
                started.Set();
                exit.Wait();
            };
            var firstRun = Task.Run(() => first.Run(new[] { "startup" }));
            try
            {
                Assert.True(started.Wait(10000));

                var second = new RecordingWrapper();
                bool secondStarted = false;
                second.Startup += (sender, e) => secondStarted = true;
                second.Run(new[] { "ChangeWallPaper", "x y" });

                Assert.False(secondStarted);
                Assert.True(first.NextInstances.TryTake(out var handed, 10000));
                Assert.Equal(new[] { "ChangeWallPaper", "x y" }, handed);
                Assert.Equal(new[] { "startup" }, firstArgs);
            }
            finally
            {
                exit.Set();
                await firstRun.WaitAsync(TimeSpan.FromSeconds(10));
            }
        }

        [Fact]
        public async Task After_the_first_instance_has_ended_the_next_start_runs_on_its_own()
        {
            using var turn = TakeTurn();
            var first = new RecordingWrapper();
            first.Startup += (sender, e) => { };
            await Task.Run(() => first.Run(new string[0])).WaitAsync(TimeSpan.FromSeconds(10));

            var next = new RecordingWrapper();
            string[] nextArgs = null;
            next.Startup += (sender, e) => nextArgs = e.CommandLine.ToArray();
            await Task.Run(() => next.Run(new[] { "DoNotDisplayMainWindow" })).WaitAsync(TimeSpan.FromSeconds(10));

            Assert.Equal(new[] { "DoNotDisplayMainWindow" }, nextArgs);
        }

        /// <summary>
        /// The start reports the processor as JSON, as CpuHelper reads it; one that reports no L3
        /// cache size is reported all the same.
        /// </summary>
        [Fact]
        public void A_processor_with_no_L3_cache_size_is_still_reported()
        {
            var cpu = new Wallpaper.Models.CpuInfo { L2CacheSize = 1024, L3CacheSize = null };
            var json = Newtonsoft.Json.Linq.JObject.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(cpu));
            Assert.Equal(("1MB", "MB"), ((string)json["L2CacheSizeDesc"], (string)json["L3CacheSizeDesc"]));
        }
    }
}
