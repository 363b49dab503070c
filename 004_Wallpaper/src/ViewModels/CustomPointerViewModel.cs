/*
 * Declares three classes named for mouse pointers, mouse trails and click effects that share one
 * shape: a group name, a style name and a background image string. They are plain get/set wrappers
 * that raise no property change, so a view bound to them does not see edits made after binding. An
 * empty view model base class follows.
 */
namespace Wallpaper.ViewModels
{
    public class MousePointerCollection
    {
        private string groupname;

        public string GroupName
        {
            get { return groupname; }
            set { groupname = value; }
        }

        private string stylename;

        public string StyleName
        {
            get { return stylename; }
            set { stylename = value; }
        }

        private string backgroundimage;

        public string BackGroundImage
        {
            get { return backgroundimage; }
            set { backgroundimage = value; }
        }
    }

    public class MouseTrailCollection
    {
        private string groupname;

        public string GroupName
        {
            get { return groupname; }
            set { groupname = value; }
        }

        private string stylename;

        public string StyleName
        {
            get { return stylename; }
            set { stylename = value; }
        }

        private string backgroundimage;

        public string BackGroundImage
        {
            get { return backgroundimage; }
            set { backgroundimage = value; }
        }
    }

    public class ClickMotionEffect
    {
        private string groupname;

        public string GroupName
        {
            get { return groupname; }
            set { groupname = value; }
        }

        private string stylename;

        public string StyleName
        {
            get { return stylename; }
            set { stylename = value; }
        }

        private string backgroundimage;

        public string BackGroundImage
        {
            get { return backgroundimage; }
            set { backgroundimage = value; }
        }
    }

    /// <summary>
    /// Inherits MvvmLight's ViewModelBase, and with it property change support, but declares no
    /// members of its own.
    /// </summary>
    public class MouseCollectionBase : GalaSoft.MvvmLight.ViewModelBase
    {

    }
}
