using GalaSoft.MvvmLight;

namespace Wallpaper.ViewModels
{
    /// <summary>
    /// View model of the settings page's customer service section (CustomerControl).
    /// </summary>
    public class CustomerServiceViewModel : ViewModelBase
    {
    }
}
