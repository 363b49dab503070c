using MediaInfo;

namespace Wallpaper.Helpers
{
    public static class MediaInfoHelper
    {
        /// <summary>
        /// Whether the file holds a video stream with a size, i.e. can be used as a live wallpaper.
        /// </summary>
        public static bool IsValid(string videoFilePath)
        {
            var mediaInfo = new MediaInfoWrapper(videoFilePath);
            return mediaInfo.Width > 0 && mediaInfo.Height > 0;
        }
    }
}
