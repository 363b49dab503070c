/*
 * Downloads the shared test configuration JSON into the app data folder, then decides this
 * install's role for each known test and keeps it both in ABTestAccountHelper and in a small text
 * file per test. Control runs from ABRouleConfig to DownloadFile to downLoadOver, which calls
 * analyticalData once per test. analyticalData filters by platform channel and hands the entry to
 * roleAssignments, which reuses a stored role or draws one with configeRoluTraffic. Every
 * constructor call resets the static locationPath, and GetUserRole and HeaderDic later read the
 * stored roles back from the per-test files.
 */
using ABTestManager.Util;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Wallpaper.Config;

namespace ABTestManager
{
    public class ABTestRelated
    {
        /// <summary>
        /// Static, so all instances share it; each constructor call overwrites it with the full
        /// path of the local JSON copy.
        /// </summary>
        public static string locationPath = "";
        /// <summary>
        /// Remote address of the configuration file: the configured server base followed by the
        /// file name.
        /// </summary>
        public static string Url
        {
            get { return AppConfigManager.ABTestServerUrl + "Wallpaper_ABTest.json"; }
        }
        /// <summary>
        /// Each test's role lives in its own text file inside the userRoleFoderName folder, named
        /// after the test plus .txt.
        /// </summary>
        public static string userRoleFileName = "ABTestUserRole.txt";
        public static string userRoleFoderName = "ABTestRoleFile";
        public static string MicrosoftPriceTest20240919 = "MicrosoftPriceTest20240919.txt";
        public static string IntermodalPriceTest20241121 = "IntermodalPriceTest20241121.txt";
        public static string SetWallpaperWayTest = "SetWallpaperWayTest.txt";
        public static string QihuIntermodalDeviceTest = "QihuIntermodalDeviceTest.txt";
        public static string EvritraIntermodalDeviceTest = "EvritraIntermodalDeviceTest.txt";
        public static string WxDeviceTest = "WxDeviceTest.txt";
        public static string FreeStaticWallpaperTest20260701 = "FreeStaticWallpaperTest20260701.txt";

        /// <summary>
        /// Test names without the .txt suffix. HeaderDic walks them in this order, and each one
        /// matches both a top-level key in the JSON and a stored role file.
        /// </summary>
        public string[] TestNameArray
        {
            get
            {
                string[] testNameArray = {
                    "MicrosoftPriceTest20240919",
                    "IntermodalPriceTest20241121",
                    "SetWallpaperWayTest",
                    "WxDeviceTest",
                    "QihuIntermodalDeviceTest",
                    "EvritraIntermodalDeviceTest",
                    "FreeStaticWallpaperTest20260701"
                };
                return testNameArray;
            }
        }

        /// <summary>
        /// Creates the ABTest folder if needed before pointing locationPath at the JSON file inside
        /// it, so that DownloadFile can open that file for writing; the result is
        /// AppDataPath\ABTest\Wallpaper_ABTest.json.
        /// </summary>
        public ABTestRelated()
        {
            locationPath = System.IO.Path.Combine(AppConfigManager.AppDataPath, "ABTest");
            // 检查目录是否存在
            if (!System.IO.Directory.Exists(locationPath))
            {
                // 创建目录
                System.IO.Directory.CreateDirectory(locationPath);
            }
            locationPath = System.IO.Path.Combine(locationPath, "Wallpaper_ABTest.json");
        }

        /// <summary>
        /// 获取本地文件中的ABTest角色类型
        /// </summary>
        /// <returns></returns>
        public static string GetLocationABRole(string fileName)
        {
            // Reads the stored role only; it never contacts the server and never draws a new role.
            return GetUserRole(fileName);
        }

        public void ABRouleConfig()
        {
            // Passes the static locationPath, so a constructor must already have run on this
            // instance or on an earlier one.
            DownloadFile(Url, locationPath);
        }

