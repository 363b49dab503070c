/*
 * Serves fixed JSON answers on a free loopback port and records every request as its path and
 * body. A background loop takes one request at a time and answers it from Routes, or with 404 when
 * no route matches. Dispose closes the listener, which ends the loop.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Wallpaper.Tests.Support
{
    /// <summary>A listener on 127.0.0.1 that answers each path with the body the test gives it.</summary>
    public sealed class LocalHttpServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public Dictionary<string, string> Routes { get; } = new Dictionary<string, string>();
        public List<string> Requests { get; } = new List<string>();
        public string BaseUrl { get; }

        public LocalHttpServer()
        {
            // Port 0 makes the system choose a free port; the probe is stopped only so the
            // listener can use that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            // The loop runs on the thread pool and is never awaited.
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                // After Close, GetContextAsync throws, and the loop returns.
                try { ctx = await _listener.GetContextAsync(); } catch { return; }
                string path = ctx.Request.Url.AbsolutePath;
                string body;
                using (var reader = new System.IO.StreamReader(ctx.Request.InputStream)) body = reader.ReadToEnd();
                // The loop runs on a pool thread while the test reads Requests, so adding to it is
                // locked.
                lock (Requests) Requests.Add(path + " " + body);
                if (Routes.TryGetValue(path, out var answer))
                {
                    var bytes = Encoding.UTF8.GetBytes(answer);
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else
                {
                    ctx.Response.StatusCode = 404;
                }
                // Closing the response sends it, including a 404 with an empty body.
                ctx.Response.Close();
            }
        }

        public void Dispose() => _listener.Close();
    }
}
