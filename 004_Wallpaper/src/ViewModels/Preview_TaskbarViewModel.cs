/*
 * Drives the taskbar styling page. It pages taskbar previews like the other beautification views
 * and lets the user pick a color, opacity, style and alignment, each written to ConfigHelper. Once
 * InitConfig has set IsInitComplete, every setter calls CheckCanUseTaskBar. That method builds a
 * TaskbarX argument string on a pool thread, then applies the settings through TaskbarManager on
 * the UI dispatcher. For non-VIP users the same call starts the shared one-second timer, or zeroes
 * its count, and the timer's tick shows the subscription prompt. ExcuteTaskBarXCmd runs TaskbarX
 * through cmd.exe and blocks until that shell exits.
 */
using GalaSoft.MvvmLight.Command;
using HandyControl.Data;
using Torlavex.AppBase;
using Torlavex.Common;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Wallpaper.Enums;
using Wallpaper.Helpers;
using Wallpaper.Models.PreviewableModel;
using Wallpaper.Services;
using Wallpaper.Taskbar;
using Wallpaper.ViewModels.BuyVip;
using Wallpaper.ViewModel;

namespace Wallpaper.ViewModels
{
    public class Preview_TaskbarViewModel : Preview_BeautificationViewModel<TaskbarModel>
    {
        /// <summary>
        /// Counts ticks since the timer started or since the last applied change zeroed it; the
        /// tick handler acts once it reaches 5.
        /// </summary>
        private int _dispatcherTimeSpan = 0;
        /// <summary>
        /// True while the shared timer runs for a non-VIP user; CheckCanUseTaskBar uses it to
        /// choose between starting the timer and only zeroing the count.
        /// </summary>
        private bool _isDispatcherStart = false;
        /// <summary>
        /// Stays false while InitConfig loads saved values, so those setter calls persist but do
        /// not apply the taskbar; true from then on.
        /// </summary>
        private bool _isInitComplete = false;
        private bool isShowColorPicker = false;
        /// <summary>
        /// These defaults are what non-VIP users keep, because InitConfig restores saved values
        /// only for VIP users.
        /// </summary>
        private string currentCheckedColor = "#1f1f1f";
        /// <summary>
        /// Starts as the same color as the default above; the CurrentCheckedColor setter keeps the
        /// two in step afterwards.
        /// </summary>
        private Brush colorBorderBg = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1f1f1f"));
        private double currentTaskBarOpacity = 100;
        private CheckTaskBarStyle currentCheckTaskBarStyle = CheckTaskBarStyle.None;
        private TaskBarPosition currentTaskBarPosition = TaskBarPosition.Left;

        /// <summary>
        /// Resolved against the application base directory, so TaskbarX.exe is expected in a
        /// TaskbarX folder beside the executable.
        /// </summary>
        public static readonly string TaskBarPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaskbarX\\TaskbarX.exe");

        public Action<int> SliderValueChanged;

        /// <summary>
        /// Static, so one timer and its tick count behaviour are shared by all instances of this
        /// view model.
        /// </summary>
        private static readonly DispatcherTimer _dispatcherTimer = new DispatcherTimer(DispatcherPriority.Render) { Interval = TimeSpan.FromSeconds(1) };

        #region ColorPickerCanceled

        private RelayCommand _colorPickerCanceledCommand;

        public RelayCommand ColorPickerCanceledCommand
        {
            get => _colorPickerCanceledCommand;
            set
            {
                if (Equals(_colorPickerCanceledCommand, value))
                    return;

                _colorPickerCanceledCommand = value;
                RaisePropertyChanged();
            }
        }

        #endregion ColorPickerCanceled

        #region ShowColorPickeCommand

        private RelayCommand _showColorPickerCommand;

        public RelayCommand ShowColorPickerCommand
        {
            get => _showColorPickerCommand;
            set
            {
                if (Equals(_showColorPickerCommand, value))
                    return;

                _showColorPickerCommand = value;
                RaisePropertyChanged();
            }
        }

        #endregion ShowColorPickeCommand

        #region ColorPickerConfirmedCommand