        /// <summary>
        /// Streams the response to the given path in 2048-byte chunks and then parses it with
        /// downLoadOver. A network error or an error status is written to the console and
        /// swallowed. In that case downLoadOver does not run, and the role properties keep whatever
        /// values they already had.
        /// </summary>
        public void DownloadFile(string url, string locationPath)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                long lSize = response.ContentLength; //文件大小
                Stream ns = response.GetResponseStream();
                // Opens the path passed in, which hides the static field of the same name;
                // FileMode.Create truncates any earlier copy.
                Stream stream = new FileStream(locationPath, FileMode.Create);
                long i = 0;
                byte[] nbytes = new byte[2048];
                int nReadSize = ns.Read(nbytes, 0, nbytes.Length);
                while (nReadSize > 0)
                {
                    i = nReadSize + i;
                    stream.Write(nbytes, 0, nReadSize);
                    nReadSize = ns.Read(nbytes, 0, nbytes.Length);
                }
                // Closing flushes the written bytes, which downLoadOver needs before it reads the
                // file back from disk.
                stream.Close();
                ns.Close();
                downLoadOver();
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reads the JSON back from disk and runs analyticalData for each test file name. The
        /// returned roles are dropped here because roleAssignments has already stored them.
        /// </summary>
        public void downLoadOver()
        {
            var textContent = string.Empty;
            if (System.IO.File.Exists(locationPath))
            {
                textContent = System.IO.File.ReadAllText(locationPath);
            }
            else
            {
                // This fallback path is built by plain concatenation, so it names the same ABTest
                // folder only when AppDataPath ends with a separator. If this file is missing too,
                // ReadAllText throws, and under DownloadFile that lands in its catch block.
                string filePath = AppConfigManager.AppDataPath + @"ABTest\Wallpaper_ABTest.json";
                textContent = System.IO.File.ReadAllText(filePath, Encoding.UTF8);
            }
            // Each call parses the whole text again and touches only its own test's property and
            // file, so the order of these calls does not change the results.
            analyticalData(textContent, MicrosoftPriceTest20240919);
            analyticalData(textContent, IntermodalPriceTest20241121);
            analyticalData(textContent, SetWallpaperWayTest);
            analyticalData(textContent, WxDeviceTest);
            analyticalData(textContent, QihuIntermodalDeviceTest);
            analyticalData(textContent, EvritraIntermodalDeviceTest);
            analyticalData(textContent, FreeStaticWallpaperTest20260701);
        }

        /// <summary>
        /// Returns the role for one test and, through roleAssignments, stores it. The test's JSON
        /// key is the file name minus .txt.
        /// </summary>
        public string analyticalData(string textContent, string fileName)
        {
            var userRole = ABTestAccountHelper.defaultRole;
            try
            {
                // Parses the top level as a map from test name to a Json.NET token, so that each
                // entry can be turned back into JSON text.
                var dic = JsonConvert.DeserializeObject<Dictionary<object, object>>(textContent);
                if (dic == null || dic.Count == 0)
                {
                    return ABTestAccountHelper.defaultRole;
                }

                // Indexing throws KeyNotFoundException when the test is absent. The catch turns
                // that into defaultRole without touching the stored file or the property.
                var abTest = JsonConvert.DeserializeObject<ABTestModel>(dic[fileName.Replace(".txt", "")].ToString());
                // A test with no platforms list, or one that does not list this build's
                // PackageChannel, gets defaultRole and leaves any stored role file as it was.
                if (abTest.platforms == null)
                {
                    return ABTestAccountHelper.defaultRole;
                }
                if (!abTest.platforms.Contains(AppConfigManager.PackageChannel.ToString()))
                {
                    return ABTestAccountHelper.defaultRole;
                }
                // Each branch fetches the same entry again, reserializes it and parses it into
                // ABTestModel before calling roleAssignments. A file name that matches none of
                // these branches leaves userRole at defaultRole and stores nothing.
                if (dic.ContainsKey("MicrosoftPriceTest20240919") && fileName.Equals(MicrosoftPriceTest20240919))
                {
                    dic.TryGetValue("MicrosoftPriceTest20240919", out object singlePackage);
                    var singlePackageStr = JsonConvert.SerializeObject(singlePackage);
                    ABTestModel singlePackageDtos = JsonConvert.DeserializeObject<ABTestModel>(singlePackageStr);
                    userRole = roleAssignments(singlePackageDtos, fileName);
                }
                else if (dic.ContainsKey("IntermodalPriceTest20241121") && fileName.Equals(IntermodalPriceTest20241121))
                {
                    dic.TryGetValue("IntermodalPriceTest20241121", out object singlePackage);
                    var singlePackageStr = JsonConvert.SerializeObject(singlePackage);
                    ABTestModel singlePackageDtos = JsonConvert.DeserializeObject<ABTestModel>(singlePackageStr);
                    userRole = roleAssignments(singlePackageDtos, fileName);
                }
                else if (dic.ContainsKey("SetWallpaperWayTest") && fileName.Equals(SetWallpaperWayTest))
                {
                    dic.TryGetValue("SetWallpaperWayTest", out object singlePackage);
                    var singlePackageStr = JsonConvert.SerializeObject(singlePackage);
                    ABTestModel singlePackageDtos = JsonConvert.DeserializeObject<ABTestModel>(singlePackageStr);
                    userRole = roleAssignments(singlePackageDtos, fileName);
                }
                else if (dic.ContainsKey("WxDeviceTest") && fileName.Equals(WxDeviceTest))
                {
                    dic.TryGetValue("WxDeviceTest", out object singlePackage);
                    var singlePackageStr = JsonConvert.SerializeObject(singlePackage);
                    ABTestModel singlePackageDtos = JsonConvert.DeserializeObject<ABTestModel>(singlePackageStr);
                    userRole = roleAssignments(singlePackageDtos, fileName);
                }
                else if (dic.ContainsKey("QihuIntermodalDeviceTest") && fileName.Equals(QihuIntermodalDeviceTest))
                {
                    dic.TryGetValue("QihuIntermodalDeviceTest", out object singlePackage);
                    var singlePackageStr = JsonConvert.SerializeObject(singlePackage);
                    ABTestModel singlePackageDtos = JsonConvert.DeserializeObject<ABTestModel>(singlePackageStr);
                    userRole = roleAssignments(singlePackageDtos, fileName);
                }
                else if (dic.ContainsKey("EvritraIntermodalDeviceTest") && fileName.Equals(EvritraIntermodalDeviceTest))
                {
                    dic.TryGetValue("EvritraIntermodalDeviceTest", out object singlePackage);
                    var singlePackageStr = JsonConvert.SerializeObject(singlePackage);
                    ABTestModel singlePackageDtos = JsonConvert.DeserializeObject<ABTestModel>(singlePackageStr);
                    userRole = roleAssignments(singlePackageDtos, fileName);
                }
                else if (dic.ContainsKey("FreeStaticWallpaperTest20260701") && fileName.Equals(FreeStaticWallpaperTest20260701))
                {
                    dic.TryGetValue("FreeStaticWallpaperTest20260701", out object singlePackage);
                    var singlePackageStr = JsonConvert.SerializeObject(singlePackage);
                    ABTestModel singlePackageDtos = JsonConvert.DeserializeObject<ABTestModel>(singlePackageStr);
                    userRole = roleAssignments(singlePackageDtos, fileName);
                }
            }
            catch (System.Exception ex)
            {
                // Any parse or I/O failure yields defaultRole and is reported only on the console.
                userRole = ABTestAccountHelper.defaultRole;
                System.Console.WriteLine(ex.Message);
            }
            return userRole;
        }

