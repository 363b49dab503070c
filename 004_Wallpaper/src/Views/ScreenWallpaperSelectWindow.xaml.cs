/*
 * A modal picker that lists an all-screens choice first, then one choice per screen passed in. It
 * reports the user's pick through SetAllScreens and SelectedScreen. Each option button carries its
 * option in Tag. The click handler reads that option, sets the result properties, and closes with
 * DialogResult true. Cancel and close both give false.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Wallpaper.Models;

namespace Wallpaper.Views
{
    /// <summary>
    /// Interaction logic for ScreenWallpaperSelectWindow.xaml
    /// </summary>
    public partial class ScreenWallpaperSelectWindow : Window
    {
        public ObservableCollection<ScreenWallpaperSelectOption> Options { get; }

        public bool SetAllScreens { get; private set; }

        public ScreenModel SelectedScreen { get; private set; }

        public ScreenWallpaperSelectWindow(IEnumerable<ScreenModel> screens)
        {
            InitializeComponent();
            Options = new ObservableCollection<ScreenWallpaperSelectOption>
            {
                ScreenWallpaperSelectOption.CreateAllScreensOption()
            };

            // A null screen list yields only the all-screens option.
            foreach (var screen in screens ?? Enumerable.Empty<ScreenModel>())
            {
                Options.Add(ScreenWallpaperSelectOption.CreateScreenOption(screen));
            }

            // Binding to the window itself lets the XAML reach Options.
            DataContext = this;
        }

        private void OptionButton_Click(object sender, RoutedEventArgs e)
        {
            // Clicks from elements whose Tag holds no option are ignored.
            if ((sender as FrameworkElement)?.Tag is not ScreenWallpaperSelectOption option)
            {
                return;
            }

            if (option.IsAllScreens)
            {
                SetAllScreens = true;
                DialogResult = true;
                Close();
                return;
            }

            SelectedScreen = option.Screen;
            // A screen option without a screen leaves the dialog open, and SelectedScreen stays
            // null.
            if (SelectedScreen == null)
            {
                return;
            }

            SetAllScreens = false;
            DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