        private RelayCommand<FunctionEventArgs<Color>> _colorPickerConfirmedCommand;

        public RelayCommand<FunctionEventArgs<Color>> ColorPickerConfirmedCommand
        {
            get => _colorPickerConfirmedCommand;
            set
            {
                if (Equals(_colorPickerConfirmedCommand, value))
                    return;

                _colorPickerConfirmedCommand = value;
                RaisePropertyChanged();
            }
        }

        #endregion ColorPickerConfirmedCommand

        #region SliderChangedCommand

        private RelayCommand<string> _sliderChangedCommand;

        public RelayCommand<string> SliderChangedCommand
        {
            get => _sliderChangedCommand;
            set
            {
                if (Equals(_sliderChangedCommand, value))
                    return;

                _sliderChangedCommand = value;
                RaisePropertyChanged();
            }
        }

        #endregion SliderChangedCommand

        #region 计时器间隔

        public int DispatcherTimeSpan
        {
            get { return _dispatcherTimeSpan; }
            set
            {
                if (_dispatcherTimeSpan == value)
                    return;

                _dispatcherTimeSpan = value;
                RaisePropertyChanged();
            }
        }

        #endregion 计时器间隔

        #region IsDispatcherStart

        public bool IsDispatcherStart
        {
            get { return _isDispatcherStart; }
            set
            {
                if (_isDispatcherStart == value)
                    return;

                _isDispatcherStart = value;
                RaisePropertyChanged();
            }
        }

        #endregion IsDispatcherStart

        #region IsInitComplete

        public bool IsInitComplete
        {
            get { return _isInitComplete; }
            set
            {
                if (_isInitComplete == value)
                    return;

                _isInitComplete = value;
                RaisePropertyChanged();
            }
        }

        #endregion IsInitComplete

        #region Control Properties

        #region TaskBarVisibility

        private Visibility taskBarVisibility;

        public Visibility TaskBarVisibility
        {
            get { return taskBarVisibility; }
            set
            {
                if (taskBarVisibility == value)
                    return;

                taskBarVisibility = value;
                RaisePropertyChanged();
            }
        }

        #endregion TaskBarVisibility

        #region IsEnabledSlider

        private bool isEnabledSlider;

        public bool IsEnabledSlider
        {
            get { return isEnabledSlider; }
            set
            {
                if (isEnabledSlider == value)
                    return;

                isEnabledSlider = value;
                RaisePropertyChanged();
            }
        }

        #endregion IsEnabledSlider

        #region IsShowColorPicker

        public bool IsShowColorPicker
        {
            get => isShowColorPicker;
            set
            {
                if (isShowColorPicker == value)
                    return;

                Set(ref isShowColorPicker, value);
                RaisePropertyChanged();
            }
        }

        #endregion IsShowColorPicker

        #region CurrentCheckedColor

        public string CurrentCheckedColor
        {
            get => currentCheckedColor;
            set
            {
                if (string.Equals(currentCheckedColor, value, StringComparison.Ordinal))
                    return;

                currentCheckedColor = value;
                RaisePropertyChanged();
                // Rebuilds the swatch brush from the string; both "#1f1f1f" and "#FF1F1F1F" parse,
                // while a string ColorConverter cannot parse throws here, after the change
                // notification has already been raised.
                ColorBorderBg = new SolidColorBrush((Color)ColorConverter.ConvertFromString(CurrentCheckedColor));

                // Persisting before the IsInitComplete check means values loaded in InitConfig are
                // written back unchanged without touching the taskbar.
                ConfigHelper.Instance.TaskBarColor = value;
                if (IsInitComplete)
                    CheckCanUseTaskBar();
            }
        }

        #endregion CurrentCheckedColor

        #region ColorBorderBg

        public Brush ColorBorderBg
        {
            get => colorBorderBg;
            set
            {
                if (Equals(colorBorderBg, value))
                    return;

                colorBorderBg = value;
                RaisePropertyChanged();
            }
        }

        #endregion ColorBorderBg

        #region CurrentTaskBarOpacity

