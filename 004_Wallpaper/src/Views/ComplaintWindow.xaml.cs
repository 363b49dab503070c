/*
 * Backs a complaint and feedback dialog that shares the application-wide complaintsViewModel from
 * the Locator resource. Text edits, and loss of focus on the details box, are forwarded to
 * delegates the view model may set. The phone field accepts only digit keys and is outlined red
 * when shorter than 11 characters. Closing the window resets the view model's visibility flags and
 * photo list.
 */
using System.Windows;
using Wallpaper.Tools;
using Wallpaper.ViewModel;
using Wallpaper.ViewModels;
using System.Windows.Controls;
using System;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using Wallpaper.Models;

namespace Wallpaper.Views
{
    /// <summary>
    /// Interaction logic for ComplaintWindow.xaml
    /// </summary>
    public partial class ComplaintWindow : System.Windows.Window
    {
        /// <summary>
        /// Resolved from application resources when the window is constructed. The view model it
        /// exposes belongs to the locator, not to this window.
        /// </summary>
        ViewModelLocator wml = Application.Current.Resources["Locator"] as ViewModelLocator;
        public ComplaintWindow()
        {
            InitializeComponent();
            this.Closed += ComplaintWindow_Closed;
        }

        /// <summary>
        /// Because the view model is shared, its state is reset here so the next dialog opens on
        /// the complaint form with no photos left over.
        /// </summary>
        private void ComplaintWindow_Closed(object sender, EventArgs e)
        {
            wml.complaintsViewModel.ComplaintsVisibility = Visibility.Visible;
            wml.complaintsViewModel.FeedbackVisibility = Visibility.Collapsed;
            wml.complaintsViewModel.Photos.Clear();
        }

        private void bt_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void lb_Thumbnail_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Keeps the selected thumbnail scrolled into view. A null selection, as after clearing
            // the list, is skipped.
            if (lb_Thumbnail.SelectedItem != null)
                lb_Thumbnail.ScrollIntoView(lb_Thumbnail.SelectedItem);
        }

        private void bt_closeimg_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("??");
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Null-conditional call, so typing triggers nothing extra until the view model assigns
            // TextChangedAction.
            wml.complaintsViewModel.TextChangedAction?.Invoke(sender, e);
        }

        private void MobilePhoneText_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            // Top-row and numpad digits pass through. Every other key is marked handled, so the
            // TextBox never processes it.
            if (e.Key >= System.Windows.Input.Key.D0 && e.Key <= System.Windows.Input.Key.D9)
            {
                e.Handled = false;
            }
            else if (e.Key >= System.Windows.Input.Key.NumPad0 && e.Key <= System.Windows.Input.Key.NumPad9)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void ComplaintDetails_LostFocus(object sender, RoutedEventArgs e)
        {
            wml.complaintsViewModel.ComplaintTextChangedAction?.Invoke();
        }

        private void MobilePhoneText_LostFocus(object sender, RoutedEventArgs e)
        {
            var mt = MobilePhoneText.Text.Trim();
            // Length is checked after trimming, so ten digits surrounded by spaces still counts as
            // too short.
            if (mt.Length < 11)
            {
                PhoneBorder.BorderBrush = Brushes.Red;
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
