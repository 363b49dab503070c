/*
 * Tracks which OS family the app runs on and notifies bound views when it changes.
 */
using System;
using Wallpaper.Enums;

namespace Wallpaper.Models
{
    public class Config : GalaSoft.MvvmLight.ViewModelBase
    {
        private OsType _osType = OsType.Win10OrLater;

        public OsType OsType
        {
            get { return _osType; }
            set
            {
                if (_osType != value)
                {
                    _osType = value;
                    this.RaisePropertyChanged(nameof(OsType));
                }
            }
        }

        /// <summary>
        /// Only version 6.1 sets Win7; any other version leaves OsType unchanged, so it stays
        /// Win10OrLater unless set elsewhere.
        /// </summary>
        public void GetOsType()
        {
            var osVersionInfo = System.Environment.OSVersion;
            //Win7
            if (6 == osVersionInfo.Version.Major && 1 == osVersionInfo.Version.Minor)
            {
                this.OsType = OsType.Win7;
            }
        }
    }
}
