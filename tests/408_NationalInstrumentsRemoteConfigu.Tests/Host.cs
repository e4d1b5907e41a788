/*
 * Provides test doubles for the remote configuration feed host. LoopbackFeedServer serves package
 * indexes over HTTP on a free loopback port from a background thread. FetchingOverHttp makes a
 * target shell answer wget by really downloading, so a feed's URI from AddFeed can be fetched over
 * the real network, and the server's Requests list shows what was asked. HostUtilities stands in
 * for the host's system utilities inside a temporary folder, keeping firewall, registry and
 * server-process state in public fields that tests set beforehand and read afterward.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Win32;
using NationalInstruments.RemoteConfiguration.Software;

namespace NationalInstruments.RemoteConfiguration.Tests
{
    /// <summary>
    /// A software feed server on the loopback interface: it answers GET of "&lt;feed&gt;/Packages" for the feeds it holds
    /// and 404 for anything else.
    /// </summary>
    public sealed class LoopbackFeedServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Maps an absolute request path to its index body. It is locked on itself because AddFeed
        /// runs on the test's thread while Serve reads it on its own thread.
        /// </summary>
        private readonly Dictionary<string, string> _indexes = new Dictionary<string, string>();
        public readonly List<string> Requests = new List<string>();

        public LoopbackFeedServer()
        {
            // The port comes from FreePort, which lets the system pick one and then releases it;
            // the listener binds it right after.
            Port = FreePort();
            _listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
            _listener.Start();
            // A background thread does not keep the test process alive after the tests end.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get; }

        /// <summary>Adds a feed and returns its URI.</summary>
        public string AddFeed(string path, string packageIndex)
        {
            lock (_indexes)
            {
                _indexes["/" + path + "/Packages"] = packageIndex;
            }
            return $"http://127.0.0.1:{Port}/{path}";
        }

        public static int FreePort()
        {
            // Port 0 asks the system for any free loopback port, read back from the bound endpoint
            // before the listener stops.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Closing the listener makes the pending GetContext throw, which ends the serving
            // thread.
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                string index;
                lock (_indexes)
                {
                    // Lookup uses the URL's absolute path, so a query string does not change which
                    // index is served.
                    Requests.Add(context.Request.Url.AbsolutePath);
                    _indexes.TryGetValue(context.Request.Url.AbsolutePath, out index);
                }
                // An unknown path gets 404 with the body "not found"; a known one gets 200 with
                // its index.
                context.Response.StatusCode = index == null ? 404 : 200;
                var body = System.Text.Encoding.UTF8.GetBytes(index ?? "not found");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }

    public static class TargetShellExtensions
    {
        /// <summary>
        /// Makes the target's shell fetch with wget for real, over this machine's network (the target shares it).
        /// </summary>
        public static TargetShell FetchingOverHttp(this TargetShell shell)
        {
            // Only a command that is exactly a quiet wget of one single-quoted URI to /dev/null is
            // run; anything else gets exit code 127 with "not found".
            shell.Answer = command =>
            {
                var match = Regex.Match(command, @"^wget -q -O /dev/null '(?<uri>[^']+)'$");
                if (!match.Success)
                {
                    return new SshCommandResult(127, string.Empty, "not found");
                }
                try
                {
                    using (var client = new WebClient())
                    {
                        // The downloaded body is discarded. A failed request or an error status
                        // raises WebException, which becomes exit code 1 with the exception
                        // message on standard error.
                        client.DownloadString(match.Groups["uri"].Value);
                    }
                    return new SshCommandResult(0, string.Empty, string.Empty);
                }
                catch (WebException e)
                {
                    return new SshCommandResult(1, string.Empty, e.Message);
                }
            };
            return shell;
        }
    }

    /// <summary>
    /// The host's side that the feed host works through, in a temporary folder: the feed web server (an outside
    /// program) is recorded as started rather than run; ports are real.
    /// </summary>
    public sealed class HostUtilities : ISystemUtilities
    {
        /// <summary>
        /// A new GUID folder for each instance keeps parallel or leftover test runs apart.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "408Tests" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Started = new List<string>();
        public readonly HashSet<int> BlockedPorts = new HashSet<int>();
        public readonly HashSet<int> AllowedPorts = new HashSet<int>();
        public bool IsAdministrator;
        public FeedHostReturnCode ElevatedResult = FeedHostReturnCode.SUCCESS;
        public int? SavedPort;
        public bool Disposed;
        private bool _running;

        public HostUtilities(bool webServerInstalled = true)
        {
            // The server folder always exists; the empty executable file is written only when
            // webServerInstalled is true.
            Directory.CreateDirectory(Path.GetDirectoryName(WebServerExecutablePath));
            if (webServerInstalled)
            {
                File.WriteAllText(WebServerExecutablePath, string.Empty);
            }
        }

        public string WebServerExecutablePath => Path.Combine(Root, "server", "FeedHost.exe");
        public string LocalFeedsRootPath => Path.Combine(Root, "feeds");
        public string SystemImageFeedLocation => Path.Combine(Root, "images");
        public bool IsDistFeedTrusted => false;
        public string BootFlowMigrationSupportDirectory => Path.Combine(Root, "bootflow");
        public string TemporaryDirectory => Path.Combine(Root, "temp");
        /// <summary>
        /// No ports are ever listed as in use here, while IsPortInUse checks the real machine.
        /// </summary>
        public IEnumerable<int> PortsInUse => new int[0];
        public bool UserHasAdministratorRights => IsAdministrator;

        public bool IsPortInUse(int port) => new SystemUtilities().IsPortInUse(port);

        /// <summary>
        /// A port counts as blocked only while it is in BlockedPorts and not yet in AllowedPorts.
        /// </summary>
        public bool IsPortBlocked(IPEndPoint serverAddress) => BlockedPorts.Contains(serverAddress.Port) && !AllowedPorts.Contains(serverAddress.Port);

        public void AllowPortInFirewall(int port) => AllowedPorts.Add(port);

        public FeedHostReturnCode AllowPortInFirewallFromAdminProcess(int port)
        {
            // The elevated path adds the port only when ElevatedResult is SUCCESS and returns that
            // result either way.
            if (ElevatedResult == FeedHostReturnCode.SUCCESS)
            {
                AllowedPorts.Add(port);
            }
            return ElevatedResult;
        }

        public int? ReadServerPortFromRegistry(RegistryHive hive) => SavedPort;

        public void WriteServerPortToRegistry(RegistryHive hive, int port) => SavedPort = port;

        public int StartServerProcess(string configurationFilePath, bool stopServerOnDispose)
        {
            // Records the configuration file's text instead of starting a process and returns the
            // fixed id 4242, which IsProcessRunning accepts until a stop call.
            Started.Add(File.ReadAllText(configurationFilePath));
            _running = true;
            return 4242;
        }

        public bool StopServerProcess()
        {
            _running = false;
            return true;
        }

        public bool IsProcessRunning(int pid) => pid == 4242 && _running;

        public void StopProcess(int pid) => _running = false;

        public IEnumerable<string> EnumerateFilesRecursive(string path, string searchPattern) => new SystemUtilities().EnumerateFilesRecursive(path, searchPattern);

        public bool DoesDirectoryExist(string path) => Directory.Exists(path);

        public bool TryGetProxyUri(Uri destinationUri, out Uri proxyUri)
        {
            proxyUri = null;
            return false;
        }

        public void Dispose()
        {
            Disposed = true;
            // Removes the whole temporary folder, with the server, feeds and any other subfolders
            // in it.
            Directory.Delete(Root, true);
        }
    }
}
