/*
 * Backs the wallpaper upload dialog: it gathers a file, type, category, name, tags, description
 * and phone number, checks them, PUTs the file to the upload address, reports the upload and
 * closes. Choosing a type reloads the category list and clears the selected category. Choosing a
 * file builds a thumbnail, then stores the path. Upload runs CheckAllNeed, shows every failed
 * check together, and uploads on a worker thread while IsUpload is true. On success it sends an
 * analytics report, sets Result to 0 and calls the host's CloseAction.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Media;
using Wallpaper.DataSource.Helper;
using Wallpaper.Helper;
using static Wallpaper.DataSource.WallpaperMallDataSourceSchema;
using Wallpaper.Helpers;
using Wallpaper.Tool;

using HandyControl.Tools.Extension;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using Wallpaper.ViewModel;
using FFMpegCore;
using System.Security.Cryptography;
using MediaInfo;
using System.Text.RegularExpressions;
using System.Windows;
using Tencent_Oss_DataSourceHelper = Wallpaper.DataSource.Helper.Tencent_Oss_DataSourceHelper;
using System.Xml.Linq;
using Wallpaper.Models;
using Windows.Services.Maps;
using static Wallpaper.Models.Constant.UrlConstant;
using Torlavex.AppBase;



namespace Wallpaper.ViewModels
{
    public class UploadViewModel : ViewModelBase, IDialogResultable<int>
    {
        //壁纸类型
        private int wallpaperTypeIndex = 1;
        /// <summary>
        /// 0 is the image type and 1 the video type, going by the file filters, thumbnails and
        /// category lists chosen for each; it starts at 1. IsDynamicWallpaperType is raised too
        /// because it is computed from this value and has no setter.
        /// </summary>
        public int WallpaperTypeIndex 
        {
            get { return wallpaperTypeIndex; }
            set
            {
                if (wallpaperTypeIndex != value)
                {
                    wallpaperTypeIndex = value;
                    RaisePropertyChanged(nameof(IsDynamicWallpaperType));
                    RaisePropertyChanged(nameof(WallpaperTypeIndex));
                }
            }
        }
        public bool IsDynamicWallpaperType {
            get
            {
                return WallpaperTypeIndex == 1;
            }
        }
        //选择的类型
        private string wallpaperCategory;
        /// <summary>
        /// Set by OnWallpaperCategorySelected and reset to null by GetWallpaperCategorys; an empty
        /// value fails CheckAllNeed.
        /// </summary>
        public string WallpaperCategory
        {
            get { return wallpaperCategory; }
            set
            {
                if (string.Equals(wallpaperCategory, value, StringComparison.Ordinal)) return;
                wallpaperCategory = value;
                RaisePropertyChanged(nameof(WallpaperCategory));
            }
        }
        //壁纸路径
        private string wallpaperFilePath;
        /// <summary>
        /// Set only after GetWallpaperThumbnail has run for the chosen file. CheckAllNeed tests
        /// that the file exists, its size and its pixel count.
        /// </summary>
        public string WallpaperFilePath
        {
            get { return wallpaperFilePath; }
            set
            {
                if (string.Equals(wallpaperFilePath, value, StringComparison.Ordinal)) return;
                wallpaperFilePath = value;
                RaisePropertyChanged(nameof(WallpaperFilePath));
            }
        }
        //壁纸缩略图
        private ImageSource wallpaperThumbnail;
        public ImageSource WallpaperThumbnail
        {
            get { return wallpaperThumbnail; }
            set
            {
                if (Equals(wallpaperThumbnail, value)) return;
                wallpaperThumbnail = value;
                RaisePropertyChanged(nameof(WallpaperThumbnail));
            }
        }
        
        private ObservableCollection<string> wallpaper_Tags;//壁纸标签
        /// <summary>
        /// Unique, non-blank tags parsed from WallpaperTag; the focus and remove handlers keep it
        /// in step with the text.
        /// </summary>
        public ObservableCollection<string> Wallpaper_Tags
        {
            get { return wallpaper_Tags; }
            set
            {
                if (Equals(wallpaper_Tags, value)) return;
                wallpaper_Tags = value;
                RaisePropertyChanged(nameof(Wallpaper_Tags));
            }
        }
        //壁纸分类
        private ObservableCollection<string> wallpaper_Categorys;
        public ObservableCollection<string> Wallpaper_Categorys
        {
            get { return wallpaper_Categorys; }
            set
            {
                if (Equals(wallpaper_Categorys, value)) return;
                wallpaper_Categorys = value;
                RaisePropertyChanged(nameof(Wallpaper_Categorys));
            }
        }
        //壁纸标签可隐藏标志
        private bool isWallpaperShowTag;
        /// <summary>
        /// True while the parsed tag list is shown. It is turned off on focus, on blank text and
        /// when the last tag is removed.
        /// </summary>
        public bool IsWallpaperShowTag
        {
            get { return isWallpaperShowTag; }
            set
            {
                if (isWallpaperShowTag == value) return;
                isWallpaperShowTag = value;
                RaisePropertyChanged(nameof(IsWallpaperShowTag));
            }
        }
        //壁纸缩略图可隐藏标志
        private bool isWallpaperShowThumbnail;
        /// <summary>
        /// False after each type change, true once a thumbnail has been built.
        /// </summary>
        public bool IsWallpaperShowThumbnail
        {
            get { return isWallpaperShowThumbnail; }
            set
            {
                if (isWallpaperShowThumbnail == value) return;
                isWallpaperShowThumbnail = value;
                RaisePropertyChanged(nameof(IsWallpaperShowThumbnail));
            }
        }
        
        //壁纸标签
        private string wallpaperTag;
        public string WallpaperTag
        {
            get { return wallpaperTag; }
            set
            {
                if (string.Equals(wallpaperTag, value, StringComparison.Ordinal)) return;
                wallpaperTag = value;
                RaisePropertyChanged(nameof(WallpaperTag));
            }
        }
        /// <summary>
        /// 进度
        /// </summary>
        private bool isUpload = false;
        /// <summary>
        /// True only while UploadFileAsync runs inside Upload, so the view can show progress.
        /// </summary>
        public bool IsUpload
        {
            get { return isUpload; }
            set
            {
                if (isUpload == value) return;
                isUpload = value;
                RaisePropertyChanged(nameof(IsUpload));
            }
        }
        //壁纸名称
        private string wallpaperUploadName;
        public string WallpaperUploadName
        {
            get { return wallpaperUploadName; }
            set
            {
                if (string.Equals(wallpaperUploadName, value, StringComparison.Ordinal)) return;
                wallpaperUploadName = value;
                RaisePropertyChanged(nameof(WallpaperUploadName));
            }
        }
        //描述
        private string wallpaperComment;
        public string WallpaperComment
        {
            get { return wallpaperComment; }
            set
            {
                if (string.Equals(wallpaperComment, value, StringComparison.Ordinal)) return;
                wallpaperComment = value;
                RaisePropertyChanged(nameof(WallpaperComment));
            }
        }
        //电话号码
        private string phoneNo;
        /// <summary>
        /// Must match ValidatePhoneNumber; it is passed to the analytics report on success.
        /// </summary>
        public string PhoneNo
        {
            get { return phoneNo; }
            set
            {
                if (string.Equals(phoneNo, value, StringComparison.Ordinal)) return;
                phoneNo = value;
                RaisePropertyChanged(nameof(PhoneNo));
            }
        }

        #region Command
        private GalaSoft.MvvmLight.Command.RelayCommand<string> wallpaperTypeChangedCommand;
        public GalaSoft.MvvmLight.Command.RelayCommand<string> WallpaperTypeChangedCommand
        {
            get { return wallpaperTypeChangedCommand; }
            set
            {
                if (Equals(wallpaperTypeChangedCommand, value)) return;
                wallpaperTypeChangedCommand = value;
                RaisePropertyChanged(nameof(WallpaperTypeChangedCommand));
            }
        }
        //选择文件按钮选择文件命令
        private GalaSoft.MvvmLight.Command.RelayCommand wallpaperSelectFileCommand;
        public GalaSoft.MvvmLight.Command.RelayCommand WallpaperSelectFileCommand
        {
            get { return wallpaperSelectFileCommand; }
            set
            {
                if (Equals(wallpaperSelectFileCommand, value)) return;
                wallpaperSelectFileCommand = value;
                RaisePropertyChanged(nameof(WallpaperSelectFileCommand));
            }
        }
        //壁纸分类选中命令
        private GalaSoft.MvvmLight.Command.RelayCommand<string> wallpaperCategorySelectedCommand;
        public GalaSoft.MvvmLight.Command.RelayCommand<string> WallpaperCategorySelectedCommand
        {
            get { return wallpaperCategorySelectedCommand; }
            set
            {
                if (Equals(wallpaperCategorySelectedCommand, value)) return;
                wallpaperCategorySelectedCommand = value;
                RaisePropertyChanged(nameof(WallpaperCategorySelectedCommand));
            }
        }
        
        

        /// <summary>
        /// 上传命令
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand uploadCommand;
        /// <summary>
        /// 上传命令
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand UploadCommand
        {
            get { return uploadCommand; }
            set
            {
                if (Equals(uploadCommand, value)) return;
                uploadCommand = value;
                RaisePropertyChanged(nameof(UploadCommand));
            }
        }

        /// <summary>
        /// 关闭命令
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand closeCommand;
        /// <summary>
        /// 关闭命令
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand CloseCommand
        {
            get { return closeCommand; }
            set
            {
                if (Equals(closeCommand, value)) return;
                closeCommand = value;
                RaisePropertyChanged(nameof(CloseCommand));
            }
        }

        #endregion


        #region IDialogResultable
        private int result;
        /// <summary>
        /// Close and a successful Upload both set 0.
        /// </summary>
        public int Result
        {
            get { return result; }
            set
            {
                if (result == value) return;
                result = value;
                RaisePropertyChanged(nameof(Result));
            }
        }

        private System.Action closeAction;
        /// <summary>
        /// Supplied by the dialog host and invoked with ?., so without a host only Result is set.
        /// </summary>
        public System.Action CloseAction
        {
            get { return closeAction; }
            set
            {
                if (Equals(closeAction, value)) return;
                closeAction = value;
                RaisePropertyChanged(nameof(CloseAction));
            }
        }

        #endregion

        /// <summary>
        /// The collections must exist before GetWallpaperCategorys("1") runs, since that call
        /// clears and fills Wallpaper_Categorys. The type index already starts at 1, so the call
        /// raises no type change; it only fills the video category list.
        /// </summary>
        public UploadViewModel()
        {
            Wallpaper_Categorys = new ObservableCollection<string>();
            Wallpaper_Tags = new ObservableCollection<string>();
            WallpaperTypeChangedCommand = new GalaSoft.MvvmLight.Command.RelayCommand<string>(GetWallpaperCategorys);
            WallpaperSelectFileCommand = new GalaSoft.MvvmLight.Command.RelayCommand(UploadWallpaperSelect);
            UploadCommand = new GalaSoft.MvvmLight.Command.RelayCommand(Upload);
            CloseCommand = new GalaSoft.MvvmLight.Command.RelayCommand(Close);

            GetWallpaperCategorys("1");
        }

        public void Close()
        {
            Result = 0;
            CloseAction?.Invoke();
        }

        /// <summary>
        /// Returns to the caller at the first await. Failed checks stop it before anything is
        /// uploaded.
        /// </summary>
        public async void Upload() {
            string[] errors = CheckAllNeed();
            
            // Messages are joined with CRLF, one per line; for example, a missing file and an
            // invalid phone give two lines.
            if (errors.Length != 0) {
                MessageBox.Show(string.Join("\r\n", errors));
                return;
            }
            //确认文件类型
            string extension = Path.GetExtension(WallpaperFilePath);

            string name = WallpaperUploadName;
            string useId = AppManager.Current.Account.User.Id;
            string username = AppManager.Current.Account.User.Name;
            string time = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            // Path.Combine keeps the prefix's trailing slash. For example, name "Sea" with ".mp4"
            // gives "wallpaper_upload/<time>_<userId>_<userName>_Sea_.mp4", where <time> is the
            // 14-digit local time from the previous line.
            string ossPath = Path.Combine("wallpaper_upload/", time + "_" + useId + "_" + username + "_" + name + "_" + extension);
            // Set before the await and cleared after it whatever the outcome. UploadFileAsync
            // returns false instead of throwing, so a failed upload does not leave the flag on.
            IsUpload = true;
            bool isUploaded = false;
            #region 上传
            // Task.Run moves the file read and the HTTP work off the calling thread. isUploaded is
            // written inside the lambda and read only after the await completes.
            await Task.Run(async () =>
            {
                isUploaded = await UploadFileAsync(WallpaperFilePath, ossPath);
            });
            #endregion
            IsUpload = false;
            if (!isUploaded)
            {
                MessageBox.Show(LanguageHelper.GetValue("L_UploadFailTip"));
                return;
            }
            // Reached only after a successful PUT; the report carries the user and the form
            // fields, including the raw tag text.
            AnalysisReportHelper.Report_UploadWallpaper(useId, username, WallpaperUploadName, WallpaperTag, WallpaperComment, PhoneNo);
            Result = 0;
            CloseAction?.Invoke();
        }

        /// <summary>
        /// PUTs the file to UploadUrl under its object path ("wallpaper_upload/..."), each path
        /// segment escaped. False when no upload address is set or the server refuses it.
        /// </summary>
        private static async Task<bool> UploadFileAsync(string filePath, string ossPath)
        {
            if (UploadUrl == null)
                return false;
            try
            {
                // Each segment is escaped on its own so the slashes stay path separators:
                // "wallpaper_upload/a b.mp4" becomes "wallpaper_upload/a%20b.mp4". The result is
                // appended to UploadUrl with no separator added.
                string url = UploadUrl + string.Join("/", ossPath.Split('/').Select(Uri.EscapeDataString));
                // The timeout covers the whole PUT. The file stream stays open until the response
                // arrives, then it is disposed with the client.
                using (var client = new HttpClient { Timeout = TimeSpan.FromMinutes(30) })
                using (var stream = File.OpenRead(filePath))
                using (var response = await client.PutAsync(url, new StreamContent(stream)))
                {
                    // Any 2xx status counts as success; other statuses return false without
                    // logging.
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception ex)
            {
                // Every exception here, from opening the file to the network call, is logged and
                // turned into false.
                Torlavex.Common.TorlavexDev.Logger.Error(ex, "UploadWallpaper");
                return false;
            }
        }

        /// <summary>
        /// Stores the category text chosen in the view as it is.
        /// </summary>
        public void OnWallpaperCategorySelected(string content)
        {
            WallpaperCategory = content;
        }
        
        /// <summary>
        /// Splits on single spaces only, drops blank pieces and repeats, then rewrites the text
        /// from the list. For example, "cat  dog cat" gives tags [cat, dog] and text "cat dog".
        /// Blank text clears the list and hides it. Tabs and other whitespace stay inside a tag.
        /// </summary>
        public void OnWallpaperTagLostFocus()
        {
            if (string.IsNullOrWhiteSpace(WallpaperTag))
            {
                IsWallpaperShowTag = false;
                Wallpaper_Tags.Clear();
                return;
            }
            Wallpaper_Tags.Clear();
            IsWallpaperShowTag = true;
            var tags = WallpaperTag.Split(' ');
            foreach (var tag in tags)
            {
                if (string.IsNullOrWhiteSpace(tag)) continue;
                if (Wallpaper_Tags.Contains(tag)) continue;
                Wallpaper_Tags.Add(tag);
            }
            WallpaperTag = string.Join(" ", Wallpaper_Tags); ;

        }

        /// <param name="content"></param>
        public void OnRemoveWallpaperTag(string content)
        {
            // Removing a tag rewrites the text from the remaining tags, so the next lost focus
            // rebuilds the same list. The empty check runs even when the tag was not found.
            if (Wallpaper_Tags.Contains(content))
            {
                Wallpaper_Tags.Remove(content);
                WallpaperTag = string.Join(" ", Wallpaper_Tags); ;
            }
            if (Wallpaper_Tags.Count == 0)
            {
                IsWallpaperShowTag = false;
            }
        }
        
        /// <summary>
        /// Hides the tag list so the text is edited; lost focus rebuilds it.
        /// </summary>
        public void OnWallpaperTagGotFocus()
        {
            IsWallpaperShowTag = false;
        }

        /// <summary>
        /// 壁纸类型改变
        /// </summary>
        /// <param name="type"></param>
        public void GetWallpaperCategorys(string type)
        {
            Wallpaper_Categorys.Clear();
            WallpaperCategory = null;
            if (type == "0")
            {
                WallpaperTypeIndex = 0;
                IsWallpaperShowThumbnail = false;
                foreach (var item in Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_0)
                {
                    if (item != LanguageHelper.GetValue("L_FrontPage") && item != LanguageHelper.GetValue("L_Latest"))
                    {
                        Wallpaper_Categorys.Add(item);
                    }
                }
            }
            else if (type == "1")
            {
                WallpaperTypeIndex = 1;
                IsWallpaperShowThumbnail = false;
                foreach (var item in Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_1)
                {
                    if (item != LanguageHelper.GetValue("L_FrontPage") && item != LanguageHelper.GetValue("L_Latest"))
                    {
                        Wallpaper_Categorys.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Video: the frame at time zero is written to a new GUID-named PNG in the temp folder and
        /// shown from there. Image: the chosen file is shown directly. For any other index nothing
        /// changes. Both branches need an absolute path, as UriKind.Absolute requires.
        /// </summary>
        public void GetWallpaperThumbnail(string file)
        {
            if (WallpaperTypeIndex == 1)
            {
                string tempFrameFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".png");
                //视频类型的Image用第一帧为预览图
                VideoHelper.ExtractFrame(file, tempFrameFile, TimeSpan.Zero);
                BitmapImage bi3 = new BitmapImage();
                bi3.BeginInit();
                bi3.UriSource = new Uri(tempFrameFile, UriKind.Absolute);
                bi3.EndInit();
                WallpaperThumbnail = bi3;
                IsWallpaperShowThumbnail = true;
            }
            else if (WallpaperTypeIndex == 0)
            {
                //图片类型的Image用图片路径为预览图
                BitmapImage bi3 = new BitmapImage();
                bi3.BeginInit();
                bi3.UriSource = new Uri(file, UriKind.Absolute);
                bi3.EndInit();
                WallpaperThumbnail = bi3;
                IsWallpaperShowThumbnail = true;
            }
        }

        /// <summary>
        /// 选择本地文件
        /// </summary>
        public void UploadWallpaperSelect()
        {
            var dialog = new OpenFileDialog
            {
                CheckFileExists = true,
                Multiselect = false
            };
            if (WallpaperTypeIndex == 0)
            {
                dialog.Filter = LanguageHelper.GetValue("L_Image") + "|*.jpg;*.jpeg;*.png;*.bmp;*.webp;";
            }
            else if (WallpaperTypeIndex == 1)
            {
                dialog.Filter = LanguageHelper.GetValue("L_VideoIllegalTip1") + " | *.mp4; *.avi; *.mkv; *.mov; *.wmv; *.flv";
            }
            // ShowDialog returns a nullable bool; false means cancelled and keeps the previous
            // file and thumbnail.
            if (dialog.ShowDialog().Value)
            {
                GetWallpaperThumbnail(dialog.FileName);
                WallpaperFilePath = dialog.FileName;
            }
        }

        /// <returns></returns>
        private string[] CheckAllNeed() {
            List<string> errors = new List<string>();

            //文件路径需要存在
            if (string.IsNullOrEmpty(WallpaperFilePath))
            {
                errors.Add(LanguageHelper.GetValue("L_WallpaperNullTip"));
            }
            else
            {
                if (!File.Exists(WallpaperFilePath))
                {
                    errors.Add(LanguageHelper.GetValue("L_WallpaperExistTip"));
                }
                else
                {
                    // 100 * 1024 * 1024 = 104,857,600 bytes; a file of exactly that size passes,
                    // and one byte more fails.
                    if (new FileInfo(WallpaperFilePath).Length > 100 * 1024 * 1024) { 
                        errors.Add(LanguageHelper.GetValue("L_WallpaperTooBigTip"));
                    };
                    if (!Is1080P(WallpaperFilePath))
                    {
                        errors.Add(LanguageHelper.GetValue("L_WallpaperLowPixelsTip"));
                    }
                }
            }
            //壁纸分类需要选中
            if (string.IsNullOrEmpty(WallpaperCategory))
            {
                errors.Add(LanguageHelper.GetValue("L_WallpaperFormatErrorTip"));
            }

            //壁纸名称
            if (string.IsNullOrEmpty(WallpaperUploadName))
            {
                errors.Add(LanguageHelper.GetValue("L_WallpaperNameNullTip"));
            }

            //手机号码需要有效
            if (!ValidatePhoneNumber(PhoneNo))
            {
                errors.Add(LanguageHelper.GetValue("L_WallpaperPhoneErrorTip"));
            }
            return errors.ToArray();
        }

        /// <param name="phoneNumber"></param>
        /// <returns></returns>
        private bool ValidatePhoneNumber(string phoneNumber)
        {
            if (string.IsNullOrEmpty(phoneNumber))
            {
                return false;
            }

            // 简单的正则表达式，匹配中国大陆的手机号码  
            string pattern = @"^[1][3-9]\d{9}$";
            Regex regex = new Regex(pattern);
            return regex.IsMatch(phoneNumber);
        }

        /// <param name="filePath"></param>
        private bool Is1080P(string filePath)
        {
            var mediaInfo = new MediaInfoWrapper(filePath);

            return mediaInfo.Height * mediaInfo.Width > 1900000;
        }
    }
}
