using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Cryptography;
using System.Text;
using SingleInstanceApp;

namespace Wallpaper
{
    /// <summary>
    /// Runs the program once per program file and user. The first start raises Startup with its
    /// command line and returns when the handler does (the application has ended); each later start
    /// only hands its command line to the first, which raises StartupNextInstance with it.
    /// </summary>
    public class SingleInstanceWrapper
    {
        public event EventHandler<CommandLineEventArgs> Startup;

        public event EventHandler<CommandLineEventArgs> StartupNextInstance;

        public void Run(string[] args)
        {
            using (var channel = new InstanceChannel(InstanceName()))
            {
                if (!channel.IsFirstInstance)
                {
                    channel.Send(args);
                    return;
                }

                channel.Listen(received => OnStartupNextInstance(new CommandLineEventArgs(received)));
                Startup?.Invoke(this, new CommandLineEventArgs(args));
            }
        }

        /// <summary>
        /// Raises StartupNextInstance on the running application's UI thread, where its windows
        /// live; without an application, on the calling thread.
        /// </summary>
        protected virtual void OnStartupNextInstance(CommandLineEventArgs e)
        {
            var dispatcher = System.Windows.Application.Current?.Dispatcher;
            if (dispatcher != null)
            {
                dispatcher.Invoke(() => StartupNextInstance?.Invoke(this, e));
            }
            else
            {
                StartupNextInstance?.Invoke(this, e);
            }
        }

        /// <summary>
        /// One name per program file and user, so a copy of the program in another folder starts
        /// on its own.
        /// </summary>
        private static string InstanceName()
        {
            var path = Encoding.UTF8.GetBytes(Environment.ProcessPath.ToLowerInvariant());
            return "Wallpaper.SingleInstance." + Environment.UserName + "." + Convert.ToHexString(SHA256.HashData(path), 0, 8);
        }
    }

    public class CommandLineEventArgs : EventArgs
    {
        public CommandLineEventArgs(IList<string> commandLine)
        {
            CommandLine = new ReadOnlyCollection<string>(commandLine);
        }

        public ReadOnlyCollection<string> CommandLine { get; }
    }
}
