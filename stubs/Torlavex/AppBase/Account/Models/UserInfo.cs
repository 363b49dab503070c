// Stand-in for the maker's library (Torlavex.AppBase.Account.Models): the signed-in user. The
// stand-in account only ever holds the signed-out user, who is not VIP.
using System;
using Torlavex.Models.App;

namespace Torlavex.AppBase.Account.Models
{
    public class UserInfo
    {
        public string Id { get; internal set; }
        public string LoginId { get; internal set; }
        public string Name { get; internal set; }
        public string Avatar { get; internal set; }
        public bool IsVip { get; internal set; }
        public bool IsPermanentVip { get; internal set; }
        public AccountType AccountType { get; internal set; }
        public DateTime? VipExpiredTime { get; internal set; }
    }
}
