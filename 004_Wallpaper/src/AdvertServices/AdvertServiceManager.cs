namespace Wallpaper.AdvertServices
{
    /// <summary>
    /// The two-way recommendation (advert) service switch of the settings page.
    /// </summary>
    public class AdvertServiceManager
    {
        public static AdvertServiceManager Instance { get; } = new AdvertServiceManager();

        /// <summary>
        /// Whether recommendations may be shown.
        /// </summary>
        public bool IsServiceOn { get; private set; }

        public void SetServiceState(bool isOn)
        {
            IsServiceOn = isOn;
        }
    }
}
