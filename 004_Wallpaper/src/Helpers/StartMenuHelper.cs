using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Wallpaper.Enums;
using Wallpaper.Taskbar;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// Taskbar and start-menu beautification settings. The Set* and Restore* calls only record
    /// values; ApplySetting carries them out: the taskbar colour through TaskbarManager, only when a
    /// taskbar value was set or restored since the last apply (so a start-menu apply leaves a tint
    /// from the taskbar settings panel in place); the start button image and the start-menu style
    /// written under HKCU\Software\TorlaVex\DynamicWallpaper and announced to the shell with
    /// WM_SETTINGCHANGE "TraySettings".
    /// </summary>
    public static class StartMenuHelper
    {
        private const string RegistryPath = "SOFTWARE\\TorlaVex\\DynamicWallpaper";
        private static readonly IntPtr HWND_BROADCAST = new IntPtr(0xffff);
        private const int WM_SETTINGCHANGE = 0x001A;
        private const int SMTO_ABORTIFHUNG = 0x0002;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessageTimeout(IntPtr hWnd, int msg, IntPtr wParam, string lParam, int fuFlags, int uTimeout, out IntPtr lpdwResult);

        private static string color;
        private static int transparent;
        private static int material;
        private static string startButton;
        private static string startMenuStyle;
        private static bool taskbarChanged;

        /// <summary>
        /// 任务栏颜色，null 为系统默认
        /// </summary>
        public static void SetColor(string value) { color = value; taskbarChanged = true; }

        /// <summary>
        /// 任务栏透明度 0-100
        /// </summary>
        public static void SetTransparent(int value) { transparent = value; taskbarChanged = true; }

        /// <summary>
        /// 任务栏材质，取 CheckTaskBarStyle 的值
        /// </summary>
        public static void SetMaterial(int value) { material = value; taskbarChanged = true; }

        /// <summary>
        /// 开始按钮图片
        /// </summary>
        public static void SetStartButton(string imagePath) => startButton = imagePath;

        /// <summary>
        /// 开始菜单风格（GUID）
        /// </summary>
        public static void SetStartMenuStyle(string guid) => startMenuStyle = guid;

        public static void RestoreTaskBar()
        {
            color = null;
            transparent = 0;
            material = 0;
            startButton = null;
            taskbarChanged = true;
        }

        public static void RestoreStartMenuStyle() => startMenuStyle = null;

        public static void ApplySetting()
        {
            if (taskbarChanged)
            {
                if (string.IsNullOrEmpty(color))
                    TaskbarManager.Instance.Reset();
                else
                    TaskbarManager.Instance.SetLucency(color, transparent, (CheckTaskBarStyle)material);
                taskbarChanged = false;
            }

            using (var key = Registry.CurrentUser.CreateSubKey(RegistryPath))
            {
                key.SetValue("StartButton", startButton ?? "");
                key.SetValue("StartMenuStyle", startMenuStyle ?? "");
            }
            SendMessageTimeout(HWND_BROADCAST, WM_SETTINGCHANGE, IntPtr.Zero, "TraySettings", SMTO_ABORTIFHUNG, 1000, out _);
        }
    }
}
