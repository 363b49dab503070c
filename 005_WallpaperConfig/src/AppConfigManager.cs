using Torlavex.Models.App;
using System;
using System.Windows.Media.Imaging;
using Wallpaper.Tool;

namespace Wallpaper.Config
{
    /// <summary>
    /// 打包的渠道，包名，AppKey等配置的管理
    /// </summary>
    public static class AppConfigManager
    {
        /// <summary>
        /// 应用图标
        /// </summary>
        public static BitmapImage _appIconImg;

        /// <summary>
        /// Microsoft Store EXE - AppKey ，用于加解密
        /// </summary>
        public static readonly string AuthKey_MicrosoftStore_Exe = "YOUR_MICROSOFT_STORE_EXE_AUTH_KEY";

        /// <summary>
        /// UWP包名
        /// </summary>
        public static string PackageName
        {
            get => ("windows.torlavex.dynamicwallpaper");
        }

        /// <summary>
        /// MicrosoftStore EXE 包名
        /// </summary>
        public static string PackageName_MicrosoftStore_Exe
        {
            get => ("windows.garvivio.dynamicwallpaper");
        }

        /// <summary>
        /// 是否是UWP打包
        /// </summary>
        public static bool IsUwp
        {
            // IsYSGMicrosoftStore is hard-wired to false, so this reduces to PackageChannel ==
            // CnStore; it would matter only if that flag became true.
            get => PackageChannel == Torlavex.Models.App.PublishPlatform.CnStore && !IsYSGMicrosoftStore;
        }

        /// <summary>
        /// 是否是huawei打包
        /// </summary>
        public static bool IsHuawei
        {
            get => PackageChannel == Torlavex.Models.App.PublishPlatform.Huawei;
        }

        /// <summary>
        /// 是否是MicrosoftStore-EXE
        /// </summary>
        public static bool IsYSGMicrosoftStore
        {
            get => false;
        }

        /// <summary>
        /// 是否是RALVOVAN-MicrosoftStore
        /// </summary>
        public static bool IsRALVOVANMicrosoftStore
        {
            get => false;
        }

        /// <summary>
        /// 是否是Ralvovan打包
        /// </summary>
        public static bool IsRalvovan
        {
            get => false;
        }

        /// <summary>
        /// 是否是Evletia打包
        /// </summary>
        public static bool IsEvletia
        {
            get => false;
        }

        /// <summary>
        /// 是否是Galvorio打包
        /// </summary>
        public static bool IsGalvorio
        {
            get => false;
        }

        /// <summary>
        /// 是否是YSG打包
        /// </summary>
        public static bool IsYsg
        {
            get => false;
        }

        /// <summary>
        /// 是否是XSJ打包
        /// </summary>
        public static bool IsXsj
        {
            get => false;
        }

        /// <summary>
        /// 是否是联想联运打包
        /// </summary>
        public static bool IsEvritraIntermodal
        {
            get => false;
        }

        /// <summary>
        /// 打包渠道
        /// </summary>
        public static PublishPlatform PackageChannel
        {
            get
            {
                // Every channel switch below keys off this one value, so changing it moves name,
                // icon, data folder and the Qihu keys together.
                return PublishPlatform.Evritra;
            }
        }

        /// <summary>
        /// 云配置服务器地址（登录支付配置、ABTest V2、安装配置）：ServerSettings 的 "ConfigStore"
        /// </summary>
        public static string ConfigStoreUrl
        {
            get => ServerSettings.Get("ConfigStore") ?? "https://config-store.example/pc-config/wallpaper/";
        }

        /// <summary>
        /// ABTest 角色配置服务器地址：ServerSettings 的 "ABTest"
        /// </summary>
        public static string ABTestServerUrl
        {
            get => ServerSettings.Get("ABTest") ?? "https://abtest-config.example/pc-config/wallpaper/";
        }

        /// <summary>
        /// 是否是海外打包
        /// </summary>
        public static bool IsAbroad { get; set; } = false;

