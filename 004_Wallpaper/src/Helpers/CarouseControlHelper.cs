/*
 * Provides a constructor and two static methods, all with empty bodies, so calls do nothing.
 */
namespace Wallpaper.Helpers
{
    public class CarouseControlHelper
    {
        public CarouseControlHelper()
        {

        }

        public static void ShowCarouseList()
        {
            
        }

        public static void ScrollCarouseToView()
        {
 
        }
    }
}
