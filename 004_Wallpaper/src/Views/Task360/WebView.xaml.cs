/*
 * Window that hosts a WebView2 control showing the URL passed to its constructor. On load it
 * creates an environment with its own user-data folder under local application data, waits for the
 * control to initialise, navigates, and keeps pop-up links inside the same view.
 */
using System;
using System.IO;
using System.Windows;

namespace Wallpaper.Views.Task360;

/// <summary>
/// WebView.xaml 的交互逻辑
/// </summary>
public partial class WebView : Window
{
    private string mainUrl = string.Empty;

    public WebView(string mainUrl)
    {
        this.InitializeComponent();
        this.mainUrl = mainUrl;
    }

    private async void Window_Loaded(object sender, RoutedEventArgs e)
    {
        var env = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Wallpaper_WebView2"), null);
        // CoreWebView2 is null until this await completes, so Navigate must come after it.
        await webView.EnsureCoreWebView2Async(env);
        webView.CoreWebView2.Navigate(mainUrl);
        webView.CoreWebView2.NewWindowRequested += (a, args)=>
        {
            // Marking the request handled stops a new window from opening; the requested URI loads
            // in this view instead.
            args.Handled = true;
            webView.CoreWebView2.Navigate(args.Uri);
        };
    }

    private void CloseWindow(object sender, RoutedEventArgs e)
    {
        Close();
    }
}
