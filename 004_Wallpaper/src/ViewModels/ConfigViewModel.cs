/*
 * Backs the settings page. It offers the wallpaper-setting modes as a selectable list, plus
 * toggles and numbers that read and write straight through to ConfigHelper.Instance. The
 * desktop-arrange toggle is the one exception: it goes through DesktopArrangeStartupConfigHelper
 * and is kept in sync by that helper's change event. The constructor builds the three mode
 * entries, selects the stored mode, and then sets isInit; after that, each new mode choice also
 * opens a modal tip window. Every setter returns early when the new value equals the current one,
 * so PropertyChanged fires only on a real change. The widget and zoom setters also call back into
 * the main window view model after saving.
 */
using GalaSoft.MvvmLight;
using Torlavex.AppBase;

using System;
using System.Collections.ObjectModel;
using System.Linq;
using Wallpaper.Enums;
using Wallpaper.Helpers;
using Wallpaper.Models;
using Wallpaper.Tool;
using Wallpaper.ViewModel;
using Wallpaper.Views;

namespace Wallpaper.ViewModels
{
    public  class ConfigViewModel : ViewModelBase
    {
        #region Property
        /// <summary>
        /// Filled once by the constructor with one entry per mode. An entry's WayIndex is the
        /// number stored in ConfigHelper.Instance.SetWallpaperWay.
        /// </summary>
        private ObservableCollection<SetWallpaperWayModel> setWallpaperWayModelCollection = new ObservableCollection<SetWallpaperWayModel>();
      
        private SetWallpaperWayModel _selectSetWallpaperWay;

        /// <summary>
        /// The setter reads value.WayIndex, so value must not be null. Its steps run in this order:
        /// store the field, save the index, notify, then show the tip dialog, but only once isInit
        /// is true.
        /// </summary>
        public SetWallpaperWayModel SelectSetWallpaperWay
        {
            get
            {
                
                return _selectSetWallpaperWay;
            } 
            set
            {


               
                if (Object.Equals(this._selectSetWallpaperWay, value))
                {
                    return;
                }
                _selectSetWallpaperWay = value;

                ConfigHelper.Instance.SetWallpaperWay = value.WayIndex;
                
                this.RaisePropertyChanged("SelectSetWallpaperWay");
                // ShowDialog blocks until the tip window closes, so the setter, and the binding
                // that called it, returns only after the user dismisses it. The choice is already
                // saved by then. During construction isInit is still false, so the first selection
                // opens nothing.
                if (isInit == true)
                {
                    ChangeSetWayTipView view = new ChangeSetWayTipView();
               
                    // Making the main window the owner ties the modal tip to that window. With
                    // ShowInTaskbar false, the tip gets no taskbar entry of its own.
                    view.Owner = App.Current.MainWindow;
                    view.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                    view.ShowInTaskbar = false;
                    view.ShowDialog();
                }


                

            }
        }

        public ObservableCollection<SetWallpaperWayModel> SetWallpaperWayModelCollection
        {
            get
            {
                return setWallpaperWayModelCollection;
            }
            set
            {
                if (Object.Equals(this.setWallpaperWayModelCollection, value))
                {
                    return;
                }
                this.setWallpaperWayModelCollection = value;
                this.RaisePropertyChanged("SetWallpaperWayModelCollection");
            }
        }
        private bool _isInit = false;
        /// <summary>
        /// Stays false until the constructor has made the first selection. Nothing here resets it,
        /// so every later mode change shows the tip.
        /// </summary>
        public bool isInit
        {
            get
            {
                return _isInit;
            }
            set
            {
                if (this._isInit == value)
                {
                    return;
                }
                this._isInit = value;
                this.RaisePropertyChanged("isInit");
            }
        }

          
        #endregion

