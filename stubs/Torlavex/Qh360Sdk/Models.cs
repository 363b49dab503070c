// Stand-in for the maker's library (Torlavex.Qh360Sdk.Models): the 360 task SDK's records.
namespace Torlavex.Qh360Sdk.Models
{
    public class Qh360SdkTask
    {
        public string TaskId { get; set; }
        public string TaskName { get; set; }
        public string TaskDesc { get; set; }
        public string TaskIcon { get; set; }
    }

    public class Qh360SdkTaskCenter
    {
        public long OrderId { get; set; }
        public string TaskId { get; set; }
        public string TaskDesc { get; set; }
        public int TaskStatus { get; set; }
        public Qh360SdkTaskInfo TaskInfo { get; set; }
    }

    public class Qh360SdkTaskInfo
    {
        public string TaskContent { get; set; }
    }

    public class Qh360TaskOrder
    {
        public string TaskId { get; set; }
        public string GoodsId { get; set; }
        public string GoodsDesc { get; set; }
        public int SecondTimeOut { get; set; }
    }

    public class Qh360SdkTaskOrderStatusRequest
    {
        public long TaskOrderId { get; set; }
        public int SecondTimeOut { get; set; }
    }
}
