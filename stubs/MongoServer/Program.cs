// Stand-in for the Mongo database server: starts it on 127.0.0.1 (--port N, 27017 by default) and runs
// until Ctrl+C or the process is stopped; the documents live only as long as the process.
using System;
using System.Threading;

namespace MongoStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = 27017;
            var at = Array.IndexOf(args, "--port");
            if (at >= 0 && at + 1 < args.Length)
            {
                port = int.Parse(args[at + 1]);
            }

            using var server = new MongoServer(port).Start();
            using var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (_, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            AppDomain.CurrentDomain.ProcessExit += (_, _) => stop.Set();
            Console.WriteLine($"Mongo stand-in listening on {server.ConnectionString()}");
            stop.Wait();
        }
    }
}
