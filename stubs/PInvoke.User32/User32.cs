// Stand-in for PInvoke.User32: SendMessage, the real user32 call, and the window message 004 sends.
using System;
using System.Runtime.InteropServices;

namespace PInvoke
{
    public static class User32
    {
        public enum WindowMessage
        {
            WM_CLOSE = 0x0010
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessage(IntPtr hWnd, WindowMessage wMsg, IntPtr wParam, IntPtr lParam);
    }
}
