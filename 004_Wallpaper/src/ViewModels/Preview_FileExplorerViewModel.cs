/*
 * File explorer preview page. It loads twelve-item batches on navigation and records a used model
 * as the FileExplorerModel of the locator's theme model. Its check first requires
 * CheckRegisterServer to succeed. On failure it shows the plugin tip toast and fails, and only on
 * success does it apply the base VIP check.
 */
using System;
using System.Threading.Tasks;
using Wallpaper.Enums;
using Wallpaper.Helpers;
using Wallpaper.Models.PreviewableModel;
using Wallpaper.Services;
using Wallpaper.Tool;
using Wallpaper.ViewModel;

namespace Wallpaper.ViewModels
{
    /// <summary>
    /// 资源管理器
    /// </summary>
    public class Preview_FileExplorerViewModel : Preview_BeautificationViewModel<FileExplorerModel>
    {
        public Preview_FileExplorerViewModel(IFrameNavigationService frameNavigationService) : base(
            frameNavigationService)
        {
        }

        protected override void AfterUsePreviewModel(FileExplorerModel item)
        {
            var locator= (System.Windows.Application.Current.Resources["Locator"] as ViewModelLocator);
            locator.ThemeProhibitionViewModel.ThemeModel.FileExplorerModel = item;
        }

        protected override bool BeferUsePreviewModelCheck(FileExplorerModel item)
        {
            // Runs after the item has already been applied, because the base handler calls the
            // check after Use. A failure here only shows the toast and does not stop
            // AfterUsePreviewModel.
            var re= item.CheckRegisterServer();
            if (!re)
            {
                ToastHelper.ShowMessage(LanguageHelper.GetValue("L_PluginTip"));
                return false;
            }
            else return base.BeferUsePreviewModelCheck(item);
        }

        protected override Task<FileExplorerModel[]> GetNewItems()
        {
            return FileExplorerModel.GetFileExplorerModel_Preview(BTItems.Count, BTItems.Count + oneTimeFreshImageCount);
        }

        protected override void Navigated()
        {
            base.Navigated();
            AddItems();
        }
    }
}
