/*
 * Backs a clock settings window for one clock, chosen by ClockGuid. It loads that clock's saved
 * style from ConfigHelper.Instance.ClockSetting and lets the user change background and font
 * color, 12-hour mode, template size and opacity. ImplementStyles previews these changes live on
 * the matching ClockComponent window. UsingSettingCommandExecute writes the values back to the
 * config list and reapplies them, while CloseCommandExecute reapplies the saved values, which
 * drops the preview. RestoreDefaultCommandExecute resets the clock control and copies its defaults
 * into config. ClockGuid must be set before LoadCommand runs.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Data;
using System;
using System.Windows;
using System.Windows.Media;
using Wallpaper.Enums;
using Wallpaper.Helpers;
using Wallpaper.Models;
using Wallpaper.Tools;
using Wallpaper.Views;

namespace Wallpaper.ViewModels;

public class ClockSettingViewModel : ViewModelBase
{
    private bool isShowColorPicker = false;
    public bool IsShowColorPicker
    {
        get { return isShowColorPicker; }
        set
        {
            if (isShowColorPicker == value)
                return;
            isShowColorPicker = value;
            RaisePropertyChanged(nameof(IsShowColorPicker));
        }
    }

    /// <summary>
    /// Key shared by the config entry and the ClockComponentViewModel whose window is styled.
    /// LoadCommandExecute throws if it is null or empty, and the other methods match windows and
    /// config entries against it with ==.
    /// </summary>
    public string ClockGuid;

    /// <summary>
    /// 字体选色板状态
    /// </summary>
    private bool isfontShowColorPicker = false;
    public bool IsFontShowColorPicker
    {
        get { return isfontShowColorPicker; }
        set
        {
            if (isfontShowColorPicker == value)
                return;
            isfontShowColorPicker = value;
            RaisePropertyChanged(nameof(IsFontShowColorPicker));
        }
    }


    /// <summary>
    /// 当前颜色
    /// </summary>
    private System.Windows.Media.Brush colorborderbg;
    public System.Windows.Media.Brush ColorBorderBg
    {
        get { return colorborderbg; }
        set
        {
            if (Equals(colorborderbg, value))
                return;
            colorborderbg = value;

            // A change of brush, 12-hour mode or size is pushed to the live clock by
            // ImplementStyles before bindings are notified.
            ImplementStyles();
            RaisePropertyChanged(nameof(ColorBorderBg));
        }
    }


    /// <summary>
    /// 当前字体颜色
    /// </summary>
    private System.Windows.Media.Brush fontcolorborderbg;
    public System.Windows.Media.Brush FontColorBorderBg
    {
        get { return fontcolorborderbg; }
        set
        {
            if (Equals(fontcolorborderbg, value))
                return;
            fontcolorborderbg = value;
            ImplementStyles();
            RaisePropertyChanged(nameof(FontColorBorderBg));
        }
    }



    /// <summary>
    /// 透明度=>转换0-100
    /// </summary>
    private double currenttaskbaropacity;
    /// <summary>
    /// A stored 0.5 loads here as 50, and 50 is saved back as 0.5. This setter does not call
    /// ImplementStyles, so a new opacity reaches the clock only when ImplementStyles next runs, for
    /// instance from DragCompletedCommandExecute or another setter.
    /// </summary>
    public double CurrentTaskBarOpacity
    {
        get { return currenttaskbaropacity; }
        set
        {
            if (currenttaskbaropacity == value)
                return;
            currenttaskbaropacity = value;
            RaisePropertyChanged(nameof(CurrentTaskBarOpacity));
        }
    }


    /// <summary>
    /// 12H
    /// </summary>
    private bool is12h;
    public bool Is12H
    {
        get { return is12h; }
        set
        {
            if (is12h == value)
                return;
            is12h = value;
            ImplementStyles();
            RaisePropertyChanged(nameof(Is12H));
        }
    }


    /// <summary>
    /// 模板大小
    /// </summary>
    private ClockSizeType templatesize;
    public ClockSizeType TemplateSize
    {
        get { return templatesize; }
        set
        {
            if (templatesize == value)
                return;
            templatesize = value;
            ImplementStyles();
            RaisePropertyChanged(nameof(TemplateSize));
        }
    }






    /// <summary>
    /// Holds the picked background color as text that ColorConverter must be able to parse. The
    /// initial value is not turned into ColorBorderBg until the string changes, and setting the
    /// same string again does nothing.
    /// </summary>
    private string currentCheckedColor = "#1f1f1f";
    /// <summary>
    ///     当前颜色
    /// </summary>
    public string CurrentCheckedColor
    {
        get => currentCheckedColor;
        set
        {
            if (string.Equals(currentCheckedColor, value, StringComparison.Ordinal))
                return;
            currentCheckedColor = value;
            RaisePropertyChanged("CurrentCheckedColor");
            // ConvertFromString throws for text it cannot parse. Only a color with alpha 0 is
            // altered: RGB is kept and alpha is raised, so #00FF0000 gives a brush of A=1, R=255,
            // G=0, B=0. Any other color is used as given.
            var IsTransparent = IsBrushTransparent(new SolidColorBrush((Color)ColorConverter.ConvertFromString(CurrentCheckedColor)));
            if (IsTransparent)
            {
                Color color = (Color)ColorConverter.ConvertFromString(CurrentCheckedColor);
                // 更改颜色的透明度为1        
                color = Color.FromArgb(1, color.R, color.G, color.B);
                ColorBorderBg = new System.Windows.Media.SolidColorBrush(color);
            }
            else
                ColorBorderBg = new System.Windows.Media.SolidColorBrush((Color)ColorConverter.ConvertFromString(CurrentCheckedColor));


        }
    }


    /// <summary>
    /// 字体颜色
    /// </summary>
    private string fontcurrentCheckedColor = "#1f1f1f";
    public string FontCurrentCheckedColor
    {
        get => fontcurrentCheckedColor;
        set
        {
            if (string.Equals(fontcurrentCheckedColor, value, StringComparison.Ordinal))
                return;
            fontcurrentCheckedColor = value;
            RaisePropertyChanged("FontCurrentCheckedColor");
            // Setting FontColorBorderBg also runs ImplementStyles, so a confirmed font color is
            // previewed at once. Unlike the background, a font color with alpha 0 is kept as is.
            FontColorBorderBg = new System.Windows.Media.SolidColorBrush((Color)ColorConverter.ConvertFromString(FontCurrentCheckedColor));

        }
    }


    /// <summary>
    /// 加载命令
    /// </summary>
    private RelayCommand loadCommand;
    public RelayCommand LoadCommand
    {
        get => loadCommand;
        set
        {
            if (Equals(loadCommand, value))
                return;
            loadCommand = value;
            RaisePropertyChanged(nameof(LoadCommand));
        }
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    private RelayCommand<Window> closeCommand;
    public RelayCommand<Window> CloseCommand
    {
        get => closeCommand;
        set
        {
            if (Equals(closeCommand, value))
                return;
            closeCommand = value;
            RaisePropertyChanged(nameof(CloseCommand));
        }
    }

    /// <summary>
    /// 显示颜色选择器
    /// </summary>
    private RelayCommand showColorPickerCommand;
    public RelayCommand ShowColorPickerCommand
    {
        get => showColorPickerCommand;
        set
        {
            if (Equals(showColorPickerCommand, value))
                return;
            showColorPickerCommand = value;
            RaisePropertyChanged(nameof(ShowColorPickerCommand));
        }
    }

    /// <summary>
    /// 显示字体颜色选择器
    /// </summary>
    private RelayCommand showFontColorPickerCommand;
    public RelayCommand ShowFontColorPickerCommand
    {
        get => showFontColorPickerCommand;
        set
        {
            if (Equals(showFontColorPickerCommand, value))
                return;
            showFontColorPickerCommand = value;
            RaisePropertyChanged(nameof(ShowFontColorPickerCommand));
        }
    }


    /// <summary>
    /// 颜色选择器确认
    /// </summary>
    private RelayCommand<FunctionEventArgs<System.Windows.Media.Color>> colorPickerConfirmedCommand;
    public RelayCommand<FunctionEventArgs<System.Windows.Media.Color>> ColorPickerConfirmedCommand
    {
        get => colorPickerConfirmedCommand;
        set
        {
            if (Equals(colorPickerConfirmedCommand, value))
                return;
            colorPickerConfirmedCommand = value;
            RaisePropertyChanged(nameof(ColorPickerConfirmedCommand));
        }
    }

    /// <summary>
    /// 颜色选择器取消
    /// </summary>
    private RelayCommand colorPickerCanceledCommand;
    public RelayCommand ColorPickerCanceledCommand
    {
        get => colorPickerCanceledCommand;
        set
        {
            if (Equals(colorPickerCanceledCommand, value))
                return;
            colorPickerCanceledCommand = value;
            RaisePropertyChanged(nameof(ColorPickerCanceledCommand));
        }
    }

    /// <summary>
    /// 颜色选择器确认
    /// </summary>
    private RelayCommand<FunctionEventArgs<System.Windows.Media.Color>> fontcolorPickerConfirmedCommand;
    public RelayCommand<FunctionEventArgs<System.Windows.Media.Color>> FontColorPickerConfirmedCommand
    {
        get => fontcolorPickerConfirmedCommand;
        set
        {
            if (Equals(fontcolorPickerConfirmedCommand, value))
                return;
            fontcolorPickerConfirmedCommand = value;
            RaisePropertyChanged(nameof(FontColorPickerConfirmedCommand));
        }
    }

    /// <summary>
    /// 颜色选择器取消
    /// </summary>
    private RelayCommand fontcolorPickerCanceledCommand;
    public RelayCommand FontColorPickerCanceledCommand
    {
        get => fontcolorPickerCanceledCommand;
        set
        {
            if (Equals(fontcolorPickerCanceledCommand, value))
                return;
            fontcolorPickerCanceledCommand = value;
            RaisePropertyChanged(nameof(FontColorPickerCanceledCommand));
        }
    }

    /// <summary>
    /// 重设默认
    /// </summary>
    private RelayCommand restoreDefaultCommand;
    public RelayCommand RestoreDefaultCommand
    {
        get => restoreDefaultCommand;
        set
        {
            if (Equals(restoreDefaultCommand, value))
                return;
            restoreDefaultCommand = value;
            RaisePropertyChanged(nameof(RestoreDefaultCommand));
        }
    }

    /// <summary>
    /// 应用并关闭
    /// </summary>
    private RelayCommand<Window> usingSettingCommand;
    public RelayCommand<Window> UsingSettingCommand
    {
        get => usingSettingCommand;
        set
        {
            if (Equals(usingSettingCommand, value))
                return;
            usingSettingCommand = value;
            RaisePropertyChanged(nameof(UsingSettingCommand));
        }
    }

    /// <summary>
    /// 拖动结束
    /// </summary>
    private RelayCommand dragCompletedCommand;
    public RelayCommand DragCompletedCommand
    {
        get => dragCompletedCommand;
        set
        {
            if (Equals(dragCompletedCommand, value))
                return;
            dragCompletedCommand = value;
            RaisePropertyChanged(nameof(DragCompletedCommand));
        }
    }

    /// <summary>
    /// Wires each command to its Execute method. No CanExecute predicate is given, so every command
    /// is always enabled.
    /// </summary>
    public ClockSettingViewModel()
    {
        LoadCommand = new RelayCommand(LoadCommandExecute);
        CloseCommand = new RelayCommand<Window>(CloseCommandExecute);
        ShowColorPickerCommand = new RelayCommand(ShowColorPickerExecute);
        ShowFontColorPickerCommand = new RelayCommand(ShowFontColorPickerCommandExecute);
        ColorPickerConfirmedCommand = new RelayCommand<FunctionEventArgs<System.Windows.Media.Color>>(ColorPickerConfirmedCommandExecute);
        ColorPickerCanceledCommand = new RelayCommand(ColorPickerCanceledCommandExecute);
        FontColorPickerConfirmedCommand = new RelayCommand<FunctionEventArgs<System.Windows.Media.Color>>(FontColorPickerConfirmedCommandExecute);
        FontColorPickerCanceledCommand = new RelayCommand(FontColorPickerCanceledCommandExecute);
        RestoreDefaultCommand = new RelayCommand(RestoreDefaultCommandExecute);
        UsingSettingCommand = new RelayCommand<Window>(UsingSettingCommandExecute);
        DragCompletedCommand = new RelayCommand(DragCompletedCommandExecute);
    }

    public void LoadCommandExecute()
    {
        //确保要传入ClockGuid
        if (string.IsNullOrEmpty(ClockGuid))
        {
            throw new Exception("需要传入ClockGuid");
        }

        // Each entry whose Guid matches is applied, so if several match, the last one wins. If
        // none match, the properties keep their current values and nothing is restyled.
        var myclocksetting = ConfigHelper.Instance.ClockSetting;
        foreach (var item in myclocksetting)
        {
            if (item.Guid == ClockGuid)
            {
                // Fields are written directly so that the setters' ImplementStyles calls are
                // skipped. The five notifications then refresh the bindings, and one
                // ImplementStyles call at the end pushes all values to the clock together. Opacity
                // is scaled, so 0.8 becomes 80.
                currenttaskbaropacity = item.BackgroundOpacity * 100;
                colorborderbg = item.ComponentBackgroundColor;
                fontcolorborderbg = item.FontColor;
                is12h = item.Is12Hour;
                templatesize = item.TemplateSize;

                RaisePropertyChanged(nameof(CurrentTaskBarOpacity));
                RaisePropertyChanged(nameof(ColorBorderBg));
                RaisePropertyChanged(nameof(FontColorBorderBg));
                RaisePropertyChanged(nameof(Is12H));
                RaisePropertyChanged(nameof(TemplateSize));

                ImplementStyles();
            }
        }

    }

    /// <summary>
    /// Toggles the background picker's visibility. The font picker has its own flag, so both can be
    /// open at once.
    /// </summary>
    private void ShowColorPickerExecute()
    {
        if (IsShowColorPicker)
        {

            IsShowColorPicker = false;
        }
        else
        {


            IsShowColorPicker = true;
        }
    }


    public void ShowFontColorPickerCommandExecute()
    {
        if (IsFontShowColorPicker)
        {
            IsFontShowColorPicker = false;
        }
        else
        {
            IsFontShowColorPicker = true;
        }
    }

    /// <summary>
    /// Closing without applying copies the values saved in config back onto the live clock, which
    /// undoes any preview ImplementStyles made since loading. The window must not be null.
    /// </summary>
    public void CloseCommandExecute(Window window)
    {
        DefaultTemplateOnLocalRecords();

        window.Close();
    }

    public void ColorPickerConfirmedCommandExecute(FunctionEventArgs<System.Windows.Media.Color> e)
    {
        // e.Info carries the chosen color. Its ToString form, #AARRGGBB, goes through
        // CurrentCheckedColor so that the alpha-0 rule and the live preview apply.
        System.Windows.Media.Color newColor = (System.Windows.Media.Color)e.Info;
        IsShowColorPicker = false;
        CurrentCheckedColor = newColor.ToString();
    }

    /// <summary>
    /// Only hides the picker; the last confirmed color stays applied.
    /// </summary>
    public void ColorPickerCanceledCommandExecute()
    {
        IsShowColorPicker = false;
    }



    public void FontColorPickerConfirmedCommandExecute(FunctionEventArgs<System.Windows.Media.Color> e)
    {
        System.Windows.Media.Color newColor = (System.Windows.Media.Color)e.Info;
        IsFontShowColorPicker = false;
        FontCurrentCheckedColor = newColor.ToString();
    }

    public void FontColorPickerCanceledCommandExecute()
    {
        IsFontShowColorPicker = false;
    }


    /// <summary>
    /// Resets the matching clock's control to its defaults and copies the resulting ClockModel
    /// values into the saved config, then into this view model. If no ClockComponent window with
    /// this ClockGuid and a non-null ClockControl is open, nothing changes.
    /// </summary>
    public void RestoreDefaultCommandExecute()
    {
        SettingClock.BaseClock settingClock = null;
        foreach (var window in System.Windows.Application.Current.Windows)
        {
            if (window is ClockComponent)
            {
                if (((ClockComponent)window).DataContext.AsViewModel<ClockComponentViewModel>().ClockGuid == ClockGuid)
                {
                    if (((ClockComponent)window).DataContext.AsViewModel<ClockComponentViewModel>().ClockControl != null)
                    {
                        settingClock = ((ClockComponent)window).DataContext.AsViewModel<ClockComponentViewModel>().BaseClock;

                        // DefaultControl runs for each matching window. settingClock keeps the
                        // last one, and the config is read from that clock's model.
                        settingClock.DefaultControl();

                    }
                }
            }
        }

        if (settingClock != null)
        {
            // Expects a config entry with this ClockGuid. UseClockStyle must be a ClockSizeType
            // name, or Enum.Parse throws. The background is set to alpha 128 and RGB 25, 25, 30
            // rather than read from the clock.
            var myclocksetting = ConfigHelper.Instance.ClockSetting.Find(c => c.Guid == ClockGuid);
            myclocksetting.BackgroundOpacity = settingClock.ClockModel.Opacity;
            myclocksetting.FontColor = settingClock.ClockModel.Foreground;
            myclocksetting.Is12Hour = settingClock.ClockModel.Is12H;
            myclocksetting.TemplateSize = (ClockSizeType)Enum.Parse(typeof(ClockSizeType), settingClock.ClockModel.UseClockStyle);
            myclocksetting.ComponentBackgroundColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 25, 25, 30));

            // RefreshList gets the current list and a callback that stores the list it yields back
            // into ConfigHelper.Instance.ClockSetting.
            ConfigHelper.Instance.RefreshList<ClockSettingModel>(ConfigHelper.Instance.ClockSetting, updatedList => ConfigHelper.Instance.ClockSetting = updatedList);


            // Opacity goes into the field first, so the setters below, each of which runs
            // ImplementStyles, preview with the restored opacity. The notifications afterwards
            // also cover CurrentTaskBarOpacity, because the field write raised none.
            this.currenttaskbaropacity = myclocksetting.BackgroundOpacity * 100;
            this.ColorBorderBg = myclocksetting.ComponentBackgroundColor;
            this.FontColorBorderBg = myclocksetting.FontColor;
            this.Is12H = myclocksetting.Is12Hour;
            this.TemplateSize = myclocksetting.TemplateSize;

            RaisePropertyChanged(nameof(CurrentTaskBarOpacity));
            RaisePropertyChanged(nameof(ColorBorderBg));
            RaisePropertyChanged(nameof(FontColorBorderBg));
            RaisePropertyChanged(nameof(Is12H));
            RaisePropertyChanged(nameof(TemplateSize));
        }

    }


    public void UsingSettingCommandExecute(Window window)
    {
        // Expects a config entry for ClockGuid. Both color properties must hold SolidColorBrush,
        // or the casts throw. Opacity is scaled back, so 75 is saved as 0.75.
        var myclocksetting = ConfigHelper.Instance.ClockSetting.Find(c => c.Guid == ClockGuid);
        myclocksetting.BackgroundOpacity = this.CurrentTaskBarOpacity / 100d;
        myclocksetting.FontColor = (SolidColorBrush)this.FontColorBorderBg;
        myclocksetting.Is12Hour = this.Is12H;
        myclocksetting.TemplateSize = this.TemplateSize;
        myclocksetting.ComponentBackgroundColor = (SolidColorBrush)this.ColorBorderBg;

        // The saved list is handed to RefreshList, and its callback writes the resulting list back
        // to ClockSetting. The next call then applies the stored entry to the clock before the
        // window closes.
        ConfigHelper.Instance.RefreshList<ClockSettingModel>(ConfigHelper.Instance.ClockSetting, updatedList => ConfigHelper.Instance.ClockSetting = updatedList);
        DefaultTemplateOnLocalRecords();//更新幂等作用
        window.Close();
    }

    /// <summary>
    ///  拖动结束
    /// </summary>
    public void DragCompletedCommandExecute()
    {
        // Used when a drag ends to push CurrentTaskBarOpacity, whose setter does not restyle,
        // together with the other current values.
        ImplementStyles();
    }

    /// <summary>
    /// 默认刷新样式与来自本地记录的模板（变更对象的原因是clock component与clockcontrol的样式是两套；使用同一套会导致重复渲染）
    /// </summary>
    public void DefaultTemplateOnLocalRecords()
    {

        // For each open ClockComponent bound to this ClockGuid that has a ClockControl, copies the
        // saved config entry, not the view model's values, into its ClockModel. It then calls
        // SetControl and sets the window's TemplateBackground. Opacity is copied as stored, on the
        // 0–1 scale, without scaling.
        foreach (var window in System.Windows.Application.Current.Windows)
        {
            if (window is ClockComponent)
            {
                if (((ClockComponent)window).DataContext.AsViewModel<ClockComponentViewModel>().ClockGuid == ClockGuid)
                {
                    if (((ClockComponent)window).DataContext.AsViewModel<ClockComponentViewModel>().ClockControl != null)
                    {
                        var settingClock = ((ClockComponent)window).DataContext.AsViewModel<ClockComponentViewModel>().BaseClock;
                        // The config entry is looked up again for each matching window and is
                        // expected to exist.
                        var myclocksetting = ConfigHelper.Instance.ClockSetting.Find(c => c.Guid == ClockGuid);
                        settingClock.ClockModel.Opacity = myclocksetting.BackgroundOpacity;
                        settingClock.ClockModel.Foreground = myclocksetting.FontColor;
                        settingClock.ClockModel.Is12H = myclocksetting.Is12Hour;
                        settingClock.ClockModel.UseClockStyle = myclocksetting.TemplateSize.ToString();

                        settingClock.SetControl();
                        ((ClockComponent)window).DataContext.AsViewModel<ClockComponentViewModel>().TemplateBackground = myclocksetting.ComponentBackgroundColor;

                    }
                }
            }
        }

    }

    public void ImplementStyles()
    {
        // Pushes the view model's current values to the clock without saving them. It scans all
        // open windows and keeps the last ClockComponent that matches ClockGuid and has a
        // ClockControl; if there is none, it does nothing. cVm starts as a fresh view model and is
        // only written to when a match was found.
        SettingClock.BaseClock settingClock = null;
        ClockComponentViewModel cVm = new ClockComponentViewModel();
        foreach (var window in System.Windows.Application.Current.Windows)
        {
            if (window is ClockComponent)
            {
                if (((ClockComponent)window).DataContext.AsViewModel<ClockComponentViewModel>().ClockGuid == ClockGuid)
                {
                    if (((ClockComponent)window).DataContext.AsViewModel<ClockComponentViewModel>().ClockControl != null)
                    {
                        settingClock = ((ClockComponent)window).DataContext.AsViewModel<ClockComponentViewModel>().BaseClock;
                        cVm = ((ClockComponent)window).DataContext.AsViewModel<ClockComponentViewModel>();
                    }
                }
            }
        }

        if (settingClock != null)
        {
            // Dispatcher.Invoke runs the updates synchronously on the application's dispatcher
            // thread. SetControl is called after all four ClockModel values are set. Opacity is
            // scaled, so 40 becomes 0.4, and both brushes must be SolidColorBrush for the casts.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                settingClock.ClockModel.Opacity = this.CurrentTaskBarOpacity / 100d;
                settingClock.ClockModel.Foreground = (SolidColorBrush)this.FontColorBorderBg;
                settingClock.ClockModel.Is12H = this.Is12H;
                settingClock.ClockModel.UseClockStyle = this.TemplateSize.ToString();
                settingClock.SetControl();
                cVm.TemplateBackground = (SolidColorBrush)this.ColorBorderBg;
            }));
        }
    }


    /// <summary>
    /// 判断是否为透明
    /// </summary>
    /// <param name="brush"></param>
    /// <returns></returns>
    private bool IsBrushTransparent(SolidColorBrush brush)
    {
        // Only alpha exactly 0 counts as transparent; alpha 1 already does not.
        return brush.Color.A == 0;
    }
}
