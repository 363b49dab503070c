using LiteDB;
using Wallpaper.Enums;

namespace Wallpaper.Models
{
    /// <summary>
    /// One queued UET message. The Wallpaper.BingUET helper process sends the messages whose
    /// IsSended is false and marks them sent.
    /// </summary>
    public class BingUetMsgModel
    {
        public ObjectId Id { get; set; }

        public BingUetMsgTypeEnum BingUetMsgType { get; set; }

        public string ActionName { get; set; }

        public double Price { get; set; }

        public bool IsSended { get; set; }
    }
}