        public double CurrentTaskBarOpacity
        {
            get => currentTaskBarOpacity;
            set
            {
                if (currentTaskBarOpacity == value)
                    return;

                currentTaskBarOpacity = value;
                RaisePropertyChanged();
                ConfigHelper.Instance.TaskBarOpacity = value;

                if (IsInitComplete)
                    CheckCanUseTaskBar();
            }
        }

        #endregion CurrentTaskBarOpacity

        #region CurrentType

        public CheckTaskBarStyle CurrentCheckTaskBarStyle
        {
            get => currentCheckTaskBarStyle;
            set
            {
                if (currentCheckTaskBarStyle == value)
                    return;

                currentCheckTaskBarStyle = value;
                RaisePropertyChanged();
                ConfigHelper.Instance.CheckTaskBarStyleType = (int)value;

                // Style None disables the opacity slider, and CheckCanUseTaskBar then resets the
                // taskbar instead of applying color and opacity.
                if (value == CheckTaskBarStyle.None)
                    IsEnabledSlider = false;
                else
                    IsEnabledSlider = true;

                if (IsInitComplete)
                    CheckCanUseTaskBar();
            }
        }

        #endregion CurrentType

        #region CurrentTaskBarPosition

        public TaskBarPosition CurrentTaskBarPosition
        {
            get => currentTaskBarPosition;
            set
            {
                if (currentTaskBarPosition == value)
                    return;

                currentTaskBarPosition = value;
                RaisePropertyChanged();
                // Stored as the enum's integer value; InitConfig casts it back to TaskBarPosition.
                ConfigHelper.Instance.TaskBarPosition = (int)value;

                if (IsInitComplete)
                    CheckCanUseTaskBar();
            }
        }

        #endregion CurrentTaskBarPosition

        #endregion Control Properties

        #region Ctor

        public Preview_TaskbarViewModel(IFrameNavigationService frameNavigationService) : base(frameNavigationService)
        {
            ShowColorPickerCommand = new RelayCommand(ShowColorPicker);
            ColorPickerConfirmedCommand = new RelayCommand<FunctionEventArgs<Color>>(ColorPickerConfirmed);
            ColorPickerCanceledCommand = new RelayCommand(ColorPickerCanceled);
            SliderChangedCommand = new RelayCommand<string>(Slider_ValueChanged);

            _dispatcherTimer.Tick += DispatcherTimer_Tick;
            // Runs after the commands exist; its setters only persist values, because
            // IsInitComplete is still false until its end.
            InitConfig();
        }

        #endregion Ctor

        private void Slider_ValueChanged(string args)
        {
            // The command parameter arrives as text; a non-integer such as "55.5" makes int.Parse
            // throw FormatException.
            CurrentTaskBarOpacity = int.Parse(args);
        }

        /// <summary>
        /// Runs once a second while started. After five ticks, about five seconds after the last
        /// setting change because each change resets the count, a non-VIP user gets the
        /// subscription prompt, and both of its callbacks stop TaskbarManager and TaskbarX. The timer then stops
        /// and the count resets for every user.
        /// </summary>
        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimeSpan++;
            if (DispatcherTimeSpan >= 5)
            {
                if (!AppManager.Current.Account.User.IsVip)
                    PayHelper.Instance.PopUpVipWallpaperTips(() =>
                    {
                        TaskbarManager.Instance.Stop();
                        ExcuteTaskBarXCmd(" -stop ");
                    }, () =>
                    {
                        TaskbarManager.Instance.Stop();
                         ExcuteTaskBarXCmd(" -stop ");
                    }, "设置任务栏风格", FunctionalType.Taskbar, false);

                _dispatcherTimer.Stop();
                DispatcherTimeSpan = 0;
                // Clearing this flag lets the next CheckCanUseTaskBar call start the timer again
                // instead of only zeroing a count that no longer advances.
                IsDispatcherStart = false;
            }
        }

        private void ColorPickerCanceled()
        {
            IsShowColorPicker = false;
        }

