// Stand-in for the maker's library (Torlavex.Analysis): analytics reporting is a service that is not
// here; the events the code sends are kept in memory and go nowhere.
using System;
using System.Collections.Generic;
using Torlavex.Analysis.Models;
using Torlavex.AppBase;

namespace Torlavex.Analysis
{
    public class AnalysisManager
    {
        public AnalysisInitConfig InitConfig { get; set; }
        public List<CustomEventData> SentEvents { get; } = new List<CustomEventData>();
        public List<Exception> SentExceptions { get; } = new List<Exception>();

        public void SendEvent(CustomEventData data)
        {
            lock (SentEvents) SentEvents.Add(data);
        }

        public void SendExceptionEvent(Exception ex)
        {
            lock (SentExceptions) SentExceptions.Add(ex);
        }
    }
}
