using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Versioning;

namespace NationalInstruments.RemoteConfiguration.Software
{
    /// <summary>
    /// Defines an interface that allows the access to system utilities relating to running a web server.
    /// </summary>
    public interface ISystemUtilities : IDisposable
    {
        /// <summary>
        /// Gets a string containing the path of the web server executable.
        /// </summary>
        string WebServerExecutablePath { get; }

        /// <summary>
        /// Gets a string containing the root path of the local feeds.
        /// </summary>
        string LocalFeedsRootPath { get; }
        /// <summary>
        /// Gets the location of the feed that holds system image packages.
        /// </summary>
        string SystemImageFeedLocation { get; }

        /// <summary>
        /// Indicates whether the distribution feed is treated as trusted by the package tooling.
        /// </summary>
        bool IsDistFeedTrusted { get; }
        /// <summary>
        /// Gets the directory that holds files supporting boot flow migration.
        /// </summary>
        string BootFlowMigrationSupportDirectory { get; }
        /// <summary>
        /// Gets the directory used for temporary files created while hosting feeds.
        /// </summary>
        string TemporaryDirectory { get; }

        /// <summary>
        /// Returns a collection of the ports that are in use by the system, but currently can't be determined to be in use by the
        /// WebServer.
        /// </summary>
        IEnumerable<int> PortsInUse { get; }

        /// <summary>
        /// Without administrator rights, AllowPortInFirewall throws UnauthorizedAccessException,
        /// and the port must instead be opened through AllowPortInFirewallFromAdminProcess.
        /// </summary>
        bool UserHasAdministratorRights { get; }

        /// <summary>
        /// Determines whether a port is currently in use.
        /// </summary>
        /// <param name="port">The value of the port to test.</param>
        bool IsPortInUse(int port);

        /// <summary>
        /// Determines whether a port is currently blocked by the firewall.
        /// </summary>
        bool IsPortBlocked(IPEndPoint serverAddress);

        /// <summary>
        /// Allows a port through the firewall.
        /// </summary>
        /// <param name="port">The port to allow.</param>
        /// <exception cref="UnauthorizedAccessException">The current user does not have administrative credentials.</exception>
        void AllowPortInFirewall(int port);

        /// <summary>
        /// Elevates to an administrator process which allows a port through the firewall
        /// </summary>
        /// <param name="port">The port to allow</param>
        FeedHostReturnCode AllowPortInFirewallFromAdminProcess(int port);

        /// <summary>
        /// Gets the assigned server port from the SCL registry values for the specified <paramref name="hive"/>.
        /// </summary>
        int? ReadServerPortFromRegistry(Microsoft.Win32.RegistryHive hive);

        /// <summary>
        /// Sets the assigned server port in the SCL registry values for the specified <paramref name="hive"/>.
        /// </summary>
        void WriteServerPortToRegistry(Microsoft.Win32.RegistryHive hive, int port);

        /// <summary>
        /// Starts the web server process and passes commands to the process asking it to listen at the specified configuration
        /// file path.
        /// </summary>
        /// <param name="configurationFilePath"></param>
        /// <param name="stopServerOnDispose">If true, killing the UI process (i.e. LabVIEW) will kill the server process started by this method.</param>
        /// <returns>PID of the server process.</returns>
        [ResourceConsumption(ResourceScope.Process)]
        int StartServerProcess(string configurationFilePath, bool stopServerOnDispose);

        /// <summary>
        /// Stops the web server process if this process started it.
        /// </summary>
        /// <returns><c>true</c> if the server was stopped, <c>false</c> if it wasn't started by this process.</returns>
        /// <exception cref="InvalidOperationException">A server process has not been started.</exception>
        [ResourceConsumption(ResourceScope.Process)]
        bool StopServerProcess();

        /// <summary>
        /// Determines whether a process with the specified PID is running.
        /// </summary>
        bool IsProcessRunning(int pid);

        /// <summary>
        /// Stops the process with the specified PID.
        /// </summary>
        void StopProcess(int pid);

        /// <summary>
        /// Walks path and all of its subdirectories, yielding the files whose names match
        /// searchPattern.
        /// </summary>
        IEnumerable<string> EnumerateFilesRecursive(string path, string searchPattern);

        /// <summary>
        /// Determines whether given directory exists.
        /// </summary>
        /// <param name="path">Path to the directory</param>
        /// <returns>True, if directory exists. False otherwise.</returns>
        bool DoesDirectoryExist(string path);

        /// <summary>
        /// Returns whether a proxy applies to destinationUri; proxyUri is set only as an out value,
        /// so callers should read it only after a true result.
        /// </summary>
        bool TryGetProxyUri(Uri destinationUri, out Uri proxyUri);
    }
}
