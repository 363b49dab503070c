// Stand-in for the maker's library (Torlavex.AppBase.Account): the 360 task SDK calls. The SDK is
// a service that is not here: it offers no tasks, keeps the task orders the code submits, and
// never marks one complete.
using System;
using System.Collections.Generic;
using System.Linq;
using Torlavex.Qh360Sdk.Models;

namespace Torlavex.AppBase.Account
{
    public partial class AccountManager
    {
        private readonly List<Qh360SdkTaskCenter> _qh360Orders = new List<Qh360SdkTaskCenter>();

        public List<Qh360SdkTask> Qh360GetTaskList(int secondTimeOut) => new List<Qh360SdkTask>();

        public List<Qh360SdkTaskCenter> Qh360GetTastCenterList(int secondTimeOut)
        {
            lock (_qh360Orders) return _qh360Orders.ToList();
        }

        public Qh360SdkTaskCenter Qh360GetTaskOrder(Qh360TaskOrder order)
        {
            lock (_qh360Orders)
            {
                var accepted = new Qh360SdkTaskCenter
                {
                    OrderId = _qh360Orders.Count + 1,
                    TaskId = order.TaskId,
                    TaskDesc = order.GoodsDesc,
                    TaskStatus = 0,
                    TaskInfo = new Qh360SdkTaskInfo(),
                };
                _qh360Orders.Add(accepted);
                return accepted;
            }
        }

        public Qh360SdkTaskCenter Qh360TaskOrderStatus(Qh360SdkTaskOrderStatusRequest request)
        {
            lock (_qh360Orders) return _qh360Orders.FirstOrDefault(o => o.OrderId == request.TaskOrderId);
        }
    }
}
