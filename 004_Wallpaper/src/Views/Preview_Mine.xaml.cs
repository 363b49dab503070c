/*
 * Code-behind for the "mine" wallpaper view that passes user actions to its view model. The import
 * button checks OsCharge, shows a single-file picker, and routes the chosen file by extension.
 * Images go to LocalImportStaticWallpaper and videos go to CheckWallpaper, each after a usage
 * report. Scrolling near the bottom asks PreviewBase for more items, and the two navigation lists
 * call the matching Selected*Nav method.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Wallpaper.Tools;
using Wallpaper.ViewModel;
using Wallpaper.ViewModels;
using HandyControl.Tools.Extension;
using Microsoft.Win32;
using Wallpaper.Tool;
using Wallpaper.Helpers;
using static System.Windows.Forms.LinkLabel;

namespace Wallpaper.Views;

/// <summary>
/// Preview_Mine.xaml 的交互逻辑
/// </summary>
public partial class Preview_Mine : UserControl
{
    public Preview_Mine()
    {
        this.InitializeComponent();
        this.Loaded += Preview_Mine_Loaded;
    }

    private void Preview_Mine_Loaded(object sender, RoutedEventArgs e)
    {
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
        // Only an explicit true lets the click go on; false or null ends it before any dialog
        // opens.
        if(DataContext.AsViewModel<Preview_MineViewModel>().OsCharge() != true) return;
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Multiselect = false;
        openFileDialog.Filter = LanguageHelper.GetValue("L_VideoAndImage")+"|*.mp4;*.mkv;*.mov;*.png;*.jpg";//文件后缀名	
        if ((bool)openFileDialog.ShowDialog())
        {
            // Lowercasing lets ".PNG" or ".JPG" match; every other allowed extension (.mp4, .mkv,
            // .mov) takes the else branch.
            var extension = Path.GetExtension(openFileDialog.FileName).ToLowerInvariant();
            if (extension == ".png" || extension == ".jpg" )
            {
                AnalysisReportHelper.Report_FunctionUse("本地导入-静态壁纸");
                DataContext.AsViewModel<Preview_MineViewModel>().LocalImportStaticWallpaper(openFileDialog.FileName);
            }
            else
            {
                AnalysisReportHelper.Report_FunctionUse("本地导入-动态壁纸");
                DataContext.AsViewModel<Preview_MineViewModel>().CheckWallpaper(openFileDialog.FileName);
            }
        }
    }

    private void ListView_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        // d is the share of the content that lies above the viewport's bottom edge; an extent of 0
        // gives 0 instead of dividing by zero. For example, offset 800, viewport 150 and extent
        // 1000 give 0.95, so a downward scroll loads more items, while scrolling up at that point
        // does not.
        double d = e.ExtentHeight != 0 ? (e.VerticalOffset + e.ViewportHeight) / e.ExtentHeight : 0;
        if (d > 0.9)
            if (e.VerticalChange > 0)
            {
                DataContext.AsViewModel<PreviewBase>().AddItemsToWallpapers(false);
            }
    }



    private void ListBox_Selected(object sender, SelectionChangedEventArgs e)
    {
        DataContext.AsViewModel<Preview_MineViewModel>().SelectedFirstNav();
    }

    private void ListBox2_Selected(object sender, SelectionChangedEventArgs e)
    {
        DataContext.AsViewModel<Preview_MineViewModel>().SelectedSecondNav();
    }
}
