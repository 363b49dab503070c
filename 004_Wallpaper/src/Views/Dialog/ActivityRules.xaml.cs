/*
 * Code-behind for a dialog view whose only logic is a mouse handler that opens the CustomerService
 * dialog.
 */
using HandyControl.Tools.Extension;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Wallpaper.Views.Dialog
{
    /// <summary>
    /// ActivityRules.xaml 的交互逻辑
    /// </summary>
    public partial class ActivityRules : UserControl
    {
        public ActivityRules()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Shows CustomerService in the dialog host registered under the "Main" token and awaits
        /// its bool result, which is then discarded.
        /// </summary>
        private async void Run_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(async () =>
            {
                await HandyControl.Controls.Dialog.Show<CustomerService>("Main").GetResultAsync<bool>();
            });
        }
    }
}