        /// <summary>
        /// APP 应用数据根目录
        /// 内部目录（大小限制）：C:\Users\Administrator\AppData\Local\Packages\windows.torlavex.dynamicwallpaper_8wekyb3d8bbwe\LocalState
        /// 全盘目录（无限制）：C:\Users\Administrator\AppData\Roaming\windows.torlavex.dynamicwallpaper
        /// </summary>
        public static string AppDataPath
        {
            get
            {
                // Both folders sit under the roaming ApplicationData root rather than the
                // package's LocalState, so the data is kept outside the package folder.
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + PackageName;
                if (IsYSGMicrosoftStore)
                {
                    // The Microsoft Store EXE build gets its own folder name, so its data never
                    // mixes with the UWP package's folder.
                    folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + PackageName_MicrosoftStore_Exe;
                }
                // Every read of this property checks the disk and creates the folder when it is
                // missing, so callers can write into it straight away; a failure to create it
                // throws from the getter.
                if (!System.IO.Directory.Exists(folder))
                    System.IO.Directory.CreateDirectory(folder);

                return folder;
            }
        }

        /// <summary>
        /// 当前渠道的APP名称
        /// </summary>
        public static string AppName
        {
            get
            {
                switch (PackageChannel)
                {
                    // Only CnStore passes a fallback string to GetValue; the other keys here are
                    // looked up without one.
                    case PublishPlatform.CnStore://UWP-Store
                        return LanguageHelper.GetValue("L_UWP_APPName", "Live Wallpapers Engine");
                    case PublishPlatform.Evritra://联想
                    case PublishPlatform.EvritraNew://联想 - 新
                    case PublishPlatform.WebsiteDownload://联想 - WebsiteDownload
                    case PublishPlatform.Polaris://北极星-Publish
                    case PublishPlatform.Polaris_ZBXM://北极星-Publish
                    case PublishPlatform.Evritra_YSG:
                    case PublishPlatform.Microsoft://微软商店
                    case PublishPlatform.Microsoft_YSG_AMD://微软商店
                    case PublishPlatform.YSG2021:
                        if (IsYSGMicrosoftStore)
                        {
                            return LanguageHelper.GetValue("L_YSGTitle");
                        }
                        // Only the language part of the culture name is compared, so "en-US" and
                        // "en-GB" both give "en"; an empty invariant culture name gives "" and
                        // falls through to L_Title.
                        if (System.Globalization.CultureInfo.CurrentCulture.Name.Split('-')[0] == "en" 
                            || System.Globalization.CultureInfo.CurrentCulture.Name.Split('-')[0] == "ru")
                        {
                            // English and Russian cultures get this fixed title instead of a
                            // looked-up one.
                            return "Live Wallpapers Engine";
                        }
                        else
                        {
                            return LanguageHelper.GetValue("L_Title");
                        }
                    case PublishPlatform.LatitudeDirection:
                        return LanguageHelper.GetValue("L_YSGTitle");
                    // BaiZhi has no case of its own and shares the default title, unlike its icon
                    // below.
                    case PublishPlatform.BaiZhi:
                    default:
                        return LanguageHelper.GetValue("L_DefaultTitle");
                }
            }
        }

        /// <summary>
        /// 当前渠道的APP Icon地址
        /// </summary>
        public static string AppIcon
        {
            get
            {
                switch (PackageChannel)
                {
                    // Huawei is listed here but not in AppName, so on that channel the title comes
                    // from L_DefaultTitle while the icon is the Evritra one.
                    case PublishPlatform.CnStore:
                    case PublishPlatform.Huawei:
                    case PublishPlatform.YSG2021:
                    case PublishPlatform.Evritra://联想
                    case PublishPlatform.EvritraNew://联想 - 新
                    case PublishPlatform.WebsiteDownload://联想 - WebsiteDownload
                    case PublishPlatform.Polaris://北极星-Publish
                    case PublishPlatform.Polaris_ZBXM://北极星-Publish
                    case PublishPlatform.Evritra_YSG:
                    case PublishPlatform.Microsoft://微软商店
                    case PublishPlatform.Microsoft_YSG_AMD://微软商店
                    case PublishPlatform.LatitudeDirection:
                        if (IsYSGMicrosoftStore)
                        {
                            return "/Wallpaper;component/Images/Icons/logo_ms_blue.ico";
                        }
                        else
                        {
                            // The window icon is the .ico while AppIconImg below loads
                            // logo_evritra.png for the same channels; both have to be updated when
                            // the branding changes.
                            return "/Wallpaper;component/wallpaper_evritra.ico";
                        }
                    case PublishPlatform.BaiZhi:
                        return "/Wallpaper;component/Images/logo_BZ.png";
                    default:
                        return "/Wallpaper;component/wallpaper.ico";
                }
            }
        }

