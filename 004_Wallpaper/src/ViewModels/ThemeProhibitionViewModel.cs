/*
 * Holds the applied theme and lets the view remove one customised part, open a part's preview
 * page, or undo all parts. The model is created once the main window's data source reports it has
 * loaded; from then on, changes to any of its five part properties stamp CurrentChangedDateTime
 * for the view to watch. Removing a part stops its use first and then clears the slot. The
 * ThemeModel setter carries earlier parts into a new theme for kinds it does not name. Category
 * strings outside the five listed do nothing.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Wallpaper.DataSource.Helper;
using Wallpaper.Helper;
using Wallpaper.Models.PreviewableModel;
using Wallpaper.Services;
using Wallpaper.ViewModel;
using static Wallpaper.DataSource.WallpaperMallDataSourceSchema;

namespace Wallpaper.ViewModels
{
    public class ThemeProhibitionViewModel : NavigateViewModel
    {
        /// <summary>
        /// Backing field; null until DataSourceInit_Completed creates the model.
        /// </summary>
        private ThemeModel themeModel;
        public ThemeModel ThemeModel
        {
            get { return themeModel; }
            set
            {
                // The same instance, or null replaced by null, returns early: no notification is
                // raised and no parts are carried over.
                if (Equals(themeModel, value)) return;
                // A theme that names no part of a kind leaves that kind as it was applied, so it
                // keeps the part from before and undoing all still reaches it.
                if (themeModel != null && value != null)
                {
                    // Example: the old theme has cursor A and the new one has an empty CursorGuid
                    // and no CursorModel, so it takes A. If the new one already has a CursorModel,
                    // ??= keeps it. A non-empty CursorGuid skips the line entirely.
                    if (string.IsNullOrEmpty(value.CursorGuid)) value.CursorModel ??= themeModel.CursorModel;
                    if (string.IsNullOrEmpty(value.TaskbarGuid)) value.TaskbarModel ??= themeModel.TaskbarModel;
                    if (string.IsNullOrEmpty(value.StartMenuGuid)) value.StartMenuModel ??= themeModel.StartMenuModel;
                    if (string.IsNullOrEmpty(value.IconGuid)) value.IconModel ??= themeModel.IconModel;
                    if (string.IsNullOrEmpty(value.FileExplorerGuid)) value.FileExplorerModel ??= themeModel.FileExplorerModel;
                }
                themeModel = value;
                RaisePropertyChanged(nameof(ThemeModel));
            }
        }

        /// <summary>
        /// Time of the latest part change seen by ThemeModel_PropertyChanged.
        /// </summary>
        private DateTime currentChangedDateTime;
        public DateTime CurrentChangedDateTime
        {
            get { return currentChangedDateTime; }
            set
            {
                if (DateTime.Equals(currentChangedDateTime, value)) return;
                currentChangedDateTime = value;
                RaisePropertyChanged(nameof(CurrentChangedDateTime));
            }
        }

        private GalaSoft.MvvmLight.Command.RelayCommand<string> removeBeatificationCommand;
        public GalaSoft.MvvmLight.Command.RelayCommand<string> RemoveBeatificationCommand
        {
            get { return removeBeatificationCommand; }
            set
            {
                if (Equals(removeBeatificationCommand, value)) return;
                removeBeatificationCommand = value;
                RaisePropertyChanged(nameof(RemoveBeatificationCommand));
            }
        }

        private GalaSoft.MvvmLight.Command.RelayCommand<string> navigationBeatificationCommand;
        public GalaSoft.MvvmLight.Command.RelayCommand<string> NavigationBeatificationCommand
        {
            get { return navigationBeatificationCommand; }
            set
            {
                if (Equals(navigationBeatificationCommand, value)) return;
                navigationBeatificationCommand = value;
                RaisePropertyChanged(nameof(NavigationBeatificationCommand));
            }
        }

        private GalaSoft.MvvmLight.Command.RelayCommand cleanAllBeatificationCommand;
        public GalaSoft.MvvmLight.Command.RelayCommand CleanAllBeatificationCommand
        {
            get { return cleanAllBeatificationCommand; }
            set
            {
                if (Equals(cleanAllBeatificationCommand, value)) return;
                cleanAllBeatificationCommand = value;
                RaisePropertyChanged(nameof(CleanAllBeatificationCommand));
            }
        }


        private IFrameNavigationService service;
        /// <summary>
        /// Keeps the navigation service for NavigationBeatificationCommandHandler and wires the
        /// three commands to their handlers.
        /// </summary>
        public ThemeProhibitionViewModel(IFrameNavigationService navigationService)
        {
            service = navigationService;

            RemoveBeatificationCommand = new GalaSoft.MvvmLight.Command.RelayCommand<string>(RemoveBeatificationCommandHandler);
            NavigationBeatificationCommand = new GalaSoft.MvvmLight.Command.RelayCommand<string>(NavigationBeatificationCommandHandler);
            CleanAllBeatificationCommand = new GalaSoft.MvvmLight.Command.RelayCommand(CleanAllBeatificationCommandHandler);


            // Removing before adding keeps this instance subscribed to the main window's load
            // event at most once.
            ViewModelLocator.Instance.MainWindowViewModel.DataSourceInitComplete -= DataSourceInit_Completed;
            ViewModelLocator.Instance.MainWindowViewModel.DataSourceInitComplete += DataSourceInit_Completed;
        }

        /// <summary>
        /// Runs on each load-complete notification. The null check keeps an existing model and its
        /// applied parts. The PropertyChanged handler is attached only to the instance created
        /// here.
        /// </summary>
        private void DataSourceInit_Completed()
        {
            if (ThemeModel == null)
            {
                ThemeModel = new ThemeModel();
                ThemeModel.PropertyChanged += ThemeModel_PropertyChanged;
            }
        }

        private void ThemeModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the five part properties count; any other property change on the model leaves
            // the timestamp alone.
            if (e.PropertyName == nameof(ThemeModel.CursorModel) ||
                e.PropertyName == nameof(ThemeModel.FileExplorerModel) ||
                e.PropertyName == nameof(ThemeModel.IconModel) ||
                e.PropertyName == nameof(ThemeModel.StartMenuModel) ||
                e.PropertyName == nameof(ThemeModel.TaskbarModel))
            {
                CurrentChangedDateTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Category must equal one of five lowercase names exactly, since == is ordinal and
        /// case-sensitive. StopUse runs while the part is still reachable, then the slot is nulled.
        /// An empty slot is simply set to null again.
        /// </summary>
        public void RemoveBeatificationCommandHandler(string category)
        {
            if (category == "cursor")
            {
                ThemeModel.CursorModel?.StopUse();
                ThemeModel.CursorModel = null;
            }
            else if (category == "taskbar")
            {
                ThemeModel.TaskbarModel?.StopUse();
                ThemeModel.TaskbarModel = null;

            }
            else if (category == "startmenu")
            {
                ThemeModel.StartMenuModel?.StopUse();
                ThemeModel.StartMenuModel = null;

            }
            else if (category == "icon")
            {
                ThemeModel.IconModel?.StopUse();
                ThemeModel.IconModel = null;
            }
            else if (category == "fileexplorer")
            {
                ThemeModel.FileExplorerModel?.StopUse();
                ThemeModel.FileExplorerModel = null;
            }
        }

        /// <summary>
        /// Maps each category to its preview view model type and page key. The actions passed do
        /// nothing, so the target view model is not configured here. An unknown category navigates
        /// nowhere.
        /// </summary>
        public async void NavigationBeatificationCommandHandler(string category)
        {
            if (category == "cursor")
            {
                service.NavigateTo<Preview_CursorViewModel>(ConstPageKeys.Cursor_Beautification, new Action<Preview_CursorViewModel>(v =>
                {
                }));
            }
            else if (category == "taskbar")
            {
                service.NavigateTo<Preview_TaskbarViewModel>(ConstPageKeys.Taskbar_Beautification, new Action<Preview_TaskbarViewModel>(v =>
                {
                }));
            }
            else if (category == "startmenu")
            {
                service.NavigateTo<Preview_StartMenuViewModel>(ConstPageKeys.StartMenu_Beautification, new Action<Preview_StartMenuViewModel>(v =>
                {
                }));
            }
            else if (category == "icon")
            {
                service.NavigateTo<Preview_IconViewModel>(ConstPageKeys.Icon_Beautification, new Action<Preview_IconViewModel>(v =>
                {
                }));
            }
            else if (category == "fileexplorer")
            {
                service.NavigateTo<Preview_FileExplorerViewModel>(ConstPageKeys.FileExplorer_Beautification, new Action<Preview_FileExplorerViewModel>(v =>
                {
                }));
            }
        }

        /// <summary>
        /// Stops every customisation through the model in one call. Before the data source has
        /// loaded there is no ThemeModel, and nothing was applied to undo.
        /// </summary>
        public void CleanAllBeatificationCommandHandler()
        {
            ThemeModel?.StopUse();
        }


    }
}
