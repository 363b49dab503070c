/*
 * Dialog view whose single button forwards the click to a callback held by the shared main window
 * view model.
 */
using Torlavex.Analysis;
using System.Windows;
using System.Windows.Controls;
using Wallpaper.Config;
using Wallpaper.ViewModel;
using Wallpaper.ViewModels;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// CouponPopup.xaml 的交互逻辑
    /// </summary>
    public partial class CouponPopup : UserControl
    {
        public CouponPopup()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The null-conditional call makes the click do nothing when no LargeAmountCoupon
            // callback is assigned.
            ViewModelLocator.Instance.MainWindowViewModel.LargeAmountCoupon?.Invoke();
        }
    }
}
