/*
 * Desktop tools page with one fixed entry. The constructor adds a single item whose GUID is
 * DesktopArrangeGuid. All three commands lead to starting the desktop arrange helper and showing
 * its hint text as a toast. The GUID-taking commands act only when given that GUID and ignore any
 * other value. Unlike the other preview pages, this page loads nothing on navigation.
 */
using System.Collections.ObjectModel;
using Wallpaper.Enums;
using Wallpaper.Helpers;
using Wallpaper.Tool;
using GalaSoft.MvvmLight.Command;
using Wallpaper.Services;
using System.Windows.Media;

namespace Wallpaper.ViewModels
{
    /// <summary>
    /// 桌面工具
    /// </summary>
    public class Preview_DesktopToolsViewModel : NavigateViewModel
    {
        /// <summary>
        /// The GUID-taking commands compare their parameter with this value, which is also the GUID
        /// of the only list item.
        /// </summary>
        private const string DesktopArrangeGuid = "DesktopArrange";

        public ObservableCollection<DesktopToolItem> BTItems { get; } = new ObservableCollection<DesktopToolItem>();

        public RelayCommand OpenDesktopArrangeCommand { get; }

        public RelayCommand<string> ShowDetailCommand { get; }

        public RelayCommand<string> UseCommand { get; }

        public class DesktopToolItem
        {
            public string GUID { get; set; }

            public string Title { get; set; }

            public ImageSource PreviewImageSource { get; set; }
        }

        public Preview_DesktopToolsViewModel()
        {
            OpenDesktopArrangeCommand = new RelayCommand(OpenDesktopArrange);
            ShowDetailCommand = new RelayCommand<string>(OpenDesktopArrange);
            UseCommand = new RelayCommand<string>(OpenDesktopArrange);

            BTItems.Add(new DesktopToolItem()
            {
                GUID = DesktopArrangeGuid,
                Title = LanguageHelper.GetValue("L_DesktopArrange"),
                PreviewImageSource = ImageSourceHelper.GetBitImageSource("pack://application:,,,/Wallpaper;component/Images/thumb-高效办公.png")
            });
        }

        private void OpenDesktopArrange()
        {
            //启动整理工具
            DesktopArrangeOnlyHelper.Start(out var hintText);
            
            // Shows whatever text Start returned through its out parameter.
            ToastHelper.ShowMessage(hintText);
        }

        private void OpenDesktopArrange(string guid)
        {
            if (guid == DesktopArrangeGuid)
            {
                OpenDesktopArrange();
            }
        }
    }
}
