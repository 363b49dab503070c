// Stand-in for the maker's library (Torlavex.AppBase.Data): a local key/value store kept in a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Torlavex.AppBase.Data
{
    public class DataManager
    {
        private LocalStore _localStore;

        public LocalStore LocalStore => _localStore ??= new LocalStore(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Torlavex", "LocalStore.json"));
    }

    public class LocalStore
    {
        private readonly object _lock = new object();
        private Dictionary<string, JToken> _values;

        public LocalStore(string filePath)
        {
            FilePath = filePath;
        }

        private string FilePath { get; }

        public void Set<T>(string key, T value)
        {
            lock (_lock)
            {
                Load()[key] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(_values, Formatting.Indented));
            }
        }

        public bool TrySet<T>(string key, T value)
        {
            try
            {
                Set(key, value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        internal bool TryRead<T>(string key, out T value)
        {
            value = default;
            lock (_lock)
            {
                try
                {
                    if (!Load().TryGetValue(key, out var token))
                    {
                        return false;
                    }
                    value = token.ToObject<T>();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        private Dictionary<string, JToken> Load()
        {
            if (_values == null)
            {
                _values = File.Exists(FilePath)
                    ? JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, JToken>()
                    : new Dictionary<string, JToken>();
            }
            return _values;
        }
    }
}
