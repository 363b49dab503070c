using System;
using System.Net.Http;
using Wallpaper.Config;

namespace Wallpaper.DataSource.Manager
{
    /// <summary>
    /// The Tencent cloud object storage (COS) that holds the catalogue files. InitCosXml, called once
    /// at start-up, sets up the client for it: plain HTTP to the server named "Catalogue" in
    /// ServerSettings. Without that setting no client is made.
    /// </summary>
    public class TencentCosManager
    {
        public static TencentCosManager Instance { get; } = new TencentCosManager();

        private HttpClient _cosXml;

        public void InitCosXml()
        {
            string address = ServerSettings.Get("Catalogue");
            if (_cosXml == null && address != null)
            {
                _cosXml = new HttpClient { BaseAddress = new Uri(address) };
            }
        }
    }
}
