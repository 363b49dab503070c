// Stand-in for the maker's library (Torlavex.AppBase.Account): the 360 task SDK calls. The SDK is
// a service that is not here: it offers no tasks, holds no task orders, and takes none.
using System;
using System.Collections.Generic;
using Torlavex.Qh360Sdk.Models;

namespace Torlavex.AppBase.Account
{
    public partial class AccountManager
    {
        public List<Qh360SdkTask> Qh360GetTaskList(int secondTimeOut) => new List<Qh360SdkTask>();

        public List<Qh360SdkTaskCenter> Qh360GetTastCenterList(int secondTimeOut) => new List<Qh360SdkTaskCenter>();

        public Qh360SdkTaskCenter Qh360GetTaskOrder(Qh360TaskOrder order)
            => throw new InvalidOperationException("the 360 task service is not here: no task order is taken");

        /// <summary>No order was ever taken, so none is found.</summary>
        public Qh360SdkTaskCenter Qh360TaskOrderStatus(Qh360SdkTaskOrderStatusRequest request) => null;
    }
}
