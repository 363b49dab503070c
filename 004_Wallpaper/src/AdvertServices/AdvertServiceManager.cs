namespace Wallpaper.AdvertServices
{
    /// <summary>
    /// The two-way recommendation (advert) service switch of the settings page. No recommendation
    /// service runs in this program, so the switch is kept only in ConfigHelper.IsAdsRecommendOn.
    /// </summary>
    public class AdvertServiceManager
    {
        public static AdvertServiceManager Instance { get; } = new AdvertServiceManager();

        public void SetServiceState(bool isOn)
        {
        }
    }
}
