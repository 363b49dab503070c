namespace Wallpaper.Tools
{
    public static class ViewModelExtensions
    {
        /// <summary>
        /// A view's DataContext as its view model; null when it is another type.
        /// </summary>
        public static T AsViewModel<T>(this object dataContext) where T : class
        {
            return dataContext as T;
        }
    }
}
