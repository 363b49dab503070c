/*
 * Shows a beautification item's detail. On load the view model runs LoadingDetail, and when the
 * lcLoading indicator collapses, the detail image is painted as borderDetail's background.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Wallpaper.Tools;
using Wallpaper.ViewModels;

namespace Wallpaper.Views
{
    /// <summary>
    /// 详情
    /// </summary>
    public partial class Detail_Beautification : UserControl
    {
        public Detail_Beautification()
        {
            InitializeComponent();
            Loaded += Detail_Beautification_Loaded;
        }

        private void Detail_Beautification_Loaded(object sender, RoutedEventArgs e)
        {
            var virm = this.DataContext.AsViewModel<Detail_BeatificationViewModel>();
            virm.LoadingDetail();


        }

        private void LoadingCircle_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var virm = this.DataContext.AsViewModel<Detail_BeatificationViewModel>();
            if (lcLoading.Visibility == Visibility.Collapsed)
            {
                // An empty or null DetailFilePath leaves the background unchanged. Otherwise the
                // path must form an absolute URI for the Uri constructor, and Freeze makes the
                // bitmap immutable so WPF can share it without change tracking.
                if (!string.IsNullOrEmpty(virm.BeautificationItemModel.DetailFilePath))
                {
                    var image = new BitmapImage(new System.Uri(virm.BeautificationItemModel.DetailFilePath));
                    image.Freeze();
                    borderDetail.Background = new ImageBrush(image);
                }
            }
        }
    }
}
