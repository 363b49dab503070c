using Wallpaper.Config;

namespace Wallpaper.Models.Constant
{
    /// <summary>
    /// Addresses of the program's own server for complaints and wallpaper uploads. The base address
    /// is the "Feedback" entry of ServerSettings (servers.json, or WALLPAPER_SERVER_FEEDBACK); every
    /// address is null while it is not set.
    /// </summary>
    public static class UrlConstant
    {
        public static string FeedbackServerUrl => ServerSettings.Get("Feedback");

        /// <summary>
        /// 投诉提交地址 (POST, JSON)
        /// </summary>
        public static string ComplaintUrl => FeedbackServerUrl == null ? null : FeedbackServerUrl + "complaint";

        /// <summary>
        /// 壁纸上传地址: the object path of the upload is appended (PUT, file body)
        /// </summary>
        public static string UploadUrl => FeedbackServerUrl;
    }
}
