using System;
using System.IO;
using Android.Host;
using com.mibevo.skbh.Classes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the app on the Android stand-in, as the device does, on a new data folder.</summary>
    static class TestApp
    {
        public static string NewDataDir() =>
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "skbh-tests", Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>Starts the app from its launcher; a new data folder unless one is given.</summary>
        public static string Start(string dataDir = null)
        {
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

        public static DBHelper Db => new DBHelper(Emulator.Application);
    }
}
