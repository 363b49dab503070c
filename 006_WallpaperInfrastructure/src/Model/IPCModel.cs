/*
 * Pairs a process ID with a file name, both freely settable.
 */
namespace Wallpaper.Infrastructure.Model
{
    public class IPCModel
    {
        public int PID { get; set; }

        public string FileName { get; set; }
    }
}
