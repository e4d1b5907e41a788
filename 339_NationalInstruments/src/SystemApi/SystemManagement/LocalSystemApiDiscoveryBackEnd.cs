/*
 * Discovers resources on the local system through a hardware manager that is created lazily, and
 * tracks which software packages are installed locally. GetHardwareManagerAsync builds the manager
 * once and subscribes to its ResourcesUpdated event; DisposeManagedResources removes that
 * subscription. Each resource search, and each InstalledPackagesChanged event from the package
 * manager, can start a background package query. That query writes its status and package map
 * under Lock, and GetInstalledSoftwareQueryResult reads them under the same lock. Restarting a
 * resource is not supported here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.Hardware;
using NationalInstruments.SystemManagement;
using static NationalInstruments.Core.AsyncHelpers;

namespace NationalInstruments.SystemApi.SystemManagement
{
    [Export(typeof(IDiscoveryBackEnd))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Preserve(AllMembers = true)]
    internal class LocalSystemApiDiscoveryBackEnd : HardwareManagerDiscoveryBackEndBase
    {
        /// <summary>
        /// Optional import; when it is null, installed-package change notifications are never
        /// received.
        /// </summary>
        private readonly PackageManagerWrapper _packageManager;

        private IHardwareManagerFactory _hardwareManagerFactory;
        private IHardwareManager _hardwareManager;

        private InstalledSoftwareQueryStatus _installedSoftwareQueryStatus;
        private Dictionary<string, Package> _installedPackages = EmptyPackages;
        /// <summary>
        /// A new package query is started only after this task has completed.
        /// </summary>
        private Task<bool> _installedPackagesTask = TrueCompletedTask;

        /// <summary>
        /// Cached only once a non-empty expert list has been queried; until then each FailedExperts
        /// read queries again.
        /// </summary>
        private IReadOnlyCollection<ExpertDetails> _failedExpertDetails;

        [ImportingConstructor]
        public LocalSystemApiDiscoveryBackEnd(
            ICompositionHost host,
            IHardwareManagerFactory hardwareManagerFactory,
            [Import(AllowDefault = true)] PackageManagerWrapper packageManager) : base(host)
        {
            _hardwareManagerFactory = hardwareManagerFactory;
            _packageManager = packageManager;
            if (_packageManager is not null)
            {
                _packageManager.InstalledPackagesChanged += InstalledPackagesChanged;
            }
        }

        public override string PersistentSystemId => "localhost";

        protected override IHardwareManager CachedHardwareManager => _hardwareManager;

        protected override async Task<IHardwareManager> GetHardwareManagerAsync()
        {
            // The lock cannot be held across the await, so the cache is checked before and again
            // after the factory call.
            lock (Lock)
            {
                ThrowIfDisposed();
                if (_hardwareManager != null)
                {
                    return _hardwareManager;
                }
            }

            var hardwareManager = await _hardwareManagerFactory.GetLocalHardwareManagerAsync().ConfigureAwait(false);
            
            lock (Lock)
            {
                ThrowIfDisposed();
                // Another caller may have stored a manager while this one was awaiting. The fresh
                // instance is then dropped, so ResourcesUpdated is subscribed only once.
                if (_hardwareManager != null)
                {
                    return _hardwareManager;
                }

                _hardwareManager = hardwareManager;
                _hardwareManager.ResourcesUpdated += HardwareManager_ResourcesUpdated;
                return _hardwareManager;
            }
        }

        public override IReadOnlyCollection<ExpertDetails> FailedExperts
        {
            get
            {
                lock (Lock)
                {
                    // Before the hardware manager exists, this returns an empty array and caches
                    // nothing.
                    if (_hardwareManager != null && _failedExpertDetails == null)
                    {
                        var expertDetails = _hardwareManager.QueryExpertDetails();
                        if (expertDetails.Count > 0)
                        {
                            // Keeps only the experts whose initialization failed. For example,
                            // three experts with one failure cache a list of one.
                            _failedExpertDetails = expertDetails.Where(d => !d.InitializeSucceeded).ToList();
                        }
                    }

                    return _failedExpertDetails ?? Array.Empty<ExpertDetails>();
                }
            }
        }

        protected override void DisposeManagedResources()
        {
            // The factory is cleared first so that nothing created after disposal is kept.
            _hardwareManagerFactory = null;
            lock (Lock)
            {
                if (_hardwareManager != null)
                {
                    // Unsubscribing stops a disposed back end from processing further hardware
                    // updates.
                    _hardwareManager.ResourcesUpdated -= HardwareManager_ResourcesUpdated;
                    _hardwareManager = null;
                }
            }

            if (_packageManager is not null)
            {
                _packageManager.InstalledPackagesChanged -= InstalledPackagesChanged;
            }
            base.DisposeManagedResources();
        }

        protected override Task<IEnumerable<SystemApiResource>> SearchForResourcesAsync()
        {
            // The package query is started but not awaited, so the search does not wait for
            // package results.
            BeginInstalledSoftwareQueryIfNeeded();

            return base.SearchForResourcesAsync();
        }

        protected override async Task<ResourceChangeDeploymentResult> SaveItemAsync(SystemApiResource resourceToSave, PropertyBag bagToSave)
        {
            var deploymentResult = await base.SaveItemAsync(resourceToSave, bagToSave).ConfigureAwait(false);

            // Restart results are expected only for LAN-connected resources; for a local resource
            // on any other bus, a restart cannot be honored.
            Log.Assert(0xFA05FFAE, !deploymentResult.RequiresRestart || resourceToSave.Bag.GetConnectsToBusType() == AttrBusType.Lan,
                "A local call to System API PersistPropertyChanges requires a restart, which is not yet supported.");

            return deploymentResult;
        }

        /// <inheritdoc />
        public override Task<DeploymentResult> ExecuteRestartAsync(IDiscoveryResource resource)
        {
            throw new NotSupportedException();
        }

        protected override Guid GetItemIdForResource(IDiscoveryResource resource)
        {
            lock (Lock)
            {
                // An invalid read-only local session would give meaningless ids, so the call fails
                // before the base lookup runs.
                if (_hardwareManager is IReadOnlyLocalHardwareManager readOnlyLocalHardwareManager && !readOnlyLocalHardwareManager.IsValid)
                {
                    throw new InvalidStateException("Could not perform the back-end operation. The System API hardware management session is invalid.");
                }
            }

            return base.GetItemIdForResource(resource);
        }

        private void InstalledPackagesChanged(object sender, EventArgs e)
        {
            BeginInstalledSoftwareQueryIfNeeded();
        }

        private void BeginInstalledSoftwareQueryIfNeeded()
        {
            // This check is made outside Lock, and the task is replaced only once the previous
            // query has finished.
            if (!IsDisposed && _installedPackagesTask.IsCompleted)
            {
                _ = _installedPackagesTask.GetImmediateResult(); // Avoid unobserved task exception
                _installedPackagesTask = UpdateInstalledSoftwarePackagesAsync();
            }
        }

        private async Task<bool> UpdateInstalledSoftwarePackagesAsync()
        {
            var localSoftwarePackageAccessor = Host.GetSharedExportedValueOrDefault<ILocalSoftwarePackageAccessor>();
            if (localSoftwarePackageAccessor is null)
            {
                // Without an accessor, the previous status and packages stay as they were.
                return false;
            }

            try
            {
                // The package map is not passed here, so readers see InProgress together with the
                // last known packages.
                SetInstalledSoftwareStatus(InstalledSoftwareQueryStatus.InProgress);
                var (queryStatus, installedPackages) = await localSoftwarePackageAccessor.GetInstalledSoftwarePackagesAsync().ConfigureAwait(false);
                // ToDictionary throws on a duplicate PackageName; if that exception is caught
                // below, the status becomes Failed with EmptyPackages.
                SetInstalledSoftwareStatus(queryStatus, installedPackages.ToDictionary(p => p.PackageName));
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                Log.ReportErrorInternal(0u, ex);
                SetInstalledSoftwareStatus(InstalledSoftwareQueryStatus.Failed, EmptyPackages);
                return false;
            }

            // Reprocesses the system resource so that it reflects the newly loaded packages.
            if (SystemResource is SystemApiResource systemApiResource && !IsDisposed)
            {
                await UpdateModifiedResourceAsync(systemApiResource).ConfigureAwait(false);
            }

            // The task result is true only when at least one installed package is known.
            return _installedPackages.Any();
        }

        private void SetInstalledSoftwareStatus(InstalledSoftwareQueryStatus status, Dictionary<string, Package> installedPackages = null)
        {
            lock (Lock)
            {
                _installedSoftwareQueryStatus = status;
                // A null map keeps the current packages and changes only the status.
                if (installedPackages != null)
                {
                    _installedPackages = installedPackages;
                }
            }
        }

        private void HardwareManager_ResourcesUpdated(object sender, HardwareManagerUpdateEventArgs args)
        {
            // Fire-and-forget, so the event raiser is not blocked while the update is processed.
            ProcessUpdateNotificationAsync(args).IgnoreAwait();
        }

        public override InstalledSoftwareQueryStatus GetInstalledSoftwareQueryResult(out IReadOnlyDictionary<string, Package> installedSoftwarePackages)
        {
            lock (Lock)
            {
                // Reading both values under one lock keeps the status and the packages consistent
                // with each other.
                installedSoftwarePackages = _installedPackages;
                return _installedSoftwareQueryStatus;
            }
        }
    }
}
