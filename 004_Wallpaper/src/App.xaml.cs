using Torlavex.AppBase;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Wallpaper.Config;
using Wallpaper.DataSource.Helper;
using Wallpaper.Helpers;
using Wallpaper.Manager;
using Wallpaper.Models;
using Wallpaper.Services;
using Wallpaper.Tool;
using Wallpaper.Tools;
using Wallpaper.ViewModel;
using Windows.ApplicationModel;
using IWshRuntimeLibrary;

namespace Wallpaper
{
    /// <summary>
    /// 应用程序启动
    /// </summary>
    public partial class App : SingleInstanceApp.ISingleInstance
    {
        /// <summary>
        /// 配置-首次安装
        /// </summary>
        public static Boolean IsFirstinstallation = false;

        #region Defines

        public static bool IsRightClickOpen { get; set; } = false;
        public static Boolean IsStartupByAuto = false;
        public static Models.Config Config = new Models.Config();
        public static UserInfo User = new UserInfo();

        /// <summary>
        /// 当前程序激活的窗体上点右键打开
        /// </summary>
        public static bool Windowretention = false;
        /// <summary>
        ///  当前应用的关键字，用于单实例检测
        /// </summary>
        private string AppName = "Torlavex.Wallpaper";
        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        public App()
        {
            InitializeComponent();
            //设置语言
            SetLang();

            FrameworkElement.StyleProperty.OverrideMetadata(typeof(Window), new FrameworkPropertyMetadata { DefaultValue = this.FindResource(typeof(Window)) });

            //设置全局动画帧速率
            Timeline.DesiredFrameRateProperty.OverrideMetadata(typeof(Timeline), new FrameworkPropertyMetadata { DefaultValue = 90 });

            try
            {

                //获得主配置
                AccountInitManager.Instance.SetAppConfig();

                if (AppConfigManager.PackageChannel == Torlavex.Models.App.PublishPlatform.Official)
                {
                    AppName = "Torlavex.Wallpaper.MicrosoftStore";
                }

                //不支持多开
                VoidSameProgress();

                //退出事件
                Exit += App_Exit;

                //注册未捕获的异常
                RegisterException();

                Config.GetOsType();


            }
            catch (Exception ex)
            {
                Torlavex.Common.TorlavexDev.Logger.Error(ex, ".ctor");
            }


        }

        /// <summary>
        /// 设置语言
        /// </summary>
        private static void SetLang()
        {
            // 系统语言
            var languageTag = System.Globalization.CultureInfo.CurrentCulture.Name;
            // 系统语言
            var language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;

            if (System.Globalization.CultureInfo.CurrentCulture.Name != "zh-CN" && AppConfigManager.PackageChannel == Torlavex.Models.App.PublishPlatform.Official)
            {
                AppConfigManager.IsAbroad = true;
            }

            if ((string.Equals(languageTag, "zh-SG",
                        System.StringComparison.OrdinalIgnoreCase))
                    || (string.Equals(languageTag, "zh-hans-cn",
                        System.StringComparison.OrdinalIgnoreCase))
                    || (string.Equals(languageTag, "zh-hans-SG",
                        System.StringComparison.OrdinalIgnoreCase))
                    || string.Equals(languageTag, "zh-Hans",
                        System.StringComparison.OrdinalIgnoreCase))
            {
                languageTag = "zh-CN";
                language = "zh";
            }

            // 由于未能处理 zh-TW ，因此暂时把 zh-MO 和 zh-HK 都指向为 zh-TW。
            if ((string.Equals(languageTag, "zh-HK",
                    System.StringComparison.OrdinalIgnoreCase))
                || (string.Equals(languageTag, "zh-MO",
                        System.StringComparison.OrdinalIgnoreCase))
                || string.Equals(languageTag, "zh-Hant",
                    System.StringComparison.OrdinalIgnoreCase))
            {
                languageTag = "zh-TW";
                language = "zh";
            }

            if ((string.Equals(language, "en",
                    System.StringComparison.OrdinalIgnoreCase))
                && !string.Equals(languageTag, "en-US", System.StringComparison.OrdinalIgnoreCase))
            {
                languageTag = "en-US";
            }

            // 加载应用程序资源字典
            var culture = LanguageLoader.LoadLanguage(languageTag, language);
            LanguageHelper.Language = culture;
            if (culture != "zh-CN")
            {
                AbroadOssDataSource.Lang = "." + culture;
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);

            if (AppConfigManager.IsRALVOVANMicrosoftStore && AppConfigManager.PackageChannel == Torlavex.Models.App.PublishPlatform.Official)
            {
                AnalysisReportHelper.CloseRalvovanAnalysis();
            }

            return;
        }


