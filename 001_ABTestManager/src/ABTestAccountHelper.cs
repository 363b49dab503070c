/*
 * Holds the current A/B role for each test in static fields shared by the whole process, each one
 * starting at defaultRole. ABTestRelated.roleAssignments writes them once it has decided a role,
 * and other code reads them through the properties. Nothing here locks, saves or checks the
 * values.
 */
namespace ABTestManager
{
    public class ABTestAccountHelper
    {
        /// <summary>
        /// Fallback role used wherever no assignment applies: a test that is closed, absent from
        /// the JSON, not offered on this platform channel, or whose data fails to parse.
        /// </summary>
        public const string defaultRole = "a";
        static string userRole = defaultRole;
        /// <summary>
        /// Set only when roleAssignments runs with ABTestRelated.userRoleFileName as its file name.
        /// </summary>
        public static string UsetRole
        {
            get { return userRole; }
            set { userRole = value; }
        }

        static string _microsoftPriceTest20240919 = defaultRole;
        public static string MicrosoftPriceTest20240919
        {
            get { return _microsoftPriceTest20240919; }
            set { _microsoftPriceTest20240919 = value; }
        }

        static string _intermodalPriceTest20241121 = defaultRole;
        public static string IntermodalPriceTest20241121
        {
            get { return _intermodalPriceTest20241121; }
            set { _intermodalPriceTest20241121 = value; }
        }

        static string _qihuIntermodalDeviceTest = defaultRole;
        public static string QihuIntermodalDeviceTest
        {
            get { return _qihuIntermodalDeviceTest; }
            set { _qihuIntermodalDeviceTest = value; }
        }

        static string _evritraIntermodalDeviceTest = defaultRole;
        public static string EvritraIntermodalDeviceTest
        {
            get { return _evritraIntermodalDeviceTest; }
            set { _evritraIntermodalDeviceTest = value; }
        }

        static string wxDeviceTest = defaultRole;
        public static string WxDeviceTest
        {
            get { return wxDeviceTest; }
            set { wxDeviceTest = value; }
        }

        static string _freeStaticWallpaperTest20260701 = defaultRole;
        public static string FreeStaticWallpaperTest20260701
        {
            get { return _freeStaticWallpaperTest20260701; }
            set { _freeStaticWallpaperTest20260701 = value; }
        }
    }
}