        /// <summary>
        /// 角色分配
        /// </summary>
        /// <returns></returns>
        public string roleAssignments(ABTestModel model, string fileName)
        {
            // Decides the role for one test, pushes it into the matching ABTestAccountHelper
            // property and rewrites the stored role file with it. An open test (isOpen exactly
            // "1") keeps whatever role is already stored, so an install stays in the same group
            // across runs; a new role is drawn only when no file exists yet.
            var userRoleStr = ABTestAccountHelper.defaultRole;
            if (model.isOpen == "1")
            {
                string filePath = PathUtils.CreatUserRoleFilePath(fileName, ABTestRelated.userRoleFoderName);
                if (System.IO.File.Exists(filePath))
                {
                    // The stored text is used as read, even when it is empty, and is written back
                    // unchanged below.
                    userRoleStr = System.IO.File.ReadAllText(filePath);
                }
                else
                {
                    // An empty draw result falls back to defaultRole, so a new assignment is never
                    // empty.
                    var testRole = configeRoluTraffic(model);
                    if (string.IsNullOrEmpty(testRole))
                    {
                        userRoleStr = ABTestAccountHelper.defaultRole;
                    }
                    else
                    {
                        userRoleStr = testRole;
                    }
                }
            }
            else
            {
                // A closed test resets the role to defaultRole, and the file below is overwritten
                // with it. If the test is reopened later, that stored default is read back instead
                // of a new draw.
                userRoleStr = ABTestAccountHelper.defaultRole;
            }

            // The SetWallpaperWayTest file name matches none of these branches, so for that test
            // only the file below is written.
            if (fileName.Equals(ABTestRelated.userRoleFileName))
            {
                ABTestAccountHelper.UsetRole = userRoleStr;
            }
            else if (fileName.Equals(ABTestRelated.MicrosoftPriceTest20240919))
            {
                ABTestAccountHelper.MicrosoftPriceTest20240919 = userRoleStr;
            }
            else if (fileName.Equals(ABTestRelated.IntermodalPriceTest20241121))
            {
                ABTestAccountHelper.IntermodalPriceTest20241121 = userRoleStr;
            }
            else if (fileName.Equals(ABTestRelated.WxDeviceTest))
            {
                ABTestAccountHelper.WxDeviceTest = userRoleStr;
            }
            else if (fileName.Equals(ABTestRelated.QihuIntermodalDeviceTest))
            {
                ABTestAccountHelper.QihuIntermodalDeviceTest = userRoleStr;
            }
            else if (fileName.Equals(ABTestRelated.EvritraIntermodalDeviceTest))
            {
                ABTestAccountHelper.EvritraIntermodalDeviceTest = userRoleStr;
            }
            else if (fileName.Equals(ABTestRelated.FreeStaticWallpaperTest20260701))
            {
                ABTestAccountHelper.FreeStaticWallpaperTest20260701 = userRoleStr;
            }
            // Runs for every outcome, the closed case included, so the file always holds the
            // latest decision.
            string userRolePath = PathUtils.CreatUserRoleFilePath(fileName, ABTestRelated.userRoleFoderName);
            PathUtils.TxtFileOverwrite(userRolePath, userRoleStr);
            return userRoleStr;
        }

