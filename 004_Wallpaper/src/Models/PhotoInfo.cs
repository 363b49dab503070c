/*
 * Holds one photo's data for data binding: ids, raw image bytes, file path and name, pixel size,
 * recognized text and status flags. Each property setter compares the new value with the stored
 * one and returns early when they are equal. Otherwise it stores the value and calls
 * RaisePropertyChanged with that property's name, so bound views update only on real changes. ID
 * and CreateTime have private setters, so outside code can only read them. The two NotMapped
 * properties are left out of the entity-framework schema mapping and live only in memory.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Windows;
using System.Runtime.CompilerServices;

namespace Wallpaper.Models
{
    public class PhotoInfo: INotifyPropertyChanged
    {
        private int m_id;
        private int m_albumID;
        private byte[] m_binaryData;
        /// <summary>
        /// Set when the object is constructed, so every new instance starts with the local time of
        /// its creation.
        /// </summary>
        private DateTime m_createTime = DateTime.Now;
        private string m_filePath;
        private bool m_isScreenHost;
        private string m_fileName;
        private string m_recognizeContent;
        private int m_pixelWidth;
        private int m_pixelHeigh;
        /// <summary>
        /// Starts true, so a photo counts as recognized until something sets this to false.
        /// </summary>
        private bool m_recognizeSuccess = true;
        private bool m_isDamageImage;

        public int ID {
            get => m_id;
            private set {
                var oldValue = m_id;
                if(oldValue == value) return;
                m_id = value;
                RaisePropertyChanged(nameof(ID));
            }
        }

        /// <summary>
        /// 相册id,为相集类的外键（首页图片为0）
        /// </summary>
        public int AlbumID {
            get => m_albumID;
            set {
                var oldValue = m_albumID;
                if(oldValue == value) return;
                m_albumID = value;
                RaisePropertyChanged(nameof(AlbumID));
            }
        }

        public byte[] BinaryData {
            get => m_binaryData;
            set {
                // For arrays, Equals compares references, not contents. A different array with
                // identical bytes still raises a change. Changing the same array in place and
                // assigning it back raises nothing.
                if(Equals(m_binaryData, value)) return;
                m_binaryData = value;
                RaisePropertyChanged(nameof(BinaryData));
            }
        }

        public DateTime CreateTime {
            get => m_createTime;
            private set {
                // DateTime.Equals compares ticks only, so a value with the same ticks but a
                // different Kind counts as unchanged and raises no event.
                if(DateTime.Equals(m_createTime, value)) return;
                m_createTime = value;
                RaisePropertyChanged(nameof(CreateTime));
            }
        }

        public string FilePath {
            get => m_filePath;
            set {
                // Ordinal comparison makes a change in letter case count as a change, while null
                // replaced by null does not.
                if(string.Equals(m_filePath, value, StringComparison.Ordinal)) return;
                m_filePath = value;
                RaisePropertyChanged(nameof(FilePath));
            }
        }

        public bool IsScreenHost {
            get => m_isScreenHost;
            set {
                if(m_isScreenHost == value) return;
                m_isScreenHost = value;
                RaisePropertyChanged(nameof(IsScreenHost));
            }
        }

        public string FileName {//桌面端就是不带后缀的原文件名
            get => m_fileName;
            set {
                if(string.Equals(m_fileName, value, StringComparison.Ordinal)) return;
                m_fileName = value;
                RaisePropertyChanged(nameof(FileName));
            }
        }

        public string RecognizeContent {
            get => m_recognizeContent;
            set {
                if(string.Equals(m_recognizeContent, value, StringComparison.Ordinal)) return;
                m_recognizeContent = value;
                RaisePropertyChanged(nameof(RecognizeContent));
            }
        }

        public int PixelWidth {
            get => m_pixelWidth;
            set {
                var oldValue = m_pixelWidth;
                if(oldValue == value) return;
                m_pixelWidth = value;
                RaisePropertyChanged(nameof(PixelWidth));
            }
        }

        public int PixelHeigh {
            get => m_pixelHeigh;
            set {
                var oldValue = m_pixelHeigh;
                if(oldValue == value) return;
                m_pixelHeigh = value;
                RaisePropertyChanged(nameof(PixelHeigh));
            }
        }
       
        [NotMapped]
        public bool RecognizeSuccess {
            get {
                return m_recognizeSuccess;
            }
            set {
                if(m_recognizeSuccess == value) return;
                m_recognizeSuccess = value;
                RaisePropertyChanged(nameof(RecognizeSuccess));
            }
        }

        [NotMapped]
        public bool IsDamageImage {
            get => m_isDamageImage;
            set {
                var oldValue = m_isDamageImage;
                if(oldValue == value) return;
                m_isDamageImage = value;
                RaisePropertyChanged(nameof(IsDamageImage));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public, so outside code can also raise a notification for any property name it passes.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call does nothing when no handler is attached. Handlers run
            // synchronously on the thread that ran the setter.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
