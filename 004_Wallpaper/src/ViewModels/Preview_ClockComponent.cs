/*
 * Desktop clock preview page. On navigation it loads the next batch of clock models through the
 * inherited AddItems, using the current count as the start of a twelve-item range. The use check
 * is the base check unchanged, and AfterUsePreviewModel does nothing, so this page does not record
 * a used clock.
 */
using System.Threading.Tasks;
using Wallpaper.ViewModels.BuyVip;
using Wallpaper.Models.PreviewableModel;
using Wallpaper.Services;
using Wallpaper.ViewModel;

namespace Wallpaper.ViewModels
{
    /// <summary>
    /// 桌面时钟
    /// </summary>
    public class Preview_ClockComponent : Preview_BeautificationViewModel<ClockModel>
    {
        public Preview_ClockComponent(IFrameNavigationService frameNavigationService) : base(frameNavigationService)
        {
        }

        public async void UseCommandExecute(string Guid)
        {
               
        }

        protected override bool BeferUsePreviewModelCheck(ClockModel clockModel)
        {
            return base.BeferUsePreviewModelCheck(clockModel);
        }

        public async void waiting()
        {
            await Task.Delay(7000);
        }

        protected override void AfterUsePreviewModel(ClockModel usedModel)
        {
        }


        protected override Task<ClockModel[]> GetNewItems()
        {
            return ClockModel.GetClockModel_Preview(BTItems.Count, BTItems.Count + oneTimeFreshImageCount);
        }

        protected override void Navigated()
        {
            base.Navigated();
            // Not awaited, so Navigated returns while loading continues.
            AddItems();
        }
    }
}
