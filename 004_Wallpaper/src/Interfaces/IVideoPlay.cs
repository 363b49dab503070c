/*
 * Contract for a video wallpaper player that switches media, shows, pauses, resumes and closes,
 * fits itself to a screen, exposes its window handle and reports set and unload through callbacks.
 */
using System;
using System.Windows.Forms;
using Wallpaper.Models;

namespace Wallpaper.Interfaces
{
    public interface IVideoPlay
    {
        void ChangedMediaFile(string filePath);
        void Show();
        IntPtr GetHandle();
        void Close();
        void WindowsResolutionAutoAware(Screen screen = null);
        void Pause();
        void Resume();
        Action<Models.Wallpaper> WallpaperSetComplete { get; set; }
        Action WallpaperUnloaded { get; set; }
        void GetWallpaperInfo(Models.Wallpaper wallpaper);
    }
}
