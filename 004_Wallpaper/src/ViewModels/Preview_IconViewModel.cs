/*
 * Desktop icon preview page. On navigation it appends the next twelve icon models from the current
 * count, and it uses the base VIP check unchanged. After a use it stores the icon model on the
 * theme model of the locator's ThemeProhibitionViewModel.
 */
using System.Threading.Tasks;
using Wallpaper.Models.PreviewableModel;
using Wallpaper.Services;
using Wallpaper.ViewModel;

namespace Wallpaper.ViewModels
{
    /// <summary>
    /// 桌面图标
    /// </summary>
    public class Preview_IconViewModel : Preview_BeautificationViewModel<IconModel>
    {

        public Preview_IconViewModel(IFrameNavigationService frameNavigationService) : base(frameNavigationService)
        {
        }

        protected override void AfterUsePreviewModel(IconModel item)
        {
            var locator= (System.Windows.Application.Current.Resources["Locator"] as ViewModelLocator);
            // If the Locator resource is missing, this throws a NullReferenceException, which the
            // base use handler catches and drops.
            locator.ThemeProhibitionViewModel.ThemeModel.IconModel=item;
        }

        protected override bool BeferUsePreviewModelCheck(IconModel item)
        {
            return base.BeferUsePreviewModelCheck(item);
        }

        protected override Task<IconModel[]> GetNewItems()
        {
            return IconModel.GetIconModel_Preview(BTItems.Count, BTItems.Count + oneTimeFreshImageCount);
        }

        protected override void Navigated()
        {
            base.Navigated();
            AddItems();
        }
    }
}
