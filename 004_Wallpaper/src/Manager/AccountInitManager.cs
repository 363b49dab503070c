/*
 * Registers the account and payment providers for the current distribution channel, subscribes
 * app-wide login, payment and goods-window handlers, and starts analytics during startup.
 * SetAppConfig puts the account, data and payment managers into the IoC container, supplies the
 * app info and A/B-test settings, and attaches the handlers. InitDataSource then tries a cloud
 * login config and always runs RegisterAccountWay and RegisterPaymentWay afterwards, passing true
 * only when the cloud config did not register anything. After that it initializes analytics,
 * reports hardware, picks the goods window, prepares a registry key, applies first-run settings
 * and handles a right-click launch.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using Torlavex.AccountAndPayInit;
using Torlavex.AppBase;
using Torlavex.AppBase.Account;
using Torlavex.AppBase.Common;
using Torlavex.AppBase.Data;
using Torlavex.AppBase.Pay;
using Torlavex.Models.App;
using Wallpaper.Config;
using Wallpaper.DataSource.Model;
using Wallpaper.Helpers;
using Wallpaper.ViewModels.BuyVip;
using Wallpaper.Views.Dialog;
using Wallpaper.Views.Task360;
using Microsoft.Win32;
using Wallpaper.DataSource.Manager;
using Newtonsoft.Json;
using System.Net;
using System.Reflection;
using System.Collections.Generic;
using ABTestManager;
using System.Windows;
using Wallpaper.Models;
using Wallpaper.Infrastructure.Enum;
using System.Linq;

namespace Wallpaper.Manager
{
    /// <summary>
    /// Shared through the lazily created Instance. It derives from ViewModelBase so that AppVersion
    /// can raise property-change notifications to bound views.
    /// </summary>
    public class AccountInitManager : ViewModelBase
    {
        public AccountInitManager()
        {
        }

        /// <summary>
        /// Backing field for Instance; it stays null until the first read of Instance.
        /// </summary>
        private static AccountInitManager instance = null;
        /// <summary>
        /// Monitor used only by the Instance getter to serialize the first creation.
        /// </summary>
        private static readonly object lockObject = new object();

        private string _appVersion;

        /// <summary>
        /// Bindable version string. Nothing in this class assigns it.
        /// </summary>
        public string AppVersion
        {
            get => _appVersion;
            set
            {
                // Ordinal comparison means an unchanged value raises no PropertyChanged event. Two
                // nulls count as equal, so setting null over null is also silent.
                if (string.Equals(_appVersion, value, StringComparison.Ordinal))
                {
                    return;
                }

                _appVersion = value;
                RaisePropertyChanged("AppVersion");
            }
        }

        public static AccountInitManager Instance
        {
            get
            {
                // The first null check skips the lock on every read after creation. The second
                // check inside the lock stops two threads that both saw null from each creating an
                // instance.
                if (instance == null)
                {
                    lock (lockObject)
                    {
                        if (instance == null)
                        {
                            instance = new AccountInitManager();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Static A/B group holder. It is settable from anywhere and is not read in this class.
        /// </summary>
        public static ABGroup ABGroups { get; set; }

        /// <summary>
        /// 渠道角度 账户体系
        /// </summary>
        /// <param name="isRegisterWx"></param>
        public async Task RegisterAccountWay(bool isRegisterWx)
        {
            // In every channel case that makes a login attempt, the attempt comes last, after the
            // providers it may use are registered and selected. Branches that register the device
            // account use the cache-or-device auto-login. The others use
            // AccountManagerEx.TryAutoLoginAsync.
            switch (AppConfigManager.PackageChannel)
            {
                case PublishPlatform.Baidu:
                    {
                        // This channel registers the device account and the Wx official account
                        // with trial-code login enabled. It makes no auto-login attempt here.
                        TorlavexDeviceAccountEx.RegisterTorlavexDeviceAccount(AppManager.Current.Account);
                        WxOfficialAccountEx.RegisterWxOfficialAccount(AppManager.Current.Account, (options) =>
                        {
                            options.EnabledTrialCodeLogin = true;
                        });
                        WxOfficialAccountEx.UseWxOfficialAccount(AppManager.Current.Account);
                        break;
                    }
                case PublishPlatform.TencentVideo:
                    {
                        WxOfficialAccountEx.RegisterWxOfficialAccount(AppManager.Current.Account);
                        TorlavexDeviceAccountEx.RegisterTorlavexDeviceAccount(AppManager.Current.Account);
                        WxOfficialAccountEx.UseWxOfficialAccount(AppManager.Current.Account);
                        // Every EnableUsingTorlavexDeviceVipInfo call in this method passes false,
                        // whether the device account is registered alone or next to another
                        // account.
                        TorlavexDeviceAccountEx.EnableUsingTorlavexDeviceVipInfo(AppManager.Current.Account, false);
                        await TorlavexDeviceAccountEx.TryAutoLoginWithCacheOrTorlavexDeviceAsync(AppManager.Current.Account);
                        break;
                    }
                case PublishPlatform.Qh360:
                    {
                        // Only the exact variant string "b" selects the branch that adds the
                        // device account and the VIP trial. Any other variant takes the Wx-only
                        // path.
                        if (ABTestManager.ABTestAccountHelper.QihuIntermodalDeviceTest.Equals("b"))
                        {
                            WxOfficialAccountEx.RegisterWxOfficialAccount(AppManager.Current.Account);
                            TorlavexDeviceAccountEx.RegisterTorlavexDeviceAccount(AppManager.Current.Account);
                            WxOfficialAccountEx.UseWxOfficialAccount(AppManager.Current.Account);
                            TorlavexDeviceAccountEx.EnableUsingTorlavexDeviceVipInfo(AppManager.Current.Account, false);
                            TrialCodeAccountEx.EnabledVipTrial(AppManager.Current.Account);
                            await TorlavexDeviceAccountEx.TryAutoLoginWithCacheOrTorlavexDeviceAsync(AppManager.Current.Account);
                        }
                        else
                        { 
                            // Failures in this branch's registration or auto-login are caught
                            // here, so the method still completes. Exceptions from the other cases
                            // reach InitDataSource, whose outer catch then skips every remaining
                            // startup step.
                            try
                            {
                                WxOfficialAccountEx.RegisterWxOfficialAccount(AppManager.Current.Account);
                                WxOfficialAccountEx.UseWxOfficialAccount(AppManager.Current.Account);
                                TrialCodeAccountEx.EnabledVipTrial(AppManager.Current.Account);
                                await AccountManagerEx.TryAutoLoginAsync(AppManager.Current.Account);
                            }
                            catch (Exception ex)
                            {
                            }
                        }

                        break;
                    }
                case PublishPlatform.Qh360Store:
                    {
                        WxOfficialAccountEx.RegisterWxOfficialAccount(AppManager.Current.Account);
                        TorlavexDeviceAccountEx.RegisterTorlavexDeviceAccount(AppManager.Current.Account);
                        WxOfficialAccountEx.UseWxOfficialAccount(AppManager.Current.Account);
                        TorlavexDeviceAccountEx.EnableUsingTorlavexDeviceVipInfo(AppManager.Current.Account, false);
                        TrialCodeAccountEx.EnabledVipTrial(AppManager.Current.Account);
                        await TorlavexDeviceAccountEx.TryAutoLoginWithCacheOrTorlavexDeviceAsync(AppManager.Current.Account);
                        break;
                    }
                case PublishPlatform.Evritra:
                    {
                        // Same A/B split as above, driven by a separate test value. The "b"
                        // variant adds the device account to the WxAli-based account.
                        if (ABTestManager.ABTestAccountHelper.EvritraIntermodalDeviceTest.Equals("b"))
                        {
                            WxAliAccountEx.RegisterWxAccount(AppManager.Current.Account);
                            TorlavexDeviceAccountEx.RegisterTorlavexDeviceAccount(AppManager.Current.Account);
                            WxAliAccountEx.UseWxAccount(AppManager.Current.Account);
                            TorlavexDeviceAccountEx.EnableUsingTorlavexDeviceVipInfo(AppManager.Current.Account, false);
                            await TorlavexDeviceAccountEx.TryAutoLoginWithCacheOrTorlavexDeviceAsync(AppManager.Current.Account);
                        }
                        else
                        {
                            WxAliAccountEx.RegisterWxAccount(AppManager.Current.Account);
                            WxAliAccountEx.UseWxAccount(AppManager.Current.Account);
                            await AccountManagerEx.TryAutoLoginAsync(AppManager.Current.Account);
                        }

                        break;
                    }
                case PublishPlatform.HaoSsz:
                    {
                        // The QR-code login config carries the app's Wechat app id. Without the
                        // option, the default registration would be used.
                        WxOfficialAccountEx.RegisterWxOfficialAccount(AppManager.Current.Account, config =>
                        {
                            config.Config = new WxOfficialQrcodeLoginConfig { AppId = AppConfigManager.WechatAppId };
                        });
                        WxOfficialAccountEx.UseWxOfficialAccount(AppManager.Current.Account);
                        await AccountManagerEx.TryAutoLoginAsync(AppManager.Current.Account);
                        break;
                    }
                case PublishPlatform.MicrosoftSdk:
                    {
                        // Abroad builds use only the Microsoft account. Domestic builds follow the
                        // same three-way split on isRegisterWx and the WxDeviceTest variant as the
                        // default case.
                        if (AppConfigManager.IsAbroad)
                        {
                            MicrosoftEx.RegisterMicrosoftAccount(AppManager.Current.Account);
                            MicrosoftEx.UseMicrosoftAccount(AppManager.Current.Account);
                            await AccountManagerEx.TryAutoLoginAsync(AppManager.Current.Account);
                        }
                        else
                        {
                            // When isRegisterWx is false (the cloud config succeeded), only the
                            // device account is registered and used for auto-login.
                            if (isRegisterWx)
                            {
                                if (ABTestManager.ABTestAccountHelper.WxDeviceTest.Equals("b"))
                                {
                                    WxAliAccountEx.RegisterWxAliAccount(AppManager.Current.Account);
                                    TorlavexDeviceAccountEx.RegisterTorlavexDeviceAccount(AppManager.Current.Account);
                                    WxAliAccountEx.UseWxAliAccount(AppManager.Current.Account);
                                    TorlavexDeviceAccountEx.EnableUsingTorlavexDeviceVipInfo(AppManager.Current.Account, false);
                                    await TorlavexDeviceAccountEx.TryAutoLoginWithCacheOrTorlavexDeviceAsync(AppManager.Current.Account);
                                }
                                else
                                {
                                    WxAliAccountEx.RegisterWxAliAccount(AppManager.Current.Account,
                                        options => { options.EnabledTrialCodeLogin = true; });
                                    WxAliAccountEx.UseWxAliAccount(AppManager.Current.Account);
                                    await AccountManagerEx.TryAutoLoginAsync(AppManager.Current.Account);
                                }
                            }
                            else
                            {
                                TorlavexDeviceAccountEx.RegisterTorlavexDeviceAccount(AppManager.Current.Account);
                                TorlavexDeviceAccountEx.EnableUsingTorlavexDeviceVipInfo(AppManager.Current.Account, false);
                                await TorlavexDeviceAccountEx.TryAutoLoginWithCacheOrTorlavexDeviceAsync(AppManager.Current.Account);
                            }
                        }

                        break;
                    }
                // This channel registers no account provider and makes no auto-login attempt.
                case PublishPlatform.BilibiliTV:
                    break;
                case PublishPlatform.Sem:
                    {
                        // This is like the QR-code setup above, but trial-code login is also
                        // enabled. EnabledVipTrial runs before the account is selected and before
                        // the login attempt.
                        WxOfficialAccountEx.RegisterWxOfficialAccount(AppManager.Current.Account, config =>
                        {
                            config.Config = new WxOfficialQrcodeLoginConfig { AppId = AppConfigManager.WechatAppId };
                            config.EnabledTrialCodeLogin = true;
                        });
                        TrialCodeAccountEx.EnabledVipTrial(AppManager.Current.Account);
                        WxOfficialAccountEx.UseWxOfficialAccount(AppManager.Current.Account);
                        await AccountManagerEx.TryAutoLoginAsync(AppManager.Current.Account);
                        break;
                    }
                default:
                    {
                        // Example: if the cloud config succeeded, ret is true and isRegisterWx is
                        // false, so an unlisted channel gets only the device account. If the cloud
                        // config failed, the WxAli account is registered, and the device account
                        // is added only for variant "b".
                        if (isRegisterWx)
                        {
                            if (ABTestManager.ABTestAccountHelper.WxDeviceTest.Equals("b"))
                            {
                                WxAliAccountEx.RegisterWxAliAccount(AppManager.Current.Account);
                                TorlavexDeviceAccountEx.RegisterTorlavexDeviceAccount(AppManager.Current.Account);
                                WxAliAccountEx.UseWxAliAccount(AppManager.Current.Account);
                                TorlavexDeviceAccountEx.EnableUsingTorlavexDeviceVipInfo(AppManager.Current.Account, false);
                                await TorlavexDeviceAccountEx.TryAutoLoginWithCacheOrTorlavexDeviceAsync(AppManager.Current.Account);
                            }
                            else
                            {
                                WxAliAccountEx.RegisterWxAliAccount(AppManager.Current.Account, options =>
                                {
                                    options.EnabledTrialCodeLogin = true;
                                });
                                WxAliAccountEx.UseWxAliAccount(AppManager.Current.Account);
                                await AccountManagerEx.TryAutoLoginAsync(AppManager.Current.Account);
                            }
                        }
                        else
                        {
                            TorlavexDeviceAccountEx.RegisterTorlavexDeviceAccount(AppManager.Current.Account);
                            TorlavexDeviceAccountEx.EnableUsingTorlavexDeviceVipInfo(AppManager.Current.Account, false);
                            await TorlavexDeviceAccountEx.TryAutoLoginWithCacheOrTorlavexDeviceAsync(AppManager.Current.Account);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 渠道角度 支付体系注册
        /// </summary>
        /// <param name="isRegisterWx"></param>
        public void RegisterPaymentWay(bool isRegisterWx)
        {
            // Auto-querying of QR-code pay state is switched on for every channel, including those
            // that register no payment provider below.
            AppManager.Current.Payment.AutoQueryQrcodePayState();
            switch (AppConfigManager.PackageChannel)
            {
                case PublishPlatform.Evritra:
                    // This channel's device-flavoured QR pay takes its app id, merchant id and
                    // signing key from AppConfigManager.
                    EvritraQrcodePayV1Ex.RegisterEvritraQrcodePayV1_Device(AppManager.Current.Payment, new EvritraPayConfig
                    {
                        AppId = AppConfigManager.EvritraAppId,
                        MchId = AppConfigManager.EvritraMchId,
                        Key = AppConfigManager.EvritraPrivateKey
                    });
                    break;
                // These channels, and Qh360Store below, register no payment provider here.
                case PublishPlatform.Qh360:
                case PublishPlatform.TencentVideo:
                    break;
                case PublishPlatform.Baidu:
                    WxPayEx.RegisterWxQrcodePay(AppManager.Current.Payment, new WxQrcodePayConfig
                    {
                        AppId = AppConfigManager.WechatAppId
                    });
                    AliQrcodePayEx.RegisterAliQrcodePay(AppManager.Current.Payment, new AliQrcodePayConfig
                    {
                        AppId = AppConfigManager.AliAppId
                    });
                    break;
                case PublishPlatform.Qh360Store:
                    break;
                case PublishPlatform.MicrosoftSdk:
                    // Abroad builds use Microsoft pay. Domestic builds register Wx and Ali QR pay
                    // only when isRegisterWx is true, so a successful cloud config leaves them
                    // with none.
                    if (AppConfigManager.IsAbroad)
                    {
                        MicrosoftEx.RegisterMicrosoftPay(AppManager.Current.Payment);
                    }
                    else
                    {
                        if (isRegisterWx)
                        {
                            WxPayEx.RegisterWxQrcodePay(AppManager.Current.Payment, new WxQrcodePayConfig
                            {
                                AppId = AppConfigManager.WechatAppId
                            });
                            AliQrcodePayEx.RegisterAliQrcodePay(AppManager.Current.Payment, new AliQrcodePayConfig
                            {
                                AppId = AppConfigManager.AliAppId
                            });
                        }
                    }

                    break;
                default:
                    // When isRegisterWx is false, the default channel registers no payment
                    // provider here.
                    if (isRegisterWx)
                    {
                        WxPayEx.RegisterWxQrcodePay(AppManager.Current.Payment, new WxQrcodePayConfig
                        {
                            AppId = AppConfigManager.WechatAppId
                        });


                        // For the IsXsj build this break leaves the switch right after Wx QR pay
                        // is registered, so Ali QR pay is skipped.
                        if (AppConfigManager.IsXsj) break;

                        AliQrcodePayEx.RegisterAliQrcodePay(AppManager.Current.Payment, new AliQrcodePayConfig
                        {
                            AppId = AppConfigManager.AliAppId
                        });
                    }

                    break;
            }
        }

        /// <summary>
        /// This method contains no await, so all of its work finishes before it returns to the
        /// caller.
        /// </summary>
        public async void SetAppConfig()
        {
            // Each Register call's return value is the argument to the next. The account manager
            // is registered first, then the data manager, then the payment manager.
            AppIocEx.RegisterPaymentManager<PaymentManager>(AppIocEx.RegisterDataManager<DataManager>(AppIocEx.RegisterAccountManager<AccountManager>(AppManager.Current.Ioc)));
            // The version comes from the running assembly's own version number. Platform carries
            // the same channel value the switches in this class branch on.
            var appInfo = new AppInfo
            {
                AppIcon = AppConfigManager.AppIcon,
                AppName = AppConfigManager.AppName,
                Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                Package = AppConfigManager.PackageName,
                Platform = AppConfigManager.PackageChannel,
                TorlavexApiKey = AppConfigManager.AuthKey
            };
            // Both remote URLs append a fixed file name to ConfigStoreUrl. The installer-name file
            // resolves under the roaming AppData folder, for example
            // <AppData>\<Package>\Configs\DownExeName.txt.
            AppManager.Current.SetAppConfig(new AppConfig
            {
                AppInfo = appInfo,
                ABTestConfig = new ABTestConfig
                {
                    DownloadUrl = AppConfigManager.ConfigStoreUrl + "Wallpaper_ABTest_V2.0.json"
                },
                SemInstallerNameFile = Path.Combine(Environment.GetFolderPath(
                    Environment.SpecialFolder.ApplicationData), appInfo.Package, "Configs", "DownExeName.txt"),
                SemApiConfigUrl = AppConfigManager.ConfigStoreUrl + "WallpaperInstall-Config.json"
            });


            // The A/B routing config is built only after AppManager has received the app config
            // above.
            var test = new ABTestRelated();
            test.ABRouleConfig();

            // Several of these handlers are empty. Only LoginStateChanged, PayEvent and
            // GoodsWindowClosed do any work.
            AppManager.Current.Account.LoginStateChanged += Account_LoginStateChanged;
            AppManager.Current.Payment.GoodsWindowLoading += Payment_GoodsWindowLoading;
            AppManager.Current.Payment.GoodsWindowLoaded += Payment_GoodsWindowLoaded;
            AppManager.Current.Payment.GoodsWindowClosed += Payment_GoodsWindowClosed;
            AppManager.Current.Account.UserChanged += Account_UserChanged;
            AppManager.Current.Account.UserChanging += Account_UserChanging;
            AppManager.Current.Payment.PayEvent += Payment_PayEvent;
            // The extra analysis is opened only when both the IsYSGMicrosoftStore flag and the
            // MicrosoftSdk channel hold. The same gate is used for reporting in InitDataSource and
            // in the login and pay handlers.
            if (AppConfigManager.IsYSGMicrosoftStore && AppConfigManager.PackageChannel == PublishPlatform.MicrosoftSdk)
            {
                AnalysisReportHelper.OpenRalvovanAnalysis();
            }

            TencentCosManager.Instance.InitCosXml();

            if (AppConfigManager.IsYsg)
            {
                // Builds with IsYsg switch the service QR-code type. Other builds keep whatever
                // AppManager already holds.
                AppManager.Current.ServiceQrcodeType = ServiceQrcodeType.JiaQiLa;
            }
        }

        public async Task InitDataSource()
        {
            // A failure anywhere in this block ends startup initialization at that point. The
            // remaining steps, such as goods-window registration and first-run settings, then do
            // not run.
            try
            {
                if (AppConfigManager.IsYSGMicrosoftStore && AppConfigManager.PackageChannel == PublishPlatform.MicrosoftSdk)
                {
                    AnalysisReportHelper.Report_InitRalvovan();
                }

                // ret is true when the cloud login config registered the account and payment
                // providers. Its negation becomes isRegisterWx for both local registration methods
                // below.
                var ret = await AppManagerEx_CloudConfig.TryRegisterAccountAndPayWithCloudConfigAsync(AppManager.Current,
                    AppConfigManager.ConfigStoreUrl + "Wallpaper_LoginConfig.json");
                await RegisterAccountWay(!ret);
                try
                {
                    // This inner try keeps a payment-registration failure from skipping analytics,
                    // hardware reporting and the remaining steps.
                    RegisterPaymentWay(!ret);
                }
                catch (Exception ex)
                {

                }

                // Analytics initialization is awaited before the hardware reports are queued.
                await SetInitAnalysisAsync();
                // 上报硬件信息: one GetHardwareInfo key per hardware helper, read off the UI thread.
                _ = Task.Run(() =>
                {
                    // The seven reports run one after another inside a single task that is not
                    // awaited, so InitDataSource moves straight on to goods-window registration.
                    AnalysisReportHelper.Report_Hardware("Cpu", JsonConvert.SerializeObject(CpuHelper.GetProcessorInformation()));
                    AnalysisReportHelper.Report_Hardware("Memory", JsonConvert.SerializeObject(MemoryHelper.GetMemoryInfo()));
                    AnalysisReportHelper.Report_Hardware("MainBoard", JsonConvert.SerializeObject(MainBoardHelper.GetMainBoardInfo()));
                    AnalysisReportHelper.Report_Hardware("HardDrive", JsonConvert.SerializeObject(HardDriveHelper.GetHardDriveInfo()));
                    AnalysisReportHelper.Report_Hardware("GraphicsCard", JsonConvert.SerializeObject(GraphicsCardHelper.GetGraphicsCardInfo()));
                    AnalysisReportHelper.Report_Hardware("SoundCard", JsonConvert.SerializeObject(SoundCardHelper.SoundCardCardInfo()));
                    AnalysisReportHelper.Report_Hardware("NetworkCard", JsonConvert.SerializeObject(NetworkCardHelper.GetNetworkAdapters()));
                });

                // Only abroad Microsoft builds get the Microsoft VIP view. Every other case uses
                // VipThreeProductControl, the window that Payment_GoodsWindowClosed checks for.
                if (AppConfigManager.PackageChannel == PublishPlatform.MicrosoftSdk && AppConfigManager.IsAbroad)
                {
                    AppManager.Current.Payment.RegisterGoodsWindow(typeof(MicrosoftVipView), typeof(MicrosoftVipViewModel));
                }
                else
                {
                    AppManager.Current.Payment.RegisterGoodsWindow(typeof(VipThreeProductControl), typeof(VipThreeProductVM));
                }


                // The key is opened writable and created if missing. CreateSubKey below opens the
                // DynamicWallpaper subkey if it exists, otherwise it creates it.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\TorlaVex", true);
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(@"Software\TorlaVex");
                }
                RegistryKey newKey = key.CreateSubKey("DynamicWallpaper");
                key.Close();

                // First run only. Auto-launch starts true for every channel except Tencent and
                // Baidu. MicrosoftSdk builds without IsYSGMicrosoftStore are then forced to false.
                // Display of the main screen mirrors the result.
                if (AppManager.Current.IsFirstRun)
                {
                    bool isAutoLaunch = AppConfigManager.PackageChannel != PublishPlatform.Tencent && AppConfigManager.PackageChannel != PublishPlatform.Baidu;
                    if (AppConfigManager.PackageChannel == PublishPlatform.MicrosoftSdk && !AppConfigManager.IsYSGMicrosoftStore)
                    {
                        isAutoLaunch = false;
                    }
                    ConfigHelper.Instance.IsAutoLaunch = isAutoLaunch;
                    ConfigHelper.Instance.IsDisplayMainScreen = isAutoLaunch;
                }

                // Right-click launch. VIP users get a random dynamic wallpaper downloaded and
                // applied. Other users get the main window restored and, outside the YSG store
                // build, the VIP view.
                if (App.IsRightClickOpen)
                {
                    //右键打开 - 我的壁纸页面，自动随机下载一个壁纸并切换
                    if (AppManager.Current.Account.User.IsVip)
                    {
                        if (AppManager.Current.Account.User.IsVip)
                        {
                            // Reports that a VIP user switched wallpapers from the right-click
                            // entry.
                            AnalysisReportHelper.ReportCustomEvent("RightClickToSwitchWallpapers", null);
                        }
                        Wallpaper.Models.Wallpaper wallpaper =
                            await Wallpaper.Models.Wallpaper.GetRandomWallpaperFormInternet(WallpaperType.Dynamic);
                        // Applying the wallpaper is marshalled onto the UI dispatcher. If
                        // Dispatcher is null, the wallpaper is downloaded but not applied.
                        Application.Current.Dispatcher?.Invoke(async () =>
                        {
                            await wallpaper.SetAsWallpaper();
                        });
                    }
                    else
                    {
                        // The window is restored and brought to the front before the VIP view is
                        // shown over it.
                        Application.Current.MainWindow.WindowState = WindowState.Normal;
                        Application.Current.MainWindow.Activate();
                        if (!AppConfigManager.IsYSGMicrosoftStore)
                            PayHelper.Instance.ShowVipView("右键切换壁纸");
                    }
                }
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// 下载配置文件
        /// </summary>
        /// <param name="url">配置文件URl</param>
        /// <returns></returns>
        public static string DownloadJsonAsync(string url)
        {
            // Downloads synchronously with WebClient and blocks the calling thread, which is why
            // SetInitAnalysisAsync calls it from inside Task.Run. Any failure returns an empty
            // string, so callers test for empty rather than catching.
            try
            {
                using (WebClient client = new WebClient())
                {
                    var data = client.DownloadString(url);
                    return data;
                }
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        public Task SetInitAnalysisAsync()
        {
            // All of this runs on a thread pool thread. InitAnalysisAsync is reached once on each
            // path: inside the loop for the first matching registry subkey, otherwise at the end.
            return Task.Run(async () =>
            {
                // Base user-info headers for analytics. On the matching path, one extra entry is
                // added below.
                var userHeaderDic = ABTestRelated.HeaderDic();

                // A constant pattern, equivalent to an equality test on the channel.
                if (AppConfigManager.PackageChannel is PublishPlatform.QihuIntermodal)
                {
                    try
                    {
                        // 针对360 渠道调用远程配置
                        var jsonString =
                            DownloadJsonAsync(
                                (ServerSettings.Get("Feedback") ?? "http://feedback.example/") + "AdverPlugins/Wallpaper/AdverPlugins-Wallpaper-QihuIntermodal-recommend.json");
                        // An empty result from a failed download skips the registry check and
                        // falls through to the plain analytics init.
                        if (!string.IsNullOrEmpty(jsonString))
                        {
                            // Only the outer keys are used; the inner dictionaries are ignored.
                            // For example, {"default_app":{…},"pkgA":{…}} leads to one check, for
                            // HKCU\Software\AdvWallpaper\pkgA.
                            Dictionary<string, Dictionary<string, string>> jsonObject =
                                JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(jsonString);

                            // 通过注册表实现壁纸引流逻辑
                            string registryPath = @"Software\AdvWallpaper";
                            // Opened read-only. A missing key means no drainage package is
                            // recorded.
                            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryPath))
                            {
                                if (key != null)
                                {
                                    foreach (var item in jsonObject)
                                    {
                                        // The "default_app" entry is never looked up as a subkey.
                                        if (item.Key == "default_app")
                                        {
                                            continue;
                                        }

                                        // The first outer key with an existing subkey, in the
                                        // dictionary's enumeration order, wins.
                                        using (RegistryKey subKey = key.OpenSubKey($"{item.Key}"))
                                        {
                                            if (subKey != null)
                                            {
                                                // Add throws if the headers already hold
                                                // DrainagePackageName. The catch then falls through
                                                // to the final init. The same happens if this
                                                // InitAnalysisAsync throws, and the final call then
                                                // sends the headers with the entry already added.
                                                userHeaderDic.Add("DrainagePackageName", item.Key);
                                                await AppManager.Current.InitAnalysisAsync(new AnalysisInitConfig
                                                {
                                                    AnalysisUserInfo = userHeaderDic
                                                });
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                }

                // Reached for every channel other than QihuIntermodal, and for QihuIntermodal when
                // no subkey matched or any step above failed.
                await AppManager.Current.InitAnalysisAsync(new AnalysisInitConfig
                {
                    AnalysisUserInfo = userHeaderDic
                });
            });
        }

        /// <summary>
        /// Subscribed in SetAppConfig; currently has no body.
        /// </summary>
        private void Account_UserChanging(object sender, UserChangingEventArgs e)
        {
        }

        /// <summary>
        /// Subscribed in SetAppConfig; currently has no body.
        /// </summary>
        private void Account_UserChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 打开充值页面
        /// </summary>
        public void OpenVipPage(string souce)
        {
            // MicrosoftSdk builds return without opening a goods window. Otherwise the registered
            // goods window opens with null arguments, and the source string is not passed on.
            if (AppConfigManager.PackageChannel == PublishPlatform.MicrosoftSdk)
            {
                return;
            }
            AppManager.Current.Payment.OpenGoodsWindow(null, null);
        }

        /// <summary>
        /// Reports a purchase only for the YSG Microsoft store build, and only when the payment
        /// succeeded. The goods price is converted to double for the report.
        /// </summary>
        private void Payment_PayEvent(object sender, PayArgs e)
        {
            if (AppConfigManager.IsYSGMicrosoftStore && AppConfigManager.PackageChannel == PublishPlatform.MicrosoftSdk)
            {
                if (e.PayState == PayState.Success)
                {
                    AnalysisReportHelper.Report_PurchaseRalvovan(Convert.ToDouble(e.GoodsInfo.Price));
                }
            }
        }

        /// <summary>
        /// Reports a login to the same analysis only when the new login state is LoginSuccess.
        /// </summary>
        private void Account_LoginStateChanged(object sender, EventArgs e)
        {
            if (AppConfigManager.IsYSGMicrosoftStore && AppConfigManager.PackageChannel == PublishPlatform.MicrosoftSdk)
            {
                if (AppManager.Current.Account.LoginState == LoginState.LoginSuccess)
                {
                    AnalysisReportHelper.Report_LoginRalvovan();
                }
            }
        }

        /// <summary>
        /// Subscribed in SetAppConfig; currently has no body.
        /// </summary>
        private void Payment_GoodsWindowLoading(object sender, GoodsWindowLoadEventArgs e)
        {
        }

        /// <summary>
        /// Subscribed in SetAppConfig; currently has no body.
        /// </summary>
        private void Payment_GoodsWindowLoaded(object sender, GoodsWindowLoadEventArgs e)
        {
        }

        /// <summary>
        /// Reacts only while the user is still not VIP after the goods window closes.
        /// </summary>
        private void Payment_GoodsWindowClosed(object sender, GoodsWindowClosedEventArgs e)
        {
            if (AppManager.Current.Account.User.IsVip == false)
            {
                // If any TaskVipView window is open, the retain popup is suppressed.
                var taskVipView = Application.Current.Windows.OfType<TaskVipView>();
                if (taskVipView.Any())
                {
                    return;
                }
                // The retain popup appears only when the window closed without payment and was the
                // VipThreeProductControl goods window chosen in InitDataSource.
                if (e.PaySuccess == false && e.Window.GetType() == typeof(VipThreeProductControl))
                {
                    PayHelper.Instance.ShowRetainPopup();
                }
            }
        }
    }
}
