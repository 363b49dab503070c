/*
 * Collapsible content panel that slides up or down using two storyboards and hides itself after a
 * pause. lastStoryBoardName records which storyboard ran last. A one-second timer collapses the
 * panel once it has been up for more than 4 seconds while the mouse is not over spContent.
 * Clicking the header toggles the panel, and text changes either extend the visible period or
 * bring it back up. A second click target clears the view model's beautification, stops the
 * taskbar manager and resets the shared taskbar style and position.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Wallpaper.Tools;

namespace Wallpaper.Views
{
    /// <summary>
    /// ThemeProhibition.xaml 的交互逻辑
    /// </summary>
    public partial class ThemeProhibition : UserControl
    {
        private Storyboard sbUp;
        private Storyboard sbDown;
        /// <summary>
        /// Starts as "Up", so the panel is treated as shown when the control first appears and the
        /// timer can collapse it.
        /// </summary>
        private string lastStoryBoardName = "Up";
        private DateTime lastUpTime = DateTime.Now;
        /// <summary>
        /// Enabled from construction, so ticks begin before Loaded fetches the storyboards; the
        /// 4-second wait on lastUpTime covers that gap.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer() { Interval = TimeSpan.FromSeconds(1), IsEnabled = true };
        public ThemeProhibition()
        {
            InitializeComponent();
            this.Loaded += ThemeProhibition_Loaded;
            timer.Tick += Timer_Tick;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Example: if the panel went up at t = 0, the first tick after t = 4 s with the mouse
            // away starts sbDown. Hovering keeps it up, and the check repeats every second.
            if ((DateTime.Now - lastUpTime).TotalSeconds > 4)
            {
                if (!this.spContent.IsMouseOver)
                {
                    if (lastStoryBoardName == "Up")
                        DownContent();
                }
            }
        }

        private void ThemeProhibition_Loaded(object sender, RoutedEventArgs e)
        {
            sbUp = this.Resources["sbUp"] as Storyboard;
            sbDown = this.Resources["sbDown"] as Storyboard;
        }

        private void UpContent()
        {
            lastStoryBoardName = "Up";
            // Resets the 4-second countdown that Timer_Tick checks.
            lastUpTime = DateTime.Now;
            sbUp.Begin();
        }
        private void DownContent()
        {
            // lastUpTime is left unchanged because it is only consulted while the state is "Up".
            lastStoryBoardName = "Down";
            sbDown.Begin();
        }

        private void StackPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (lastStoryBoardName == "Up")
            {
                DownContent();
            }
            else
            {
                UpContent();
            }
        }

        private void OnThemeChanged()
        {
            // If the panel is already up, only the countdown restarts and the animation is not
            // replayed; otherwise the panel is shown again.
            if (lastStoryBoardName == "Up")
                lastUpTime = DateTime.Now;
            else
                UpContent();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            OnThemeChanged();
        }

        private void StackPanel_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            // Clears beautification through the view model, then stops the taskbar manager and
            // sets the locator's shared taskbar view model to no style and the Left position, in
            // that order.
            this.DataContext.AsViewModel<ViewModels.ThemeProhibitionViewModel>().CleanAllBeatificationCommandHandler();
            Wallpaper.Taskbar.TaskbarManager.Instance.Stop();
            ViewModel.ViewModelLocator.Instance.Preview_TaskbarViewModel.CurrentCheckTaskBarStyle = Enums.CheckTaskBarStyle.None;
            ViewModel.ViewModelLocator.Instance.Preview_TaskbarViewModel.CurrentTaskBarPosition = Enums.TaskBarPosition.Left;
        }
    }
}
