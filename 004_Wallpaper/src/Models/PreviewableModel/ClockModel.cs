/*
 * Desktop clock item. Instead of applying a main file, Use opens a ClockComponent window whose
 * control comes from ClockHelper, after merging any stored per-GUID settings from
 * ConfigHelper.ClockSetting. Only one clock window is kept: using the same GUID again returns at
 * once, and any other clock window is deleted first. StopUse closes clock windows and empties the
 * saved settings. Preview and detail images are cached in the clock image folder under GUID-based
 * names, and the static loader builds models from the data source's clock list.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using Wallpaper.DataSource.Helper;
using Wallpaper.DataSource.Model;
using Wallpaper.Enums;
using Wallpaper.Helpers;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Tools;
using Wallpaper.ViewModel;
using Wallpaper.ViewModels;
using Wallpaper.Views;

namespace Wallpaper.Models.PreviewableModel;

public class ClockModel : BeautificationModel
{
    /// <summary>
    /// Convert.ToDateTime throws on a Create_Time string it cannot parse. IsFree is 0 for a VIP
    /// clock and 1 otherwise.
    /// </summary>
    public ClockModel(DataSource.Model.ClockModel jsonModel)
    {
        Title = jsonModel.Name;
        GUID = jsonModel.Guid;
        CreateTime = Convert.ToDateTime(jsonModel.Create_Time);
        IsFree = jsonModel.IsVip ? 0 : 1;
    }

    public override BeautificationType TheBeautificationType => BeautificationType.Clock;

    /// <summary>
    /// Left empty because this class overrides Use and never calls it.
    /// </summary>
    public override void UseMainFile()
    {
    }

    /// <summary>
    /// The catch swallows every exception. A failure at any step returns normally and leaves any
    /// windows already opened or deleted as they are.
    /// </summary>
    public override async Task Use()
    {
        try
        {
            if (IsExistenceClock(GUID)) return;
            // Each other clock window is removed through its own DeleteClockCommand, with the
            // window itself passed as the parameter.
            foreach (Window window in Application.Current.Windows)
                if (window is ClockComponent)
                    window.DataContext.AsViewModel<ClockComponentViewModel>().DeleteClockCommand.Execute(window);
            AnalysisReportHelper.UsingClock(this);
            // 先检查  加载的时候是否存在配置
            var IsExistenceSetting = false;
            // Scans the whole list without stopping at the first match; duplicate entries just
            // keep the flag true.
            foreach (var item in ConfigHelper.Instance.ClockSetting)
                if (item.Guid == GUID)
                    IsExistenceSetting = true;
            var Control = await new ClockHelper().GetCustomizationClock(GUID);
            if (!IsExistenceSetting) WriteSetting(Control, GUID); // 再检查  如果没有 生成属于自己的配置文件
            // Copies the stored settings onto the control. If several entries share this GUID, the
            // last one wins. TemplateSize goes back to its enum name string, matching the
            // Enum.Parse in WriteSetting.
            foreach (var item in ConfigHelper.Instance.ClockSetting)
                if (item.Guid == GUID)
                {
                    Control.ClockModel.Opacity = item.BackgroundOpacity;
                    Control.ClockModel.Foreground = item.FontColor;
                    Control.ClockModel.Is12H = item.Is12Hour;
                    Control.ClockModel.UseClockStyle = item.TemplateSize.ToString();
                }

            var clockComponent = new ClockComponent();
            clockComponent.DataContext.AsViewModel<ClockComponentViewModel>().ClockGuid = GUID;
            // If Control is null at this point, the window still opens, bound only to ClockGuid.
            if (Control != null)
            {
                clockComponent.DataContext.AsViewModel<ClockComponentViewModel>().BaseClock = Control;
                clockComponent.DataContext.AsViewModel<ClockComponentViewModel>().ClockControl = Control.GetControl();
            }

            clockComponent.Show();
            // The main window is minimized after the clock appears; StopUse restores it to Normal.
            ViewModelLocator.Instance.MainWindowViewModel.MainWindow.WindowState = WindowState.Minimized;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// True when any open ClockComponent window's view model already carries this GUID.
    /// </summary>
    public bool IsExistenceClock(string guid)
    {
        foreach (Window item in Application.Current.Windows)
            if (item is ClockComponent)
                if (item.DataContext.AsViewModel<ClockComponentViewModel>().ClockGuid == guid)
                    return true;
        return false;
    }


    /// <summary>
    /// Builds a default setting from the control's current values. A null control writes nothing.
    /// </summary>
    public void WriteSetting(SettingClock.BaseClock ClockStyle, string Guid)
    {
        // 首次写入或 使用控件不在配置列表中无需添加
        // 首次写入没有数据
        // 添加一个新控件没有对应的数据
        if (ClockStyle != null)
        {
            var item = new ClockSettingModel();
            item.Guid = Guid;
            item.BackgroundOpacity = ClockStyle.ClockModel.Opacity;
            item.FontColor = ClockStyle.ClockModel.Foreground;
            item.Is12Hour = ClockStyle.ClockModel.Is12H;
            // Enum.Parse throws if UseClockStyle is not a ClockSizeType name; when called from
            // Use, that exception is swallowed by its catch.
            item.TemplateSize =
                (ClockSizeType)Enum.Parse(typeof(ClockSizeType), ClockStyle.ClockModel.UseClockStyle);
            // The start point is 100 pixels up and left of the centre of the first screen's
            // working area. For example, a 1920x1040 area gives (860, 420).
            var workingArea = System.Windows.Forms.Screen.AllScreens[0].WorkingArea;
            var ClockInitializationPoint = new Point
            {
                X = workingArea.Width / 2 - 100,
                Y = workingArea.Height / 2 - 100
            };
            item.ClockInitializationPoint = ClockInitializationPoint;
            // AddSetting receives the list and a callback that assigns the updated list back to
            // ClockSetting.
            ConfigHelper.Instance.AddSetting(item, ConfigHelper.Instance.ClockSetting,
                updatedList => ConfigHelper.Instance.ClockSetting = updatedList);
        }
    }

    public override void StopUse()
    {
        ViewModelLocator.Instance.MainWindowViewModel.MainWindow.WindowState = WindowState.Normal;
        foreach (Window window in Application.Current.Windows)
            if (window is ClockComponent)
            {
                window.Close();
                // This clears every clock's settings, not just this GUID's, so the next Use finds
                // no entry and writes fresh defaults. The clear and refresh run once per open
                // clock window.
                ConfigHelper.Instance.ClockSetting.Clear();
                ConfigHelper.Instance.RefreshList(ConfigHelper.Instance.ClockSetting,
                    updatedList => ConfigHelper.Instance.ClockSetting = updatedList);
            }
    }

    public override async Task<IPreviewableModel[]> GetRecommondModels()
    {
        // Recommendations are the clock list from the data source, or null if it is not loaded.
        var ret = await GetClockModel_Preview(0, 5);
        return ret;
    }

    public override async Task SetPreviewImagePathValue()
    {
        if (FindPreviewImagePathInCache(out var cachePath))
        {
            PreviewImagePath = cachePath;
        }
        else
        {
            // The download takes only the file kind and GUID, so the path set afterwards is the
            // one FindPreviewImagePathInCache computed.
            await DownloadPreviewImage(cachePath);
            PreviewImagePath = cachePath;
        }

        CurrentPreviewObtainType = PreviewObtainType.ObtainSucceed;
    }

    public override bool FindPreviewImagePathInCache(out string cachePath)
    {
        // For GUID "abc" this is abc_preview.jpg in the clock image folder. A hit only means the
        // file exists.
        cachePath = Path.Combine(WallpaperCacheHelper.ClockResourceImgFolderPath, $"{GUID}_preview.jpg");
        return File.Exists(cachePath);
    }

    public override async Task DownloadPreviewImage(string destinationPath)
    {
        await Tencent_Oss_DataSourceHelper.Instance.dataSource.DownloadClockPreviewdetail(
            BeautificationFileType.PreviewImage, GUID);
    }

    public override bool FindDetailFilePathInCache(out string cachePath)
    {
        // Uses the same naming with a _detail.jpg suffix; a hit again only checks existence.
        cachePath = Path.Combine(WallpaperCacheHelper.ClockResourceImgFolderPath, $"{GUID}_detail.jpg");
        return File.Exists(cachePath);
    }

    public override async Task DownloadDetailFile(string destinationPath)
    {
        await Tencent_Oss_DataSourceHelper.Instance.dataSource.DownloadClockPreviewdetail(
            BeautificationFileType.Detail, GUID);
    }

    /// <summary>
    /// Clocks have no cached main file; this reports a miss with an empty path.
    /// </summary>
    public override bool FindMainFilePathInCache(out string cachePath)
    {
        cachePath = string.Empty;
        return false;
    }

    public override Task DownloadMainFile(string destinationPath)
    {
        return null;
    }

    /// <summary>
    ///     异步获取数据
    /// </summary>
    public static Task<ClockModel[]> GetClockModel_Preview(int start, int end, string guid = null)
    {
        // Runs on the thread pool. With no guid, every clock entry becomes a model; with a guid,
        // the result holds only the first matching entry. Returns null when the data source list
        // is null or nothing matches.
        return Task.Run(() =>
        {
            var temp = Tencent_Oss_DataSourceHelper.Instance.dataSource.DesktopClockModels;
            if (temp != null)
            {
                if (guid == null)
                {
                    var ret = new System.Collections.Generic.List<ClockModel>();
                    foreach (var item in temp)
                    {
                        var model = new ClockModel(item);
                        ret.Add(model);
                    }

                    return ret.ToArray();
                }

                foreach (var item in temp)
                    if (item.Guid == guid)
                    {
                        var ret = new System.Collections.Generic.List<ClockModel>();
                        var model = new ClockModel(item);
                        ret.Add(model);
                        return ret.ToArray();
                    }
            }

            return null;
        });
    }
}
