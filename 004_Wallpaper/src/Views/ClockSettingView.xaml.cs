using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using Wallpaper.Tools;
using Wallpaper.ViewModels;

namespace Wallpaper.Views
{
    /// <summary>
    /// Settings of one desktop clock; ClockComponentViewModel sets the view model's ClockGuid
    /// before Show.
    /// </summary>
    public partial class ClockSettingView : Window
    {
        public ClockSettingView()
        {
            InitializeComponent();
            this.Closed += ClockSettingView_Closed;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.DataContext.AsViewModel<ClockSettingViewModel>().LoadCommand.Execute(null);
        }

        /// <summary>
        /// Opacity reaches the clock only when a drag ends.
        /// </summary>
        private void Slider_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            this.DataContext.AsViewModel<ClockSettingViewModel>().DragCompletedCommand.Execute(null);
        }

        /// <summary>
        /// The clock window showed its mask while this window was open.
        /// </summary>
        private void ClockSettingView_Closed(object sender, EventArgs e)
        {
            if (Owner is ClockComponent clockComponent)
                clockComponent.MaskPlate.Visibility = Visibility.Collapsed;
        }
    }
}
