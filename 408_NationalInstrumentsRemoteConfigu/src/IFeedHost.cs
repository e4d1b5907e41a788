using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace NationalInstruments.RemoteConfiguration.Software
{
    /// <summary>
    /// Defines an interface that allows the management of an embedded server that hosts a set of NuGet feeds.
    /// </summary>
    public interface IFeedHost : IDisposable
    {
        /// <summary>
        /// Gets or sets the version of the local feeds.
        /// </summary>
        string LocalFeedsVersion { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="RemoteComponentNuGetFeeds"/> child feed to be listed first in the ATS feed list.
        /// </summary>
        string CurrentProgrammingEnvironmentFeedName { get; set; }

        /// <summary>
        /// Gets or sets the minimum <see cref="System.Net.IPEndPoint.Port"/> value in the port selection range.
        /// </summary>
        int MinRecommendedPort { get; set; }

        /// <summary>
        /// Gets or sets the maximum <see cref="System.Net.IPEndPoint.Port"/> value in the port selection range.
        /// </summary>
        int MaxRecommendedPort { get; set; }

        /// <summary>
        /// Determines a value indicating whether the web server feature is enabled on the machine.
        /// </summary>
        bool IsWebServerInstalled { get; }

        /// <summary>
        /// Determines a value indicating whether the web server is running on the machine.
        /// </summary>
        bool IsWebServerRunning { get; }

        /// <summary>
        /// Starts the embedded server and initializes the feeds.
        /// </summary>
        Task StartServerAsync(IPEndPoint serverAddress, IEnumerable<string> remoteFeedUris, bool allowAccessToLocalRepositoryFeeds, bool isInteractive);

        /// <summary>
        /// Stops the server.
        /// </summary>
        void StopServer();

        /// <summary>
        /// Finds a port in the recommended port range that is available for use.
        /// </summary>
        int FindRecommendedPort();

        /// <summary>
        /// Determines the restrictions associated with the specified port.
        /// </summary>
        PortRestrictions GetPortStatus(IPEndPoint serverAddress);

        /// <summary>
        /// Allows the specified port in the firewall.
        /// </summary>
        void AllowPortInFirewallAsAdmin(IPEndPoint serverAddress, bool allowNewProcess);

        /// <summary>
        /// Generates the URIs of the local repository feeds located on the local machine.
        /// </summary>
        IEnumerable<string> GenerateLocalRepositoryFeedUris(IPEndPoint serverAddress);

        /// <summary>
        /// Generates a collection of URIs that can be used to access the specified remote feed URIs from
        /// the embedded server.
        /// </summary>
        IEnumerable<string> GenerateProxyFeedUris(IPEndPoint serverAddress, IEnumerable<string> feedUris);

        /// <summary>
        /// Determines a value indicating whether the local repository contains a feed with the specified URI.
        /// </summary>
        bool DoesFeedUriExistInLocalRepository(string feedUri);
    }

    /// <summary>
    /// Defines the restrictions that can be placed on a port for access from the embedded web server.
    /// </summary>
    /// <seealso cref="IFeedHost.GetPortStatus(System.Net.IPEndPoint)"/>
    [Flags]
    public enum PortRestrictions
    {
        /// <summary>
        /// No restrictions exist on the the port.
        /// </summary>
        None = 0,

        /// <summary>
        /// An application is currently using the port.
        /// </summary>
        InUse = 1,

        /// <summary>
        /// The port is blocked by the firewall. This can happen if the port is used for file or print sharing on the host
        /// operating system, or if the user has configured the firewall to deny access by default.
        /// </summary>
        Blocked = 2,

        /// <summary>
        /// An application is currently using the port and the port is blocked by the firewall.
        /// </summary>
        BlockedAndInUse = 3,
    }
}
