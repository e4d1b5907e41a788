using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.SystemModel
{
    /// <summary>
    /// A read-only interface for query-ing information from the Remote Native Target system diagram.
    /// </summary>
    public class RemoteNativeTargetInformation : IRemoteNativeTargetInformation, IRemoteNativeTargetStatus
    {
        #region Private Fields
        /// <summary>
        /// Only targetProcess and discoveryMatchmaker are checked for null; the other collaborators
        /// are stored as given.
        /// </summary>
        private readonly IProcess _targetProcess;
        private readonly IHardwareMatchmaker _discoveryMatchmaker;
        private readonly IRemoteSystemsManager _remoteSystemsManager;
        private readonly Func<IDisposable> _acquireReadLock;
        private readonly ISystemDeploymentOperations _operations;
        #endregion

        #region Public Constants

        /// <summary>
        /// Gets the port this class uses for communicating with target
        /// </summary>
        public const int CurrentGenRemoteNativeTargetProtocolPort = 3079;

        /// <summary>
        /// Factory method exists to allow for better design allowing the creation of derived types..
        /// </summary>
        public static RemoteNativeTargetInformation Create(IProcess targetProcess,
            ISystemDeploymentOperations operations, IHardwareMatchmaker discoveryMatchmaker,
            IRemoteSystemsManager remoteSystemsManager, Func<IDisposable> acquireReadLock)
        {
            // Derived types override CreateTargetInformation on the service to substitute
            // themselves instead of calling this.
            return new RemoteNativeTargetInformation(targetProcess, operations, discoveryMatchmaker, remoteSystemsManager, acquireReadLock);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteNativeTargetInformation"/> class.
        /// </summary>
        protected RemoteNativeTargetInformation(IProcess targetProcess,
            ISystemDeploymentOperations operations, IHardwareMatchmaker discoveryMatchmaker,
            IRemoteSystemsManager remoteSystemsManager, Func<IDisposable> acquireReadLock)
        {
            Verifier.VerifyArgumentIsNotNull(targetProcess, nameof(targetProcess));
            Verifier.VerifyArgumentIsNotNull(discoveryMatchmaker, nameof(discoveryMatchmaker));
            _targetProcess = targetProcess;
            _acquireReadLock = acquireReadLock;
            _operations = operations;
            _discoveryMatchmaker = discoveryMatchmaker;
            _remoteSystemsManager = remoteSystemsManager;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the target operating system.
        /// </summary>
        public TargetOperatingSystem OperatingSystem => _targetProcess.GetValue(RemoteNativeTargetSymbols.OperatingSystem);

        /// <summary>
        /// Gets the target processor.
        /// </summary>
        public TargetProcessor Processor => _targetProcess.GetValue(RemoteNativeTargetSymbols.Processor);

        /// <summary>
        /// Gets the target address.
        /// </summary>
        public IEnumerable<string> Addresses
        {
            get
            {
                // A connected discovered system wins over the address typed into the model.
                var remoteSystem = GetConnectedRemoteSystem();
                if (remoteSystem != null)
                {
                    IList<string> addresses = new List<string>();
                    // Only IPv4 addresses are reported; if none qualify the host name is used
                    // instead, and an empty list results when both are missing.
                    if (remoteSystem.IPAddresses != null)
                    {
                        var ipAddresses = GetValidIPv4AddressesForRemoteSystem(remoteSystem);
                        addresses.AddRange(ipAddresses);
                    }

                    if (!addresses.Any())
                    {
                        var hostName = remoteSystem.Hostname;
                        if (!string.IsNullOrEmpty(hostName))
                        {
                            addresses.Add(hostName);
                        }
                    }

                    return addresses;
                }

                // With no connected system, the stored TargetAddress is returned as typed, unless
                // it parses as an IP that is not usable IPv4 (IPv6, Any or None), which gives an
                // empty result.
                var target = _targetProcess.GetValue(RemoteNativeTargetSymbols.TargetAddress);

                System.Net.IPAddress tempIp;
                if (System.Net.IPAddress.TryParse(target, out tempIp) && !IsValidIPv4Address(tempIp))
                {
                    return Enumerable.Empty<string>();
                }

                // A host name or other text that does not parse as an IP is returned unchanged,
                // including null or empty.
                return EnumerableHelper.ToEnumerable(target);
            }
        }

        /// <summary>
        /// Gets the protocol port.
        /// </summary>
        public int ProtocolPort => CurrentGenRemoteNativeTargetProtocolPort;
        /// <summary>
        /// Gets the model name.
        /// </summary>
        public string ModelName => _targetProcess.GetValue(Symbols.ModelName);

        /// <summary>
        /// Gets the secure connection flag.
        /// </summary>
        public bool IsSecure => RemoteNativeTargetFeatureToggles.AreSecureConnectionsAllowed && _targetProcess.GetValue(RemoteNativeTargetSymbols.IsSecure);

        /// <summary>
        /// Gets the password.
        /// </summary>
        public string Password => _targetProcess.GetValue(RemoteNativeTargetSymbols.Password);

        /// <summary>
        /// Gets the user name.
        /// </summary>
        public string UserName => _targetProcess.GetValue(RemoteNativeTargetSymbols.UserName);

        /// <summary>
        /// The <see cref="IRemoteNativeTargetInformation"/>'s alias name
        /// </summary>
        public string AliasName => _targetProcess.AliasName;

        /// <summary>
        /// Check if the provided processor does exist in the model of the process.
        /// </summary>
        /// <param name="processor">Processor type of the remote system's processor</param>
        public bool IsValidTargetProcessor(TargetProcessor processor)
        {
            return Processor == processor;
        }

        /// <summary>
        /// Gets a value indicating whether the instance is uniquely identifiable by some system (network) in this local network
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is uniquely identifiable; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsUniquelyIdentifiable
        {
            get
            {
                {
                    // Identifiable when the persistent system id finds a connected system, or when
                    // at most one known system shares the host name; zero matches also counts as
                    // identifiable.
                    return FindConnectedSystemByPersistentSystemId() != null ||
                           FindAllSystemsWithMatchingHostNames().HasFewerThan(2);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating if the target has been restarted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if an restart is in progress; otherwise, <c>false</c>.
        /// </value>
        public bool IsRestartInProgress
        {
            get
            {
                {
                    // The lock is held while walking the process ancestors so the model is read
                    // consistently.
                    using (_acquireReadLock())
                    {
                        // A restart counts if the target or any ancestor process matches discovery
                        // content whose restart is in progress.
                        return _targetProcess.SelfAndAncestorProcesses.Where(QueryRestartInProgress).Any();
                    }
                }
            }
        }

        /// <summary>
        /// Checks if a connection to an network system is available.
        /// </summary>
        public virtual bool IsConnectionPermitted => GetConnectedRemoteSystem() != null;

        #endregion

        #region Private Methods
        private IRemoteSystem GetConnectedRemoteSystem()
        {
            var remoteSystem = FindConnectedSystemByPersistentSystemId();
            if (remoteSystem != null)
            {
                return remoteSystem;
            }
            else
            {
                // Falls back to the first connected system with a matching host name when no
                // persistent id matches.
                return FindAllSystemsWithMatchingHostNames().FirstOrDefault(s => s.IsConnected());
            }
        }

        private bool HostNamesAreEqual(string hostName, string otherHostName)
        {
            // Host names are compared ignoring case; a null on either side only equals another
            // null.
            return string.Equals(hostName, otherHostName, StringComparison.InvariantCultureIgnoreCase);
        }

        private IEnumerable<string> GetValidIPv4AddressesForRemoteSystem(IRemoteSystem remoteSystem)
        {
            return remoteSystem.IPAddresses.Where(addr => IsValidIPv4Address(addr)).Select(ip => ip.ToString());
        }

        private bool IsValidIPv4Address(System.Net.IPAddress address)
        {
            return address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork
                   && !address.Equals(System.Net.IPAddress.Any)
                   && !address.Equals(System.Net.IPAddress.None);
        }

        private bool QueryRestartInProgress(IProcess diagramProcess)
        {
            HardwareMatchType hardwareMatchType;
            var discoveryProcess = _discoveryMatchmaker.GetMatchingDiscoveryContent(diagramProcess, out hardwareMatchType);
            return discoveryProcess != null && _operations.RestartSystem.IsInProgress(discoveryProcess);
        }

        private string GetSystemHostName()
        {
            using (_acquireReadLock())
            {
                // The nearest process flagged as system controller with a non-empty hardware alias
                // supplies the host name; null if none.
                return _targetProcess.SelfAndAncestorProcesses.
                    Select(GetSystemHostNameOrDefault).FirstOrDefault(hostName => !string.IsNullOrEmpty(hostName));
            }
        }

        private string GetSystemHostNameOrDefault(IProcess process)
        {
            string hostName = null;
            if (process.CheckValueIsTrue(DiscoverySymbols.IsSystemController))
            {
                process.TryGetValue(DiscoverySymbols.HardwareAlias, out hostName);
            }
            return hostName;
        }

        private IRemoteSystem FindConnectedSystemByPersistentSystemId()
        {
            string persistentSystemId;

            {
                using (_acquireReadLock())
                {
                    // The first non-null persistent id along the discovery content's ancestors is
                    // used, and only while the lock is held.
                    var discoveryProcess = HardwareMatchmaker.GetMatchingDiscoveryContent(_targetProcess);
                    persistentSystemId = discoveryProcess?.SelfAndAncestorContent
                        .Select(DiscoveryUtilities.GetPersistentSystemIdForContent)
                        .Where(x => x != null).FirstOrDefault();
                }
            }
            // The system must both carry that id and be connected; a disconnected match yields
            // null.
            return persistentSystemId == null ? null : _remoteSystemsManager.RemoteSystems
                .FirstOrDefault(x => x.PersistentSystemId == persistentSystemId && x.IsConnected());
        }

        private IEnumerable<IRemoteSystem> FindAllSystemsWithMatchingHostNames()
        {
            var hostName = GetSystemHostName();
            // Without a host name no system matches, so IsUniquelyIdentifiable is then true.
            return hostName != null
                ? _remoteSystemsManager.RemoteSystems.Where(s => HostNamesAreEqual(s.Hostname, hostName))
                : Enumerable.Empty<IRemoteSystem>();
        }

        #endregion
    }

    /// <summary>
    /// Defines an envoy service used to interact with remote native targets.
    /// </summary>
    public class RemoteNativeTargetInformationService : ProcessBackedEnvoyService, IRemoteNativeTargetInformationService
    {
        /// <summary>
        /// A read-only interface for querying information from the Remote Native Target system diagram.
        /// </summary>
        public IRemoteNativeTargetInformation TargetInformation
            => GetCachedTargetInformation();

        /// <summary>
        /// A read-only interface for querying the status of the remote native target.
        /// </summary>
        public IRemoteNativeTargetStatus TargetStatus
            => GetCachedTargetInformation();

        /// <summary>
        /// Cached until InvalidateCachedTargetInformation; a null result is not cached, so creation
        /// is retried while Content is null.
        /// </summary>
        private RemoteNativeTargetInformation _cachedTargetInfo;
        /// <summary>
        /// Invalidates the cached target information
        /// </summary>
        protected void InvalidateCachedTargetInformation()
        {
            _cachedTargetInfo = null;
        }

        private RemoteNativeTargetInformation GetCachedTargetInformation()
        {
            return _cachedTargetInfo ?? (_cachedTargetInfo = CreateTargetInformation());
        }

        private RemoteNativeTargetInformation CreateTargetInformation()
        {
            if (Content == null) return null;
            var process = (IProcess)Content;
            var operations = AssociatedEnvoy.Host.GetSharedExportedValueOrDefault<ISystemDeploymentOperations>();
            var matchmaker = HardwareMatchmaker.GetMatchmaker(process);
            var remoteSystemsManager = AssociatedEnvoy.Host.GetSharedExportedValueOrDefault<IRemoteSystemsManager>();
            // The lock delegate is evaluated on each call, so it reaches the envoy's current read
            // lock rather than a captured one.
            return CreateTargetInformation(process, operations, matchmaker, remoteSystemsManager, () => AssociatedEnvoy.AcquireModelReadLock());
        }

        /// <summary>
        /// Creates a remote native target information
        /// </summary>
        protected virtual RemoteNativeTargetInformation CreateTargetInformation(IProcess targetProcess, ISystemDeploymentOperations operations, IHardwareMatchmaker discoveryMatchmaker, IRemoteSystemsManager remoteSystemsManager, Func<IDisposable> acquireReadLock)
        {
            return RemoteNativeTargetInformation.Create(targetProcess, operations, discoveryMatchmaker, remoteSystemsManager, acquireReadLock);
        }
    }
}
