using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Wallpaper.Helpers;
using Wallpaper.Tools;
using Wallpaper.ViewModel;
using Wallpaper.ViewModels.BuyVip;
using Wallpaper.Views;

namespace Wallpaper
{
    /// <summary>
    /// The main window: the catalogue pages (WallpaperTypesNavigation), the carousel strip
    /// (CarouselList) and the bar above them, all bound to MainWindowViewModel.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model takes the window first (LoadCommand), then opens the start catalogue,
        /// which needs the window.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext.AsViewModel<MainWindowViewModel>();
            viewModel.LoadCommand.Execute(this);
            viewModel.Loaded();
            // The desktop pendant, shown while widgets are on; the setting page switches it.
            viewModel.OpenOrShutDownPendant = open =>
            {
                if (open)
                {
                    viewModel.dragDropButtonsWindow ??= new DragDropButtonsWindow();
                    viewModel.dragDropButtonsWindow.Show();
                }
                else
                {
                    viewModel.dragDropButtonsWindow?.Hide();
                }
            };
            viewModel.OpenOrShutDownPendant(ConfigHelper.Instance.IsEnablingWidgets);
        }

        /// <summary>
        /// A user who is not VIP gets the exit offer (a dialog) before the window closes; its close
        /// button ends the program. Closing this window ends the program too (ShutdownMode in App.xaml).
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!Torlavex.AppBase.AppManager.Current.Account.User.IsVip)
            {
                PayHelper.Instance.ShowExitRetain();
            }
        }

        private void SearchBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DataContext.AsViewModel<MainWindowViewModel>().SearchTextMouseLeftButtonDownCommand.Execute(null);
        }
    }
}