        public void InitConfig()
        {
            // VIP users get their saved opacity, color, style and position back; other users keep
            // #1f1f1f, opacity 100, style None and position Left, with the slider left disabled.
            if (AppManager.Current.Account.User.IsVip)
            {
                CurrentTaskBarOpacity = ConfigHelper.Instance.TaskBarOpacity;
                CurrentCheckedColor = ConfigHelper.Instance.TaskBarColor;
                CurrentCheckTaskBarStyle = (CheckTaskBarStyle)ConfigHelper.Instance.CheckTaskBarStyleType;
                CurrentTaskBarPosition = (TaskBarPosition)ConfigHelper.Instance.TaskBarPosition;
            }

            // Set after the loads so they skip CheckCanUseTaskBar; if InitConfig is called again
            // later, each value that changes applies the taskbar.
            IsInitComplete = true;
            // The taskbar controls show only on major version 10 with builds from 14393 up to
            // 21999; every other version collapses them.
            if (Environment.OSVersion.Version.Major == 10) 
            {
                if (Environment.OSVersion.Version.Build >= 14393 && Environment.OSVersion.Version.Build < 22000)
                    TaskBarVisibility = Visibility.Visible;
                else 
                    TaskBarVisibility = Visibility.Collapsed;
            }
            else
                TaskBarVisibility = Visibility.Collapsed;
        }

        private void ColorPickerConfirmed(FunctionEventArgs<Color> e)
        {
            // Color.ToString yields the #AARRGGBB form, e.g. #FF1F1F1F, which the
            // CurrentCheckedColor setter parses back into a brush.
            Color result = e.Info;
            IsShowColorPicker = false;
            ConfigHelper.Instance.TaskBarColor = result.ToString();
            // The setter persists the color again and, after initialisation, applies the taskbar
            // with it.
            CurrentCheckedColor = result.ToString();
        }

        private void ShowColorPicker()
        {
            if (IsShowColorPicker)
                IsShowColorPicker = false;
            else
                IsShowColorPicker = true;
        }

        protected override void AfterUsePreviewModel(TaskbarModel item)
        {
            // The "Locator" application resource must be a ViewModelLocator; otherwise the cast
            // yields null and the next line throws.
            ViewModelLocator viewModelLocator = Application.Current.Resources["Locator"] as ViewModelLocator;
            viewModelLocator.ThemeProhibitionViewModel.ThemeModel.TaskbarModel = item;
        }

        protected override bool BeferUsePreviewModelCheck(TaskbarModel item)
        {
            return base.BeferUsePreviewModelCheck(item);
        }

        protected override Task<TaskbarModel[]> GetNewItems()
        {
            // Requests the batch after those already loaded, e.g. 20 to 30 when 20 items are
            // loaded and the batch size is 10.
            return TaskbarModel.GetTaskbarModel_Preview(BTItems.Count, BTItems.Count + oneTimeFreshImageCount, null);
        }

        protected override void Navigated()
        {
            base.Navigated();
            // Loads the first batch once the base class has handled navigation.
            AddItems();
        }

