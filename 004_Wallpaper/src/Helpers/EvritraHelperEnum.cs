/*
 * Binds the native LYSDK2.dll login library through P/Invoke and adds a two-value taskbar look
 * enum. LYSDK_LidInit is the one import that takes the login and logout callbacks. The other calls
 * open the login window, log out, close the library, or copy login status and the device ID into
 * buffers the caller allocates.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Wallpaper.Helpers
{
    public static class EvritraHelper
    {
        /// <summary>
        /// 登录回调
        /// </summary>
        /// <param name="loginInfo"></param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void LYSDK_LOGIN_CALLBACK(StringBuilder loginInfo);

        /// <summary>
        /// 退出回调
        /// </summary>
        /// <param name="errorCode"></param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void LYSDK_LOGOUT_CALLBACK(int errorCode);

        /// <summary>
        /// Keep both delegate instances referenced for as long as the library may call back,
        /// because the function pointer passed to native code does not stop them from being
        /// garbage-collected.
        /// </summary>
        [DllImport("LYSDK2.dll")]
        public static extern int LYSDK_LidInit(string appInfo, LYSDK_LOGIN_CALLBACK login_listener,
            LYSDK_LOGOUT_CALLBACK logout_listener);

        [DllImport("LYSDK2.dll")]
        public static extern int LYSDK_LidClose();

        /// <summary>
        /// Give loginInfo a Capacity of at least bufLen so the native write fits in the marshalled
        /// buffer; the same holds for cDeviceID in LYSDK_GetDeviceID.
        /// </summary>
        [DllImport("LYSDK2.dll")]
        public static extern int
            LYSDK_LidGetLoginStatus(StringBuilder loginInfo,
                int bufLen); //bufLen不小于2048,loginInfo字段为userid+"\n"+sid;需要先分配好空间


        [DllImport("LYSDK2.dll")]
        public static extern int LYSDK_LidLogin(
            IntPtr hwndParent = default); //父窗口的句柄,如果LYSDK_LidLogin的hwndParent 参数传入主窗口的句柄，会让弹出的LYSDK小窗口出现在指定窗口的前面，如果是传NULL，会出现在全局最顶层，这种情况遇到全屏程序的时候LYSDK小窗口会被全屏程序挡住，用户无法操作，API在使用的时候建议传入程序主窗口的句柄（有时候看到LYSDK小窗口出现后又自动收起，这是因为有的程序会主动去要焦点，主动会获取焦点的程序可能会压制掉联想小窗口的焦点，所以联想小窗口会被压制逼迫要收起，可以采用上述传入自身窗口句柄的方式解决）


        [DllImport("LYSDK2.dll")]
        public static extern int LYSDK_LidLogout();


        [DllImport("LYSDK2.dll")]
        public static extern int
            LYSDK_GetDeviceID(string appInfo, StringBuilder cDeviceID, int bufLen); //bufLen不小于256,需要先分配好空间
    }

    public enum TaskbarLook
    {
        Transparent = 0,
        Glass = 1
    }
}
