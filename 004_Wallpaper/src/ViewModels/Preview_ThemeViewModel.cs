/*
 * Theme preview page view model that plugs theme-specific steps into the generic beautification
 * preview base: it loads themes in batches, blocks their use for non-VIP users and hands each used
 * theme to the theme prohibition view model. For non-VIP users the check shows the VIP prompt, and
 * that prompt's callbacks stop the theme and restore a saved wallpaper state.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using HandyControl.Controls;
using HandyControl.Tools;
using HandyControl.Tools.Extension;
using Wallpaper.Config;
using Wallpaper.Enums;
using Wallpaper.Helpers;
using Wallpaper.Models;
using Wallpaper.Models.PreviewableModel;
using Wallpaper.Services;
using Wallpaper.Tool;
using Wallpaper.Views;
using Wallpaper.Views.Dialog;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace Wallpaper.ViewModels
{
    public class Preview_ThemeViewModel : Preview_BeautificationViewModel<ThemeModel>
    {
        public Preview_ThemeViewModel(IFrameNavigationService frameNavigationService) : base(frameNavigationService)
        {

        }

        protected override void AfterUsePreviewModel(ThemeModel usedModel)
        {
            // Reaches the shared ViewModelLocator through the application resource key "Locator"
            // so that ThemeProhibitionViewModel receives the theme that was just used.
            var wml = Application.Current.Resources["Locator"] as ViewModel.ViewModelLocator;
            wml.ThemeProhibitionViewModel.ThemeModel = usedModel;
        }

        protected override bool BeferUsePreviewModelCheck(ThemeModel usedModel)
        {
            if (!Torlavex.AppBase.AppManager.Current.Account.User.IsVip)
            {
                try
                {
                    // Prefers the state already kept in LastWallpaperSnapshot and captures the
                    // current wallpaper only when none is stored. Both prompt callbacks stop the
                    // theme and then restore that snapshot.
                    var snapshot = LastWallpaperSnapshot ?? WallpaperStateSnapshot.Capture();
                    Wallpaper.ViewModels.BuyVip.PayHelper.Instance.PopUpVipWallpaperTips(
                        () => { usedModel.StopUse(); snapshot.Restore(); },
                        () => { usedModel.StopUse(); snapshot.Restore(); }, "主题", FunctionalType.Theme, false);
                }
                catch (Exception)
                {
                    // Falls back to the full VIP view when building the prompt throws.
                    Wallpaper.ViewModels.BuyVip.PayHelper.Instance.ShowVipView("主题");
                }

                // Non-VIP users always get false, whether or not the prompt appeared.
                return false;
            }
            return true;
        }

        protected override Task<ThemeModel[]> GetNewItems()
        {
            // Passes the loaded count and that count plus oneTimeFreshImageCount, so with 20 items
            // loaded and a batch size of 10 the arguments are 20 and 30.
            return ThemeModel.GetThemeModel_Preview(BTItems.Count, BTItems.Count + oneTimeFreshImageCount);
        }

        protected override void Navigated()
        {
            base.Navigated();
            // Base navigation runs first, then AddItems is called to load items.
            AddItems();
        }
    }
}
