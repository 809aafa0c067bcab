// Stand-in for the MonkeyCache.FileStore package, which NuGet does not serve here: the members the
// app calls, keeping each entry as a JSON file with its expiry beside it.
using System;
using System.IO;
using Newtonsoft.Json;

namespace MonkeyCache.FileStore
{
    public class Barrel
    {
        static Barrel current;

        public static string ApplicationId { get; set; }

        public static Barrel Current => current ??= new Barrel(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
            ApplicationId ?? throw new InvalidOperationException("Barrel.ApplicationId must be set first."),
            "MonkeyCache"));

        readonly string folder;

        Barrel(string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
        }

        string DataFile(string key) => Path.Combine(folder, Uri.EscapeDataString(key) + ".json");

        string ExpiryFile(string key) => Path.Combine(folder, Uri.EscapeDataString(key) + ".expires");

        public bool Exists(string key) => File.Exists(DataFile(key));

        public bool IsExpired(string key)
        {
            if (!File.Exists(ExpiryFile(key)))
                return true;
            return DateTime.UtcNow > new DateTime(long.Parse(File.ReadAllText(ExpiryFile(key))), DateTimeKind.Utc);
        }

        public T Get<T>(string key)
        {
            if (!Exists(key))
                return default;
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(DataFile(key)));
        }

        public void Add<T>(string key, T data, TimeSpan expireIn)
        {
            File.WriteAllText(DataFile(key), JsonConvert.SerializeObject(data));
            File.WriteAllText(ExpiryFile(key), (DateTime.UtcNow + expireIn).Ticks.ToString());
        }
    }
}
