using System.Threading.Tasks;
using System.Windows.Controls;
using SettingClock;
using Wallpaper.DataSource.Model;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// Builds the clock controls: desktop clocks picked from the catalogue and the clock drawn
    /// over a wallpaper. Call on the UI thread, which will own the controls.
    /// </summary>
    public class ClockHelper
    {
        /// <summary>
        /// Only clocks the catalogue lists are built; an unknown GUID gives null.
        /// </summary>
        public async Task<BaseClock> GetCustomizationClock(string guid)
        {
            var found = await Models.PreviewableModel.ClockModel.GetClockModel_Preview(0, 0, guid);
            if (found == null || found.Length == 0)
                return null;
            return new BaseClock();
        }

        /// <summary>
        /// The face of the clock shown over a wallpaper; placement and skew are applied by the
        /// caller.
        /// </summary>
        public Task<Control> GetClockResource(WallpaperClockModel clockModel)
        {
            return Task.FromResult(new BaseClock().GetControl());
        }
    }
}
