using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Wallpaper.Helpers
{
    public static class ImageSourceHelper
    {
        /// <summary>
        /// The image of a file path or pack URI, read at once and frozen so any thread can use it;
        /// null when it cannot be read.
        /// </summary>
        public static BitmapImage GetBitImageSource(string path)
        {
            try
            {
                var image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(path, UriKind.RelativeOrAbsolute);
                image.EndInit();
                image.Freeze();
                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The placeholder shown while a preview loads.
        /// </summary>
        public static ImageSource GetDefaultPreview()
        {
            return GetBitImageSource("pack://application:,,,/Wallpaper;component/Images/占位图.png");
        }

        /// <summary>
        /// An image sent as Base64 text, such as a user's avatar; null for empty or unreadable text.
        /// </summary>
        public static ImageSource Base64ToImageSource(string base64)
        {
            if (string.IsNullOrEmpty(base64))
                return null;
            try
            {
                var image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = new MemoryStream(Convert.FromBase64String(base64));
                image.EndInit();
                image.Freeze();
                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
