using System;
using System.Threading.Tasks;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// Loads preview images one after another on a pool thread, so a long list does not start
    /// hundreds of decodes at once.
    /// </summary>
    public static class WallpaperPreviewImageHelper
    {
        private static readonly object QueueLock = new object();
        private static Task _last = Task.CompletedTask;

        /// <summary>
        /// Queues the work and returns at once. A failing item is dropped; the next one still runs.
        /// </summary>
        public static void Execute(Action action)
        {
            lock (QueueLock)
            {
                _last = _last.ContinueWith(_ =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception)
                    {
                    }
                }, TaskScheduler.Default);
            }
        }
    }
}