        public void CheckCanUseTaskBar()
        {
            // Runs on a pool thread because building the command for Center alignment runs
            // TaskbarX synchronously and then waits a second. The TaskbarManager calls and the
            // timer are marshalled back onto the UI thread.
            Task.Run(async () =>
            {
                string cmd = await GetTaskBarXCmd();
                try
                {
                    // The try covers only the dispatcher work: an exception there is logged and
                    // the remaining steps of that call are skipped.
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        if (CurrentCheckTaskBarStyle == CheckTaskBarStyle.None)
                            TaskbarManager.Instance.Reset();
                        else
                            TaskbarManager.Instance.SetLucency(CurrentCheckedColor, CurrentTaskBarOpacity);

                        if (CurrentTaskBarPosition == TaskBarPosition.Center)
                            TaskbarManager.Instance.AlignCenter();
                        else
                            TaskbarManager.Instance.AlignLeft();

                        // For non-VIP users the first applied change starts the timer; later
                        // changes while it runs only zero the count.
                        if (!AppManager.Current.Account.User.IsVip)
                        {
                            if (IsDispatcherStart)
                                DispatcherTimeSpan = 0;
                            else
                            {
                                _dispatcherTimer.Start();
                                IsDispatcherStart = true;
                            }
                        }
                    });
                }
                catch (Exception ex)
                {
                    TorlavexDev.Logger.Error(ex, nameof(CheckCanUseTaskBar));
                }
               
            });
        }

        /// <summary>
        /// Starts cmd.exe with redirected streams and no window, writes one line that runs TaskbarX
        /// with the given arguments, and blocks the calling thread until the shell exits.
        /// </summary>
        private void ExcuteTaskBarXCmd(string cmd)
        {
            // 1、实例化ProcessStartInfo类
            ProcessStartInfo processStartInfo = new ProcessStartInfo()
            {
                FileName = "cmd.exe", // 2、设置文件（如果是应用程序，这里就是应用程序的路径）
                Verb = "runas", //  3、设置启动动作,确保以管理员身份运行
                RedirectStandardInput = true, //接受来自调用程序的输入信息
                RedirectStandardOutput = true, // 由调用程序获取输出信息
                RedirectStandardError = true, //重定向标准错误输出
                UseShellExecute = false, //不使用系统外壳程序启动进程
                // 4、不显示程序窗口
                CreateNoWindow = true,
            };

            #region 只发送命令

            using (Process process = new Process())
            {
                process.StartInfo = processStartInfo;                       // 5.1.2.加载进程具体参数
                process.Start();                                            // 5.1.3.启动该进程
                // Disposing the writer at the end of this block closes the shell's input, which
                // lets cmd.exe exit after running the line; without that, WaitForExit would keep
                // waiting.
                using (StreamWriter inputWriter = process.StandardInput)    // 5.1.4读取输入输出流等 详见4
                {
                    if (inputWriter.BaseStream.CanWrite)                    // 5.1.5判断当前流 是否支持写操作
                    {
                        #region  5.1.6写完整命令

                        // The path is quoted so a base directory containing spaces still resolves;
                        // for " -stop " the line is the quoted TaskbarX.exe path followed by "
                        // -stop ".
                        string command = $"\"{TaskBarPath}\" {cmd}";
                        inputWriter.WriteLine(command);

                        #endregion 5.1.6写完整命令
                    }
                }
                process.WaitForExit();  // 5.1.8 等待程序退出
            }

            #endregion 只发送命令
        }

        /// <summary>
        /// Builds the TaskbarX argument string from the current style, alignment, color and
        /// opacity. For example, Acrylic, Left, #1f1f1f and opacity 100 give " -tbs=2
        /// -color=31;31;31;100  -as=backeaseout ".
        /// </summary>
        private async Task<string> GetTaskBarXCmd()
        {
            StringBuilder sb = new StringBuilder();
            // A style outside the three listed cases adds no -tbs option.
            switch (CurrentCheckTaskBarStyle)
            {
                case CheckTaskBarStyle.None:
                    sb.Append(" -tbs=5  ");
                    break;

                case CheckTaskBarStyle.Acrylic:
                    sb.Append(" -tbs=2  ");
                    break;

                case CheckTaskBarStyle.Transparent:
                    sb.Append(" -tbs=4  ");
                    break;
            }
            switch (CurrentTaskBarPosition)
            {
                case TaskBarPosition.Center:
                    // Runs synchronously on the calling pool thread, so the stop has finished
                    // before the one-second delay starts.
                    ExcuteTaskBarXCmd(" -stop ");
                    await Task.Delay(1000);
                    sb.Append(" -dct=1 -rzbt=1 ");
                    break;

                case TaskBarPosition.Left:
                    break;
            }

            // The chosen color's alpha is dropped; opacity travels as the fourth value, truncated
            // to an int, so 55.7 becomes 55.
            Color color = (Color)ColorConverter.ConvertFromString(CurrentCheckedColor);

            sb.Append($" -color={color.R};{color.G};{color.B};{(int)CurrentTaskBarOpacity} ");
            sb.Append(" -as=backeaseout " );

            return sb.ToString();
        }
    }
}
