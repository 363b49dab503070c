/*
 * Records usage analytics for the wallpaper app along two routes. Activation, purchase, login and
 * custom conversion messages become BingUetMsgModel rows inserted through uetMsgRepository, which
 * is set only after OpenRalvovanAnalysis has launched Wallpaper.BingUET.exe. CloseRalvovanAnalysis
 * later kills that process and deletes the repository's database file. The other reporters hand
 * events to AppManager.Current.Analysis: one sends an exception, and the rest send a
 * CustomEventData with a fixed event name and a parameter set, mostly built through SendEvent. The
 * queued route expects Open, then the queue-based report calls, then Close; the direct analysis
 * route has no such ordering.
 */
using LiteDB;
using Torlavex.Analysis.Models;
using Torlavex.AppBase;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Wallpaper.Enums;
using Wallpaper.Manager;
using Wallpaper.Models;
using Wallpaper.Models.PreviewableModel;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// Two reporting paths: Ralvovan/UET messages are queued in a local LiteDB store for a separate
    /// helper process, and all other events go straight to AppManager.Current.Analysis.
    /// </summary>
    public static class AnalysisReportHelper
    {
        /// <summary>
        /// bing UET上报管理对象
        /// </summary>
        public static BingUetMsgRepository uetMsgRepository;
        /// <summary>
        /// bing UET上报管理对象 新上报
        /// </summary>
        public static SendRalvovanAnalysisManager RalvovanAnalysisManager = new SendRalvovanAnalysisManager("WallpaperBingUET");

        /// <summary>
        /// ysganalysis上报程序路径
        /// </summary>
        public static string RalvovanAnalysisPath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RalvovanAnalysisDll", "Wallpaper.BingUET.exe");

        /// <summary>
        /// 打开ysganalysis上报程序
        /// </summary>
        public static void OpenRalvovanAnalysis()
        {
            // A missing or failing helper executable is swallowed here, leaving uetMsgRepository
            // null; every later Report_*Ralvovan call then depends on that null.
            try
            {
                // The helper runs with no window and no shell execution, so FileName must be the
                // full path held in RalvovanAnalysisPath. Its standard output and error are
                // redirected to this process instead of being shown.
                ProcessStartInfo startInfo = new ProcessStartInfo() {
                    FileName = RalvovanAnalysisPath, 
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };

                // Dispose releases only this Process object's handle; the started helper keeps
                // running until CloseRalvovanAnalysis kills it.
                using (Process process = new Process())
                {
                    process.StartInfo = startInfo;
                    // Start only launches the helper and nothing here waits for it, so this method
                    // can return while the helper is still starting up.
                    process.Start();
                }

                // The repository is created only after Start returns, so a helper that fails to
                // launch skips this line. Calling this method a second time starts another helper
                // and replaces the repository object held in the field.
                uetMsgRepository = new BingUetMsgRepository();
            }
            catch (Exception) { }
        }

        /// <summary>
        ///  ysganalysis 关闭当前ysganalysis进程
        /// </summary>
        public static void CloseRalvovanAnalysis()
        {
            try
            {
                // The name must equal RalvovanAnalysisPath's file name without ".exe"; every
                // process with that name is killed, including any not started by this instance.
                Process[] processBefore = Process.GetProcessesByName("Wallpaper.BingUET");
                // Kills run before the database-file delete below. If uetMsgRepository is null
                // because the helper never started, reading its _dbPath throws and the catch ends
                // the method quietly.
                if (processBefore.Count() > 0)
                {
                    foreach (Process current in processBefore)
                    {
                        // If any Kill throws, the shared catch skips the remaining kills and the
                        // file delete.
                        current.Kill();
                    }
                }

                //关闭客户端时清空bin数据库文件
                System.IO.File.Delete(uetMsgRepository._dbPath);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// 发送初始化消息
        /// </summary>
        public static void Report_InitRalvovan()
        {
            try
            {
                // An activation row has an empty ActionName and zero Price. Each call inserts a
                // new row with a fresh ObjectId and IsSended false, so calling it twice queues two
                // activation rows.
                var uetMsgModel = new BingUetMsgModel()
                {
                    Id = ObjectId.NewObjectId(),
                    BingUetMsgType = BingUetMsgTypeEnum.Activation,
                    ActionName = "",
                    Price = 0,
                    IsSended = false,
                };

                // If Open has not run or failed, uetMsgRepository is null and this throws. The
                // surrounding catch swallows that, so init reporting never fails the caller.
                uetMsgRepository.Insert(uetMsgModel);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// 发送购买消息
        /// </summary>
        public static void Report_PurchaseRalvovan(double price)
        {
            // No try/catch here, unlike Report_InitRalvovan: a null repository or a failing Insert
            // throws to the caller.
            var uetMsgModel = new BingUetMsgModel()
            {
                Id = ObjectId.NewObjectId(),
                BingUetMsgType = BingUetMsgTypeEnum.Purchase,
                ActionName = "",
                Price = price,
                IsSended = false,
            };

            // Price is passed through unchanged as a double, so a value of 19.9 becomes the row's
            // Price. Zero or negative values are not checked here.
            uetMsgRepository.Insert(uetMsgModel);
        }
        /// <summary>
        /// 发送登录消息
        /// </summary>
        public static void Report_LoginRalvovan()
        {
            // Among the built-in types, only the login row has a fixed ActionName, "UserLogin". As
            // on the purchase path, no catch surrounds the insert.
            var uetMsgModel = new BingUetMsgModel()
            {
                Id = ObjectId.NewObjectId(),
                BingUetMsgType = BingUetMsgTypeEnum.Login,
                ActionName = "UserLogin",
                Price = 0,
                IsSended = false,
            };

            uetMsgRepository.Insert(uetMsgModel);
        }

        /// <summary>
        /// Unlike ReportCustomEvent, this queues a Custom row in the UET store instead of going
        /// through AppManager.Current.Analysis. actionName is stored as given, including null or
        /// empty, and the call throws if the repository is null.
        /// </summary>
        public static void Report_CustomEvent(string actionName)
        {
            var uetMsgModel = new BingUetMsgModel()
            {
                Id = ObjectId.NewObjectId(),
                BingUetMsgType = BingUetMsgTypeEnum.Custom,
                ActionName = actionName,
                Price = 0,
                IsSended = false,
            };

            uetMsgRepository.Insert(uetMsgModel);
        }
        /// <summary>
        /// 自定义事件上报
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="pairs"></param>
        public static void ReportCustomEvent(string eventName, CustomEventParams pairs)
        {
            // pairs is assigned to Params as given, with no empty set substituted. A null pairs
            // therefore reaches the analysis object as null Params, unlike SendEvent.
            CustomEventData data = new CustomEventData()
            {
                EventName = eventName,
                Params = pairs
            };
            AppManager.Current.Analysis.SendEvent(data);
        }
        /// <summary>
        /// 发送事件消息 新上报
        /// </summary>
        /// <param name="eventName">事件名称</param>
        /// <param name="pairs">参数对集合</param>
        public static void SendEvent(string eventName, params KeyValuePair<string, object>[] pairs)
        {
            // Params always starts as a fresh CustomEventParams, so the event carries an empty
            // parameter set when no pairs are given.
            CustomEventData data = new CustomEventData()
            {
                EventName = eventName,
                Params = new CustomEventParams()
            };

            // The no-argument reporters below pass a literal null for the params array, which
            // makes pairs null instead of an empty array. This check keeps those calls from
            // throwing.
            if (pairs != null)
            {
                foreach (var item in pairs)
                {
                    // Pairs are written through the indexer in array order, so for a repeated key
                    // the later pair is the one written last.
                    data.Params[item.Key] = item.Value;
                }
            }

            AppManager.Current.Analysis.SendEvent(data);
        }
        /// <summary>
        /// 按钮点击统计上报
        /// </summary>
        /// <param name="location"></param>
        /// <param name="actionType"></param>
        public static  void ReportButtonClickEvent(
            string location,
            string actionType)
        {
            // Builds the event directly instead of going through SendEvent. The result has the
            // same shape as SendEvent("ButtonClick") with a Location pair and an ActionType pair.
            AppManager.Current.Analysis.SendEvent(new CustomEventData()
            {
                EventName = "ButtonClick",
                Params = new CustomEventParams()
                {
                    ["Location"] = location,
                    ["ActionType"] = actionType
                }
            });
        }
        /// <summary>
        /// 退出软件统计上报 
        /// </summary>
        public static void Report_Exit()
        {
            // Passing null here sends Exit with null Params, not an empty set.
            ReportCustomEvent("Exit", null);
        }

        /// <summary>
        /// 针对异常的统计上报 
        /// </summary>
        public static void Report_Exception(Exception ex, string source = "")
        {
            // Only ex is forwarded, through SendExceptionEvent instead of as a CustomEventData.
            AppManager.Current.Analysis.SendExceptionEvent(ex);
        }
        #region 壁纸分类上报 

        /// <summary>
        /// 壁纸分类点击统计上报
        /// </summary>
        public static void Report_CategoryClick(string category)
        {
            // This is a one-pair wrapper: category "Anime" sends the event CategoryClick with
            // Params {Category: "Anime"}.
            SendEvent(
                "CategoryClick",
                new KeyValuePair<string, object>("Category", category));
        }

        /// <summary>
        /// 壁纸类型点击统计上报
        /// </summary>
        public static void Report_TypeClick(string type)
        {
            // This has the same shape as Report_CategoryClick, with the key Type and the event
            // TypeClick.
            SendEvent(
                "TypeClick",
                new KeyValuePair<string, object>("Type", type));
        }

        /// <summary>
        /// 壁纸预览 统计上报
        /// </summary>
        public static void Report_WallpaperView(Wallpaper.Models.Wallpaper wallpaper)
        {
            // Three properties of wallpaper are read before anything is sent, so a null wallpaper
            // throws here and no event goes out. Each value is boxed as object without conversion
            // to text.
            var parArray = new KeyValuePair<string, object>[]
         {
                new KeyValuePair<string, object>("Title", wallpaper.Title),
                new KeyValuePair<string, object>("Type", wallpaper.Type),
                new KeyValuePair<string, object>("Category", wallpaper.Category)
         };

            SendEvent("WallpaperView", parArray);
        }

        /// <summary>
        /// 壁纸使用统计上报
        /// </summary>
        /// <param name="wallpaper"></param>
        /// <param name="ClickType">点击类型，主页点击click,详情页点击detailclick，下一张点击nextclick</param>
        public static void Report_WallpaperUse(Wallpaper.Models.Wallpaper wallpaper,string ClickType)
        {
            // These are the same three keys as WallpaperView plus ClickType. The parameter doc
            // lists click, detailclick and nextclick as its values, but nothing here checks them.
            var parArray = new KeyValuePair<string, object>[]
         {
                new KeyValuePair<string, object>("Title", wallpaper.Title),
                new KeyValuePair<string, object>("Type", wallpaper.Type),
                new KeyValuePair<string, object>("Category", wallpaper.Category),
                new KeyValuePair<string, object>("ClickType", ClickType)
         };

            SendEvent("WallpaperUse", parArray);
        }
        #endregion

        #region 锁屏使用分类上报
        /// <summary>
        /// 锁屏使用情况 统计上报
        /// </summary>
        public static void Report_LockScreenUse(Wallpaper.Models.Wallpaper wallpaper)
        {
            // The parameters are identical to Report_WallpaperView; only the event name
            // LockScreenUse separates lock-screen use from a preview.
            var parArray = new KeyValuePair<string, object>[]
         {
                new KeyValuePair<string, object>("Title", wallpaper.Title),
                new KeyValuePair<string, object>("Type", wallpaper.Type),
                new KeyValuePair<string, object>("Category", wallpaper.Category)
         };

            SendEvent("LockScreenUse", parArray);
        }
        #endregion

        /// <summary>
        /// 反馈与建议 统计上报
        /// </summary>
        public static void Report_UserFeedBack(string envaluation,string suggestion,string contactType,string contanctNo)
        {
            // The key strings, including Envaluation and ContanctNo, are sent exactly as written,
            // so renaming a key changes what the receiving side gets. User-entered text goes out
            // untrimmed.
            var parArray = new KeyValuePair<string, object>[]
         {
                new KeyValuePair<string, object>("Envaluation", envaluation),
                new KeyValuePair<string, object>("Suggestion", suggestion),
                new KeyValuePair<string, object>("ContactType", contactType),
                new KeyValuePair<string, object>("ContanctNo", contanctNo)
         };

            SendEvent("UserFeedBack", parArray);
        }

        /// <summary>
        /// 功能使用 统计上报
        /// </summary>
        /// <param name="functionName"></param>
        public static void Report_FunctionUse(string functionName)
        {
            // The event name is Function, and its single key is Name.
            var parArray = new KeyValuePair<string, object>[]
         {
                new KeyValuePair<string, object>("Name", functionName)
         };

            SendEvent("Function", parArray);
        }

        /// <summary>
        /// 打开Vip页
        /// </summary>
        /// <param name="pageType"></param>
        public static void Report_OpenVipPage(string pageType)
        {
            // The event name VisitVipPage differs from the method name; pageType is sent under
            // PageType.
            var parArray = new KeyValuePair<string, object>[]
         {
                new KeyValuePair<string, object>("PageType", pageType)
         };

            SendEvent("VisitVipPage", parArray);
        }

        /// <summary>
        /// 点击登录
        /// </summary>
        public static void Report_LoginBtn(string Location)
        {
            // Location is sent under a key of the same name with the event ClickLoginBtn.
            var parArray = new KeyValuePair<string, object>[]
         {
                new KeyValuePair<string, object>("Location", Location)
         };

            SendEvent("ClickLoginBtn", parArray);
        }

        /// <summary>
        /// 点击跳转页
        /// </summary>
        public static void Report_RetainPopup()
        {
            // The null goes through the pairs check in SendEvent, so VisitCloseVipPage carries an
            // empty CustomEventParams.
            SendEvent("VisitCloseVipPage", null);
        }

        /// <summary>
        /// APP关闭跳转弹窗
        /// </summary>
        public static void Report_CloseAppRetainPopup()
        {
            SendEvent("VisitCloseAppPage", null);
        }

        /// <summary>
        /// 新动态壁纸弹出
        /// </summary>
        public static void Report_NewWallPaperTip(string ActionType)
        {
            // ActionType is passed through unchanged under the event NewWallpaperLaunchTip.
            var parArray = new KeyValuePair<string, object>[]
         {
                new KeyValuePair<string, object>("ActionType", ActionType)
         };

            SendEvent("NewWallpaperLaunchTip", parArray);
        }

        /// <summary>
        /// 功能限制弹出
        /// </summary>
        public static void Report_LimitTips(string source)
        {
            // The source argument is reported under the key Location, not Source.
            var parArray = new KeyValuePair<string, object>[]
         {
                new KeyValuePair<string, object>("Location", source)
         };

            SendEvent("PopLimitTips", parArray);
        }

        /// <summary>
        /// 设置壁纸点击
        /// </summary>
        public static void Report_SetWallpaperClick()
        {
            SendEvent("ClickSetWallpaper", null);
        }

        /// <summary>
        /// 设置网页壁纸点击
        /// </summary>
        public static void Repoer_SetWebWallpaperClick()
        {
            SendEvent("SetWebWallpaperClick", null);
        }

        /// <summary>
        /// 设置锁屏点击
        /// </summary>
        public static void Report_SetLockScreenClick()
        {
            SendEvent("ClickSetLockScreen", null);
        }

        /// <summary>
        /// 锁屏点击
        /// </summary>
        public static void Report_LockScreenEvent(string clickPosition)
        {
            var parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("ClickPosition", clickPosition)
            };
            SendEvent("LockScreenClick", parArray);
        }
        /// <summary>
        /// 功能付费上报
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="price"></param>
        public static void Report_PurchaseFunction(string functionName, int price)
        {
            // Price stays an int, boxed as object. UserBuyRaffleMembership sends its Price as a
            // string, so the two Price values differ in type.
            var parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("Name", functionName),
                new KeyValuePair<string, object>("Price", price)
            };

            SendEvent("PurchaseFunction", parArray);
        }
        /// <summary>
        /// AB测试点击上报
        /// </summary>
        public static void ABExperiment_Click(string ExperimentName)
        {
            var parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("Name", ExperimentName),
            };

            SendEvent("ABExperimentClick", parArray);
        }
        /// <summary>
        /// 壁纸排序点击上报
        /// </summary>
        public static void ReportSort_Click(string SortType)
        {
            var parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("SortType", SortType),
            };
            SendEvent("WallpaperSortClick", parArray);
        }
        /// <summary>
        /// 动态壁纸播放类型上报
        /// </summary>
        public static void Report_CarouselType(int type)
        {
            // Only type 1 maps to "自动轮播"; every other value, such as 0 or 2, is reported as
            // "单张循环". The event therefore carries a label, not the number.
            var parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("Type",type==1?"自动轮播":"单张循环")
            };
            SendEvent("LockScreenWallpaperLoopType", parArray);
        }
        /// <summary>
        ///上报动态壁纸使用类型(流动、创意、动漫、3D)
        /// </summary>
        public static void Report_Category(string type,string Category)
        {
            // The doc comment names the dynamic-wallpaper kinds for type, but any string passes,
            // including null.
            var parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("Type",type),
                new KeyValuePair<string, object>("Category",Category)
            };
            SendEvent("WallpaperClassification", parArray);
        }
        /// <summary>
        /// 锁屏壁纸切换
        /// </summary>
        public static void Report_ChangeLockScreen()
        {
            SendEvent("LockScreenWallpaperCycleSwitching", null);
        }
        /// <summary>
        /// 上报用户上传内容
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="userName"></param>
        /// <param name="wallpaperName"></param>
        /// <param name="wallpaperTag"></param>
        /// <param name="wallpapercomment"></param>
        /// <param name="wallpaperPhoneNo"></param>
        public static void Report_UploadWallpaper(string userId,string userName,string wallpaperName,
            string wallpaperTag,string wallpapercomment,string wallpaperPhoneNo)
        {
            // Six caller-supplied values, including WallpaperPhoneNo, are sent as given with no
            // trimming or checks.
            var parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("UserId",userId),
                new KeyValuePair<string, object>("UserName",userName),
                new KeyValuePair<string, object>("WallpaperName",wallpaperName),
                new KeyValuePair<string, object>("WallpaperTag",wallpaperTag),
                new KeyValuePair<string, object>("Wallpapercomment",wallpapercomment),
                new KeyValuePair<string, object>("WallpaperPhoneNo",wallpaperPhoneNo)
            };
            SendEvent("UploadWallpaper", parArray);
        }
        /// <summary>
        /// 上报点击参与抽奖
        /// </summary>
        public static void EnterTheDrawClick()
        {
            // This and the raffle-flow reporters that follow send fixed event names with no
            // parameters, so each event gets an empty parameter set through SendEvent.
            SendEvent("EnterTheDraw", null);
        }
        /// <summary>
        /// 上报点击去开奖
        /// </summary>
        public static void StartTheDrawingClick()
        {
            SendEvent("StartTheDrawing", null);
        }
        /// <summary>
        /// 上报点击领取大奖
        /// </summary>
        public static void ClaimYourPrizeClick()
        {
            SendEvent("ClaimYourPrize", null);
        }
        /// <summary>
        /// 用户点击购买抽奖档期次数后上报
        /// </summary>
        /// <param name="Price"></param>
        public static void UserBuyRaffleMembership(string Price)
        {
            // Price arrives as a string and is sent unchanged.
            var parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("Price",Price),
            };
            SendEvent("PurchasePrice", parArray);
        }
        /// <summary>
        /// 开通超级抽奖会员后再次回到活动页面上报
        /// </summary>
        public static void TryForFree()
        {
            SendEvent("TryForFree", null);
        }
        /// <summary>
        /// 上报硬件信息
        /// </summary>
        /// <param name="name"></param>
        /// <param name="Info"></param>
        public static void Report_Hardware(string name,string Info)
        {
            // Unlike the other reporters, the key here is the caller's name argument. For example,
            // ("GPU", "X") sends GetHardwareInfo with Params {GPU: "X"}.
            var parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>(name,Info),
            };
            SendEvent("GetHardwareInfo", parArray);
        }
        /// <summary>
        /// 上报在线显示屏信息
        /// </summary>
        /// <param name="count"></param>
        public static void Report_ScreenCount(string count)
        {
            // count arrives as a string and is sent as text; nothing here parses it.
            var parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("Count",count),
            };
            SendEvent("ScreenCount", parArray);
        }
        /// <summary>
        /// 上报在线显示屏分辨率
        /// </summary>
        /// <param name="Resolution"></param>
        public static void Report_Resolution(string Resolution)
        {
            var parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("Resolution",Resolution),
            };
            SendEvent("ScreenResolution", parArray);
        }
        /// <summary>
        /// 桌面美化上报
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        public static void DesktopBeautification<T>(T model)
        {
            // parArray stays null when model is null or is none of the six checked types.
            // SendEvent still sends DesktopBeautification in that case, with an empty parameter
            // set.
            KeyValuePair<string, object>[] parArray = null;
            // Each as-cast is tested in turn with no else. If model matched more than one of these
            // types, the last matching block's array would be the one sent.
            var model1 = model as ThemeModel;
            if (model1 != null)
            {
                parArray = new KeyValuePair<string, object>[]
                {
                    new KeyValuePair<string, object>("Title", model1.Title),
                    new KeyValuePair<string, object>("TheBeautificationType", model1.TheBeautificationType),
                };
            }
            var model2 = model as CursorModel;
            if (model2 != null)
            {
                parArray = new KeyValuePair<string, object>[]
                {
                    new KeyValuePair<string, object>("Title", model2.Title),
                    new KeyValuePair<string, object>("TheBeautificationType", model2.TheBeautificationType),
                };
            }
            var model3 = model as FileExplorerModel;
            if (model3 != null)
            {
                parArray = new KeyValuePair<string, object>[]
                {
                    new KeyValuePair<string, object>("Title", model3.Title),
                    new KeyValuePair<string, object>("TheBeautificationType", model3.TheBeautificationType),
                };
            }
            var model4 = model as IconModel;
            if (model4 != null)
            {
                parArray = new KeyValuePair<string, object>[]
                {
                    new KeyValuePair<string, object>("Title", model4.Title),
                    new KeyValuePair<string, object>("TheBeautificationType", model4.TheBeautificationType),
                };
            }
            var model6 = model as StartMenuModel;
            if (model6 != null)
            {
                parArray = new KeyValuePair<string, object>[]
                {
                    new KeyValuePair<string, object>("Title", model6.Title),
                    new KeyValuePair<string, object>("TheBeautificationType", model6.TheBeautificationType),
                };
            }
            var model7 = model as TaskbarModel;
            if (model7 != null)
            {
                parArray = new KeyValuePair<string, object>[]
                {
                    new KeyValuePair<string, object>("Title", model7.Title),
                    new KeyValuePair<string, object>("TheBeautificationType", model7.TheBeautificationType),
                };
            }
            SendEvent("DesktopBeautification", parArray);
        }
        /// <summary>
        /// 桌面美化(时钟)部分上报
        /// </summary>
        /// <param name="model"></param>
        public static void UsingClock(ClockModel model)
        {
            KeyValuePair<string, object>[] parArray = null;
            // This reuses the DesktopBeautification event name, so clock use is reported alongside
            // the six types handled by the generic method. A null model throws when Title is read.
            parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("Title", model.Title),
                new KeyValuePair<string, object>("TheBeautificationType", model.TheBeautificationType),
            };
            SendEvent("DesktopBeautification", parArray);
        }
        /// <summary>
        /// 上报搜索框内容
        /// </summary>
        /// <param name="Content"></param>
        public static void SearchReport(string Content)
        {
            // The search text is sent under Content as typed; an empty search still sends an
            // event.
            var parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("Content", Content),
            };
            SendEvent("SearchReport", parArray);
        }
        /// <summary>
        /// 上报进入活动页
        /// </summary>
        /// <param name="Content"></param>
        public static void EnterPromotion(string Content)
        {
            // EnterPromotion, ClosePromotion and ClickPromotion differ only in event name, and
            // each sends its argument under Content.
            var parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("Content", Content),
            };
            SendEvent("EnterPromotion", parArray);
        }
        /// <summary>
        /// 上报关闭活动页
        /// </summary>
        /// <param name="Content"></param>
        public static void ClosePromotion(string Content)
        {
            var parArray = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("Content", Content),
            };
            SendEvent("ClosePromotion", parArray);
        }
        /// <summary>
        /// 上报活动页点击
        /// </summary>
        /// <param name="Content"></param>
        public static void ClickPromotion(string Content)
        {
            var parArray = new KeyValuePair<string, object>[]
            {
               new KeyValuePair<string, object>("Content", Content),
            };
            SendEvent("ClickPromotion", parArray);
        }
        /// <summary> 
        /// 强化任务页按钮点击事件上报 
        /// </summary>
        /// <param name="location"></param>
        /// <param name="actionType"></param>
        public static void ReportQhTaskStimulateEvent(string location, string actionType)
        {
            // This uses the same Location and ActionType layout as ReportButtonClickEvent, sent
            // under QhTaskStimulate.
            AppManager.Current.Analysis.SendEvent(new CustomEventData()
            {
                EventName = "QhTaskStimulate",
                Params = new CustomEventParams()
                {
                    ["Location"] = location,
                    ["ActionType"] = actionType
                }
            });
        }

        /// <summary>
        /// 强化任务领取任务点击  
        /// </summary>
        /// <param name="TaskStatus"></param>
        /// <param name="TaskId"></param>
        /// <param name="OrderId"></param>
        public static void ReportQhTaskInfoEvent(string TaskStatus, string TaskId, long OrderId)
        {
            // OrderId stays a long in Params, while TaskStatus and TaskId are strings. The keys
            // TaskID and OrderID differ in case from the parameter names.
            AppManager.Current.Analysis.SendEvent(new CustomEventData()
            {
                EventName = "QhAcceptTask",
                Params = new CustomEventParams()
                {
                    ["TaskStatus"] = TaskStatus,
                    ["TaskID"] = TaskId,
                    ["OrderID"] = OrderId
                }
            });
        }
    }
}
