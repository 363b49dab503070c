using System.Collections.Generic;

namespace SingleInstanceApp
{
    /// <summary>
    /// An application that receives the command line of each later start of itself.
    /// </summary>
    public interface ISingleInstance
    {
        bool SignalExternalCommandLineArgs(IList<string> args);
    }
}
