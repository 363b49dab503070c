/*
 * Central entry point for the app's upsell windows, reached through the lazily created Instance.
 * ShowVipView opens either a custom four-product window or the default goods window, depending on
 * the IntermodalPriceTest20241121 group. ShowRetainPopup and ShowExitRetain open the retention and
 * exit promotion windows unless their config or test-group checks skip them. PopUpVipWallpaperTips
 * minimizes the main window, waits, and shows a limit tip. The tip's Buy button leads back into
 * ShowVipView, while any other way of closing it restores the main window.
 */
using ABTestManager;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Win32;
using Wallpaper.Helpers;
using Wallpaper.UWPBootAutoRun;
using Torlavex.AppBase;
using Torlavex.Models.App;
using Wallpaper.Views;
using Torlavex.UI;
using Wallpaper.Config;
using Torlavex.AppBase.Common;

namespace Wallpaper.ViewModels.BuyVip
{
    /// <summary>
    /// 支付窗口助手类
    /// </summary>
    public class PayHelper
    {
        /// <summary>
        /// 创建一个单例实例
        /// </summary>
        private static PayHelper instance;
        private static readonly object lockObject = new object();
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PayHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObject)
                    {
                        if (instance == null)
                        {
                            instance = new PayHelper();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// 是否显示VIP增值弹窗
        /// </summary>
        private bool IsShowVip = false;
        /// <summary>
        /// 显示VIP增值弹窗
        /// </summary>
        /// <param name="source"></param>
        public void ShowVipView(string source)
        {
            //显示增值弹窗
            try
            {
                //如果当前没有显示VIP弹窗
                if (!IsShowVip)
                {
                    // Set before the window is opened and cleared once the open call returns, so a
                    // call made while that call is still running is ignored.
                    IsShowVip = true;
                    AnalysisReportHelper.Report_OpenVipPage(source);

                    // Test group "b" gets the custom four-product window; any other value gets the
                    // payment service's default goods window.
                    if (ABTestAccountHelper.IntermodalPriceTest20241121.Equals("b"))
                    {
                        AppManager.Current.Payment.OpenCustomGoodsWindow(typeof(Wallpaper.Views.Dialog.VipFourProducWindow), typeof(VipFourProducViewModel),null, null);
                    } 
                    else
                    {
                        AppManager.Current.Payment.OpenGoodsWindow(null, null);
                    }

                    IsShowVip = false;
                }
            }
            catch (Exception)
            {
            }
            return;
        }


        /// <summary>
        /// 留存弹窗
        /// </summary>
        public void ShowRetainPopup()
        {
            // Skipped when the IsEvritraIntermodal flag is set, and also below for test group "b";
            // only otherwise is the retain event reported and the window opened.
            if (AppConfigManager.IsEvritraIntermodal)
            {
                return;
            }

            if (ABTestAccountHelper.IntermodalPriceTest20241121.Equals("b"))
            {
                return;
            }

            AnalysisReportHelper.Report_RetainPopup();

            AppManager.Current.Payment.OpenCustomGoodsWindow(typeof(Wallpaper.Views.Dialog.RetainPopupWindow), typeof(RetainPopupWindowViewModel), null, null);
        }


        /// <summary>
        /// Opens the exit promotion window; unlike ShowRetainPopup, only the test group "b" check
        /// can skip it.
        /// </summary>
        public void ShowExitRetain()
        {
            if(ABTestAccountHelper.IntermodalPriceTest20241121.Equals("b"))
            {
                return;
            }

            AnalysisReportHelper.Report_CloseAppRetainPopup();

            AppManager.Current.Payment.OpenCustomGoodsWindow(typeof(Wallpaper.Views.PromotionPopup), typeof(PromotionPopup1ViewModel), null, null);
        }

        /// <summary>
        /// 弹出提示VIP窗口
        /// </summary>
        /// <param name="OnCloseButtonAction">收到关闭事件的处理</param>
        /// <param name="OnBuyButtonAction">收到购买事件的处理</param>
        public async void PopUpVipWallpaperTips(Action OnCloseButtonAction, Action OnBuyButtonAction, string source,Enums.FunctionalType type, bool IsTopmost = false)
        {
            // No tip is shown when both the store flag and the abroad flag are set, and neither
            // action is invoked then.
            if (AppConfigManager.IsRALVOVANMicrosoftStore && AppConfigManager.IsAbroad) return;
            Application.Current.MainWindow.WindowState = WindowState.Minimized;
            // The main window is minimized first, and the tip only appears five seconds later;
            // this delay runs before the try block.
            await Task.Delay(5000);
            try
            {
                AnalysisReportHelper.Report_LimitTips(source);

                // If a tip window with this Name is already open, it is only brought forward, and
                // the actions passed to this call are not attached to it.
                if (Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.Name == "VipWallpaperTipsWindow") != null)
                {
                    Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.Name == "VipWallpaperTipsWindow").Activate();
                }
                else
                {
                    var vipWallpaper = new VipWallpaperTips();
                    // Set by the Buy handler before it closes the tip, so the Closed handler below
                    // can tell a purchase from any other way of closing.
                    var isBuy = false;
                    vipWallpaper.OnCloseButtonClick += () =>
                    {
                        vipWallpaper.Close();
                    };
                    // Closing the tip any way but Buy (its close button, the title bar's ×,
                    // Alt+F4, the program ending) runs the close action once: the main window,
                    // if still open, is restored before control goes back to the caller.
                    vipWallpaper.Closed += (s, e) =>
                    {
                        if (isBuy) return;
                        Application.Current.MainWindow?.WindowState = WindowState.Normal;
                        OnCloseButtonAction();
                    };
                    vipWallpaper.OnBuyButtonClick += async () =>
                    {
                        isBuy = true;
                        // Closing raises Closed, which returns at once because isBuy is already
                        // true, so only the buy action runs.
                        vipWallpaper.Close();
                        OnBuyButtonAction();
                        Application.Current.MainWindow.Activate();
                        Application.Current.MainWindow.WindowState = WindowState.Normal;
                        Application.Current.MainWindow.Show();

                        // The "限制窗-" prefix marks this tip as the source passed to
                        // Report_OpenVipPage inside ShowVipView.
                        Instance.ShowVipView("限制窗-" + source);
                    };
                    //设置局部
                    vipWallpaper.TypeRunText.Text = type.GetEnumDescription();
                    // Always on top and without a taskbar button, so the tip stays visible while
                    // the main window is minimized.
                    vipWallpaper.Topmost = true;
                    vipWallpaper.ShowInTaskbar = false;
                    vipWallpaper.Show();
                }
            }
            catch (Exception ex)
            {
                AnalysisReportHelper.Report_Exception(ex);
                // On any failure while reporting or building the tip, the exception is reported
                // and the purchase window is opened directly through the dispatcher, with the same
                // prefixed source as the Buy path.
                Application.Current.Dispatcher.Invoke(async () => PayHelper.Instance.ShowVipView("限制窗-" + source));
            }
        }
    }
}
