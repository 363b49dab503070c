// Stand-in for the maker's library (Torlavex.UI): text lookup in the application's resources.
using System.Windows;

namespace Torlavex.UI
{
    public static class UIEx
    {
        public static string GetAppString(string key, string defaultValue)
            => Application.Current?.TryFindResource(key) as string ?? defaultValue;
    }
}
