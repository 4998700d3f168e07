// Stand-in for Firebase.Database (not served): no Firebase server is reached; posted entries are
// kept under their path with a new key, as JSON in the app data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Firebase.Database.Query;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase.Database
{
    public class FirebaseClient
    {
        public FirebaseClient(string baseUrl) { BaseUrl = baseUrl; }

        public string BaseUrl { get; }

        public ChildQuery Child(string path) => new ChildQuery(this, path);
    }
}

namespace Firebase.Database.Query
{
    using Firebase.Database;

    public class ChildQuery
    {
        static readonly object gate = new object();
        readonly FirebaseClient client;
        readonly string path;

        public ChildQuery(FirebaseClient client, string path) { this.client = client; this.path = path; }

        /// <summary>Adds the object under this path with a new key and returns the key.</summary>
        public Task<string> PostAsync(object obj, bool generateKeyOffline = true)
        {
            var key = DateTime.UtcNow.Ticks.ToString("x") + Guid.NewGuid().ToString("N").Substring(0, 8);
            var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "firebase",
                new Uri(client.BaseUrl).Host, path + ".json");
            lock (gate)
            {
                var entries = File.Exists(file)
                    ? JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(file))
                    : new Dictionary<string, JToken>();
                entries[key] = JToken.FromObject(obj);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, JsonConvert.SerializeObject(entries, Formatting.Indented));
            }
            return Task.FromResult(key);
        }
    }
}
