/*
 * View model for the tutorial tips window; its one command closes that window and tells the main
 * window view model it is closed.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Wallpaper.ViewModel;

namespace Wallpaper.ViewModels
{
    /// <summary>
    /// 小手教程
    /// </summary>
    public class TutorialViewModel : ViewModelBase
    {
        private RelayCommand closeCommand;
        public RelayCommand CloseCommand
        {
            get { return closeCommand; }
            set
            {
                if (Equals(closeCommand, value)) return;
                closeCommand = value;
                RaisePropertyChanged(nameof(CloseCommand));
            }
        }

        public TutorialViewModel()
        {
            CloseCommand = new RelayCommand(CloseExecute);
        }

        /// <summary>
        /// Order: drop the drag-drop window's reference to the tips window, close the window
        /// through the static PendantTips, then set IsPendantTipsClose.
        /// </summary>
        public void CloseExecute()
        {
            ViewModelLocator.Instance.MainWindowViewModel.dragDropButtonsWindow.PendantTips = null;
            Wallpaper.Views.Dialog.PendantTipsWindows.PendantTips.Close();
            ViewModelLocator.Instance.MainWindowViewModel.IsPendantTipsClose = true;
        }
    }
}
