using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Wallpaper.Helpers;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.LibVlcRelated;
using Wallpaper.LibVlcRelated.Interface;
using Wallpaper.LibVlcRelated.WinAPIEnum;
using Wallpaper.Manager;
using Xunit;

namespace Wallpaper.Tests
{
    // The rules under setting a wallpaper: which screen an index or a device name selects, which
    // monitor of the Windows desktop wallpaper object a screen is, which file size the screens ask
    // for, and how a picture or video is laid out.
    // Screen.AllScreens, user32 and the desktop wallpaper COM object need Windows; these tests call
    // the parts that take plain values.
    public class SetWallpaperTests
    {
        private static readonly string[] TwoScreens = { @"\\.\DISPLAY1", @"\\.\DISPLAY2" };

        [Fact]
        public void ScreenIndexAndDeviceNameSelectTheSameWallpaperWindowKey()
        {
            // VideoRender stores a screen's window under the name of its index and removes it by
            // the name of the Screen, so both must agree, whatever the case of the device name.
            Assert.Equal("DISPLAY2", WallpaperDesktopHelper.GetScreenNameAt(TwoScreens, 1));
            Assert.Equal(WallpaperDesktopHelper.GetScreenNameAt(TwoScreens, 1), WallpaperDesktopHelper.GetScreenNameOfDevice(@"\\.\display2"));
            Assert.Null(WallpaperDesktopHelper.GetScreenNameOfDevice(" "));
            // A screen that is gone.
            var ex = Assert.Throws<ArgumentOutOfRangeException>(() => WallpaperDesktopHelper.GetScreenNameAt(TwoScreens, 2));
            Assert.Equal("screenIndex", ex.ParamName);
        }

        [Fact]
        public void ScreenSetsOnTheMonitorWithItsRectangle()
        {
            var desktop = new FakeDesktopWallpaper(
                ("gone", null),
                ("left", new RECT { Left = 0, Top = 0, Right = 1920, Bottom = 1080 }),
                ("right", new RECT { Left = 1920, Top = 0, Right = 4480, Bottom = 1440 }));

            Assert.Equal("right", SetWallpaperManager.FindMonitorId(desktop, new Rectangle(1920, 0, 2560, 1440)));
            // No monitor has these bounds: nothing is chosen (a null id would mean every monitor).
            Assert.Null(SetWallpaperManager.FindMonitorId(desktop, new Rectangle(0, 0, 1280, 720)));
            Assert.DoesNotContain(desktop.AskedIndexes, i => i >= 3);
        }

        [Theory]
        [InlineData(1366, 768, ResolutionType.Lower_1080P)]
        [InlineData(1920, 1080, ResolutionType.Full_1080P)]
        [InlineData(1920, 1200, ResolutionType.Upper_1080P)]
        [InlineData(3440, 1440, ResolutionType.Full_2K)]
        [InlineData(3840, 2160, ResolutionType.Full_UHD)]
        public void ScreenSizePicksTheWallpaperFileSize(int width, int height, ResolutionType expected)
        {
            Assert.Equal(expected, ResolutionHelper.GetResolutionType(width, height));
        }

        [Fact]
        public void LargestScreenDecidesTheFileSize()
        {
            var screens = new List<Size> { new Size(1920, 1080), new Size(3840, 2160), new Size(2560, 1440) };

            Assert.Equal(ResolutionType.Full_UHD, ResolutionHelper.GetScreenResolution(screens));
            Assert.Equal(ResolutionType.Lower_1080P, ResolutionHelper.GetScreenResolution(new List<Size>()));
        }

        [Fact]
        public void SetWallpaperWayPicksThePosition()
        {
            // The ways of the settings page: 1 fill, 2 fit, 3 stretch.
            Assert.Equal(DesktopWallpaperPosition.DWPOS_FILL, SetWallpaperManager.GetWallpaperPosition(1));
            Assert.Equal(DesktopWallpaperPosition.DWPOS_FIT, SetWallpaperManager.GetWallpaperPosition(2));
            Assert.Equal(DesktopWallpaperPosition.DWPOS_STRETCH, SetWallpaperManager.GetWallpaperPosition(3));
        }

        [Fact]
        public void VideoIsScaledToCoverTheScreen()
        {
            Assert.Equal(1200.0 / 1080, ResolutionHelper.CoverScale(1920, 1080, 1920, 1200), 6);
            // Size not known yet: 0 lets LibVLC fit the video to the window.
            Assert.Equal(0, ResolutionHelper.CoverScale(0, 0, 1920, 1080));
        }

        [Fact]
        public void AutoLockShowsOncePerIdlePeriodOnlyWhenOn()
        {
            // Five minutes set: the timer reports the idle time since the last input.
            Assert.False(LockScreenHelper.IsAutoLockDue(true, 5, 299_999));
            Assert.False(LockScreenHelper.IsAutoLockDue(false, 5, 300_000));
            Assert.True(LockScreenHelper.IsAutoLockDue(true, 5, 300_000));
            Assert.False(LockScreenHelper.IsAutoLockDue(true, 5, 900_000));
            // New input starts a new period.
            Assert.False(LockScreenHelper.IsAutoLockDue(true, 5, 1_000));
            Assert.True(LockScreenHelper.IsAutoLockDue(true, 5, 300_000));
        }

        // Monitors in order; a null rectangle is a monitor id that is no longer attached, which
        // the real object reports with an error.
        private sealed class FakeDesktopWallpaper : IDesktopWallpaper
        {
            private readonly (string Id, RECT? Rect)[] _monitors;

            public FakeDesktopWallpaper(params (string Id, RECT? Rect)[] monitors) => _monitors = monitors;

            public List<uint> AskedIndexes { get; } = new List<uint>();

            public uint GetMonitorDevicePathCount() => (uint)_monitors.Length;

            public string GetMonitorDevicePathAt(uint monitorIndex)
            {
                AskedIndexes.Add(monitorIndex);
                return _monitors[monitorIndex].Id;
            }

            public RECT GetMonitorRECT(string monitorID)
            {
                foreach (var monitor in _monitors)
                {
                    if (monitor.Id == monitorID && monitor.Rect.HasValue)
                        return monitor.Rect.Value;
                }
                throw new COMException("Monitor not attached", unchecked((int)0x80070490));
            }

            public void SetWallpaper(string monitorID, string wallpaper) => throw new NotSupportedException();
            public string GetWallpaper(string monitorID) => throw new NotSupportedException();
            public void SetBackgroundColor(uint color) => throw new NotSupportedException();
            public uint GetBackgroundColor() => throw new NotSupportedException();
            public void SetPosition(DesktopWallpaperPosition position) => throw new NotSupportedException();
            public DesktopWallpaperPosition GetPosition() => throw new NotSupportedException();
            public void SetSlideshow(IntPtr items) => throw new NotSupportedException();
            public IntPtr GetSlideshow() => throw new NotSupportedException();
            public void SetSlideshowOptions(DesktopSlideshowOptions options, uint slideshowTick) => throw new NotSupportedException();
            public void GetSlideshowOptions(out DesktopSlideshowOptions options, out uint slideshowTick) => throw new NotSupportedException();
            public void AdvanceSlideshow(string monitorID, DesktopSlideshowDirection direction) => throw new NotSupportedException();
            public DesktopSlideshowState GetStatus() => throw new NotSupportedException();
            public void Enable(bool enable) => throw new NotSupportedException();
        }
    }
}
