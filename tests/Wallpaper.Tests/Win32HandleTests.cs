using System;
using Windows.Win32.System.DataExchange;
using Xunit;

namespace Wallpaper.Tests
{
    // The Win32 wrappers (003) need user32.dll to call anything; their handle types are plain values
    // and run anywhere.
    public class Win32HandleTests
    {
        [Fact]
        public void DdeHandlesAreEqualByValueAndZeroIsNull()
        {
            var conv = new HCONV((IntPtr)7);
            Assert.True(conv == (HCONV)(IntPtr)7);
            Assert.True(conv.Equals((object)new HCONV((IntPtr)7)));
            Assert.True(conv != HCONV.Null);
            Assert.False(conv.IsNull);
            Assert.True(default(HCONV) == HCONV.Null);

            // The same raw value in another handle type is a different handle.
            Assert.False(new HSZ((IntPtr)7).Equals((object)conv));
        }
    }
}
