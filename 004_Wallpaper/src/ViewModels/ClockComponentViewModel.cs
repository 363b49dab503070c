/*
 * Backs one clock widget window by finding the entry in ConfigHelper.Instance.ClockSetting whose
 * Guid equals ClockGuid, applying its background, lock state and position to the window, and
 * writing later changes back to it. ClockGuid must be set before LoadCommand runs, because every
 * handler matches entries only by that value. Lock changes, recorded positions and deletions each
 * change the shared list in place and then call RefreshList with a callback that stores the
 * resulting list back into ClockSetting. SettingCommand opens a settings window for the same Guid
 * near the clock.
 */
using GalaSoft.MvvmLight;
using HandyControl.Controls;
using SettingClock;
using System;
using System.Windows;
using System.Windows.Media;
using Wallpaper.Tools;

namespace Wallpaper.ViewModels
{
    public class ClockComponentViewModel : ViewModelBase
    {

        /// <summary>
        /// 指示时钟是否需要禁止移动
        /// </summary>
        public bool IsLock { get { return this.islock; } set {
                // Returning early on an equal value keeps WriteLock and RefreshList from running
                // when nothing changed.
                if (this.islock == value)
                    return;
                // The field is assigned before WriteLock runs, because WriteLock reads IsLock to
                // copy it into the saved entries.
                this.islock = value;
                this.WriteLock();
                RaisePropertyChanged(nameof(this.IsLock));
            } 
        }


        /// <summary>
        /// This is a plain field, so setting it raises no change notification; LoadCommandExecute
        /// throws if it is null or empty.
        /// </summary>
        public string ClockGuid;

        private bool islock = false;

        private System.Windows.Controls.Control clockcontrol;

        /// <summary>
        /// 此屬性指示組建的是何時鐘
        /// </summary>
        public System.Windows.Controls.Control ClockControl { get { return this.clockcontrol; } set {
                if (Object.Equals(clockcontrol, value)) return;
                this.clockcontrol = value;
                this.RaisePropertyChanged(nameof(this.ClockControl));
            } 
        }

        private SettingClock.BaseClock baseclock ;

        public BaseClock BaseClock { get { return this.baseclock; } set {
                if (Object.Equals(baseclock, value)) { return; }
                this.baseclock = value;
                this.RaisePropertyChanged(nameof(this.BaseClock));
            } 
        }

        private System.Windows.Media.SolidColorBrush templatebackground;

        public SolidColorBrush TemplateBackground{
            get { return this.templatebackground; } 
            set {
                if(Object.Equals(templatebackground,value)) { return; }    
                this.templatebackground = value;
                this.RaisePropertyChanged(nameof(this.TemplateBackground));
            }
        }

        private Dialog dialog;

