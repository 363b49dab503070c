// Stand-in for the maker's library (Torlavex.Analysis.Models): analytics events and the Ralvovan
// report manager (a service; it sends nothing).
using System.Collections.Generic;

namespace Torlavex.Analysis.Models
{
    public class CustomEventData
    {
        public string EventName { get; set; }
        public CustomEventParams Params { get; set; }
    }

    public class CustomEventParams : Dictionary<string, object>
    {
    }

    public class SendRalvovanAnalysisManager
    {
        public SendRalvovanAnalysisManager(string name)
        {
        }
    }
}
