/*
 * Handles the host side of serving feeds: folders under the common application-data and
 * program-files folders, TCP port checks, Windows firewall rules through netsh, a port value kept
 * in the registry, and one feed server process. StartServerProcess records the process it
 * launches; StopServerProcess ends it, and Dispose ends it only when the start asked for that. The
 * firewall check and the two add methods build their rule name from the port in the same way, so
 * IsPortBlocked finds the rules the add methods created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Principal;
using Microsoft.Win32;

namespace NationalInstruments.RemoteConfiguration.Software
{
    /// <summary>
    /// The host's side of serving feeds: where the feed web server and the local feeds are, ports, the firewall
    /// (through netsh, on Windows), the registry and the server process. The paths and key names are chosen: the tree
    /// gives none.
    /// </summary>
    public class SystemUtilities : ISystemUtilities
    {
        /// <summary>
        /// The same key path serves reads and writes under whichever hive the caller passes in.
        /// </summary>
        private const string RegistryKeyPath = @"SOFTWARE\National Instruments\Remote Configuration\Feed Host";
        private const string PortValueName = "Port";

        /// <summary>
        /// Root of the feeds, system-image and boot-flow folders; computed once per process.
        /// </summary>
        private static readonly string SharedDirectory = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "National Instruments", "Remote Configuration");

        private Process _serverProcess;
        /// <summary>
        /// Set by StartServerProcess and read by Dispose.
        /// </summary>
        private bool _stopServerOnDispose;

        public string WebServerExecutablePath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "National Instruments", "Shared", "Feed Host", "FeedHost.exe");

        public string LocalFeedsRootPath => Path.Combine(SharedDirectory, "Feeds");

        public string SystemImageFeedLocation => Path.Combine(SharedDirectory, "System Images");

        public bool IsDistFeedTrusted => false;

        public string BootFlowMigrationSupportDirectory => Path.Combine(SharedDirectory, "Boot Flow Migration");

        public string TemporaryDirectory => Path.Combine(Path.GetTempPath(), "FeedHost");

        /// <summary>
        /// Distinct drops ports that show up more than once, for example one port with both an IPv4
        /// and an IPv6 listener; the list is a snapshot taken when the property is read.
        /// </summary>
        public IEnumerable<int> PortsInUse => IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Select(e => e.Port).Distinct().ToList();

        public bool UserHasAdministratorRights
        {
            get
            {
                // True only when the current process token holds the Administrator role; under UAC
                // an unelevated process gets false.
                using (var identity = WindowsIdentity.GetCurrent())
                {
                    return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
        }

        public bool IsPortInUse(int port)
        {
            // Binds on all interfaces; if another socket already holds the port, Start throws and
            // the port counts as in use.
            var listener = new TcpListener(IPAddress.Any, port);
            try
            {
                listener.Start();
                return false;
            }
            catch (SocketException)
            {
                return true;
            }
            finally
            {
                // Releases the port whether or not Start succeeded, so the check leaves nothing
                // bound.
                listener.Stop();
            }
        }

        public bool IsPortBlocked(IPEndPoint serverAddress)
        {
            // Only Windows' firewall is managed here: a port is blocked while no inbound rule of ours allows it.
            return Environment.OSVersion.Platform == PlatformID.Win32NT
                && RunNetsh($"advfirewall firewall show rule name=\"{FirewallRuleName(serverAddress.Port)}\"", elevate: false) != 0;
        }

        public void AllowPortInFirewall(int port)
        {
            // Checked before netsh runs, so an unelevated caller gets UnauthorizedAccessException
            // rather than a netsh failure.
            if (!UserHasAdministratorRights)
            {
                throw new UnauthorizedAccessException("Allowing a port through the firewall needs administrator rights.");
            }
            if (RunNetsh(AddRuleArguments(port), elevate: false) != 0)
            {
                throw new InvalidOperationException("The firewall refused the rule for port " + port + ".");
            }
        }

        public FeedHostReturnCode AllowPortInFirewallFromAdminProcess(int port)
        {
            try
            {
                // Runs netsh under the runas verb, so the OS asks for elevation; exit code 0 maps
                // to SUCCESS and any other code to the firewall failure.
                return RunNetsh(AddRuleArguments(port), elevate: true) == 0
                    ? FeedHostReturnCode.SUCCESS
                    : FeedHostReturnCode.ADD_PORT_TO_FIREWALL_EXCEPTION_LIST_FAILED;
            }
            catch (Win32Exception)
            {
                // The user declined the elevation.
                return FeedHostReturnCode.NI_IPMSVC_ACCESS_DENIED;
            }
        }

        public int? ReadServerPortFromRegistry(RegistryHive hive)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (var key = baseKey.OpenSubKey(RegistryKeyPath))
            {
                // A missing key gives null, and so does a value that is not a DWORD, because "as
                // int?" yields null for other types.
                return key?.GetValue(PortValueName) as int?;
            }
        }

        public void WriteServerPortToRegistry(RegistryHive hive, int port)
        {
            // CreateSubKey creates any missing part of the path; writing under the local-machine
            // hive needs administrator rights.
            using (var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (var key = baseKey.CreateSubKey(RegistryKeyPath))
            {
                key.SetValue(PortValueName, port, RegistryValueKind.DWord);
            }
        }

        public int StartServerProcess(string configurationFilePath, bool stopServerOnDispose)
        {
            // With UseShellExecute off, Process.Start returns the process object, so the server
            // can later be killed; the config path is quoted in case it has spaces.
            _serverProcess = Process.Start(new ProcessStartInfo(WebServerExecutablePath, $"--config \"{configurationFilePath}\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
            });
            _stopServerOnDispose = stopServerOnDispose;
            // The process id lets callers check the server later with IsProcessRunning or end it
            // with StopProcess.
            return _serverProcess.Id;
        }

        public bool StopServerProcess()
        {
            // Throws when no server was started, or when it was already stopped.
            if (_serverProcess == null)
            {
                throw new InvalidOperationException("No server process has been started.");
            }
            // Kills only a process still running; one that exited on its own is simply released.
            if (!_serverProcess.HasExited)
            {
                _serverProcess.Kill();
            }
            _serverProcess.Dispose();
            _serverProcess = null;
            return true;
        }

        public bool IsProcessRunning(int pid)
        {
            try
            {
                // GetProcessById throws ArgumentException when no process has that id, which
                // counts as not running.
                using (var process = Process.GetProcessById(pid))
                {
                    return !process.HasExited;
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        public void StopProcess(int pid)
        {
            // Not caught here: an id with no process throws ArgumentException to the caller.
            using (var process = Process.GetProcessById(pid))
            {
                process.Kill();
            }
        }

        public IEnumerable<string> EnumerateFilesRecursive(string path, string searchPattern)
        {
            // A missing directory yields an empty sequence instead of an exception; files are
            // enumerated lazily, as the caller reads.
            return Directory.Exists(path)
                ? Directory.EnumerateFiles(path, searchPattern, SearchOption.AllDirectories)
                : Enumerable.Empty<string>();
        }

        public bool DoesDirectoryExist(string path)
        {
            return Directory.Exists(path);
        }

        public bool TryGetProxyUri(Uri destinationUri, out Uri proxyUri)
        {
            proxyUri = null;
            var proxy = WebRequest.DefaultWebProxy;
            if (proxy == null || proxy.IsBypassed(destinationUri))
            {
                return false;
            }
            proxyUri = proxy.GetProxy(destinationUri);
            // GetProxy returns the destination itself when no proxy applies, so an equal URI
            // counts as no proxy.
            return proxyUri != null && proxyUri != destinationUri;
        }

        public void Dispose()
        {
            // Stops the server only when StartServerProcess was asked to do so on dispose.
            if (_serverProcess != null && _stopServerOnDispose)
            {
                StopServerProcess();
            }
        }

        /// <summary>
        /// Shared by the rule check and the rule add, so the two always refer to the same rule.
        /// </summary>
        private static string FirewallRuleName(int port) => "Remote configuration feed host " + port;

        private static string AddRuleArguments(int port) =>
            $"advfirewall firewall add rule name=\"{FirewallRuleName(port)}\" dir=in action=allow protocol=TCP localport={port}";

        /// <summary>
        /// Blocks until netsh exits and returns its exit code. The runas verb needs shell execute,
        /// so UseShellExecute follows elevate; when the user declines elevation, Process.Start
        /// throws Win32Exception.
        /// </summary>
        private static int RunNetsh(string arguments, bool elevate)
        {
            using (var process = Process.Start(new ProcessStartInfo("netsh", arguments)
            {
                UseShellExecute = elevate,
                Verb = elevate ? "runas" : string.Empty,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
            }))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