        /// <summary>
        /// Each command forwards its parameter, the owning window or a point, to the matching
        /// handler method below.
        /// </summary>
        public ClockComponentViewModel()
        {
            this.LoadCommand = new GalaSoft.MvvmLight.Command.RelayCommand<Window>(this.LoadCommandExecute);
            this.SettingCommand = new GalaSoft.MvvmLight.Command.RelayCommand<Window>(this.SettingCommandExecute);
            this.RecordPointCommand = new GalaSoft.MvvmLight.Command.RelayCommand<Point>(this.RecordPointCommandExecute);
            this.DeleteClockCommand = new GalaSoft.MvvmLight.Command.RelayCommand<Window>(this.DeleteClockCommandExecute);

        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private GalaSoft.MvvmLight.Command.RelayCommand<Window> afo;
        public GalaSoft.MvvmLight.Command.RelayCommand<Window> SettingCommand { get => afo; set { if (object.Equals(afo, value)) return; afo = value; RaisePropertyChanged(); } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private GalaSoft.MvvmLight.Command.RelayCommand<Window> afp;
        public GalaSoft.MvvmLight.Command.RelayCommand<Window> LoadCommand { get => afp; set { if (object.Equals(afp, value)) return; afp = value; RaisePropertyChanged(); } }

        //// <summary>
        ///鼠标左击后停止时钟移动 保存时钟位置
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private GalaSoft.MvvmLight.Command.RelayCommand<Point> afq;
        public GalaSoft.MvvmLight.Command.RelayCommand<Point> RecordPointCommand { get => afq; set { if (object.Equals(afq, value)) return; afq = value; RaisePropertyChanged(); } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private GalaSoft.MvvmLight.Command.RelayCommand<Window> afr;
        public GalaSoft.MvvmLight.Command.RelayCommand<Window> DeleteClockCommand { get => afr; set { if (object.Equals(afr, value)) return; afr = value; RaisePropertyChanged(); } }
        /// <summary>
        /// The window must be a ClockComponent or the cast throws; if several entries share the
        /// Guid, each one is applied in turn and the last one's values remain.
        /// </summary>
        public void LoadCommandExecute(Window window)
        {
            if (string.IsNullOrEmpty(this.ClockGuid))
            {
                throw new Exception("需要传入ClockGuid");
            }
            Views.ClockComponent clockwindow = (Views.ClockComponent)window;
            foreach (var item in Helpers.ConfigHelper.Instance.ClockSetting)
            {
                if (item.Guid == this.ClockGuid)
                {
                    this.TemplateBackground=item.ComponentBackgroundColor;
                    // Alpha 01 gives a non-null, nearly invisible fill, so the border still takes
                    // mouse hits and the enter and leave handlers can fire.
                    SolidColorBrush transparency = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#01FFFFFF"));

                    clockwindow.bor.Background = transparency;
                    // The handler reads TemplateBackground when the mouse enters, not when it is
                    // attached, so a later background change shows on the next hover; each load
                    // adds another pair of handlers.
                    clockwindow.bor.MouseEnter += (sender, args) =>
                    {
                        clockwindow.bor.Background = this.TemplateBackground;
                    };
                    clockwindow.bor.MouseLeave += (sender, args) =>
                    {
                        SolidColorBrush leaveTransparency = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#01FFFFFF"));
                        clockwindow.bor.Background = leaveTransparency;
                    };
                    // If the saved value differs from the current one, the IsLock setter writes it
                    // straight back through WriteLock and RefreshList.
                    this.IsLock = item.IsLockcLock;
                    
                    // Invoke runs synchronously on the UI thread, placing the border on its canvas
                    // at the saved point.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        System.Windows.Controls.Canvas.SetLeft(clockwindow.bor, item.ClockInitializationPoint.X);
                        System.Windows.Controls.Canvas.SetTop(clockwindow.bor, item.ClockInitializationPoint.Y);
                    });
                }

            }
        }

        /// <summary>
        /// There is no await, so the whole method runs synchronously on the caller's thread.
        /// </summary>
        public async void SettingCommandExecute(Window window )
        {

            Views.ClockSettingView ClockSetting = new Views.ClockSettingView();
            Views.ClockComponent Component = window as Views.ClockComponent;
            ClockSetting.Owner = window;

            // Gives the border's top-left corner in window coordinates, which becomes the settings
            // window's initial position.
            Point mouseOffset = Component.bor.TransformToAncestor(Component).Transform(new Point(0, 0));

            ClockSetting.Left = mouseOffset.X; ClockSetting.Top = mouseOffset.Y;

            // Clamps to the first screen's working area, e.g. width 1920, settings width 400, Left
            // 1700: 2100 ≥ 1920, so Left becomes 1520.
            if (((ClockSetting.Left + ClockSetting.Width) >= System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Width))
            {
                ClockSetting.Left = System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Width - ClockSetting.Width;
            }
            if (((ClockSetting.Top + ClockSetting.Height) >= System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Height))
            {
                ClockSetting.Top = System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Height - ClockSetting.Height;
            }

            // The mask is shown here and is not hidden anywhere in this handler.
            Component.MaskPlate.Visibility = Visibility.Visible;
            // The Guid is handed over before Show so the settings view model knows which entry it
            // edits.
            var viewModel = ClockSetting.DataContext.AsViewModel<ClockSettingViewModel>();
            viewModel.ClockGuid = this.ClockGuid;
            ClockSetting.Show();

        }

        /// <summary>
        /// Stores the point in every entry matching ClockGuid, so the next load places the clock
        /// there.
        /// </summary>
        public void RecordPointCommandExecute(Point point)
        {
            foreach (var item in Helpers.ConfigHelper.Instance.ClockSetting)
            {
                if (item.Guid == this.ClockGuid)
                {
                    item.ClockInitializationPoint = point;
                }
            }
            Helpers.ConfigHelper.Instance.RefreshList(Helpers.ConfigHelper.Instance.ClockSetting, updatedList => Helpers.ConfigHelper.Instance.ClockSetting = updatedList);
        }

        //关闭时 存在数组中的数据也要移除 不然下次加载壁纸就会再有一个带时钟装饰的 数据：ConfigHelper.Instance.ClockSetting
        public void DeleteClockCommandExecute(Window window)
        {
            // RemoveAll drops every entry with this Guid, including duplicates, before the list is
            // refreshed and the window closes.
            Wallpaper.Views.ClockComponent ClockComponent = (Wallpaper.Views.ClockComponent)window;

            Helpers.ConfigHelper.Instance.ClockSetting.RemoveAll(c => c.Guid == this.ClockGuid);

            Helpers.ConfigHelper.Instance.RefreshList(Helpers.ConfigHelper.Instance.ClockSetting, updatedList => Helpers.ConfigHelper.Instance.ClockSetting = updatedList);

            ClockComponent.Close();

        }

        /// <summary>
        /// Called from the IsLock setter after the field changes; it copies the new state into
        /// every matching entry and refreshes the list through the same callback pattern as the
        /// other handlers.
        /// </summary>
        public void WriteLock()
        {
            foreach (var item in Helpers.ConfigHelper.Instance.ClockSetting)
            {
                if (item.Guid == this.ClockGuid)
                {
                    item.IsLockcLock = this.IsLock;
                }
            }
            Helpers.ConfigHelper.Instance.RefreshList(Helpers.ConfigHelper.Instance.ClockSetting, updatedList => Helpers.ConfigHelper.Instance.ClockSetting = updatedList);
        }
    }
}
