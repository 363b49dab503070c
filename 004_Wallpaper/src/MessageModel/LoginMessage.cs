/*
 * Holds a login outcome flag, which stays false until set true.
 */
namespace Wallpaper.MessageModel
{
    public class LoginMessage
    {
        public bool Ret { get; set; } = false;
    }
}
