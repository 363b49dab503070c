/*
 * Holds a wallpaper's shared metadata and loads its preview image lazily through a small state
 * machine kept in CurrentPreviewObtainType. Reading PreviewImageSource first shows a default image
 * and asks the subclass to produce a preview path. A later path change raises a notification, so
 * bindings read the getter again. If the subclass has by then marked the state ObtainSucceed, the
 * file is decoded and cached. Subclasses also fill the main and detail file paths, supply
 * recommendations and decide how the wallpaper is used or counted as free.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using PropertyChanged;
using Wallpaper.Enums;
using Wallpaper.Helpers;

namespace Wallpaper.Models.PreviewableModel
{
    public abstract class DefaultPreviewableModel : IPreviewableModel, INotifyPropertyChanged
    {
        public string GUID { get; set; }
        
        public string Title { get; set; }
        
        public string MD5 { get; set; }
        
        public int AuthorId { get; set; }
        
        public DateTime CreateTime { get; set; }
        
        public int Hot { get; set; }
        
        public int IsFree { get; set; }
        
        public int Price { get; set; }
        
        /// <summary>
        /// Setting an equal value does nothing, so no repeated change notification is raised.
        /// </summary>
        public string PreviewImagePath
        {
            get
            {
                return previewImagePath;
            }

            set
            {
                if (previewImagePath == value)
                {
                    return;
                }

                this.previewImagePath = value;

                // Notifies PreviewImageSource rather than this property, so bound views re-read
                // the getter and it can move on to load the new file.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PreviewImageSource)));
            }
        }

        private string previewImagePath;

        /// <summary>
        /// Is expected to set PreviewImagePath, and the ObtainSucceed state that loading needs.
        /// </summary>
        public abstract Task SetPreviewImagePathValue();

        public PreviewObtainType CurrentPreviewObtainType { get; set; } = PreviewObtainType.NotObtained;

        private ImageSource _previewImageSource;
        
        public ImageSource PreviewImageSource
        {
            get
            {
                // Obtaining and SetSucceed return the cache directly, so only one path request or
                // file load is started per model.
                if (CurrentPreviewObtainType == PreviewObtainType.Obtaining ||
                    CurrentPreviewObtainType == PreviewObtainType.SetSucceed)
                {
                    return _previewImageSource;
                }
                else
                {
                    // Any other state queues work that runs on the UI dispatcher; states with no
                    // case here leave the cache untouched.
                    Helpers.WallpaperPreviewImageHelper.Execute(() =>
                    {
                        Application.Current.Dispatcher?.Invoke(() =>
                        {
                            switch (CurrentPreviewObtainType)
                            {
                                case PreviewObtainType.NotObtained:
                                    _previewImageSource = ImageSourceHelper.GetDefaultPreview();
                                    CurrentPreviewObtainType = PreviewObtainType.Obtaining;
                                    // The returned task is not awaited; its result arrives later
                                    // through the PreviewImagePath setter.
                                    SetPreviewImagePathValue();
                                    break;

                                case PreviewObtainType.ObtainSucceed:
                                    using (var fileStream = new FileStream(PreviewImagePath, FileMode.Open))
                                    {
                                        var bitMapImage = new BitmapImage();
                                        bitMapImage.BeginInit();
                                        // OnLoad decodes the whole file during EndInit, so the
                                        // stream can be closed when the using block ends.
                                        bitMapImage.CacheOption = BitmapCacheOption.OnLoad;
                                        bitMapImage.CreateOptions = BitmapCreateOptions.PreservePixelFormat | BitmapCreateOptions.IgnoreColorProfile;
                                        bitMapImage.StreamSource = fileStream;
                                        bitMapImage.EndInit();
                                        // Freezing makes the bitmap read-only so it can be used
                                        // from threads other than the one that created it.
                                        bitMapImage.Freeze();
                                        _previewImageSource = bitMapImage;
                                        CurrentPreviewObtainType = PreviewObtainType.SetSucceed;

                                        // Raised again so views pick up the decoded image that
                                        // replaces the default preview.
                                        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PreviewImageSource)));
                                    }

                                    break;
                            }
                        });
                    });

                    // Returns whatever is cached right now, which may be null or the default image
                    // until the queued work has run.
                    return _previewImageSource;
                }
            }
        }

        /// <summary>
        /// 详情界面显示使用
        /// </summary>
        public string DetailFilePath { get; set; }

        /// <summary>
        /// Starts with the configured main file path until the setter or SetMainFilePathValue
        /// replaces it.
        /// </summary>
        private string mainfilepath { get; set; } = ConfigHelper.Instance.Configmainfilepath;

        public string MainFilePath
        {
            get { return mainfilepath; }
            set
            {
                mainfilepath = value;
            }
        }

        public abstract Task SetMainFilePathValue();

        public abstract Task SetDetailFilePathValue();

        public abstract Task<IPreviewableModel[]> GetRecommondModels();

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public abstract Task Use();

        /// <summary>
        /// 判断该壁纸是否是免费的（当触发了会员价格时，仍属于免费壁纸）
        /// </summary>
        /// <returns>是否是免费壁纸</returns>
        public abstract bool IsFreeUse();
    }
}
