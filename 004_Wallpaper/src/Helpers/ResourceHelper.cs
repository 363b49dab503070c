/*
 * Merges a fixed list of XAML resource dictionaries into the application's resources. Shared
 * UI-library styles and HandyControl themes come first, then the app's own zoom settings, icons,
 * custom controls, styles and Chinese language strings. It can run before any WPF Application
 * exists, creating one if needed so that Application.Current is usable.
 */
using HandyControl.Tools;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Wallpaper.Helpers
{
    class ResourceHelper
    {

        public static void LoadLibraryResource()
        {
            // A new Application registers itself as Application.Current; OnExplicitShutdown keeps
            // it alive when windows close, so it ends only on an explicit Shutdown call.
            if (Application.Current == null)
            {
                new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            }
            List<string> ResourceList = new List<string>();
            // Order matters: WPF searches merged dictionaries from last to first, so a key defined
            // both in a library theme and in an app style resolves to the app's version.
            ResourceList.Add("pack://application:,,,/Torlavex.UI;component/Styles/All.xaml");
            ResourceList.Add("pack://application:,,,/Torlavex.UI;component/Styles/FocusVisual.xaml");
            ResourceList.Add("pack://application:,,,/HandyControl;component/Themes/SkinDefault.xaml");
            ResourceList.Add("pack://application:,,,/HandyControl;component/Themes/Theme.xaml");


            ResourceList.Add("pack://application:,,,/Wallpaper;component/ScaleMultiplierResource/InterfaceZoomRatio.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/Images/Resources/PathDictionary.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/CustomControls/Pagination.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/CustomControls/BackgroundImageButton.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/Styles/Button.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/Styles/ComboBoxStyle.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/Styles/ItemsControl.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/Styles/ListBox.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/Styles/ListView.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/Styles/VideoCarousel.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/Styles/Slider.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/Styles/ListBoxItem.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/Styles/Window.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/Styles/TextBox.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/Controls/Slider.xaml");
            ResourceList.Add("pack://application:,,,/Wallpaper;component/Langs/zh-CN.xaml");

            foreach (var item in ResourceList)
            {
                // Each pack URI is loaded when Source is set, so a missing assembly or file throws
                // here and the dictionaries after it are not added.
                Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri(item, UriKind.Absolute) });
            }
        }
    }
}
