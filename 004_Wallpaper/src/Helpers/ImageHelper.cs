using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Processing;

namespace Wallpaper.Helpers
{
    public static class ImageHelper
    {
        /// <summary>
        /// 调整图片大小分辨率: writes the image scaled to width × height; the format follows the
        /// output file's extension.
        /// </summary>
        public static void ResizeResolution(string imagePath, string outputPath, int width, int height)
        {
            using (Image image = Image.Load(imagePath))
            {
                image.Mutate(x => x.Resize(width, height));
                image.Save(outputPath);
            }
        }
    }
}