        private void ChangeTheScale0()
        {
            foreach (ResourceDictionary item in Application.Current.Resources.MergedDictionaries)
            {
                string s = item.Source?.OriginalString;
                if (s == "ScaleMultiplierResource/InterfaceZoomRatio.xaml")
                {
                    //传入的界面比例---------------------------------------------------------
                    if (ConfigHelper.Instance.Zoomtype.Equals(LanguageHelper.GetValue("L_Large")))
                    {
                        item.Source = new Uri($"pack://application:,,,/Wallpaper;component/ScaleMultiplierResource/InterfaceZoomRatio.xaml", UriKind.RelativeOrAbsolute);
                        Torlavex.Common.TorlavexDev.Logger.Info("使用了大界面", "ChangeTheScale0");
                    }
                    else if (ConfigHelper.Instance.Zoomtype.Equals(LanguageHelper.GetValue("L_Medium")))
                    {
                        item.Source = new Uri($"pack://application:,,,/Wallpaper;component/ScaleMultiplierResource/InterfaceZoomRatio09.xaml", UriKind.RelativeOrAbsolute);
                        Torlavex.Common.TorlavexDev.Logger.Info("使用了中界面", "ChangeTheScale0");
                    }
                    else if (ConfigHelper.Instance.Zoomtype.Equals(LanguageHelper.GetValue("L_Small")))
                    {
                        item.Source = new Uri($"pack://application:,,,/Wallpaper;component/ScaleMultiplierResource/InterfaceZoomRatio07.xaml", UriKind.RelativeOrAbsolute);
                        Torlavex.Common.TorlavexDev.Logger.Info("使用了小界面", "ChangeTheScale0");
                    }
                    else
                    {
                        item.Source = new Uri($"pack://application:,,,/Wallpaper;component/ScaleMultiplierResource/InterfaceZoomRatio.xaml", UriKind.RelativeOrAbsolute);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// 修改缩放比例
        /// </summary>
        private static void ChangeTheScale()
        {
            ScreenHelper.InitScale();

            var zoomLevel = "pack://application:,,,/Wallpaper;component/ScaleMultiplierResource/InterfaceZoomRatio.xaml";

            var zoomType = ConfigHelper.Instance.Zoomtype;
            if (zoomType.Equals(LanguageHelper.GetValue("L_Medium"))) zoomLevel = "pack://application:,,,/Wallpaper;component/ScaleMultiplierResource/InterfaceZoomRatio08.xaml";
            else if (zoomType.Equals(LanguageHelper.GetValue("L_Small"))) zoomLevel = "pack://application:,,,/Wallpaper;component/ScaleMultiplierResource/InterfaceZoomRatio06.xaml";

            var uri = new Uri(zoomLevel, UriKind.RelativeOrAbsolute);

            var dic = Application.Current.Resources.MergedDictionaries;
            for (int i = 0; i < dic.Count; i++)
            {
                var resourceDictionary = dic[i];
                var path = resourceDictionary.Source?.OriginalString ?? "";
                if (path.Contains("InterfaceZoomRatio"))
                {
                    if (resourceDictionary.Source != null && resourceDictionary.Source.Equals(uri)) return;

                    dic.RemoveAt(i);
                    dic.Insert(i, new ResourceDictionary { Source = uri });

                    break;
                }
            }
        }

        private void App_Exit(object sender, ExitEventArgs e)
        {
            //完整的退出流程
            if (e.ApplicationExitCode != 100)
            {
                DesktopArrangeOnlyHelper.CloseIfRunning();
                AnalysisReportHelper.Report_Exit();

                //清除桌面缓存
                SetWallpaperManager.Instance.CleanDesktopCache();
                if (!AppManager.Current.Account.User.IsVip)
                {
                    var themeProhibitionViewModel = ViewModelLocator.Instance.ThemeProhibitionViewModel;

                    //取消所有美化
                    themeProhibitionViewModel.CleanAllBeatificationCommandHandler();
                    Taskbar.TaskbarManager.Instance.Stop();
                }
            }
        }

        /// <summary>
        /// 检测启动状态，如果已经在运行，则退出当前进程
        /// </summary>
        private void VoidSameProgress()
        {
            if (!SingleInstanceApp.SingleInstance<App>.InitializeAsFirstInstance(AppName))
            {
                SingleInstanceApp.SingleInstance<App>.Cleanup();
                Shutdown(100);
            }
        }

        /// <summary>
        /// 注册未捕获的异常事件
        /// </summary>
        private void RegisterException()
        {
            this.Dispatcher.UnhandledException += new DispatcherUnhandledExceptionEventHandler(Dispatcher_UnhandledException);
            DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(App_DispatcherUnhandledException);
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        //task线程内未捕获异常处理事件
        private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            //使用 SetObserved() 方法将异常标记为已处理，避免程序崩溃。
            e.SetObserved();
            StringBuilder logInfo = new StringBuilder();
            string errorMsg = e.Exception.Message;
            logInfo.AppendLine(errorMsg);
            if (e.Exception.InnerException != null)
            {
                logInfo.AppendLine(e.Exception.InnerException.StackTrace);
            }
            logInfo.AppendLine(e.Exception.StackTrace);
            AnalysisReportHelper.Report_Exception(e.Exception);

        }

        /// <summary>
        /// 当前线程异常提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void App_DispatcherUnhandledException(object sender,
            DispatcherUnhandledExceptionEventArgs e)
        {
            //mark the exception as handled
            e.Handled = true;
            StringBuilder logInfo = new StringBuilder();
            string errorMsg = e.Exception.Message;
            logInfo.AppendLine(errorMsg);
            if (e.Exception.InnerException != null)
            {
                logInfo.AppendLine(e.Exception.InnerException.StackTrace);
            }
            logInfo.AppendLine(e.Exception.StackTrace);
            AnalysisReportHelper.Report_Exception(e.Exception);
        }
        /// <summary>
        /// 当前线程异常提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            //mark the exception as handled
            e.Handled = true;

            StringBuilder logInfo = new StringBuilder();
            string errorMsg = e.Exception.Message;
            logInfo.AppendLine(errorMsg);
            if (e.Exception.InnerException != null)
            {
                logInfo.AppendLine(e.Exception.InnerException.StackTrace);
            }
            logInfo.AppendLine(e.Exception.StackTrace);
            AnalysisReportHelper.Report_Exception(e.Exception);
        }

        /// <summary>
        /// 程序脱离当前线程异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                StringBuilder logInfo = new StringBuilder();
                //异常的详细信息，以及是否终止
                if (e.IsTerminating)
                {
                    logInfo.Append("非UI线程发生致命错误");
                }

                logInfo.Append("非UI线程异常：");
                if (e.ExceptionObject is Exception)
                {
                    logInfo.Append(((Exception)e.ExceptionObject).ToString());
                }
                else
                {
                    logInfo.Append(e.ExceptionObject);
                }

                AnalysisReportHelper.Report_Exception((Exception)e.ExceptionObject);
            }
            catch (Exception ex)
            {
                AnalysisReportHelper.Report_Exception(ex);
            }
            finally
            {
                Environment.Exit(0); // 阻止进程继续运行
            }
        }