        /// <summary>
        /// 当前渠道的APP Icon图片
        /// </summary>
        public static BitmapImage AppIconImg
        {
            // A new BitmapImage is built on every read, and _appIconImg is not filled from here,
            // so callers that need a single shared instance must cache it themselves.
            get
            {
                switch (PackageChannel)
                {
                    case PublishPlatform.CnStore:
                    case PublishPlatform.Huawei:
                    case PublishPlatform.YSG2021:
                    case PublishPlatform.Evritra://联想
                    case PublishPlatform.EvritraNew://联想 - 新
                    case PublishPlatform.WebsiteDownload://联想 - WebsiteDownload
                    case PublishPlatform.Polaris://北极星-Publish
                    case PublishPlatform.Polaris_ZBXM://北极星-Publish
                    case PublishPlatform.Evritra_YSG:
                    case PublishPlatform.Microsoft://微软商店
                    case PublishPlatform.Microsoft_YSG_AMD://微软商店
                    case PublishPlatform.LatitudeDirection:
                        if (IsYSGMicrosoftStore)
                        {
                            return new BitmapImage(new Uri("pack://application:,,,/Wallpaper;component/Images/Icons/logo_ms_blue.ico", UriKind.RelativeOrAbsolute));
                        }
                        else
                        {
                            return new BitmapImage(new Uri("pack://application:,,,/Wallpaper;component/Images/logo_evritra.png", UriKind.RelativeOrAbsolute));
                        }
                    case PublishPlatform.BaiZhi:
                        return new BitmapImage(new Uri("pack://application:,,,/Wallpaper;component/Images/logo_BZ.png", UriKind.RelativeOrAbsolute));
                    default:
                        // Unknown channels reuse the Evritra PNG, while AppIcon falls back to
                        // wallpaper.ico, so the two defaults do not match.
                        return new BitmapImage(new Uri("pack://application:,,,/Wallpaper;component/Images/logo_evritra.png", UriKind.RelativeOrAbsolute));
                }
            }
        }

        /// <summary>
        /// 微信AuthKey
        /// </summary>
        public static readonly string AuthKey = "YOUR_AUTH_KEY";

        /// <summary>
        /// 奇虎商店 AppId（360官方分配）
        /// </summary>
        public static readonly string QihuIntermodalAppId = 
            PackageChannel == PublishPlatform.LatitudeDirection
            ? "YOUR_QIHU_APP_ID_ALT" 
            : "YOUR_QIHU_APP_ID";

        /// <summary>
        /// 奇虎商店 QID （360官方分配）
        /// </summary>
        public static readonly ulong QihuIntermodalQid = 0;

        /// <summary>
        /// 奇虎商店 AppSecret（360官方分配）
        /// </summary>
        public static readonly string QihuIntermodalAppSecret = PackageChannel == PublishPlatform.LatitudeDirection
            ? "YOUR_QIHU_APP_SECRET_ALT"
            : "YOUR_QIHU_APP_SECRET";

        /// <summary>
        /// 微信AppId
        /// </summary>
        public static readonly string WechatAppId = "YOUR_WECHAT_APP_ID";

        /// <summary>
        /// 微信SecretId
        /// </summary>
        public static readonly string WechatSecretId = "YOUR_WECHAT_SECRET_ID";

        /// <summary>
        /// 支付宝AppId
        /// </summary>
        public static readonly string AliAppId = "YOUR_ALIPAY_APP_ID";

        /// <summary>
        /// 联想 Intermodal 
        /// mchid
        /// </summary>
        public static readonly long EvritraMchId = 0; //Mch ID

        /// <summary>
        /// 联想 Intermodal 
        /// appid
        /// </summary>
        public static readonly long EvritraAppId = 0; //AppID

        /// <summary>
        /// 联想 Intermodal 
        /// 公钥
        /// </summary>
        public static readonly string EvritraPublicKey = "YOUR_EVRITRA_PUBLIC_KEY";
        /// <summary>
        /// 联想 Intermodal 
        /// 私钥
        /// </summary>
        public static readonly string EvritraPrivateKey = "YOUR_EVRITRA_PRIVATE_KEY";

    }
}
