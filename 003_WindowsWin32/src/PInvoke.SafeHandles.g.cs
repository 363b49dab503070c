using Windows.Win32;

namespace Windows.Win32
{
    public static partial class PInvoke
    {
        public static unsafe global::Windows.Win32.FreeLibrarySafeHandle LoadLibrary(string lpLibFileName)
        {
            fixed (char* lpLibFileName_local = lpLibFileName)
            {
                global::Windows.Win32.Foundation.HMODULE __result = LoadLibrary((global::Windows.Win32.Foundation.PCWSTR)lpLibFileName_local);
                return new global::Windows.Win32.FreeLibrarySafeHandle((nint)__result, true);
            }
        }

        public static global::Windows.Win32.Foundation.BOOL UserHandleGrantAccess(global::System.Runtime.InteropServices.SafeHandle hUserHandle, global::System.Runtime.InteropServices.SafeHandle hJob, global::Windows.Win32.Foundation.BOOL bGrant)
        {
            bool hUserHandleAddRef = false;
            bool hJobAddRef = false;
            try
            {
                global::Windows.Win32.Foundation.HANDLE __hUserHandle;
                if (hUserHandle is object)
                {
                    hUserHandle.DangerousAddRef(ref hUserHandleAddRef);
                    __hUserHandle = (global::Windows.Win32.Foundation.HANDLE)hUserHandle.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hUserHandle));
                }

