using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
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
                if (!standIn.HasExited)
                {
                    standIn.Kill();
                }

                standIn.Dispose();
            }
        }

        /// <summary>
        /// Runs a stand-in's build on a port it takes itself (port 0, given last) and returns the port from the line it
        /// prints once it listens: a port probed here could be taken by another test run before the stand-in starts.
        /// </summary>
        private int StartStandIn(string name, params string[] arguments)
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Program.slnx")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }

            var dll = Path.Combine(root, "stubs", name, "bin", "Debug", name + ".dll");
            var start = new ProcessStartInfo("dotnet", $"\"{dll}\" {string.Join(" ", arguments)} 0") { UseShellExecute = false, RedirectStandardOutput = true };
            var standIn = Process.Start(start);
            _standIns.Add(standIn);
            var listening = standIn.StandardOutput.ReadLine() ?? throw new InvalidOperationException(name + " did not start.");
            return int.Parse(Regex.Match(listening, @":(\d+)/").Groups[1].Value);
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
