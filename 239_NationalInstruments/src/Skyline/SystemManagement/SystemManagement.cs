using Foundation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Skyline.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemsManagement;
using NationalInstruments.SystemsManagement.Ip;
using NationalInstruments.SystemsManagement.Sms;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.SystemManagement
{
    /// <summary>
    /// MEF provider for the IMinionManager interface.
    /// </summary>
    [Export(typeof(IMinionManagerProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Preserve(AllMembers = true)]
    class MinionManagerProvider : Disposable, IMinionManagerProvider
    {
        private readonly SystemsManagerProvider _systemsManagerProvider;
        private readonly object _lock = new object();
        private Task<IMinionManager> _initializeTask;

        /// <summary>
        /// With CreationPolicy.Shared, MEF hands out one instance per container, so the cached task
        /// and its MinionManager are shared by every importer.
        /// </summary>
        [ImportingConstructor]
        public MinionManagerProvider(SystemsManagerProvider systemsManagerProvider)
        {
            _systemsManagerProvider = systemsManagerProvider;
        }

        /// <summary>
        /// Lazily starts, and then always returns, the single task that connects to the local
        /// server.
        /// </summary>
        public Task<IMinionManager> InitializeLocalServerInstanceAsync()
        {
            // The disposed check runs before the cached task is handed out, so calls made after
            // disposal throw even if initialization has already finished.
            ThrowIfDisposed();
            lock (_lock)
            {
                // The lock lets concurrent first callers create only one initialization task, and
                // every later caller gets that same task. If it faults, later callers get the
                // faulted task too, because it is never cleared or recreated.
                if (_initializeTask == null)
                {
                    _initializeTask = CreateMinionManagerAsync();
                }
                return _initializeTask;
            }
        }

        private async Task<IMinionManager> CreateMinionManagerAsync()
        {
            // The MinionManager is built only after the local systems manager has finished
            // initializing. Any failure there surfaces through the cached task.
            var systemsManager = await _systemsManagerProvider.InitializeLocalServerInstanceAsync();
            return new MinionManager(systemsManager);
        }
    }

    internal interface IMinionManager
    {
        /// <summary>
        /// Gets the ISystemsManager object that represents the local server.
        /// </summary>
        ISystemsManager SystemsManager { get; }

        /// <summary>
        /// When awaited, gets the list of Minions
        /// </summary>
        Task<IEnumerable<Minion>> GetMinionsAsync();

        /// <summary>
        /// When awaited, gets the Minion with the provided minionId.
        /// </summary>
        /// <param name="minionId"> The minion Id which Minion needs to be fetched.</param>
        /// <returns>An awaited task with minion</returns>
        Task<Minion> GetMinionAsync(string minionId);

        /// <summary>
        /// Gets the list of discovered systems.
        /// </summary>
        Task<IEnumerable<DiscoveredSystem>> GetDiscoveredSystemsAsync();

        Task<DiscoveredSystem> GetSystemInformationAsync(SystemCredentials systemCredentials);

        Task<string> RegisterMinionAsync(SystemCredentials systemCredentials);

        Task UnregisterMinionAsync(string minionId, bool force);

        event EventHandler<MinionUpdatedEventArgs> MinionUpdated;

        event EventHandler<DiscoveredSystemsChangedEventArgs> DiscoveredSystemsChanged;

        event EventHandler<UnregistrationEventArgs> UnregistrationCompleted;
    }

    internal interface IMinionManagerProvider
    {
        Task<IMinionManager> InitializeLocalServerInstanceAsync();
    }

    internal interface ISmsExecutionModule : IExecutionModule
    {
        Task<DeploymentResult> SaveSystemApiResourcesAsync(string minionId, IEnumerable<PropertyBagWithResourceUri> resources, JobOptions options);

        Task<DeleteResourceFunctionResult> DeleteResourceAsync(string minionId, string resourceToDelete, DeleteMode mode, JobOptions options);

        Task<SelfTestResourceFunctionResult> SelfTestResourceAsync(string minionId, string resourceToSelfTest, SelfTestMode mode, JobOptions options);

        Task<SelfCalibrateResourceFunctionResult> SelfCalibrateResourceAsync(string minionId, string resourceToSelfCalibrate, JobOptions options);

        Task<ResetResourceFunctionResult> ResetResourceAsync(string minionId, string resourceToReset, ResetMode mode, JobOptions options);

        Task<PopulateOrRefreshFunctionResult> PopulateOrRefreshAsync(string minionId, ResourceTags resourceTags, JobOptions options);

        Task<FunctionResult> RestartSystemAsync(string minionId, JobOptions options);

        Task<InstalledSoftwareFunctionResult> GetInstalledSoftwareAsync(string minionId, JobOptions options);
    }

    internal interface INetworkConfigurationExecutionModule : IExecutionModule
    {
        Task<GetInterfacesDetailsFunctionResult> GetInterfacesAsync(string minionId, JobOptions options);

        Task<FunctionResult> EnableInterfaceAsync(string minionId, string resourceId, JobOptions options);

        Task<FunctionResult> DisableInterfaceAsync(string minionId, string resourceId, JobOptions options);

        Task<FunctionResult> SetInterfaceDhcpLinkLocalAsync(string minionId, string resourceId, JobOptions options);

        Task<FunctionResult> SetInterfaceStaticAsync(string minionId, string resourceId, string address, string subnetMask, string gateway, IEnumerable<string> dnsServers, JobOptions options);

        Task<FunctionResult> SetInterfaceLinkLocalOnlyAsync(string minionId, string resourceId, JobOptions options);
    }

    internal interface IExecutionModule
    {
        /// <summary>
        /// Implementations are called before their other operations and are expected to return
        /// quickly once already initialized.
        /// </summary>
        Task InitializeIfNeededAsync();
    }

    internal class SystemManagementJobOptions
    {
        /// <summary>
        /// These option objects are shared by every caller, so they must not be changed after
        /// creation.
        /// </summary>
        internal static readonly JobOptions StandardTimeoutOption = new JobOptions
        {
            Timeout = JobTimeoutSec
        };

        internal static readonly JobOptions RestartTimeoutOption = new JobOptions
        {
            Timeout = RestartJobTimeoutSec
        };

        /// <summary>
        /// These are compile-time constants, so the static JobOptions fields above can read them
        /// even though they are declared later. If they became static readonly fields, the
        /// initializers above would run first in textual order and see 0.
        /// </summary>
        private const int JobTimeoutSec = 60;
        /// <summary>
        /// Timeouts are in seconds. A restart job gets 180 s, three times the 60 s allowed for
        /// other jobs.
        /// </summary>
        private const int RestartJobTimeoutSec = 180;
    }

    internal interface IRemoteSystemSoftware
    {
        /// <summary>
        /// Gets the software packages installed on the remote system.
        /// </summary>
        /// <remarks>
        /// Each installed package will have an entry in this dictionary, where the key is the full name
        /// of the package, including the version number.  Each value will be the path on the remote
        /// system where the package is installed.
        /// </remarks>
        IReadOnlyDictionary<string, string> InstalledPackages
        {
            get;
        }
    }

    internal class TargetHasIncompatibleSoftwareImageChecker : ErrorDetector
    {
        /// <summary>
        /// The warning is attached to the process only when the incompatible-software value is
        /// true. Otherwise nothing is reported.
        /// </summary>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            // If any of the target's packages have an incompatible version, issue a warning.
            if (process.CheckValueIsTrue(RemoteTargetSymbols.PelsaLorIsIncompatible))
            {
                reporter.SetWarningOnResource(
                    process,
                    RemoteSystemErrorProvider.TargetHasIncompatibleSoftwareImageWarning);
            }
        }
    }

    internal static class MinionManagerConstants
    {
        public const string SystemBagResourceUri = "system";

        public const string RootUsername = "root";

        public const string MasterGrainsDataKey = "master";

        public const string HostnameGrainsDataKey = "localhost";

        public const string SystemCommentGrainsDataKey = "computer_desc";

        public const string Ipv4AddressesGrainsDataKey = "ipv4";

        public const string OsFamilyGrainsDataKey = "os_family";

        public const string OsFamilyWindows = "Windows";

        public const string OsFamilyLinuxRt = "NILinuxRT";

        public const string CpuArchitectureGrainsDataKey = "cpuarch";

        public const string CpuArchitecture64bit32bit = "x86_64";

        public const string CpuArchitecture64bit = "x64";

        public const string CpuArchitectureArmv7 = "armv7l";
    }

    /// <summary>
    /// Suppresses state changes for systems in this controller.
    /// </summary>
    internal interface ISuppressRemoteSystemStateChange
    {
        /// <summary>
        /// Suppresses the state changed event for the system with the provided persistent system identifier.
        /// </summary>
        /// <param name="persistentSystemId">Persistent system identifier.</param>
        /// <returns>Usign object.</returns>
        IDisposable SuppressStateChangesForSystem(string persistentSystemId);
    }
}
