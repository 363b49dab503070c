// Stand-in for the maker's library (Torlavex.Analysis): analytics reporting is a service that is not
// here; the events the code sends go nowhere.
using System;
using Torlavex.Analysis.Models;

namespace Torlavex.Analysis
{
    public class AnalysisManager
    {
        public void SendEvent(CustomEventData data)
        {
        }

        public void SendExceptionEvent(Exception ex)
        {
        }
    }
}
