/*
 * Code-behind for a user control that holds the wallpaper grid and an evaluation prompt. The
 * back-to-top button searches the grid's visual tree for its ScrollViewer and scrolls it up. Each
 * of the three prompt buttons clears the ConfigHelper Displayevaluation flag and then collapses
 * the prompt, opens settings, or calls the store check. Two helpers test whether an element
 * overlaps a visible area by mapping rectangles into a shared coordinate space.
 */
using HandyControl.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Wallpaper.DataSource;
using Wallpaper.Helpers;
using Wallpaper.Models;
using Wallpaper.Tools;
using Wallpaper.ViewModels;

namespace Wallpaper.Views;

/// <summary>
/// Preview_HomePage.xaml 的交互逻辑
/// </summary>
public partial class Preview_HomePage : UserControl
{
    public Preview_HomePage()
    {
        InitializeComponent();
        this.Loaded += Preview_HomePage_Loaded;
    }

    private async void Preview_HomePage_Loaded(object sender, RoutedEventArgs e)
    {
        
    }

    private void Back_Top_Click(object sender, RoutedEventArgs e)
    {
        ScrollToTop();
    }

    private void ScrollToTop()
    {
        // lvWallpaperGrid is searched rather than cast because its ScrollViewer sits inside the
        // ListView template; if nothing is found the click does nothing.
        var scrollViewer = FindScrollViewer(lvWallpaperGrid);
        if (scrollViewer != null)
        {
            scrollViewer.ScrollToTop(); // 滚动到顶部
        }
    }

    private bool IsItemVisible_two(ListView listView, object item)
    {
        // ContainerFromItem yields null for items that have no generated container, such as
        // virtualized rows off screen, so those count as not visible.
        if (listView.ItemContainerGenerator.ContainerFromItem(item) is FrameworkElement itemContainer)
        {
            var transform = itemContainer.TransformToAncestor(listView);
            // The container's top-left corner is mapped into listView coordinates and paired with
            // its RenderSize. For example, an item at y 350 with height 200 spans 350 to 550,
            // overlaps a 400-high list, and so counts as visible even when partly cut off.
            var itemBounds = transform.Transform(new Point(0, 0));
            var itemPosition = new Rect(itemBounds, itemContainer.RenderSize);
            Rect listViewBounds = new (0, 0, listView.ActualWidth, listView.ActualHeight);
            return listViewBounds.IntersectsWith(itemPosition);
        }
        return false;
    }

    private ScrollViewer FindScrollViewer(DependencyObject depObj)
    {
        // The search is depth-first: the object itself is checked first, then each child subtree
        // in order, so the first ScrollViewer found is returned.
        if (depObj is ScrollViewer)
        {
            return depObj as ScrollViewer;
        }

        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
        {
            var child = VisualTreeHelper.GetChild(depObj, i);
            var result = FindScrollViewer(child);
            if (result != null)
            {
                return result;
            }
        }

        return null;
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
        ConfigHelper.Instance.Displayevaluation = false;
        Evaluation.Visibility = Visibility.Collapsed;
    }

    private void Button_Click_1(object sender, RoutedEventArgs e)
    {
        ConfigHelper.Instance.Displayevaluation = false;
        Setting.Setup = false;
        Setting.ShowSettings("");
    }

    private void Button_Click_2(object sender, RoutedEventArgs e)
    {
        ConfigHelper.Instance.Displayevaluation = false;
        IsInstallationEvritraStore.determine_appstore_version();
    }


    private bool IsElementVisible(FrameworkElement element, FrameworkElement scrollViewer)
    {
        if (element == null || scrollViewer == null)
        {
            return false;
        }

        // 获取元素相对于主窗口的边界
        var elementBounds = element.TransformToVisual(Application.Current.MainWindow)
            .TransformBounds(new Rect(0, 0, element.ActualWidth, element.ActualHeight));

        // 获取滚动容器相对于主窗口的边界
        var viewerBounds = scrollViewer.TransformToVisual(Application.Current.MainWindow)
            .TransformBounds(new Rect(0, 0, scrollViewer.ActualWidth, scrollViewer.ActualHeight));

        // 检查元素边界是否与滚动容器边界相交
        return viewerBounds.IntersectsWith(elementBounds);
    }
}
