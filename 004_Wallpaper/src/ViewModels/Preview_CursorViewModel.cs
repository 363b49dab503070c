/*
 * Desktop cursor preview page. On navigation it loads the next twelve-item range of cursor models.
 * After a cursor is used, it stores that model as the CursorModel of the theme model held by the
 * locator's ThemeProhibitionViewModel.
 */
using System;
using System.Threading.Tasks;
using Wallpaper.Models.PreviewableModel;
using Wallpaper.Services;
using Wallpaper.ViewModel;

namespace Wallpaper.ViewModels
{
    /// <summary>
    /// 桌面鼠标
    /// </summary>
    public class Preview_CursorViewModel : Preview_BeautificationViewModel<CursorModel>
    {
        public Preview_CursorViewModel(IFrameNavigationService frameNavigationService) : base(frameNavigationService)
        {
        }

        protected override void AfterUsePreviewModel(CursorModel item)
        {
            // Looks up the locator in application resources under the key Locator. The as-cast
            // yields null if that resource is of another type.
            var locator= (System.Windows.Application.Current.Resources["Locator"] as ViewModelLocator);
            locator.ThemeProhibitionViewModel.ThemeModel.CursorModel=item;
        }

        protected override bool BeferUsePreviewModelCheck(CursorModel item)
        {
            return base.BeferUsePreviewModelCheck(item);
        }

        protected override Task<CursorModel[]> GetNewItems()
        {
            return CursorModel.GetCursorModel_Preview(BTItems.Count, BTItems.Count + oneTimeFreshImageCount);
        }

        protected override void Navigated()
        {
            base.Navigated();
            AddItems();
        }
    }
}