        /// <summary>处理第二个实例启动时转交过来的命令行参数</summary>
        public bool SignalExternalCommandLineArgs(IList<string> args)
        {
            #region Application entry point
            // handle command line arguments of second instance
            if (args != null)
            {
                if (args[0] == System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName)
                {
                    if (MainWindow != null)
                    {
                        MainWindow.WindowState = WindowState.Normal;
                        MainWindow.Activate();
                        MainWindow.ShowInTaskbar = true;
                    }

                    // allow the current running instance (received the command line args) to become the foreground window 
                    return false; // or true(return true will allow the current process to be activated) 
                }
                else
                {
                    Task.Run(() =>
                    {
                        Task.Delay(1000).Wait();
                        Dispatcher.Invoke(() =>
                        {
                            Shutdown(100);
                        });
                    });
                    return true;
                }
            }

            return true;
            #endregion
        }

        /// <summary>
        /// 程序启动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            if (e.Args.Length > 0 && e.Args[0].Trim().Equals("startup"))
            {
                IsStartupByAuto = true;
            }
        }

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public static void Main(String[] args)
        {
            var wrapper = new SingleInstanceWrapper();
            wrapper.Startup += (sender, e) => StartUp(e.CommandLine.ToArray());
            wrapper.StartupNextInstance += (sender, e) => RunCommands(e.CommandLine.ToArray());
            wrapper.Run(args);
        }

        private static void StartUp(String[] args)
        {
            var theApp = new App();
            if (args != null && args.Length > 0)
            {
                if (string.Equals(args[0], "install", StringComparison.OrdinalIgnoreCase))
                {
                    CreateDesktopAndStartMenuShortcut();
                    Application.Current.Shutdown(); // 模拟点击了退出时
                }
                else if (string.Equals(args[0], "uninstall", StringComparison.OrdinalIgnoreCase))
                {
                    UninstallCleaner();
                    Application.Current.Shutdown(); // 模拟点击了退出时
                }
            }
            theApp.Startup += (sender, e) =>
            {

                theApp.MainWindow = new MainWindow();
                ChangeTheScale();
                theApp.MainWindow.Show();
                DesktopFileCountStartupMonitor.Start();
                LockScreenHelper.StartAutoLock();
                // 按设置：开机后可选择将桌面图标有序排列
                StartDesktopArrangeIfConfigured();
                RunCommands(args);
            };
            theApp.Run();
        }

