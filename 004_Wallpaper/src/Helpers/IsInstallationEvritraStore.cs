using System;
using System.Diagnostics;
using Windows.ApplicationModel;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// The rating prompt's store link.
    /// </summary>
    public static class IsInstallationEvritraStore
    {
        /// <summary>
        /// A packaged (store) build opens its own review page in the Microsoft Store; an
        /// unpackaged build has no store page, and nothing happens.
        /// </summary>
        public static void determine_appstore_version()
        {
            try
            {
                var familyName = Package.Current.Id.FamilyName;
                Process.Start(new ProcessStartInfo("ms-windows-store://review/?PFN=" + familyName) { UseShellExecute = true });
            }
            catch (Exception)
            {
                // Package.Current throws when the process has no package identity.
            }
        }
    }
}
