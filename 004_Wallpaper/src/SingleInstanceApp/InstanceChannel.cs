using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

namespace SingleInstanceApp
{
    /// <summary>
    /// One name, one running instance: a named mutex tells whether this is the first instance, and
    /// a named pipe of the same name carries a later instance's command line to the first.
    /// </summary>
    internal sealed class InstanceChannel : IDisposable
    {
        private readonly string name;
        private readonly Mutex mutex;
        private readonly CancellationTokenSource listening = new CancellationTokenSource();

        public InstanceChannel(string name)
        {
            this.name = name;
            mutex = new Mutex(true, name, out bool createdNew);
            IsFirstInstance = createdNew;
        }

        public bool IsFirstInstance { get; }

        /// <summary>
        /// First instance: from now on each later instance's command line is passed to received,
        /// on a pool thread, until Dispose.
        /// </summary>
        public void Listen(Action<IList<string>> received)
        {
            Task.Run(async () =>
            {
                while (!listening.IsCancellationRequested)
                {
                    try
                    {
                        using (var server = new NamedPipeServerStream(name, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
                        {
                            await server.WaitForConnectionAsync(listening.Token);
                            var reader = new BinaryReader(server);
                            var args = new List<string>();
                            for (int count = reader.ReadInt32(); count > 0; count--)
                            {
                                args.Add(reader.ReadString());
                            }
                            received(args);
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        return;
                    }
                    catch (IOException)
                    {
                        // A later instance that broke off; wait for the next one.
                    }
                }
            });
        }

        /// <summary>
        /// Later instance: hands the command line to the first. If the first does not answer within
        /// five seconds, the command line is dropped.
        /// </summary>
        public void Send(IList<string> args)
        {
            try
            {
                using (var client = new NamedPipeClientStream(".", name, PipeDirection.Out))
                {
                    client.Connect(5000);
                    var writer = new BinaryWriter(client);
                    writer.Write(args.Count);
                    foreach (var arg in args)
                    {
                        writer.Write(arg);
                    }
                    writer.Flush();
                }
            }
            catch (TimeoutException)
            {
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// The first instance calls this on the thread that created it, which owns the mutex.
        /// </summary>
        public void Dispose()
        {
            listening.Cancel();
            if (IsFirstInstance)
            {
                mutex.ReleaseMutex();
            }
            mutex.Dispose();
        }
    }
}
