/*
 * Plain data holder pairing a wallpaper-setting mode with its text label and an index; the
 * properties just wrap fields and raise no change notifications.
 */
using Wallpaper.Enums;


namespace Wallpaper.Models
{
    public class SetWallpaperWayModel
    {
        private string _wayDesc;
        public string WayDesc
        {
            get => _wayDesc;
            set => _wayDesc = value;
        }


        private SetWallpaperWayEnum _wayType;
        public SetWallpaperWayEnum WayType
        {
            get => _wayType;
            set => _wayType = value;
        }

        private int _wayIndex;
        public int WayIndex
        {
            get => _wayIndex;
            set => _wayIndex = value;
        }
    }
}