        #region Constructors

        
        /// <summary>
        /// Entries are added in WayIndex order 1, 2, 3, with labels looked up through
        /// LanguageHelper. The display text therefore follows the language that is current when the
        /// view model is built.
        /// </summary>
        public ConfigViewModel()
        {
            #region 设置壁纸

            SetWallpaperWayModelCollection.Add(new SetWallpaperWayModel { WayDesc = LanguageHelper.GetValue("L_WallpaperSettingMode1"), WayIndex = 1, WayType =  SetWallpaperWayEnum.Model1  });
            SetWallpaperWayModelCollection.Add(new SetWallpaperWayModel { WayDesc = LanguageHelper.GetValue("L_WallpaperSettingMode2"), WayIndex = 2, WayType =  SetWallpaperWayEnum.Model2  });
            SetWallpaperWayModelCollection.Add(new SetWallpaperWayModel { WayDesc =LanguageHelper.GetValue("L_WallpaperSettingMode3"), WayIndex = 3, WayType =  SetWallpaperWayEnum.Model3  });

            // This selects the stored way (WayIndex 2 if none matches) and writes it into
            // ConfigHelper.Instance.SetWallpaperWay each time the view
            // model is built. It must run before isInit is set so no dialog opens. FirstOrDefault
            // gives null if no entry has index 2.
            SelectSetWallpaperWay = SetWallpaperWayModelCollection.FirstOrDefault(x => x.WayIndex == ConfigHelper.Instance.SetWallpaperWay)
                ?? SetWallpaperWayModelCollection.FirstOrDefault(x => x.WayIndex == 2);
            isInit = true;

            //监听开机自启桌面整理状态的变化
            DesktopArrangeStartupConfigHelper.ArrangeOnStartupChanged -= DesktopArrangeStartupConfigHelper_ArrangeOnStartupChanged;
            // Removing the handler before adding it keeps this instance from being subscribed
            // twice. Each new ConfigViewModel still adds its own handler.
            DesktopArrangeStartupConfigHelper.ArrangeOnStartupChanged += DesktopArrangeStartupConfigHelper_ArrangeOnStartupChanged;

            #endregion
        }

        /// <summary>
        /// Raising the change makes bindings re-read IsAutoStartDesktopArrange, whose getter asks
        /// ShouldArrangeOnStartup again. That is how a change made elsewhere reaches the view.
        /// </summary>
        private void DesktopArrangeStartupConfigHelper_ArrangeOnStartupChanged(bool isEnabled)
        {
            this.RaisePropertyChanged("IsAutoStartDesktopArrange");
        }

        #endregion


        #region 0.0 ————开机是否自启动
        /// <summary>
        /// 开机是否自启动
        /// </summary>
        public bool IsAutoStart
        {
            // There is no backing field: the getter reads ConfigHelper.Instance each time. A
            // change made elsewhere to this setting reaches the view only when PropertyChanged is
            // raised for this name. The properties below follow the same pattern.
            get
            {
                return ConfigHelper.Instance.IsAutoLaunch;
            }
            set
            {
                // Comparing through the getter checks against the stored setting, not against a
                // local copy.
                if (IsAutoStart != value)
                {
                    ConfigHelper.Instance.IsAutoLaunch = value;
                    this.RaisePropertyChanged("IsAutoStart");
                }
            }
        }

        public bool IsAutoUseWallpaper
        {
            get
            {
                return ConfigHelper.Instance.UseWallpaperWhenLaunch;

            }
            set
            {
                if (IsAutoUseWallpaper != value)
                {
                   
                    ConfigHelper.Instance.UseWallpaperWhenLaunch = value;
                    this.RaisePropertyChanged("IsAutoUseWallpaper");
                    
                }


            }
        }


        public bool IsAutoStartDesktopArrange
        {
            get
            {
                // Unlike the other toggles, this value comes from
                // DesktopArrangeStartupConfigHelper rather than ConfigHelper.Instance.
                return DesktopArrangeStartupConfigHelper.ShouldArrangeOnStartup();
            }
            set
            {
                if (IsAutoStartDesktopArrange != value)
                {
                 
                    DesktopArrangeStartupConfigHelper.SetArrangeOnStartup(value);
                    this.RaisePropertyChanged("IsAutoStartDesktopArrange");
                }


            }
        }
        #endregion

