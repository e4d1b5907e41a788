using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.RemoteConfiguration.Software
{
    /// <summary>
    /// Tells whether a software feed can be reached: from the host by reading the feed's package index
    /// (<c>&lt;feed&gt;/Packages</c>), from the target by fetching that index there over SSH.
    /// </summary>
    public class FeedConnectivityChecker
    {
        private const string PackageIndexName = "Packages";
        private const int TimeoutSeconds = 15;

        private readonly string _targetAddress;
        private readonly ISshSession _sshSession;

        public FeedConnectivityChecker(string targetAddress, ISshSession sshSession)
        {
            _targetAddress = targetAddress;
            _sshSession = sshSession;
        }

        /// <summary>
        /// Reads the feed's package index from the host, through <paramref name="proxy"/> when one is given; a feed
        /// given as a path is reached when its index file exists.
        /// </summary>
        public async Task<bool> CanHostAccessFeedAsync(string feedUri, Uri proxy, CancellationToken cancellationToken)
        {
            if (!Uri.TryCreate(feedUri, UriKind.Absolute, out var uri))
            {
                return false;
            }
            if (uri.IsFile)
            {
                return File.Exists(Path.Combine(uri.LocalPath, PackageIndexName));
            }

            var handler = new HttpClientHandler { Proxy = proxy == null ? null : new WebProxy(proxy), UseProxy = proxy != null };
            using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(TimeoutSeconds) })
            {
                try
                {
                    using (var response = await client.GetAsync(PackageIndexUri(feedUri), HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                    {
                        return response.IsSuccessStatusCode;
                    }
                }
                catch (HttpRequestException)
                {
                    return false;
                }
                catch (TaskCanceledException) when (!cancellationToken.IsCancellationRequested)
                {
                    // The request timed out.
                    return false;
                }
            }
        }

        /// <summary>
        /// Fetches the feed's package index on the target; a target that can't be logged into reaches nothing.
        /// </summary>
        public async Task<bool> CanTargetAccessFeedAsync(string feedUri, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            try
            {
                var result = await _sshSession.RunSshCommandAsync($"wget -q -O /dev/null '{PackageIndexUri(feedUri)}'", TimeoutSeconds, false, false).ConfigureAwait(false);
                return result.ExitCode == 0;
            }
            catch (SshSessionException)
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the host's address that the target reaches: the local end of a route to the target (no packet is
        /// sent), or the loopback address when there is no route.
        /// </summary>
        public IPAddress FindRoutableHostAddress()
        {
            try
            {
                var target = IPAddress.TryParse(_targetAddress, out var address)
                    ? address
                    : Dns.GetHostAddresses(_targetAddress).First(a => a.AddressFamily == AddressFamily.InterNetwork);
                using (var socket = new Socket(target.AddressFamily, SocketType.Dgram, ProtocolType.Udp))
                {
                    socket.Connect(target, 9);
                    return ((IPEndPoint)socket.LocalEndPoint).Address;
                }
            }
            catch (Exception e) when (e is SocketException || e is InvalidOperationException || e is ArgumentException)
            {
                return IPAddress.Loopback;
            }
        }

        private static string PackageIndexUri(string feedUri)
        {
            return feedUri.TrimEnd('/') + "/" + PackageIndexName;
        }
    }
}