        /// <summary>
        /// One generator per instance, reused by every draw that instance makes.
        /// </summary>
        System.Random random = new System.Random();
        /// <summary>
        /// Weighted random pick over ab_config. Each entry's weight is its fraction times 100,
        /// rounded. For example, [{"a":"0.3"},{"b":"0.7"}] gives weights 30 and 70 and a total of
        /// 100; a draw of 25 stops at a (30 &gt; 25), and a draw of 30 or more reaches b (100 &gt;
        /// 30).
        /// </summary>
        public string configeRoluTraffic(ABTestModel model)
        {
            string defualt_ABTestRole = ABTestAccountHelper.defaultRole;
            try
            {
                if (model.ab_config != null && model.ab_config.Count > 0)
                {
                    // The weights need not add up to 100; the draw is scaled to whatever total
                    // they reach.
                    int totalProbability = 0; // 记录总概率100%
                    foreach (var ab_obj in model.ab_config)
                    {
                        // A value that fails to parse counts as weight 0, so that role can never
                        // be chosen.
                        float i = HttpCline.StrToFloat(ab_obj.First().Value);
                        var fl = i * 100;
                        totalProbability = totalProbability + (int)System.Math.Round(fl, 0); // 四舍五入
                    }
                    // The upper bound is exclusive, so randomValue runs from 0 to total minus 1.
                    // If every weight is 0, the draw is 0, no running sum exceeds it, and
                    // defaultRole is returned; a negative total makes Next throw, and the catch
                    // also leads to defaultRole.
                    var randomValue = random.Next(0, totalProbability);
                    int currentProbability = 0;
                    foreach (var ab_obj in model.ab_config)
                    {
                        float i = HttpCline.StrToFloat(ab_obj.First().Value);
                        var fl = i * 100;
                        currentProbability = currentProbability + (int)System.Math.Round(fl, 0);  // 四舍五入
                        // The strict comparison gives each role the range from the previous sum up
                        // to, but not including, its own sum.
                        if (currentProbability > randomValue)
                        {
                            defualt_ABTestRole = ab_obj.First().Key;
                            return defualt_ABTestRole;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
            }

            // Also reached for a null or empty ab_config, and when an entry is an empty
            // dictionary, because First() throws on it.
            return defualt_ABTestRole;
        }

        /// <summary>
        /// 如果被角色分配过，就取出之前分配好的角色。
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public string NoRoleAssigned(string filePath, string fileName)
        {
            // 已经分配
            string userroleStr = "";
            // A missing file and an empty file both give defaultRole; otherwise the stored text is
            // returned as read, without trimming.
            if (System.IO.File.Exists(filePath))
            {
                userroleStr = System.IO.File.ReadAllText(filePath);
            }
            if (string.IsNullOrEmpty(userroleStr))
            {
                return ABTestAccountHelper.defaultRole;
            }
            else
            {
                return userroleStr;
            }
        }

        /// <summary>
        /// Builds a new instance only to reach NoRoleAssigned. That constructor also makes sure the
        /// ABTest folder exists and resets the static locationPath, and CreatUserRoleFilePath
        /// creates the role folder if needed.
        /// </summary>
        public static string GetUserRole(string fileName)
        {
            ABTestRelated aBTestRelated = new ABTestRelated();
            string filePath = PathUtils.CreatUserRoleFilePath(fileName, ABTestRelated.userRoleFoderName);
            return aBTestRelated.NoRoleAssigned(filePath, fileName);
        }

        /// <summary>
        /// Maps each test name to its stored role, for example {"SetWallpaperWayTest": "b", ...}; a
        /// test with no stored file appears with defaultRole. Each lookup builds a new instance, so
        /// every name costs several file system calls.
        /// </summary>
        public static Dictionary<string, object> HeaderDic()
        {
            ABTestRelated aBTestRelated = new ABTestRelated();
            var headerDic = new Dictionary<string, object>();
            foreach (var abTestName in aBTestRelated.TestNameArray)
            {
                // An error for a single name, such as a failed file read, is swallowed, and that
                // name is left out of the result.
                try
                {
                    string fileName = abTestName + ".txt";
                    if (string.IsNullOrEmpty(GetLocationABRole(fileName)))
                    {
                        break;
                    }
                    if (abTestName.Equals("abTest"))
                    {
                        fileName = ABTestRelated.userRoleFileName;
                    }
                    headerDic.Add(abTestName, GetLocationABRole(fileName));
                }
                catch
                {

                }
            }
            return headerDic;
        }
    }
}
