/*
 * Navigation panel code-behind that passes list selection changes to its view model. Each
 * SelectionChanged event casts the DataContext to WallpaperNavigationViewModel through AsViewModel
 * and calls SelectedCategoryChanged.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Helpers;
using Wallpaper.DataSource;
using Wallpaper.Services;
using Wallpaper.Tools;
using Wallpaper.ViewModel;

namespace Wallpaper.Views
{
    /// <summary>
    /// WallpaperNavigation.xaml 的交互逻辑
    /// </summary>
    public partial class WallpaperNavigation : UserControl
    {
        public WallpaperNavigation()
        {
            InitializeComponent();
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The event args are not passed on, so the view model must work from state it already
            // holds when notified.
            DataContext.AsViewModel<WallpaperNavigationViewModel>().SelectedCategoryChanged();
        }
    }
}
