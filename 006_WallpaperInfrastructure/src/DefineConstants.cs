/*
 * Exposes one shared, writable static string used as a broadcast message name.
 */
namespace Wallpaper.Infrastructure
{
    public struct DefineConstants
    {
        public static string BROADCAST_MESSAGE = "NPWP_UI_Lauch_Message";
    }
}