        private static void StartDesktopArrangeIfConfigured()
        {
            if (!DesktopArrangeStartupConfigHelper.ShouldArrangeOnStartup())
                return;
            DesktopArrangeOnlyHelper.Start(out _);
        }

        private static void RunCommands(String[] args)
        {
            try
            {
                // 程序启动是挟带了参数
                if (args != null && args.Length > 0)
                {
                    if (args[0] == "CollectingMembers")
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            Windowretention = true;
                            Application.Current.MainWindow.WindowState = WindowState.Normal;
                            Application.Current.MainWindow.Activate();
                            Application.Current.MainWindow.ShowInTaskbar = true;
                            Wallpaper.ViewModels.BuyVip.PayHelper.Instance.ShowVipView("新用户付费提醒");
                        });

                    }
                    else if (args[0] == "ChangeWallPaper")
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            Windowretention = true;
                            IsRightClickOpen = true;
                            Application.Current.MainWindow.WindowState = WindowState.Normal;
                            Application.Current.MainWindow.Activate();
                            Application.Current.MainWindow.Show();
                            Application.Current.MainWindow.ShowInTaskbar = true;
                        });
                    }
                    else if (args[0] == "DoNotDisplayMainWindow")
                    {
                        if (Application.Current.MainWindow != null)
                        {
                            Application.Current.MainWindow.WindowState = WindowState.Minimized;
                            Application.Current.MainWindow.Hide();
                        }
                    }
                }
                //主窗体显示   在无参的情况下 显示窗口
                else
                {
                    if (Application.Current.MainWindow != null)
                    {
                        Application.Current.MainWindow.WindowState = WindowState.Normal;
                        Application.Current.MainWindow.Activate();
                        Application.Current.MainWindow.Show();
                    }
                }
            }
            catch (Exception e)
            {
                Torlavex.Common.TorlavexDev.Logger.Error(e, nameof(RunCommands));
            }
        }

        /// <summary>
        /// 创建桌面快捷方式与开始菜单文件夹
        /// </summary>
        private static void CreateDesktopAndStartMenuShortcut()
        {

            string shortcutName = LanguageHelper.GetValue("L_Title");

            if (AppConfigManager.PackageChannel == Torlavex.Models.App.PublishPlatform.Official && !AppConfigManager.IsRALVOVANMicrosoftStore)
            {
                if (System.Globalization.CultureInfo.CurrentCulture.Name.Split('-')[0] == "en" || System.Globalization.CultureInfo.CurrentCulture.Name.Split('-')[0] == "ru")
                {
                    shortcutName = "Desktop Wallpaper";
                }
                else if (System.Globalization.CultureInfo.CurrentCulture.Name.Split('-')[0] == "zh")
                {
                    shortcutName = "桌面壁纸";
                }
            }

            if (AppConfigManager.IsRALVOVANMicrosoftStore)
            {
                shortcutName = LanguageHelper.GetValue("L_RALVOVANTitle");
            }

            // 过滤文件命名中的无效字符
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                shortcutName = shortcutName.Replace(c, '_');
            }

            var targetExe = System.IO.Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Wallpaper.exe");

            // 获取桌面路径
            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            // 获取开始菜单 Programs 文件夹路径
            string startMenuProgramsDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), shortcutName);
            if (!System.IO.Directory.Exists(startMenuProgramsDir))
            {
                System.IO.Directory.CreateDirectory(startMenuProgramsDir);
            }

            //更新主应用注册表
            var shortcutNameKey = @"HKEY_CURRENT_USER\Software\TorlaVex\DynamicWallpaper";
            Microsoft.Win32.Registry.SetValue(shortcutNameKey, "shortcutName", shortcutName);


            //创建桌面快捷方式
            ShortcutHelper.CreateShortcut(
             shortcutName,
            desktopPath,
            null,
            null,
            targetExe);
            //创建开始菜单目录
            ShortcutHelper.CreateShortcut(
             shortcutName,
            startMenuProgramsDir,
            null,
            null,
            targetExe);

            if (AppConfigManager.PackageChannel == Torlavex.Models.App.PublishPlatform.Official && AppConfigManager.IsAbroad)
            {
                //显示在卸载程序上的名字
                var uiskNameKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{5F1345F7-1DB3-4D9D-98B3-45789381553D}";
                Microsoft.Win32.Registry.SetValue(uiskNameKey, "DisplayName", shortcutName);
                Microsoft.Win32.Registry.SetValue(uiskNameKey, "DisplayIcon", targetExe);
            }
        }

        private static void UninstallCleaner()
        {
            string shortcutNameKey = @"HKEY_CURRENT_USER\Software\TorlaVex\DynamicWallpaper";
            string shortcutName = (string)Microsoft.Win32.Registry.GetValue(shortcutNameKey, "shortcutName", null);

            if (string.IsNullOrEmpty(shortcutName))
            {
                shortcutName = LanguageHelper.GetValue("L_Title");

                if (AppConfigManager.PackageChannel == Torlavex.Models.App.PublishPlatform.Official)
                {
                    if (System.Globalization.CultureInfo.CurrentCulture.Name.Split('-')[0] == "en" || System.Globalization.CultureInfo.CurrentCulture.Name.Split('-')[0] == "ru")
                    {
                        shortcutName = "Desktop Wallpaper";
                    }
                    else if (System.Globalization.CultureInfo.CurrentCulture.Name.Split('-')[0] == "zh")
                    {
                        shortcutName = "桌面壁纸";
                    }
                }

                // 过滤文件命名中的无效字符
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    shortcutName = shortcutName.Replace(c, '_');
                }
            }

            if (!string.IsNullOrEmpty(shortcutName))
            {
                // 获取桌面路径
                string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

                // 获取开始菜单 Programs 文件夹路径
                string startMenuProgramsDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), shortcutName);

                ShortcutHelper.DeleteShortCut(shortcutName, desktopPath);

                if (Directory.Exists(startMenuProgramsDir))
                {
                    Directory.Delete(startMenuProgramsDir, true);
                }
            }

            using (Microsoft.Win32.RegistryKey runKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
            {
                if (runKey != null)
                {
                    runKey.DeleteValue("Wallpaper.exe", false);
                    runKey.DeleteValue("WallpaperCmd", false);
                }
            }

            string startupFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "Wallpaper.lnk");
            if (System.IO.File.Exists(startupFolderPath))
            {
                try { System.IO.File.Delete(startupFolderPath); } catch { }
            }
        }

        private static void CreateDesktopShortcut()
        {
            string shortcutName = LanguageHelper.GetValue("L_Title");

            if (AppConfigManager.PackageChannel == Torlavex.Models.App.PublishPlatform.Official)
            {
                if (System.Globalization.CultureInfo.CurrentCulture.Name.Split('-')[0] == "en" || System.Globalization.CultureInfo.CurrentCulture.Name.Split('-')[0] == "ru")
                {
                    shortcutName = "4K Wallpaper Desktop";
                }
            }

            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);


            // 过滤文件命名中的无效字符
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                shortcutName = shortcutName.Replace(c, '_');
            }

            string linkFileName = shortcutName.EndsWith(".lnk", StringComparison.OrdinalIgnoreCase) ? shortcutName : shortcutName + ".lnk";
            string linkFilePath = System.IO.Path.Combine(desktopPath, linkFileName);

            // 如果快捷方式已存在，直接返回
            if (System.IO.File.Exists(linkFilePath))
            {
                Console.WriteLine("快捷方式已存在：" + linkFilePath);
                return;
            }

            // 使用 COM 对象创建快捷方式
            WshShell shell = new WshShell();
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(linkFilePath);

            // 设置快捷方式的目标和参数
            // 如果是 MSIX 应用，推荐通过命令行启动：
            string explorerPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "explorer.exe");
            string appUserModelId = Package.Current.Id.FamilyName; // 例如 MyCompany.MyApp_12345abcdef
            string appEntryPoint = "App"; // 通常是 "App" 或在 Manifest 中定义的 EntryPoint
            shortcut.TargetPath = explorerPath;
            shortcut.Arguments = $"shell:AppsFolder\\{appUserModelId}!{appEntryPoint}";
            var targetExe = System.IO.Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Wallpaper.exe");


            if (AppConfigManager.IsRALVOVANMicrosoftStore)
            {
                if (System.Globalization.CultureInfo.CurrentCulture.Name.Split('-')[0] == "en" || System.Globalization.CultureInfo.CurrentCulture.Name.Split('-')[0] == "ru")
                {
                    targetExe = System.IO.Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "logo_ms_blue.ico");
                }
            }

            if (System.IO.File.Exists(targetExe))
            {
                shortcut.IconLocation = targetExe;
            }


            // 保存快捷方式
            shortcut.Save();
        }
    }
}
