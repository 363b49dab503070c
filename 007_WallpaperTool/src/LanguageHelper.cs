/*
 * Looks up one localized string by loading the XAML resource dictionary named by Language and
 * reading a single key on the WPF dispatcher thread. Each call builds a fresh dictionary instead
 * of reading the application's merged resources.
 */
using System;
using System.Diagnostics;
using System.Windows;

namespace Wallpaper.Tool
{
    public class LanguageHelper
    {
        /// <summary>
        /// Culture code spliced into the resource path, e.g. "zh-CN" reads Langs/zh-CN.xaml; a code
        /// with no matching file makes lookups fail.
        /// </summary>
        static public string Language { get; set; } = "zh-CN";

        public static string GetValue(string key)
        {
            try
            {
                string result = string.Empty;
                // Invoke blocks until the delegate finishes, so result is set before it is
                // returned; a value that isn't a string gives null.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    var langRd = new ResourceDictionary() { Source = new Uri("pack://application:,,,/Wallpaper;component/Langs/" + Language + ".xaml") };
                    result = langRd[key] as string;
                });
                return result;
            }
            catch (Exception e)
            {
                Trace.WriteLine($"国际化资源出错{e}");
                // On any failure the key itself stands in for the text.
                return key;
            }
        }

        /// <summary>
        /// A one-argument call binds to the overload above, so this one runs only when a default is
        /// passed; it returns defaultValue both for a missing string and on error.
        /// </summary>
        public static string GetValue(string key,string defaultValue="")
        {
            try
            {
                string result = null;
                Application.Current.Dispatcher.Invoke(() =>
                {
                    var langRd = new ResourceDictionary() { Source = new Uri("pack://application:,,,/Wallpaper;component/Langs/" + Language + ".xaml") };
                    result = langRd[key] as string;
                });
                return result??defaultValue;
            }
            catch (Exception e)
            {
                Trace.WriteLine($"国际化资源出错{e}");
                return defaultValue;
            }
        }
    }
}
