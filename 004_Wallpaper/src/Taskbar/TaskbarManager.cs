using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Media;
using Wallpaper.Enums;
using Wallpaper.Taskbar.Win10Taskbar;

namespace Wallpaper.Taskbar
{
    /// <summary>
    /// Taskbar colour, translucency and centred buttons. The colour is an accent policy set on
    /// every taskbar window (SetWindowCompositionAttribute). Explorer puts its own accent back when
    /// its windows or the start menu change, so the accent is set again on StartMenuHook's events
    /// until Reset or Stop. Centring is TaskbarCenteringService.
    /// </summary>
    public class TaskbarManager
    {
        private const int WCA_ACCENT_POLICY = 19;
        private const int ACCENT_ENABLE_TRANSPARENTGRADIENT = 2;
        private const int ACCENT_ENABLE_ACRYLICBLURBEHIND = 4;
        /// <summary>
        /// Sent to the taskbars on Reset, so explorer sets its own accent again at once.
        /// </summary>
        private const int WM_DWMCOLORIZATIONCOLORCHANGED = 0x0320;

        [StructLayout(LayoutKind.Sequential)]
        private struct AccentPolicy
        {
            public int AccentState;
            public int AccentFlags;
            /// <summary>
            /// 0xAABBGGRR
            /// </summary>
            public uint GradientColor;
            public int AnimationId;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct WindowCompositionAttributeData
        {
            public int Attribute;
            public IntPtr Data;
            public int SizeOfData;
        }

        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern int SetWindowCompositionAttribute(IntPtr hwnd, ref WindowCompositionAttributeData data);

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        private static readonly Lazy<TaskbarManager> instance = new(() => new TaskbarManager());

        public static TaskbarManager Instance => instance.Value;

        /// <summary>
        /// The accent set on the taskbars; null while explorer's own is in place.
        /// </summary>
        private AccentPolicy? accent;

        private TaskbarCenteringService centeringService;
        private bool isHooked;

        private TaskbarManager() { }

        /// <summary>
        /// Tints every taskbar with the colour ("#RRGGBB", "#AARRGGBB" or a colour name; its own
        /// alpha is dropped) at the opacity, 0 to 100. Acrylic blurs behind the tint, any other
        /// style is a plain translucent tint.
        /// </summary>
        public void SetLucency(string color, double opacity, CheckTaskBarStyle style = CheckTaskBarStyle.Transparent)
        {
            Color c = (Color)ColorConverter.ConvertFromString(color);
            uint alpha = (uint)(Math.Clamp(opacity, 0, 100) * 255 / 100);
            accent = new AccentPolicy
            {
                AccentState = style == CheckTaskBarStyle.Acrylic ? ACCENT_ENABLE_ACRYLICBLURBEHIND : ACCENT_ENABLE_TRANSPARENTGRADIENT,
                AccentFlags = 2,
                GradientColor = (alpha << 24) | ((uint)c.B << 16) | ((uint)c.G << 8) | c.R
            };

            if (!isHooked)
            {
                // The hooks call back on this thread, which must pump messages (the UI thread).
                StartMenuHook.Instance.OnExplorerChanged += ApplyAccent;
                StartMenuHook.Instance.OnShellMenuChanged += OnShellMenuChanged;
                StartMenuHook.Instance.StartMenuShown();
                isHooked = true;
            }
            ApplyAccent();
        }

        /// <summary>
        /// Gives the taskbars back to explorer's own accent.
        /// </summary>
        public void Reset()
        {
            if (accent == null) return;
            accent = null;
            foreach (IntPtr trayWnd in FindTaskbars())
                SendMessage(trayWnd, WM_DWMCOLORIZATIONCOLORCHANGED, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Centres the taskbar buttons until AlignLeft or Stop.
        /// </summary>
        public void AlignCenter()
        {
            centeringService ??= new TaskbarCenteringService();
            centeringService.Start();
        }

        /// <summary>
        /// Ends the centring and puts the buttons back at the start of the taskbar.
        /// </summary>
        public void AlignLeft()
        {
            centeringService?.Dispose();
            centeringService = null;
        }

        /// <summary>
        /// Undoes all of it: centring, hooks and the accent.
        /// </summary>
        public void Stop()
        {
            AlignLeft();
            if (isHooked)
            {
                StartMenuHook.Instance.OnExplorerChanged -= ApplyAccent;
                StartMenuHook.Instance.OnShellMenuChanged -= OnShellMenuChanged;
                StartMenuHook.Instance.Dispose();
                isHooked = false;
            }
            Reset();
        }

        private void OnShellMenuChanged(SceneMode mode, bool isShow, string showName)
        {
            ApplyAccent();
        }

        private void ApplyAccent()
        {
            if (accent == null) return;
            AccentPolicy policy = accent.Value;
            int size = Marshal.SizeOf<AccentPolicy>();
            IntPtr policyPtr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(policy, policyPtr, false);
                var data = new WindowCompositionAttributeData { Attribute = WCA_ACCENT_POLICY, Data = policyPtr, SizeOfData = size };
                foreach (IntPtr trayWnd in FindTaskbars())
                    SetWindowCompositionAttribute(trayWnd, ref data);
            }
            finally
            {
                Marshal.FreeHGlobal(policyPtr);
            }
        }

        /// <summary>
        /// The primary (Shell_TrayWnd) and secondary (Shell_SecondaryTrayWnd) taskbars.
        /// </summary>
        private static List<IntPtr> FindTaskbars()
        {
            var trayWnds = new List<IntPtr>();
            EnumWindows((hwnd, lParam) =>
            {
                var sb = new StringBuilder(256);
                GetClassName(hwnd, sb, sb.Capacity);
                string cls = sb.ToString();
                if (cls == "Shell_TrayWnd" || cls == "Shell_SecondaryTrayWnd") trayWnds.Add(hwnd);
                return true;
            }, IntPtr.Zero);
            return trayWnds;
        }
    }
}
