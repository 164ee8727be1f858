using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Host;
using com.mibevo.skbh.Classes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the app on the Android stand-in, as the device does, on a new data folder.</summary>
    static class TestApp
    {
        static readonly string cataloguePath = Path.Combine(Path.GetTempPath(), "skbh-tests", Guid.NewGuid().ToString("N") + ".json");
        static int catalogueVersion;
        static bool catalogueChosen;

        /// <summary>The app's update and story services, reached through http_proxy as on the device.</summary>
        public static readonly Server.CatalogueServer Server = StartServer();

        static Server.CatalogueServer StartServer()
        {
            UseCatalogue("{}");
            var server = new Server.CatalogueServer(cataloguePath);
            server.Start();
            Environment.SetEnvironmentVariable("http_proxy", server.ProxyAddress);
            Environment.SetEnvironmentVariable("https_proxy", server.ProxyAddress);
            return server;
        }

        /// <summary>What the services serve from now on (a catalogue in stubs/Server's format). A new
        /// install that no catalogue was chosen for is served an empty one.</summary>
        public static void UseCatalogue(string json)
        {
            catalogueChosen = true;
            Directory.CreateDirectory(Path.GetDirectoryName(cataloguePath));
            File.WriteAllText(cataloguePath, json);
            File.SetLastWriteTimeUtc(cataloguePath, DateTime.UtcNow.AddSeconds(++catalogueVersion));
        }

        /// <summary>The app's static state as a new process has it.</summary>
        static readonly (FieldInfo field, object value)[] processStart = typeof(com.mibevo.skbh.Resource).Assembly.GetTypes()
            .Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .Select(f => (f, f.GetValue(null))).ToArray();

        public static string NewDataDir() =>
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "skbh-tests", Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>Starts the app from its launcher, as a new process (static state as at a process start);
        /// a new data folder unless one is given.</summary>
        public static string Start(string dataDir = null)
        {
            _ = Server;
            if (dataDir == null && !catalogueChosen) UseCatalogue("{}");
            catalogueChosen = false;
            foreach (var (field, value) in processStart) field.SetValue(null, value);
            dataDir ??= NewDataDir();
            Emulator.Start(typeof(com.mibevo.skbh.Resource).Assembly, dataDir);
            return dataDir;
        }

        /// <summary>A new install through first run: India picked, Finish pressed.</summary>
        public static string FirstRun(string dataDir = null)
        {
            dataDir = Start(dataDir);
            Emulator.Check("rdbIndia");
            Emulator.Tap("btnfinish");
            return dataDir;
        }

        /// <summary>A new install turned into the story app with the seeded album 2 alone: its first run opens
        /// that album's list.</summary>
        public static void StoryAppFirstRun()
        {
            string dataDir = Start();
            Db.WritableDatabase.ExecSQL("update AppInfo set AppType=5");
            Db.WritableDatabase.ExecSQL("delete from Album where AlbumID<>2");
            FirstRun(dataDir);
        }

        /// <summary>Runs the device until the condition holds (true) or the time is up (false).</summary>
        public static bool Until(Func<bool> condition, double seconds = 5)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition() && DateTime.UtcNow < end) Emulator.Wait(0.05);
            return condition();
        }

        public static DBHelper Db => new DBHelper(Emulator.Application);
    }
}
