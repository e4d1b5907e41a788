using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.Example;
using Newtonsoft.Json.Linq;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.Skyline.Salt.Tests
{
    /// <summary>
    /// The salt service's world: RabbitMQ on localhost (an exchange of these tests' own), the Mongo and salt master
    /// stand-ins on free ports (the salt master with one connected system, system-1), and the example host's settings
    /// pointed at them.
    /// </summary>
    public sealed class SaltWorld : IDisposable
    {
        public const string System = "system-1";

        private readonly List<Process> _standIns = new List<Process>();

        public SaltWorld()
        {
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Host, Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.Host) ?? "localhost");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Port, "5672");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Exchange, "SkylineTests410");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.User, "guest");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Password, "guest");

            var mongoPort = StartStandIn("MongoServer", "--port");
            var saltPort = StartStandIn("SaltMaster", "--minion", System, "--port");
            WebPrefix = $"http://localhost:{FreePort()}/";

            Settings = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.json")));
            Settings["Configuration"]["SystemsManagement"]["Mongo.CustomConnectionString"] = $"mongodb://localhost:{mongoPort}/nisysmgmt";
            Settings["Configuration"]["SystemsManagement"]["Salt.Port"] = saltPort.ToString();
            Settings["Configuration"]["Sms"]["Mongo.CustomConnectionString"] = $"mongodb://localhost:{mongoPort}/nisms";
            Settings["Web"]["Prefix"] = WebPrefix;
        }

        public JObject Settings { get; }

        public string WebPrefix { get; }

        /// <summary>
        /// Starts the example host with these settings, changed as the caller asks.
        /// </summary>
        public SaltServiceHost StartHost(Action<JObject> change = null)
        {
            var settings = (JObject)Settings.DeepClone();
            change?.Invoke(settings);
            var path = Path.Combine(Path.GetTempPath(), "salt-settings-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(path, settings.ToString());
            return SaltServiceHost.Start(path);
        }

        public void Dispose()
        {
            foreach (var standIn in _standIns)
            {
                standIn.Kill();
                standIn.Dispose();
            }
        }

        /// <summary>
        /// Runs a stand-in's build on a free port (given last) and waits until it listens there.
        /// </summary>
        private int StartStandIn(string name, params string[] arguments)
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Program.slnx")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }

            var port = FreePort();
            var dll = Path.Combine(root, "stubs", name, "bin", "Debug", name + ".dll");
            var start = new ProcessStartInfo("dotnet", $"\"{dll}\" {string.Join(" ", arguments)} {port}") { UseShellExecute = false, RedirectStandardOutput = true };
            _standIns.Add(Process.Start(start));
            for (var tries = 0; tries < 100; tries++)
            {
                try
                {
                    using (new TcpClient("localhost", port))
                    {
                        return port;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }

            throw new TimeoutException(name + " did not start.");
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
