/*
 * Runs the feed web server for the target and maps feeds to the URIs it serves them at.
 * StartServerAsync refuses a second server or a busy port, and opens the firewall when the port is
 * blocked. It then writes the configuration lines, starts the process and keeps its id, and stores
 * the port in the registry, where FindRecommendedPort reads it back. The local repository sits at
 * the root path, or under a version folder when LocalFeedsVersion is set. Repository directories
 * and feed URIs map into each other by host name plus path. Every served URI embeds the escaped
 * original after /proxy/.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace NationalInstruments.RemoteConfiguration.Software
{
    /// <summary>
    /// Serves feeds to the target through the feed web server, an outside program started with a configuration file
    /// that lists where it listens, the local repository and the remote feeds it proxies (a plain "name=value" line
    /// each; the format is chosen: the tree gives none). A feed is served at
    /// <c>http://&lt;address&gt;/proxy/&lt;escaped original URI&gt;</c>, from the local repository when it holds the feed
    /// (under <c>&lt;root&gt;/&lt;version&gt;/&lt;host&gt;/&lt;path&gt;</c>), else fetched from the original.
    /// </summary>
    public class FeedHost : IFeedHost
    {
        /// <summary>
        /// The index file whose presence marks a feed directory in the repository.
        /// </summary>
        private const string PackageIndexName = "Packages";

        private readonly ISystemUtilities _systemUtilities;
        /// <summary>
        /// Set by StartServerAsync and cleared by StopServer; null means this instance has no
        /// server started.
        /// </summary>
        private int? _serverProcessId;
        private bool _disposed;

        public FeedHost(ISystemUtilities systemUtilities)
        {
            _systemUtilities = systemUtilities;
        }

        public string LocalFeedsVersion { get; set; }

        public string CurrentProgrammingEnvironmentFeedName { get; set; }

        /// <summary>
        /// The default range runs from 55000 to 55099 inclusive, 100 ports.
        /// </summary>
        public int MinRecommendedPort { get; set; } = 55000;

        public int MaxRecommendedPort { get; set; } = 55099;

        public bool IsWebServerInstalled => File.Exists(_systemUtilities.WebServerExecutablePath);

        /// <summary>
        /// Needs both a recorded id and a live process, so a server that exited reports not running
        /// even though its id is still kept.
        /// </summary>
        public bool IsWebServerRunning => _serverProcessId.HasValue && _systemUtilities.IsProcessRunning(_serverProcessId.Value);

        /// <summary>
        /// With no version this is the root itself; with version "v" it is root\v.
        /// </summary>
        private string LocalRepositoryPath => string.IsNullOrEmpty(LocalFeedsVersion)
            ? _systemUtilities.LocalFeedsRootPath
            : Path.Combine(_systemUtilities.LocalFeedsRootPath, LocalFeedsVersion);

        public async Task StartServerAsync(IPEndPoint serverAddress, IEnumerable<string> remoteFeedUris, bool allowAccessToLocalRepositoryFeeds, bool isInteractive)
        {
            if (IsWebServerRunning)
            {
                throw new FeedHostException(FeedHostReturnCode.ALREADY_EXISTING_WEB_SERVER);
            }
            var portStatus = GetPortStatus(serverAddress);
            // A busy port fails at once, before the firewall is touched. Both flags can be set,
            // and InUse wins.
            if (portStatus.HasFlag(PortRestrictions.InUse))
            {
                throw new FeedHostException(FeedHostReturnCode.PORT_NOT_AVAILABLE);
            }
            if (portStatus.HasFlag(PortRestrictions.Blocked))
            {
                // Throws a FeedHostException when the port can't be opened, so nothing is written
                // or started.
                AllowPortInFirewallAsAdmin(serverAddress, isInteractive);
            }

            // For an IPv4 endpoint this gives a line such as "listen=<address>:55000".
            var lines = new List<string> { "listen=" + serverAddress };
            if (allowAccessToLocalRepositoryFeeds)
            {
                lines.Add("repository=" + LocalRepositoryPath);
            }
            foreach (var feedUri in remoteFeedUris)
            {
                // Any URI that is not absolute aborts the start before the file is written.
                if (!Uri.TryCreate(feedUri, UriKind.Absolute, out _))
                {
                    throw new FeedHostException(FeedHostReturnCode.INVALID_FEED_URI_FORMAT);
                }
                lines.Add("remote=" + feedUri);
            }
            if (!string.IsNullOrEmpty(CurrentProgrammingEnvironmentFeedName))
            {
                lines.Add("first=" + CurrentProgrammingEnvironmentFeedName);
            }

            // Does nothing when the directory exists. The file below is overwritten on every
            // start.
            Directory.CreateDirectory(_systemUtilities.TemporaryDirectory);
            var configurationFilePath = Path.Combine(_systemUtilities.TemporaryDirectory, "feedhost.config");
            File.WriteAllLines(configurationFilePath, lines);
            // The process start runs on the thread pool, and its returned id becomes the running
            // marker.
            _serverProcessId = await Task.Run(() => _systemUtilities.StartServerProcess(configurationFilePath, true)).ConfigureAwait(false);
            // Reached only after the start returns, so a failed start leaves the last recorded
            // port unchanged.
            _systemUtilities.WriteServerPortToRegistry(RegistryHive.CurrentUser, serverAddress.Port);
        }

        public void StopServer()
        {
            // StopServerProcess is called only when this instance recorded a started server.
            if (_serverProcessId.HasValue)
            {
                _serverProcessId = null;
                _systemUtilities.StopServerProcess();
            }
        }

        /// <summary>
        /// The port used last when it is in the range and free, else the first free port of the range; with none free,
        /// the first of the range (its status then reports it in use).
        /// </summary>
        public int FindRecommendedPort()
        {
            var lastPort = _systemUtilities.ReadServerPortFromRegistry(RegistryHive.CurrentUser);
            var candidates = Enumerable.Range(MinRecommendedPort, MaxRecommendedPort - MinRecommendedPort + 1).ToList();
            if (lastPort.HasValue && candidates.Contains(lastPort.Value))
            {
                // The last port is tried first and still appears later in the list, which does no
                // harm. For example, with a last port of 55003 that is taken and 55000 free, the
                // result is 55000.
                candidates.Insert(0, lastPort.Value);
            }
            var portsInUse = new HashSet<int>(_systemUtilities.PortsInUse);
            // Filters by the snapshot of ports in use, then probes the rest lazily and stops at
            // the first free one. FirstOrDefault gives 0 when none is free.
            var port = candidates.Where(p => !portsInUse.Contains(p)).FirstOrDefault(p => !_systemUtilities.IsPortInUse(p));
            return port != 0 ? port : MinRecommendedPort;
        }

        public PortRestrictions GetPortStatus(IPEndPoint serverAddress)
        {
            var restrictions = PortRestrictions.None;
            // A port counts as in use when either the listed ports or a direct probe say so.
            if (_systemUtilities.PortsInUse.Contains(serverAddress.Port) || _systemUtilities.IsPortInUse(serverAddress.Port))
            {
                restrictions |= PortRestrictions.InUse;
            }
            if (_systemUtilities.IsPortBlocked(serverAddress))
            {
                restrictions |= PortRestrictions.Blocked;
            }
            return restrictions;
        }

        public void AllowPortInFirewallAsAdmin(IPEndPoint serverAddress, bool allowNewProcess)
        {
            // With administrator rights the firewall is opened in this process, and an
            // InvalidOperationException becomes the failed-exception code. Without them, a caller
            // that allows no new process gets the blocked code; otherwise the result code of the
            // elevated helper decides.
            if (_systemUtilities.UserHasAdministratorRights)
            {
                try
                {
                    _systemUtilities.AllowPortInFirewall(serverAddress.Port);
                    return;
                }
                catch (InvalidOperationException)
                {
                    throw new FeedHostException(FeedHostReturnCode.ADD_PORT_TO_FIREWALL_EXCEPTION_LIST_FAILED);
                }
            }
            if (!allowNewProcess)
            {
                throw new FeedHostException(FeedHostReturnCode.NI_IPMSVC_PORT_IS_BLOCKED_BY_SECURITY_RULES);
            }
            var result = _systemUtilities.AllowPortInFirewallFromAdminProcess(serverAddress.Port);
            if (result != FeedHostReturnCode.SUCCESS)
            {
                throw new FeedHostException(result);
            }
        }

        public IEnumerable<string> GenerateLocalRepositoryFeedUris(IPEndPoint serverAddress)
        {
            var root = LocalRepositoryPath;
            return _systemUtilities.EnumerateFilesRecursive(root, PackageIndexName)
                .Select(index => Path.GetDirectoryName(index).Substring(root.Length).Trim(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar))
                .Where(parts => parts.Length > 1)
                .Select(parts => new UriBuilder(Uri.UriSchemeHttp, parts[0], 80, string.Join("/", parts.Skip(1))).Uri.ToString())
                .Select(original => ProxyUri(serverAddress, original))
                .ToList();
        }

        public IEnumerable<string> GenerateProxyFeedUris(IPEndPoint serverAddress, IEnumerable<string> feedUris)
        {
            // One proxy URI per input, in the same order, built at once by ToList.
            return feedUris.Select(uri => ProxyUri(serverAddress, uri)).ToList();
        }

        public bool DoesFeedUriExistInLocalRepository(string feedUri)
        {
            // URIs that aren't absolute, and file paths, are never treated as in the repository.
            if (!Uri.TryCreate(feedUri, UriKind.Absolute, out var uri) || uri.IsFile)
            {
                return false;
            }
            var relativePath = Uri.UnescapeDataString(uri.AbsolutePath).Trim('/').Replace('/', Path.DirectorySeparatorChar);
            return _systemUtilities.DoesDirectoryExist(Path.Combine(LocalRepositoryPath, uri.Host, relativePath));
        }

        /// <summary>
        /// Stops the server and releases the utilities; the software model and its offline feed model both dispose the
        /// feed host, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            // The flag is set before stopping, so a call during disposal returns at once.
            _disposed = true;
            StopServer();
            // Disposed last because StopServer still uses the utilities.
            _systemUtilities.Dispose();
        }

        private static string ProxyUri(IPEndPoint serverAddress, string originalUri)
        {
            return $"http://{serverAddress}/proxy/{Uri.EscapeDataString(originalUri)}";
        }
    }
}