        #region 0.1 ————自动锁定与自动解锁
        /// <summary>
        /// 是否启用软件定时锁屏
        /// </summary>
        public bool AutoLock
        {
            get => ConfigHelper.Instance.AutoLock;
            set
            {
                if (AutoLock == value) return;
                ConfigHelper.Instance.AutoLock = value;

                this.RaisePropertyChanged("AutoLock");
            }
        }
        /// <summary>
        /// 自动锁屏时间间隔（单位：分钟）
        /// </summary>
        public int AutoLockTime
        {
            get => ConfigHelper.Instance.AutoLockTime;
            set
            {
                if (AutoLockTime == value) return;
                // The minutes value is passed through without a range check, so zero or a negative
                // number is stored as given.
                ConfigHelper.Instance.AutoLockTime = (int)value;
                this.RaisePropertyChanged("AutoLockTime");
            }
        }
        /// <summary>
        /// 是否启用自动解锁
        /// </summary>
        public bool AutoCarousel
        {
            get => ConfigHelper.Instance.AutoCarousel;
            set
            {
                if (AutoCarousel == value) return;
                ConfigHelper.Instance.AutoCarousel = value;
                this.RaisePropertyChanged("AutoCarousel");
            }
        }
        /// <summary>
        /// 自动解锁时间间隔（单位：分钟）
        /// </summary>
        public int AutoCarouselTime
        {
            get => ConfigHelper.Instance.AutoCarouselTime;
            set
            {
                if (AutoCarouselTime == value) return;
                ConfigHelper.Instance.AutoCarouselTime = (int)value;
                this.RaisePropertyChanged("AutoCarouselTime");
            }
        }
        /// <summary>
        /// 锁屏壁纸推送方式
        /// </summary>
        public int CirculationType
        {
            // Stored as a bare int, with no range check in this class.
            get => ConfigHelper.Instance.CirculationType;
            set
            {
                if (CirculationType == value) return;
                ConfigHelper.Instance.CirculationType = (int)value;
                this.RaisePropertyChanged("CirculationType");
            }
        }

        public bool UnlockWithPassword
        {
            get => ConfigHelper.Instance.UnlockWithPassword;
            set
            {
                if (UnlockWithPassword == value) return;
                ConfigHelper.Instance.UnlockWithPassword = value;
                this.RaisePropertyChanged("UnlockWithPassword");
            }
        }
        #endregion

        #region 1.2 ————启用便捷挂件

        /// <summary>
        /// 是否启用便捷挂件
        /// </summary>
        public bool EnablingWidgets
        {
            get
            {
                return ConfigHelper.Instance.IsEnablingWidgets;
            }
            set
            {
                if (EnablingWidgets != value)
                {
                    ConfigHelper.Instance.IsEnablingWidgets = value;
                    // The setting is written before the callback runs, and the callback receives
                    // the re-read EnablingWidgets, which is the new value. If
                    // OpenOrShutDownPendant is unassigned, the ?. skips it and only the setting
                    // changes. MainWindowViewModel itself must not be null, because ?. guards only
                    // the action.
                    ViewModelLocator.Instance.MainWindowViewModel.OpenOrShutDownPendant?.Invoke(this.EnablingWidgets);
                    this.RaisePropertyChanged("EnablingWidgets");
                }
            }
        }
        #endregion

        #region 1.3 ————缩放比例
        /// <summary>
        /// 缩放比例
        /// </summary>
        public int ScaleOfZoom
        {
            get
            {
                return ConfigHelper.Instance.Scaleofzoom;
            }
            set
            {
                if (ScaleOfZoom != value)
                {
                    ConfigHelper.Instance.Scaleofzoom = value;
                    // The scale is saved before ChangeScaleAction runs. The action takes no
                    // argument, so the new value can reach it only through shared state such as
                    // ConfigHelper. A null action is skipped.
                    ViewModelLocator.Instance.MainWindowViewModel.ChangeScaleAction?.Invoke();
                    this.RaisePropertyChanged("ScaleOfZoom");
                }
            }
        }
        #endregion

        #region 设置入口是否显示默认屏(所有壁纸)

        /// <summary>
        /// 设置入口是否显示默认屏(所有壁纸)
        /// </summary>
        public bool IsDisplayMainScreen
        {
            get
            {
                return ConfigHelper.Instance.IsDisplayMainScreen;
            }
            set
            {
                if (IsDisplayMainScreen != value)
                {
                    ConfigHelper.Instance.IsDisplayMainScreen = value;
                    this.RaisePropertyChanged("IsDisplayMainScreen");
                }
            }
        }

        #endregion

        #region 双向推荐开关


        public bool IsAdsRecommendOn
        {
            get
            {
                return ConfigHelper.Instance.IsAdsRecommendOn;
            }
            set
            {
                if (IsAdsRecommendOn != value)
                {
                    // Like the other pass-through toggles, only the saved flag changes; nothing
                    // else in this class reacts to it.
                    ConfigHelper.Instance.IsAdsRecommendOn = value;
                    this.RaisePropertyChanged("IsAdsRecommendOn");
                }
            }
        }

        #endregion
    }
}
