using System;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// Lets view models reach actions that only a view can carry out. The view registers the
    /// action when it loads.
    /// </summary>
    public static class VMToUIHelper
    {
        private static Action<int> showCarouselListItem;

        /// <summary>
        /// The carousel control registers its scroll-to-item method; a later registration replaces
        /// the earlier one.
        /// </summary>
        public static void RegisterShowCarouselListItemMethod(Action<int> method)
        {
            showCarouselListItem = method;
        }

        /// <summary>
        /// Opens the carousel list at the item with this index. Does nothing until a carousel
        /// control has registered.
        /// </summary>
        public static void ShowCarouselListItem(int index)
        {
            showCarouselListItem?.Invoke(index);
        }
    }
}
