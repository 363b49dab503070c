/*
 * Keeps a static array of screen names, one per Screen.AllScreens entry by index, built with
 * WallpaperDesktopHelper.GetCustomScreenName. Each refresh also updates
 * ResolutionHelper.AllScreens, and the static constructor fills both on first use.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Wallpaper.LibVlcRelated;


public class WallpaperApi
{

    public static string[] Screens { get; private set; } = Array.Empty<string>();

    public static void RefreshScreens()
    {
        Helpers.ResolutionHelper.AllScreens = Screen.AllScreens;
        Screens = Screen.AllScreens.Select((m, i) => WallpaperDesktopHelper.GetCustomScreenName(i)).ToArray();

    }
    static WallpaperApi()
    {
        RefreshScreens();
    }

    /// <summary>
    /// Runs the action on the thread of the first open WinForms form, or inline when none is open
    /// or no invoke is needed.
    /// </summary>
    internal static void InvokeIfRequired(System.Action a)
    {
        if (Application.OpenForms.Count == 0)
        {
            a();
            return;
        }

        var form = Application.OpenForms[0];
        if (form.InvokeRequired)
            form.Invoke(a);
        else
            a();
    }

}
