/*
 * Fills the start-menu preview list in batches from StartMenuModel, starting when the page is
 * navigated to. When one style is used, it is stored in the shared theme model reached through the
 * application's "Locator" resource.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Wallpaper.Models.PreviewableModel;
using Wallpaper.Services;
using Wallpaper.ViewModel;

namespace Wallpaper.ViewModels
{
    public class Preview_StartMenuViewModel : Preview_BeautificationViewModel<StartMenuModel>
    {
        public Preview_StartMenuViewModel(IFrameNavigationService frameNavigationService) : base(frameNavigationService)
        {
        }

        protected override void AfterUsePreviewModel(StartMenuModel item)
        {
            ViewModelLocator viewModelLocator = System.Windows.Application.Current.Resources["Locator"] as ViewModelLocator;
            viewModelLocator.ThemeProhibitionViewModel.ThemeModel.StartMenuModel = item;
        }

        protected override bool BeferUsePreviewModelCheck(StartMenuModel item)
        {
            return base.BeferUsePreviewModelCheck(item);
        }

        protected override Task<StartMenuModel[]> GetNewItems()
        {
            // Asks for the next batch after those already loaded, e.g. 20 to 30 when 20 are loaded
            // and the batch size is 10.
            return StartMenuModel.GetStartMenuStyle_Preview(BTItems.Count, BTItems.Count + oneTimeFreshImageCount, null);
        }

        protected override void Navigated()
        {
            base.Navigated();
            AddItems();
        }
    }
}
