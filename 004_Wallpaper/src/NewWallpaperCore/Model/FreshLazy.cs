using System;

namespace NewWallpaperCore.Model
{
    /// <summary>
    /// A lazily created value that can be dropped, so the next read creates it anew (a page built
    /// again on navigation).
    /// </summary>
    public class FreshLazy<T> where T : class
    {
        private readonly Func<T> factory;
        private T value;

        public FreshLazy(Func<T> factory)
        {
            this.factory = factory;
        }

        public T Value => value ??= factory();

        /// <summary>
        /// Drops the value; the next read of Value creates a new one.
        /// </summary>
        public void Refresh()
        {
            value = null;
        }
    }
}
