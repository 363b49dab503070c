using System;
using System.Globalization;
using System.Windows;
using System.Windows.Resources;

namespace Wallpaper.Tool
{
    public class LanguageLoader
    {
        /// <summary>
        /// Stored with the value true in each dictionary this class merges, so removal can tell its
        /// own dictionaries from the others.
        /// </summary>
        private const string LanguageResourceKey = "WallpaperLanguageResource-gyfjaihfuioah7632";

        public static string LoadLanguage()
        {
            return LoadLanguage(CultureInfo.CurrentCulture);
        }

        public static string LoadLanguage(CultureInfo cultureInfo)
        {
            return LoadLanguage(cultureInfo.Name, cultureInfo.TwoLetterISOLanguageName);
        }

        public static string LoadLanguage(string cultureName, string cultureShortName)
        {
            string langResult = "";
            RemoveLanguageResourceDictionary();
            //移除多语言词典
            var path = "pack://application:,,,/Wallpaper;component/Langs/" + cultureName + ".xaml";
            ResourceDictionary languageResourceDictionary;
            // Example: culture zh-TW with no zh-TW.xaml falls back to zh.xaml, and without that to
            // en-US.
            if (ResourceFileExists(path))
            {
                // 加载多语言词典
                languageResourceDictionary = new ResourceDictionary { Source = new Uri(path, UriKind.RelativeOrAbsolute) };
                langResult = cultureName;
            }
            else
            {
                path = "pack://application:,,,/Wallpaper;component/Langs/" + cultureShortName + ".xaml";
                if (ResourceFileExists(path))
                {
                    languageResourceDictionary = new ResourceDictionary { Source = new Uri(path, UriKind.RelativeOrAbsolute) };
                    langResult = cultureShortName;
                }
                else
                {
                    // 默认加载英语
                    path = "pack://application:,,,/Wallpaper;component/Langs/en-US.xaml";
                    // The en-US file is loaded without an existence check, so it must be present.
                    languageResourceDictionary = new ResourceDictionary { Source = new Uri(path, UriKind.RelativeOrAbsolute) };
                    langResult = "en-US";
                }
            }

            // The same instance goes in at index 0 and again at the end; both entries carry the
            // marker, so the next call removes both.
            languageResourceDictionary[LanguageResourceKey] = true;

            //备用加载
            Application.Current.Resources.MergedDictionaries.Insert(0, languageResourceDictionary);

            //主要加载
            Application.Current.Resources.MergedDictionaries.Add(languageResourceDictionary);

            return langResult;
        }

        private static void RemoveLanguageResourceDictionary()
        {
            // Walks backward so RemoveAt doesn't shift entries not yet visited.
            for (int i = Application.Current.Resources.MergedDictionaries.Count - 1; i >= 0; i -= 1)
            {
                var dictionary = Application.Current.Resources.MergedDictionaries[i];
                // Only a marker whose value is true counts, so a dictionary holding the key with
                // any other value stays.
                if (dictionary.Contains(LanguageResourceKey) &&
                    dictionary[LanguageResourceKey] is bool b &&
                    b)
                {
                    Application.Current.Resources.MergedDictionaries.RemoveAt(i);
                }
            }
        }

        private static bool ResourceFileExists(string resourcePath)
        {
            try
            {
                // A missing pack resource can throw instead of returning null, so both outcomes
                // count as absent.
                StreamResourceInfo resource = Application.GetResourceStream(new Uri(resourcePath, UriKind.RelativeOrAbsolute));
                return resource != null;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
