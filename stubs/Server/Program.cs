// Stand-in for the app's remote update and story-audio services: the command-line start of
// CatalogueServer. Usage: Server <catalogue.json> [--port N]
// Prints "listening on http://127.0.0.1:N/" and serves until killed, or until its standard input
// closes when that input is a terminal or a pipe (not /dev/null, as for a background job).

namespace Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string path = null;
            int port = 0;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], out port)) i++;
                else if (path == null && !args[i].StartsWith("--")) path = args[i];
                else { path = null; break; }
            }
            if (path == null)
            {
                Console.Error.WriteLine("usage: Server <catalogue.json> [--port N]");
                return 2;
            }

            CatalogueServer server;
            try
            {
                server = new CatalogueServer(path) { Log = Console.Out };
                server.Start(port);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Server: " + ex.Message);
                return 1;
            }
            Console.WriteLine("listening on " + server.ProxyAddress);

            if (StdinIsLive())
            {
                while (Console.In.ReadLine() != null) { }
                server.Stop();
                return 0;
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>True when standard input is open and is not /dev/null.</summary>
        static bool StdinIsLive()
        {
            try
            {
                var target = new FileInfo("/proc/self/fd/0").LinkTarget;
                return target != null && target != "/dev/null";
            }
            catch { return false; }
        }
    }
}
