/*
 * Code-behind for an account-info window. Its delete-account handler opens the delete-account
 * prompt for the current app account, then closes the window once that account is logged out.
 */
using System.Windows;
using System.Windows.Interop;
using Torlavex.AppBase.Account;

namespace Wallpaper.Views
{
    /// <summary>
    /// UserInfoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UserInfoWindow : Window
    {
        public UserInfoWindow()
        {
            InitializeComponent();
        }

        private void DeleteAccount(object sender, RoutedEventArgs e)
        {
            DeleteAccountEx.OpenDeleteAccountTipWindow(Torlavex.AppBase.AppManager.Current.Account, this);
            // The login state is read right after the prompt call returns, so the window closes
            // only if that call left the account logged out; otherwise it stays open.
            if(Torlavex.AppBase.AppManager.Current.Account.LoginState == Torlavex.Models.App.LoginState.LoggedOut) { this.Close(); }
        }
    }
}
