using System;
using Windows.Win32;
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
            Assert.Equal(new HCONV((IntPtr)7).GetHashCode(), conv.GetHashCode());
            Assert.True(conv != HCONV.Null);
            Assert.False(conv.IsNull);
            Assert.True(HCONV.Null.IsNull);
            Assert.True(default(HCONV) == HCONV.Null);

            // The same raw value in another handle type is a different handle.
            var sz = new HSZ((IntPtr)7);
            Assert.True(sz == (HSZ)(IntPtr)7);
            Assert.False(sz != new HSZ((IntPtr)7));
            Assert.False(sz.Equals((object)conv));
        }

        [Fact]
        public void SafeHandleIsInvalidForMinusOneAndZeroOnly()
        {
            // None of these reaches user32: an invalid or not-owned handle is never released.
            using var fresh = new UnhookWindowsHookExSafeHandle();
            using var zero = new UnhookWindowsHookExSafeHandle(IntPtr.Zero);
            using var minusOne = new UnhookWindowsHookExSafeHandle((IntPtr)(-1));
            using var borrowed = new UnhookWindowsHookExSafeHandle((IntPtr)0x1234, ownsHandle: false);

            Assert.True(fresh.IsInvalid);
            Assert.True(zero.IsInvalid);
            Assert.True(minusOne.IsInvalid);
            Assert.False(borrowed.IsInvalid);
        }
    }
}