                global::Windows.Win32.Foundation.HANDLE __hJob;
                if (hJob is object)
                {
                    hJob.DangerousAddRef(ref hJobAddRef);
                    __hJob = (global::Windows.Win32.Foundation.HANDLE)hJob.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hJob));
                }

                global::Windows.Win32.Foundation.BOOL __result = UserHandleGrantAccess(__hUserHandle, __hJob, bGrant);
                return __result;
            }
            finally
            {
                if (hUserHandleAddRef)
                {
                    hUserHandle.DangerousRelease();
                }

                if (hJobAddRef)
                {
                    hJob.DangerousRelease();
                }
            }
        }

        public static unsafe global::Windows.Win32.UnregisterPowerSettingNotificationSafeHandle RegisterPowerSettingNotification(global::System.Runtime.InteropServices.SafeHandle hRecipient, in global::System.Guid PowerSettingGuid, global::Windows.Win32.UI.WindowsAndMessaging.REGISTER_NOTIFICATION_FLAGS Flags)
        {
            bool hRecipientAddRef = false;
            try
            {
                fixed (global::System.Guid* PowerSettingGuid_local = &PowerSettingGuid)
                {
                    global::Windows.Win32.Foundation.HANDLE __hRecipient;
                    if (hRecipient is object)
                    {
                        hRecipient.DangerousAddRef(ref hRecipientAddRef);
                        __hRecipient = (global::Windows.Win32.Foundation.HANDLE)hRecipient.DangerousGetHandle();
                    }
                    else
                    {
                        throw new global::System.ArgumentNullException(nameof(hRecipient));
                    }

                    global::Windows.Win32.System.Power.HPOWERNOTIFY __result = RegisterPowerSettingNotification(__hRecipient, PowerSettingGuid_local, Flags);
                    return new global::Windows.Win32.UnregisterPowerSettingNotificationSafeHandle((nint)__result, true);
                }
            }
            finally
            {
                if (hRecipientAddRef)
                {
                    hRecipient.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.UnregisterPowerSettingNotificationSafeHandle RegisterSuspendResumeNotification(global::System.Runtime.InteropServices.SafeHandle hRecipient, global::Windows.Win32.UI.WindowsAndMessaging.REGISTER_NOTIFICATION_FLAGS Flags)
        {
            bool hRecipientAddRef = false;
            try
            {
                global::Windows.Win32.Foundation.HANDLE __hRecipient;
                if (hRecipient is object)
                {
                    hRecipient.DangerousAddRef(ref hRecipientAddRef);
                    __hRecipient = (global::Windows.Win32.Foundation.HANDLE)hRecipient.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hRecipient));
                }

                global::Windows.Win32.System.Power.HPOWERNOTIFY __result = RegisterSuspendResumeNotification(__hRecipient, Flags);
                return new global::Windows.Win32.UnregisterPowerSettingNotificationSafeHandle((nint)__result, true);
            }
            finally
            {
                if (hRecipientAddRef)
                {
                    hRecipient.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.Foundation.BOOL UnregisterSuspendResumeNotification(global::System.Runtime.InteropServices.SafeHandle Handle)
        {
            bool HandleAddRef = false;
            try
            {
                global::Windows.Win32.System.Power.HPOWERNOTIFY __Handle;
                if (Handle is object)
                {
                    Handle.DangerousAddRef(ref HandleAddRef);
                    __Handle = (global::Windows.Win32.System.Power.HPOWERNOTIFY)Handle.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(Handle));
                }

                global::Windows.Win32.Foundation.BOOL __result = UnregisterSuspendResumeNotification(__Handle);
                return __result;
            }
            finally
            {
                if (HandleAddRef)
                {
                    Handle.DangerousRelease();
                }
            }
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL DdeSetQualityOfService(global::Windows.Win32.Foundation.HWND hwndClient, in global::Windows.Win32.Security.SECURITY_QUALITY_OF_SERVICE pqosNew, ref global::Windows.Win32.Security.SECURITY_QUALITY_OF_SERVICE pqosPrev)
        {
            fixed (global::Windows.Win32.Security.SECURITY_QUALITY_OF_SERVICE* pqosPrev_local = &pqosPrev)
            fixed (global::Windows.Win32.Security.SECURITY_QUALITY_OF_SERVICE* pqosNew_local = &pqosNew)
            {
                global::Windows.Win32.Foundation.BOOL __result = DdeSetQualityOfService(hwndClient, pqosNew_local, pqosPrev_local);
                return __result;
            }
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL UnpackDDElParam(uint msg, global::Windows.Win32.Foundation.LPARAM lParam, out nuint puiLo, out nuint puiHi)
        {
            fixed (nuint* puiHi_local = &puiHi)
            fixed (nuint* puiLo_local = &puiLo)
            {
                global::Windows.Win32.Foundation.BOOL __result = UnpackDDElParam(msg, lParam, puiLo_local, puiHi_local);
                return __result;
            }
        }

        public static unsafe uint DdeInitialize(ref uint pidInst, global::Windows.Win32.System.DataExchange.PFNCALLBACK pfnCallback, global::Windows.Win32.System.DataExchange.DDE_INITIALIZE_COMMAND afCmd)
        {
            fixed (uint* pidInst_local = &pidInst)
            {
                uint __result = DdeInitialize(pidInst_local, pfnCallback, afCmd, 0u);
                return __result;
            }
        }

        public static global::Windows.Win32.DdeDisconnectSafeHandle DdeQueryNextServer(global::System.Runtime.InteropServices.SafeHandle hConvList, global::System.Runtime.InteropServices.SafeHandle hConvPrev)
        {
            bool hConvListAddRef = false;
            bool hConvPrevAddRef = false;
            try
            {
                global::Windows.Win32.System.DataExchange.HCONVLIST __hConvList;
                if (hConvList is object)
                {
                    hConvList.DangerousAddRef(ref hConvListAddRef);
                    __hConvList = (global::Windows.Win32.System.DataExchange.HCONVLIST)hConvList.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hConvList));
                }

                global::Windows.Win32.System.DataExchange.HCONV __hConvPrev;
                if (hConvPrev is object)
                {
                    hConvPrev.DangerousAddRef(ref hConvPrevAddRef);
                    __hConvPrev = (global::Windows.Win32.System.DataExchange.HCONV)hConvPrev.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hConvPrev));
                }

                global::Windows.Win32.System.DataExchange.HCONV __result = DdeQueryNextServer(__hConvList, __hConvPrev);
                return new global::Windows.Win32.DdeDisconnectSafeHandle((nint)__result, true);
            }
            finally
            {
                if (hConvListAddRef)
                {
                    hConvList.DangerousRelease();
                }

                if (hConvPrevAddRef)
                {
                    hConvPrev.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.DdeDisconnectSafeHandle DdeReconnect(global::System.Runtime.InteropServices.SafeHandle hConv)
        {
            bool hConvAddRef = false;
            try
            {
                global::Windows.Win32.System.DataExchange.HCONV __hConv;
                if (hConv is object)
                {
                    hConv.DangerousAddRef(ref hConvAddRef);
                    __hConv = (global::Windows.Win32.System.DataExchange.HCONV)hConv.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hConv));
                }

                global::Windows.Win32.System.DataExchange.HCONV __result = DdeReconnect(__hConv);
                return new global::Windows.Win32.DdeDisconnectSafeHandle((nint)__result, true);
            }
            finally
            {
                if (hConvAddRef)
                {
                    hConv.DangerousRelease();
                }
            }
        }

        public static unsafe uint DdeQueryConvInfo(global::System.Runtime.InteropServices.SafeHandle hConv, uint idTransaction, ref global::Windows.Win32.System.DataExchange.CONVINFO pConvInfo)
        {
            bool hConvAddRef = false;
            try
            {
                fixed (global::Windows.Win32.System.DataExchange.CONVINFO* pConvInfo_local = &pConvInfo)
                {
                    global::Windows.Win32.System.DataExchange.HCONV __hConv;
                    if (hConv is object)
                    {
                        hConv.DangerousAddRef(ref hConvAddRef);
                        __hConv = (global::Windows.Win32.System.DataExchange.HCONV)hConv.DangerousGetHandle();
                    }
                    else
                    {
                        throw new global::System.ArgumentNullException(nameof(hConv));
                    }

                    uint __result = DdeQueryConvInfo(__hConv, idTransaction, pConvInfo_local);
                    return __result;
                }
            }
            finally
            {
                if (hConvAddRef)
                {
                    hConv.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.Foundation.BOOL DdeSetUserHandle(global::System.Runtime.InteropServices.SafeHandle hConv, uint id, nuint hUser)
        {
            bool hConvAddRef = false;
            try
            {
                global::Windows.Win32.System.DataExchange.HCONV __hConv;
                if (hConv is object)
                {
                    hConv.DangerousAddRef(ref hConvAddRef);
                    __hConv = (global::Windows.Win32.System.DataExchange.HCONV)hConv.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hConv));
                }

                global::Windows.Win32.Foundation.BOOL __result = DdeSetUserHandle(__hConv, id, hUser);
                return __result;
            }
            finally
            {
                if (hConvAddRef)
                {
                    hConv.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.Foundation.BOOL DdeAbandonTransaction(uint idInst, global::System.Runtime.InteropServices.SafeHandle hConv, uint idTransaction)
        {
            bool hConvAddRef = false;
            try
            {
                global::Windows.Win32.System.DataExchange.HCONV __hConv;
                if (hConv is object)
                {
                    hConv.DangerousAddRef(ref hConvAddRef);
                    __hConv = (global::Windows.Win32.System.DataExchange.HCONV)hConv.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hConv));
                }

                global::Windows.Win32.Foundation.BOOL __result = DdeAbandonTransaction(idInst, __hConv, idTransaction);
                return __result;
            }
            finally
            {
                if (hConvAddRef)
                {
                    hConv.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.Foundation.BOOL DdeEnableCallback(uint idInst, global::System.Runtime.InteropServices.SafeHandle hConv, global::Windows.Win32.System.DataExchange.DDE_ENABLE_CALLBACK_CMD wCmd)
        {
            bool hConvAddRef = false;
            try
            {
                global::Windows.Win32.System.DataExchange.HCONV __hConv;
                if (hConv is object)
                {
                    hConv.DangerousAddRef(ref hConvAddRef);
                    __hConv = (global::Windows.Win32.System.DataExchange.HCONV)hConv.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hConv));
                }

                global::Windows.Win32.Foundation.BOOL __result = DdeEnableCallback(idInst, __hConv, wCmd);
                return __result;
            }
            finally
            {
                if (hConvAddRef)
                {
                    hConv.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.Foundation.BOOL DdeImpersonateClient(global::System.Runtime.InteropServices.SafeHandle hConv)
        {
            bool hConvAddRef = false;
            try
            {
                global::Windows.Win32.System.DataExchange.HCONV __hConv;
                if (hConv is object)
                {
                    hConv.DangerousAddRef(ref hConvAddRef);
                    __hConv = (global::Windows.Win32.System.DataExchange.HCONV)hConv.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hConv));
                }

                global::Windows.Win32.Foundation.BOOL __result = DdeImpersonateClient(__hConv);
                return __result;
            }
            finally
            {
                if (hConvAddRef)
                {
                    hConv.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.DdeFreeDataHandleSafeHandle DdeNameService_SafeHandle(uint idInst, global::Windows.Win32.System.DataExchange.HSZ hsz1, global::Windows.Win32.System.DataExchange.HSZ hsz2, global::Windows.Win32.System.DataExchange.DDE_NAME_SERVICE_CMD afCmd)
        {
            global::Windows.Win32.System.DataExchange.HDDEDATA __result = DdeNameService(idInst, hsz1, hsz2, afCmd);
            return new global::Windows.Win32.DdeFreeDataHandleSafeHandle((nint)__result, true);
        }

        public static unsafe global::Windows.Win32.DdeFreeDataHandleSafeHandle DdeCreateDataHandle_SafeHandle(uint idInst, byte* pSrc, uint cb, uint cbOff, global::Windows.Win32.System.DataExchange.HSZ hszItem, uint wFmt, uint afCmd)
        {
            global::Windows.Win32.System.DataExchange.HDDEDATA __result = DdeCreateDataHandle(idInst, pSrc, cb, cbOff, hszItem, wFmt, afCmd);
            return new global::Windows.Win32.DdeFreeDataHandleSafeHandle((nint)__result, true);
        }

        public static unsafe global::Windows.Win32.DdeFreeDataHandleSafeHandle DdeAddData(global::System.Runtime.InteropServices.SafeHandle hData, byte* pSrc, uint cb, uint cbOff)
        {
            bool hDataAddRef = false;
            try
            {
                global::Windows.Win32.System.DataExchange.HDDEDATA __hData;
                if (hData is object)
                {
                    hData.DangerousAddRef(ref hDataAddRef);
                    __hData = (global::Windows.Win32.System.DataExchange.HDDEDATA)hData.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hData));
                }

                global::Windows.Win32.System.DataExchange.HDDEDATA __result = DdeAddData(__hData, pSrc, cb, cbOff);
                return new global::Windows.Win32.DdeFreeDataHandleSafeHandle((nint)__result, true);
            }
            finally
            {
                if (hDataAddRef)
                {
                    hData.DangerousRelease();
                }
            }
        }

        public static unsafe uint DdeGetData(global::System.Runtime.InteropServices.SafeHandle hData, byte* pDst, uint cbMax, uint cbOff)
        {
            bool hDataAddRef = false;
            try
            {
                global::Windows.Win32.System.DataExchange.HDDEDATA __hData;
                if (hData is object)
                {
                    hData.DangerousAddRef(ref hDataAddRef);
                    __hData = (global::Windows.Win32.System.DataExchange.HDDEDATA)hData.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hData));
                }

                uint __result = DdeGetData(__hData, pDst, cbMax, cbOff);
                return __result;
            }
            finally
            {
                if (hDataAddRef)
                {
                    hData.DangerousRelease();
                }
            }
        }

        public static unsafe byte* DdeAccessData(global::System.Runtime.InteropServices.SafeHandle hData, uint* pcbDataSize)
        {
            bool hDataAddRef = false;
            try
            {
                global::Windows.Win32.System.DataExchange.HDDEDATA __hData;
                if (hData is object)
                {
                    hData.DangerousAddRef(ref hDataAddRef);
                    __hData = (global::Windows.Win32.System.DataExchange.HDDEDATA)hData.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hData));
                }

                byte* __result = DdeAccessData(__hData, pcbDataSize);
                return __result;
            }
            finally
            {
                if (hDataAddRef)
                {
                    hData.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.Foundation.BOOL DdeUnaccessData(global::System.Runtime.InteropServices.SafeHandle hData)
        {
            bool hDataAddRef = false;
            try
            {
                global::Windows.Win32.System.DataExchange.HDDEDATA __hData;
                if (hData is object)
                {
                    hData.DangerousAddRef(ref hDataAddRef);
                    __hData = (global::Windows.Win32.System.DataExchange.HDDEDATA)hData.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hData));
                }

                global::Windows.Win32.Foundation.BOOL __result = DdeUnaccessData(__hData);
                return __result;
            }
            finally
            {
                if (hDataAddRef)
                {
                    hData.DangerousRelease();
                }
            }
        }

        public static unsafe global::Windows.Win32.System.DataExchange.HSZ DdeCreateStringHandle(uint idInst, string psz, int iCodePage)
        {
            fixed (char* psz_local = psz)
            {
                global::Windows.Win32.System.DataExchange.HSZ __result = DdeCreateStringHandle(idInst, (global::Windows.Win32.Foundation.PCWSTR)psz_local, iCodePage);
                return __result;
            }
        }

        public static Microsoft.Win32.SafeHandles.SafeFileHandle SetClipboardData(uint uFormat, global::System.Runtime.InteropServices.SafeHandle hMem)
        {
            bool hMemAddRef = false;
            try
            {
                global::Windows.Win32.Foundation.HANDLE __hMem;
                if (hMem is object)
                {
                    hMem.DangerousAddRef(ref hMemAddRef);
                    __hMem = (global::Windows.Win32.Foundation.HANDLE)hMem.DangerousGetHandle();
                }
                else
                {
                    __hMem = (global::Windows.Win32.Foundation.HANDLE)new global::System.IntPtr(0);
                }

                global::Windows.Win32.Foundation.HANDLE __result = SetClipboardData(uFormat, __hMem);
                return new global::Microsoft.Win32.SafeHandles.SafeFileHandle((nint)__result, true);
            }
            finally
            {
                if (hMemAddRef)
                {
                    hMem.DangerousRelease();
                }
            }
        }

        public static Microsoft.Win32.SafeHandles.SafeFileHandle GetClipboardData_SafeHandle(uint uFormat)
        {
            global::Windows.Win32.Foundation.HANDLE __result = GetClipboardData(uFormat);
            return new global::Microsoft.Win32.SafeHandles.SafeFileHandle((nint)__result, false);
        }

        public static unsafe uint RegisterClipboardFormat(string lpszFormat)
        {
            fixed (char* lpszFormat_local = lpszFormat)
            {
                uint __result = RegisterClipboardFormat((global::Windows.Win32.Foundation.PCWSTR)lpszFormat_local);
                return __result;
            }
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL GetUpdatedClipboardFormats(uint* lpuiFormats, uint cFormats, out uint pcFormatsOut)
        {
            fixed (uint* pcFormatsOut_local = &pcFormatsOut)
            {
                global::Windows.Win32.Foundation.BOOL __result = GetUpdatedClipboardFormats(lpuiFormats, cFormats, pcFormatsOut_local);
                return __result;
            }
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL ShutdownBlockReasonCreate(global::Windows.Win32.Foundation.HWND hWnd, string pwszReason)
        {
            fixed (char* pwszReason_local = pwszReason)
            {
                global::Windows.Win32.Foundation.BOOL __result = ShutdownBlockReasonCreate(hWnd, (global::Windows.Win32.Foundation.PCWSTR)pwszReason_local);
                return __result;
            }
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL ShutdownBlockReasonQuery(global::Windows.Win32.Foundation.HWND hWnd, global::Windows.Win32.Foundation.PWSTR pwszBuff, ref uint pcchBuff)
        {
            fixed (uint* pcchBuff_local = &pcchBuff)
            {
                global::Windows.Win32.Foundation.BOOL __result = ShutdownBlockReasonQuery(hWnd, pwszBuff, pcchBuff_local);
                return __result;
            }
        }

        public static unsafe global::Windows.Win32.CloseDesktopSafeHandle OpenDesktop(string lpszDesktop, global::Windows.Win32.System.StationsAndDesktops.DESKTOP_CONTROL_FLAGS dwFlags, global::Windows.Win32.Foundation.BOOL fInherit, uint dwDesiredAccess)
        {
            fixed (char* lpszDesktop_local = lpszDesktop)
            {
                global::Windows.Win32.System.StationsAndDesktops.HDESK __result = OpenDesktop((global::Windows.Win32.Foundation.PCWSTR)lpszDesktop_local, dwFlags, fInherit, dwDesiredAccess);
                return new global::Windows.Win32.CloseDesktopSafeHandle((nint)__result, true);
            }
        }

        public static global::Windows.Win32.CloseDesktopSafeHandle OpenInputDesktop_SafeHandle(global::Windows.Win32.System.StationsAndDesktops.DESKTOP_CONTROL_FLAGS dwFlags, global::Windows.Win32.Foundation.BOOL fInherit, global::Windows.Win32.System.StationsAndDesktops.DESKTOP_ACCESS_FLAGS dwDesiredAccess)
        {
            global::Windows.Win32.System.StationsAndDesktops.HDESK __result = OpenInputDesktop(dwFlags, fInherit, dwDesiredAccess);
            return new global::Windows.Win32.CloseDesktopSafeHandle((nint)__result, true);
        }

        public static global::Windows.Win32.Foundation.BOOL EnumDesktops(global::System.Runtime.InteropServices.SafeHandle hwinsta, global::Windows.Win32.System.StationsAndDesktops.DESKTOPENUMPROCW lpEnumFunc, global::Windows.Win32.Foundation.LPARAM lParam)
        {
            bool hwinstaAddRef = false;
            try
            {
                global::Windows.Win32.System.StationsAndDesktops.HWINSTA __hwinsta;
                if (hwinsta is object)
                {
                    hwinsta.DangerousAddRef(ref hwinstaAddRef);
                    __hwinsta = (global::Windows.Win32.System.StationsAndDesktops.HWINSTA)hwinsta.DangerousGetHandle();
                }
                else
                {
                    __hwinsta = (global::Windows.Win32.System.StationsAndDesktops.HWINSTA)new global::System.IntPtr(0);
                }

                global::Windows.Win32.Foundation.BOOL __result = EnumDesktops(__hwinsta, lpEnumFunc, lParam);
                return __result;
            }
            finally
            {
                if (hwinstaAddRef)
                {
                    hwinsta.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.Foundation.BOOL EnumDesktopWindows(global::System.Runtime.InteropServices.SafeHandle hDesktop, global::Windows.Win32.UI.WindowsAndMessaging.WNDENUMPROC lpfn, global::Windows.Win32.Foundation.LPARAM lParam)
        {
            bool hDesktopAddRef = false;
            try
            {
                global::Windows.Win32.System.StationsAndDesktops.HDESK __hDesktop;
                if (hDesktop is object)
                {
                    hDesktop.DangerousAddRef(ref hDesktopAddRef);
                    __hDesktop = (global::Windows.Win32.System.StationsAndDesktops.HDESK)hDesktop.DangerousGetHandle();
                }
                else
                {
                    __hDesktop = (global::Windows.Win32.System.StationsAndDesktops.HDESK)new global::System.IntPtr(0);
                }

                global::Windows.Win32.Foundation.BOOL __result = EnumDesktopWindows(__hDesktop, lpfn, lParam);
                return __result;
            }
            finally
            {
                if (hDesktopAddRef)
                {
                    hDesktop.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.Foundation.BOOL SwitchDesktop(global::System.Runtime.InteropServices.SafeHandle hDesktop)
        {
            bool hDesktopAddRef = false;
            try
            {
                global::Windows.Win32.System.StationsAndDesktops.HDESK __hDesktop;
                if (hDesktop is object)
                {
                    hDesktop.DangerousAddRef(ref hDesktopAddRef);
                    __hDesktop = (global::Windows.Win32.System.StationsAndDesktops.HDESK)hDesktop.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hDesktop));
                }

                global::Windows.Win32.Foundation.BOOL __result = SwitchDesktop(__hDesktop);
                return __result;
            }
            finally
            {
                if (hDesktopAddRef)
                {
                    hDesktop.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.Foundation.BOOL SetThreadDesktop(global::System.Runtime.InteropServices.SafeHandle hDesktop)
        {
            bool hDesktopAddRef = false;
            try
            {
                global::Windows.Win32.System.StationsAndDesktops.HDESK __hDesktop;
                if (hDesktop is object)
                {
                    hDesktop.DangerousAddRef(ref hDesktopAddRef);
                    __hDesktop = (global::Windows.Win32.System.StationsAndDesktops.HDESK)hDesktop.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hDesktop));
                }

                global::Windows.Win32.Foundation.BOOL __result = SetThreadDesktop(__hDesktop);
                return __result;
            }
            finally
            {
                if (hDesktopAddRef)
                {
                    hDesktop.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.CloseDesktopSafeHandle GetThreadDesktop_SafeHandle(uint dwThreadId)
        {
            global::Windows.Win32.System.StationsAndDesktops.HDESK __result = GetThreadDesktop(dwThreadId);
            return new global::Windows.Win32.CloseDesktopSafeHandle((nint)__result, true);
        }

        public static unsafe global::Windows.Win32.CloseWindowStationSafeHandle OpenWindowStation(string lpszWinSta, global::Windows.Win32.Foundation.BOOL fInherit, uint dwDesiredAccess)
        {
            fixed (char* lpszWinSta_local = lpszWinSta)
            {
                global::Windows.Win32.System.StationsAndDesktops.HWINSTA __result = OpenWindowStation((global::Windows.Win32.Foundation.PCWSTR)lpszWinSta_local, fInherit, dwDesiredAccess);
                return new global::Windows.Win32.CloseWindowStationSafeHandle((nint)__result, true);
            }
        }

        public static global::Windows.Win32.Foundation.BOOL SetProcessWindowStation(global::System.Runtime.InteropServices.SafeHandle hWinSta)
        {
            bool hWinStaAddRef = false;
            try
            {
                global::Windows.Win32.System.StationsAndDesktops.HWINSTA __hWinSta;
                if (hWinSta is object)
                {
                    hWinSta.DangerousAddRef(ref hWinStaAddRef);
                    __hWinSta = (global::Windows.Win32.System.StationsAndDesktops.HWINSTA)hWinSta.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hWinSta));
                }

                global::Windows.Win32.Foundation.BOOL __result = SetProcessWindowStation(__hWinSta);
                return __result;
            }
            finally
            {
                if (hWinStaAddRef)
                {
                    hWinSta.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.CloseWindowStationSafeHandle GetProcessWindowStation_SafeHandle()
        {
            global::Windows.Win32.System.StationsAndDesktops.HWINSTA __result = GetProcessWindowStation();
            return new global::Windows.Win32.CloseWindowStationSafeHandle((nint)__result, true);
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL GetUserObjectInformation(global::System.Runtime.InteropServices.SafeHandle hObj, global::Windows.Win32.System.StationsAndDesktops.USER_OBJECT_INFORMATION_INDEX nIndex, void* pvInfo, uint nLength, uint* lpnLengthNeeded)
        {
            bool hObjAddRef = false;
            try
            {
                global::Windows.Win32.Foundation.HANDLE __hObj;
                if (hObj is object)
                {
                    hObj.DangerousAddRef(ref hObjAddRef);
                    __hObj = (global::Windows.Win32.Foundation.HANDLE)hObj.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hObj));
                }

                global::Windows.Win32.Foundation.BOOL __result = GetUserObjectInformation(__hObj, nIndex, pvInfo, nLength, lpnLengthNeeded);
                return __result;
            }
            finally
            {
                if (hObjAddRef)
                {
                    hObj.DangerousRelease();
                }
            }
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL SetUserObjectInformation(global::System.Runtime.InteropServices.SafeHandle hObj, int nIndex, void* pvInfo, uint nLength)
        {
            bool hObjAddRef = false;
            try
            {
                global::Windows.Win32.Foundation.HANDLE __hObj;
                if (hObj is object)
                {
                    hObj.DangerousAddRef(ref hObjAddRef);
                    __hObj = (global::Windows.Win32.Foundation.HANDLE)hObj.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hObj));
                }

                global::Windows.Win32.Foundation.BOOL __result = SetUserObjectInformation(__hObj, nIndex, pvInfo, nLength);
                return __result;
            }
            finally
            {
                if (hObjAddRef)
                {
                    hObj.DangerousRelease();
                }
            }
        }

        public static uint WaitForInputIdle(global::System.Runtime.InteropServices.SafeHandle hProcess, uint dwMilliseconds)
        {
            bool hProcessAddRef = false;
            try
            {
                global::Windows.Win32.Foundation.HANDLE __hProcess;
                if (hProcess is object)
                {
                    hProcess.DangerousAddRef(ref hProcessAddRef);
                    __hProcess = (global::Windows.Win32.Foundation.HANDLE)hProcess.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hProcess));
                }

                uint __result = WaitForInputIdle(__hProcess, dwMilliseconds);
                return __result;
            }
            finally
            {
                if (hProcessAddRef)
                {
                    hProcess.DangerousRelease();
                }
            }
        }

        public static uint GetGuiResources(global::System.Runtime.InteropServices.SafeHandle hProcess, global::Windows.Win32.System.Threading.GET_GUI_RESOURCES_FLAGS uiFlags)
        {
            bool hProcessAddRef = false;
            try
            {
                global::Windows.Win32.Foundation.HANDLE __hProcess;
                if (hProcess is object)
                {
                    hProcess.DangerousAddRef(ref hProcessAddRef);
                    __hProcess = (global::Windows.Win32.Foundation.HANDLE)hProcess.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hProcess));
                }

                uint __result = GetGuiResources(__hProcess, uiFlags);
                return __result;
            }
            finally
            {
                if (hProcessAddRef)
                {
                    hProcess.DangerousRelease();
                }
            }
        }

        public static global::Windows.Win32.Foundation.BOOL IsImmersiveProcess(global::System.Runtime.InteropServices.SafeHandle hProcess)
        {
            bool hProcessAddRef = false;
            try
            {
                global::Windows.Win32.Foundation.HANDLE __hProcess;
                if (hProcess is object)
                {
                    hProcess.DangerousAddRef(ref hProcessAddRef);
                    __hProcess = (global::Windows.Win32.Foundation.HANDLE)hProcess.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(hProcess));
                }

                global::Windows.Win32.Foundation.BOOL __result = IsImmersiveProcess(__hProcess);
                return __result;
            }
            finally
            {
                if (hProcessAddRef)
                {
                    hProcess.DangerousRelease();
                }
            }
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL IMPGetIMEA(global::Windows.Win32.Foundation.HWND param0, ref global::Windows.Win32.System.WindowsProgramming.IMEPROA param1)
        {
            fixed (global::Windows.Win32.System.WindowsProgramming.IMEPROA* param1_local = &param1)
            {
                global::Windows.Win32.Foundation.BOOL __result = IMPGetIMEA(param0, param1_local);
                return __result;
            }
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL IMPGetIMEW(global::Windows.Win32.Foundation.HWND param0, ref global::Windows.Win32.System.WindowsProgramming.IMEPROW param1)
        {
            fixed (global::Windows.Win32.System.WindowsProgramming.IMEPROW* param1_local = &param1)
            {
                global::Windows.Win32.Foundation.BOOL __result = IMPGetIMEW(param0, param1_local);
                return __result;
            }
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL IMPQueryIMEA(ref global::Windows.Win32.System.WindowsProgramming.IMEPROA param0)
        {
            fixed (global::Windows.Win32.System.WindowsProgramming.IMEPROA* param0_local = &param0)
            {
                global::Windows.Win32.Foundation.BOOL __result = IMPQueryIMEA(param0_local);
                return __result;
            }
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL IMPQueryIMEW(ref global::Windows.Win32.System.WindowsProgramming.IMEPROW param0)
        {
            fixed (global::Windows.Win32.System.WindowsProgramming.IMEPROW* param0_local = &param0)
            {
                global::Windows.Win32.Foundation.BOOL __result = IMPQueryIMEW(param0_local);
                return __result;
            }
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL IMPSetIMEA(global::Windows.Win32.Foundation.HWND param0, ref global::Windows.Win32.System.WindowsProgramming.IMEPROA param1)
        {
            fixed (global::Windows.Win32.System.WindowsProgramming.IMEPROA* param1_local = &param1)
            {
                global::Windows.Win32.Foundation.BOOL __result = IMPSetIMEA(param0, param1_local);
                return __result;
            }
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL IMPSetIMEW(global::Windows.Win32.Foundation.HWND param0, ref global::Windows.Win32.System.WindowsProgramming.IMEPROW param1)
        {
            fixed (global::Windows.Win32.System.WindowsProgramming.IMEPROW* param1_local = &param1)
            {
                global::Windows.Win32.Foundation.BOOL __result = IMPSetIMEW(param0, param1_local);
                return __result;
            }
        }

        public static global::Windows.Win32.DestroySyntheticPointerDeviceSafeHandle CreateSyntheticPointerDevice_SafeHandle(global::Windows.Win32.UI.WindowsAndMessaging.POINTER_INPUT_TYPE pointerType, uint maxCount, global::Windows.Win32.UI.Controls.POINTER_FEEDBACK_MODE mode)
        {
            global::Windows.Win32.UI.Controls.HSYNTHETICPOINTERDEVICE __result = CreateSyntheticPointerDevice(pointerType, maxCount, mode);
            return new global::Windows.Win32.DestroySyntheticPointerDeviceSafeHandle((nint)__result, true);
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL EvaluateProximityToRect(in global::Windows.Win32.Foundation.RECT controlBoundingBox, in global::Windows.Win32.UI.Controls.TOUCH_HIT_TESTING_INPUT pHitTestingInput, out global::Windows.Win32.UI.Controls.TOUCH_HIT_TESTING_PROXIMITY_EVALUATION pProximityEval)
        {
            fixed (global::Windows.Win32.UI.Controls.TOUCH_HIT_TESTING_PROXIMITY_EVALUATION* pProximityEval_local = &pProximityEval)
            fixed (global::Windows.Win32.UI.Controls.TOUCH_HIT_TESTING_INPUT* pHitTestingInput_local = &pHitTestingInput)
            fixed (global::Windows.Win32.Foundation.RECT* controlBoundingBox_local = &controlBoundingBox)
            {
                global::Windows.Win32.Foundation.BOOL __result = EvaluateProximityToRect(controlBoundingBox_local, pHitTestingInput_local, pProximityEval_local);
                return __result;
            }
        }

        public static unsafe global::Windows.Win32.Foundation.BOOL EvaluateProximityToPolygon(uint numVertices, global::System.Drawing.Point* controlPolygon, in global::Windows.Win32.UI.Controls.TOUCH_HIT_TESTING_INPUT pHitTestingInput, out global::Windows.Win32.UI.Controls.TOUCH_HIT_TESTING_PROXIMITY_EVALUATION pProximityEval)
        {
            fixed (global::Windows.Win32.UI.Controls.TOUCH_HIT_TESTING_PROXIMITY_EVALUATION* pProximityEval_local = &pProximityEval)
            fixed (global::Windows.Win32.UI.Controls.TOUCH_HIT_TESTING_INPUT* pHitTestingInput_local = &pHitTestingInput)
            {
                global::Windows.Win32.Foundation.BOOL __result = EvaluateProximityToPolygon(numVertices, controlPolygon, pHitTestingInput_local, pProximityEval_local);
                return __result;
            }
        }
    }
}
