/*
 * Holds the bindable state of the taskbar page: a category string, a wallpaper type and the frame
 * navigation service passed to the constructor. Each setter returns early when the value is
 * unchanged and otherwise raises a property change, so bound views refresh only on real changes.
 * Navigation handling is left to the NavigateViewModel base.
 */
using GalaSoft.MvvmLight.Views;
using System;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Models;
using Wallpaper.Models.PreviewableModel;
using Wallpaper.Services;
using Torlavex.Common;
using System.Windows.Media.Animation;
using NewWallpaperCore;
using System.Windows;
using System.Windows.Data;
using Wallpaper.Helpers;
using HandyControl.Data;
using Wallpaper.Taskbar;

namespace Wallpaper.ViewModels
{
    public class Preview_TaskbarPageViewModel : NavigateViewModel
    {
        #region Binding Properties

        #region Category

        private string _category;

        public string Category
        {
            get => _category;
            set
            {
                // Ordinal comparison is case-sensitive, so "Game" replacing "game" counts as a
                // change and raises a notification.
                if (string.Equals(_category, value, StringComparison.Ordinal))
                    return;

                _category = value;
                RaisePropertyChanged();
            }
        }

        #endregion Category

        #region Type

        private WallpaperType _type;

        public WallpaperType Type
        {
            get => _type;
            set
            {
                if (_type == value)
                    return;

                _type = value;
                RaisePropertyChanged();
            }
        }

        #endregion Type

        #region IFrameNavigationService

        private IFrameNavigationService _frameNavigationService;

        public IFrameNavigationService frameNavigationService
        {
            get => _frameNavigationService;
            set
            {
                if (Equals(_frameNavigationService, value))
                    return;

                _frameNavigationService = value;
                RaisePropertyChanged();
            }
        }

        #endregion frameNavigationService

        #endregion Binding Properties

        #region Ctor

        public Preview_TaskbarPageViewModel(IFrameNavigationService frameNavigationService)
        {
            // Assigning through the property rather than the field raises a change notification
            // for the initial service.
            this.frameNavigationService = frameNavigationService;
        }

        #endregion Ctor

        protected override void Navigated()
        {
            base.Navigated();
        }
    }
}
