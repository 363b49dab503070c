// Stand-in for the maker's library (Torlavex.Server): the payment server's order lookup. No order is
// ever paid here, so every lookup answers that the order was not found.
using System.Threading.Tasks;
using Torlavex.Server.Models;
using Torlavex.Server.Models.Pay;

namespace Torlavex.Server
{
    public static class ServerApiHelper
    {
        public static Task<ApiResult> QueryOrderStateAsync(QueryOrderStateParams query, ServerAppConfig config)
            => Task.FromResult(new ApiResult { Success = false });
    }
}

namespace Torlavex.Server.Models
{
    public class ServerAppConfig
    {
    }

    public class ApiResult
    {
        public bool Success { get; set; }
        public object Data { get; set; }
    }

    public enum OrderDataSource
    {
        PcWallpaper,
    }
}

namespace Torlavex.Server.Models.Pay
{
    public class QueryOrderStateParams
    {
        public Torlavex.Server.Models.OrderDataSource DataSource { get; set; }
        public string TradeNo { get; set; }
    }
}
