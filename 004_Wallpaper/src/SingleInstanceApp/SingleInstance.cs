using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SingleInstanceApp
{
    /// <summary>
    /// Lets one instance of the application run per name and user. A later instance hands its
    /// command line to the first, whose SignalExternalCommandLineArgs receives it on its UI thread.
    /// </summary>
    public static class SingleInstance<T> where T : Application, ISingleInstance
    {
        private static InstanceChannel channel;

        /// <summary>
        /// True for the first instance. A later instance sends its command line, led by its own
        /// program path, to the first and gets false.
        /// </summary>
        public static bool InitializeAsFirstInstance(string uniqueName)
        {
            channel = new InstanceChannel(uniqueName + Environment.UserName);
            if (channel.IsFirstInstance)
            {
                channel.Listen(ActivateFirstInstance);
                return true;
            }

            var args = new List<string> { Environment.ProcessPath };
            args.AddRange(Environment.GetCommandLineArgs().Skip(1));
            channel.Send(args);
            return false;
        }

        public static void Cleanup()
        {
            channel?.Dispose();
            channel = null;
        }

        private static void ActivateFirstInstance(IList<string> args)
        {
            if (Application.Current is T app)
            {
                app.Dispatcher.BeginInvoke(new Action(() => app.SignalExternalCommandLineArgs(args)));
            }
        }
    }
}
