/*
 * Coordinates discovery back ends, grouped by persistent system ID, and keeps the discovery
 * catalog and a content-to-resource association map in step with what they report. Back-end update
 * events arrive on background threads and are queued per back end. ProcessUpdates drains those
 * queues on the UI thread through ResourceUpdateProcessor, once discovery is idle or whenever a
 * refresh finishes. Each system has one discovery task at a time, and concurrent refreshes join
 * it. Deploy and export apply change descriptors to back ends while holding _updateLock, then
 * await the back ends outside it. All shared collections are read and written only under
 * _updateLock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemManagement
{
    internal class DiscoveryManagerBase : Disposable, IDiscoveryManager, IDiscoveryBackEndManager, IDeploymentManager,
        IDisconnectedResourceRefresh, IBackEndUpdateNotifier, IReadOnlyResourceAssociationMap
    {
        /// <summary>
        /// DeployResourceChangesAsync returns this as the message, with status code -1, when no
        /// back end is registered for the system.
        /// </summary>
        internal static readonly string NoBackEndExceptionMessage = "No back end was found for the specified ID";
        internal static string NoMetadataExceptionMessage = "Could not find metadata with the specified XName";

        /// <summary>
        /// Seconds that DoDiscoveryAsync waits for back-end refreshes before logging a timeout and
        /// moving on.
        /// </summary>
        private const int DefaultDiscoveryBackEndRefreshTimeoutSeconds = 30;

        /// <summary>
        /// The same instance is handed to ResourceUpdateProcessor and to each
        /// DiscoveryCatalogUpdater, so their association changes are what the lookup methods here
        /// read under the lock.
        /// </summary>
        private readonly ResourceAssociationMap _associations = new ResourceAssociationMap();
        private readonly ICatalog _catalog;

        private readonly ICompositionHost _host;
        private readonly IDiscoveryCatalog _discoveryCatalog;

        // Keys are persistent system IDs.
        private readonly Dictionary<string, Task> _discoveryTasks = new Dictionary<string, Task>();
        /// <summary>
        /// Keys are added together with _discoveryTasks in RegisterBackEnds (value false) and
        /// removed together in CleanupDiscoveryTasks. ProcessUpdates sets the value to true after a
        /// full drain. RefreshSystemCoreAsync refuses any system missing from either dictionary.
        /// </summary>
        private readonly Dictionary<string, bool> _firstDiscoveryComplete = new Dictionary<string, bool>();
        /// <summary>
        /// Copied to a list in the constructor, so the caller's sequence is enumerated only once.
        /// </summary>
        private readonly IReadOnlyList<IDiscoveryBackEndFactory> _backEndFactories;
        private readonly HashSet<IDiscoveryBackEnd> _backEnds = new HashSet<IDiscoveryBackEnd>();
        /// <summary>
        /// One update queue per registered back end. A back end having a key here is what lets
        /// HandleResourcesUpdatedAsync accept its events, so removing the key silences the back
        /// end.
        /// </summary>
        private readonly Dictionary<IDiscoveryBackEnd, List<DiscoveryResourcesUpdatedEventArgs>> _pendingUpdates
            = new Dictionary<IDiscoveryBackEnd, List<DiscoveryResourcesUpdatedEventArgs>>();
        /// <summary>
        /// Applies added, changed and removed resources to the catalogs and associations, and
        /// decides whether a resource refresh can be served from its own state.
        /// </summary>
        private readonly ResourceUpdateProcessor _resourceUpdateProcessor;
        private readonly object _updateLock = new object();
        /// <summary>
        /// Resolved by the first RegisterBackEnds call, or right away when there are no factories.
        /// Every DoDiscoveryAsync awaits it, so discovery never starts before some registration has
        /// happened.
        /// </summary>
        private readonly NITaskCompletionSource<bool> _firstRegistrationCompletionSource =
            new NITaskCompletionSource<bool>(nameof(DiscoveryManagerBase));
        /// <summary>
        /// Read and set only under _updateLock, so each factory is initialized at most once even
        /// with concurrent first callers.
        /// </summary>
        private bool _initializedBackEndFactories;
        /// <summary>
        /// True only while ProcessUpdates holds the lock and drains queues. An update seen during
        /// that time is only queued, and the drain loop picks it up on its next pass.
        /// </summary>
        private bool _isProcessingUpdates;

        /// <summary>
        /// Settable per instance. It is read each time a discovery waits on its back ends, so a
        /// change affects the next discovery.
        /// </summary>
        public TimeSpan DiscoveryBackEndRefreshTimeout { get; set; } =
            TimeSpan.FromSeconds(DefaultDiscoveryBackEndRefreshTimeoutSeconds);

        /// <summary>
        /// Builds the update processor over the shared association map. No back end exists until
        /// RegisterBackEnds is called.
        /// </summary>
        public DiscoveryManagerBase(
            ICompositionHost host,
            IDiscoveryCatalog discoveryCatalog,
            ICatalog catalog,
            IEnumerable<IDiscoveryBackEndFactory> backEndFactories)
        {
            _host = host;
            _discoveryCatalog = discoveryCatalog;
            _catalog = catalog;
            _resourceUpdateProcessor = new ResourceUpdateProcessor(discoveryCatalog, catalog, _associations);
            _backEndFactories = backEndFactories.ToList();
        }

        /// <summary>
        /// Runs discovery for the system only if its first discovery has not completed yet, then
        /// returns the system's hardware from the discovery catalog. The result is a deferred
        /// query, evaluated when the caller enumerates it.
        /// </summary>
        public async Task<IEnumerable<ISystemModelContent>> EnsureFirstDiscoveryAsync(string systemUniqueName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(systemUniqueName, nameof(systemUniqueName));
            if (!_host.CheckAccess())
            {
                throw new InvalidOperationException(nameof(EnsureFirstDiscoveryAsync) + " must be called on the main thread.");
            }

            // Must run before the refresh, because DoDiscoveryAsync blocks on
            // _firstRegistrationCompletionSource, and that is resolved either here or by a
            // registration.
            InitializeBackEndFactoriesIfNeeded();
            // False when the manager is disposed, the system has no back ends or no tracking
            // entries, or its first discovery has already completed. In those cases no drain
            // follows.
            var refreshed = await RefreshSystemCoreAsync(systemUniqueName, true);
            if (refreshed)
            {
                // Drains updates again, because events that arrived while discovery ran may have
                // been queued after DoDiscoveryAsync's own drain.
                ProcessUpdates(systemUniqueName);
            }
            return _discoveryCatalog.Hardware.Where(h => DiscoveryUtilities.IsContentInSystem(h, systemUniqueName));
        }

        private void InitializeBackEndFactoriesIfNeeded()
        {
            lock (_updateLock)
            {
                if (_initializedBackEndFactories)
                {
                    return;
                }
                if (_backEndFactories.Any())
                {
                    foreach (IDiscoveryBackEndFactory backEndFactory in _backEndFactories)
                    {
                        backEndFactory.Initialize(this);
                    }
                }
                else
                {
                    // When there are no back-end factories, we can resolve the
                    // first-registration to indicate that registration is complete.
                    _firstRegistrationCompletionSource.TrySetResult(true);
                }
                _initializedBackEndFactories = true;
            }
        }

        /// <summary>
        /// Unlike EnsureFirstDiscoveryAsync, this passes firstDiscoveryOnly as false, so it starts
        /// a new discovery whenever none is running. It also does not initialize the back-end
        /// factories.
        /// </summary>
        public async Task<IEnumerable<ISystemModelContent>> RefreshSystemAsync(string systemUniqueName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(systemUniqueName, nameof(systemUniqueName));
            if (!_host.CheckAccess())
            {
                throw new InvalidOperationException(nameof(RefreshSystemAsync) + " must be called on the main thread.");
            }

            var refreshed = await RefreshSystemCoreAsync(systemUniqueName, false);
            if (refreshed)
            {
                ProcessUpdates(systemUniqueName);
            }
            return _discoveryCatalog.Hardware.Where(h => DiscoveryUtilities.IsContentInSystem(h, systemUniqueName));
        }

        public async Task RefreshContentAsync(ISystemModelContent content)
        {
            Verifier.VerifyArgumentIsNotNull(content, nameof(content));
            if (!_host.CheckAccess())
            {
                throw new InvalidOperationException(nameof(RefreshContentAsync) + " must be called on the main thread.");
            }

            // An empty or null ID means the content cannot be mapped to any system, so there is
            // nothing whose updates could be drained.
            var persistentSystemId = DiscoveryUtilities.GetPersistentSystemIdForContent(content);
            if (string.IsNullOrEmpty(persistentSystemId))
            {
                throw new ArgumentException("The content being refreshed must have a valid discovery address.");
            }

            await RefreshContentCoreAsync(content);
            // Drains only the content's own system. A nested subsystem refresh inside
            // RefreshContentCoreAsync drains the subsystem.
            ProcessUpdates(persistentSystemId);
        }

        /// <summary>
        /// Chooses the refresh task and checks whether the content is itself a registered
        /// subsystem, both while holding the lock. The awaiting happens after the lock is released,
        /// so back-end callbacks that need the lock are not blocked.
        /// </summary>
        private async Task RefreshContentCoreAsync(ISystemModelContent content)
        {
            var persistentSubsystemId = DiscoveryUtilities.GeneratePersistentSubsystemId(content);
            Task refreshContentTask;
            bool shouldRefreshSubsystem;
            lock (_updateLock)
            {
                if (!_associations.TryGetAssociatedResource(
                    content, out var backEnd, out var resource))
                {
                    throw new ArgumentException(
                        "The content must be associated with a resource.", nameof(content));
                }
                // When the update processor can refresh the resource status itself, its task is
                // used. Otherwise the back end is asked to refresh the single resource.
                refreshContentTask = _resourceUpdateProcessor.TryRefreshResourceStatus(
                    backEnd, resource, out var backEndRefreshTask) ? backEndRefreshTask : backEnd.RefreshResourceAsync(resource);

                // The content counts as a subsystem when any registered back end reports the
                // content's generated subsystem ID as its own system ID.
                shouldRefreshSubsystem = _backEnds.Any(b => b.PersistentSystemId == persistentSubsystemId);
            }
            await refreshContentTask;
            if (shouldRefreshSubsystem)
            {
                // Re-runs discovery for the whole subsystem and drains its updates, because
                // refreshing one resource does not refresh the back ends behind it.
                await RefreshSystemAsync(persistentSubsystemId);
            }
        }

        /// <summary>
        /// Refreshes only resources that are unassociated for the reason Disconnected. Results
        /// reach the catalog through the normal update events, not through a drain here. With no
        /// such resources, WhenAll over the empty list completes at once.
        /// </summary>
        public Task RefreshDisconnectedResourcesAsync()
        {
            var refreshTasks = new List<Task>();
            lock (_updateLock)
            {
                foreach (var tuple in _associations.UnassociatedResources.Where(
                    x => x.Item3 == UnassociatedResourceReason.Disconnected))
                {
                    (IDiscoveryBackEnd backEnd, IDiscoveryResource resource, UnassociatedResourceReason _) = tuple;
                    // Same choice as in RefreshContentCoreAsync: use the processor's status
                    // refresh when it accepts the resource, otherwise use the back end's own
                    // refresh.
                    Task refreshContentTask = _resourceUpdateProcessor.TryRefreshResourceStatus(
                        backEnd, resource, out var backEndRefreshTask) ?
                        backEndRefreshTask : backEnd.RefreshResourceAsync(resource);
                    refreshTasks.Add(refreshContentTask);
                }
            }
            return Task.WhenAll(refreshTasks);
        }

        /// <summary>
        /// Filters unassociated resources by their back end's system ID and drops those the back
        /// end cannot resolve to AvailableHardwareInfo. ToList runs inside the lock, so the whole
        /// projection happens under it.
        /// </summary>
        public IEnumerable<AvailableHardwareInfo> GetUnassociatedResourceInfo(string systemUniqueName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(systemUniqueName, nameof(systemUniqueName));

            lock (_updateLock)
            {
                return _associations.UnassociatedResources
                    .Where(x => x.Item1.PersistentSystemId == systemUniqueName)
                    .Select(x => GetHardwareInfoForUnassociatedResource(x.Item2, x.Item1, x.Item3))
                    .Where(x => x != null)
                    .ToList();
            }
        }

        private AvailableHardwareInfo GetHardwareInfoForUnassociatedResource(
            IDiscoveryResource resource, IDiscoveryBackEnd backEnd, UnassociatedResourceReason reason)
        {
            // A null result means this back end does not describe the resource as hardware, so the
            // caller filters it out.
            var hardware = backEnd.ResolveResourceToData<AvailableHardwareInfo>(resource);
            if (hardware == null)
            {
                return null;
            }

            var registrationState = MapUnassociatedReasonToRegistrationState(reason);
            return new AvailableHardwareInfo(
                hardware, resource, registrationState, null);
        }

        /// <summary>
        /// Maps each reason to the state shown for unassociated hardware; for example, Disconnected
        /// becomes NotRegistered. Any reason outside the three listed throws, which would abort
        /// GetUnassociatedResourceInfo.
        /// </summary>
        private RegistrationState MapUnassociatedReasonToRegistrationState(
            UnassociatedResourceReason reason)
        {
            switch (reason)
            {
                case UnassociatedResourceReason.ConnectedNoContent:
                    return RegistrationState.RegisteredToCurrentSystem;
                case UnassociatedResourceReason.Disconnected:
                    return RegistrationState.NotRegistered;
                case UnassociatedResourceReason.NotSupported:
                    return RegistrationState.RegistrationNotSupported;
                default:
                    throw new ArgumentOutOfRangeException(nameof(reason));
            }
        }

        /// <summary>
        /// The Try result is ignored: when the content has no association the back end comes back
        /// null, and the method returns null instead of throwing.
        /// </summary>
        public T ResolveContentToResourceData<T>(ISystemModelContent content) where T : class
        {
            Verifier.VerifyArgumentIsNotNull(content, nameof(content));
            lock (_updateLock)
            {
                _associations.TryGetAssociatedResource(content,
                    out var backEnd, out var resource);
                return (backEnd == null) ? null : backEnd.ResolveResourceToData<T>(resource);
            }
        }

        /// <summary>
        /// Applies the descriptor to every back end of the system while holding the lock, then
        /// deploys them one after another outside it and aggregates the results. On success it
        /// waits for the catalog to reflect the change and reprocesses associations. A disposed
        /// system yields a failed result rather than an exception.
        /// </summary>
        public async Task<ResourceChangeDeploymentResult> DeployResourceChangesAsync(
            string persistentSystemId,
            ResourceChangeDescriptor changeDescriptor,
            ResourceDependencyMode dependencyMode)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(persistentSystemId, nameof(persistentSystemId));

            // We don't update export mode in the UI, but we may get one from the caller
            if (changeDescriptor.Mode == ResourceChangeMode.Export)
            {
                throw new ArgumentException(
                    "The change descriptor mode should not be "
                    + nameof(ResourceChangeMode.Export)
                    + ". Use the "
                    + nameof(ExportHardwareConfigurationAsync)
                    + " method instead.",
                    nameof(changeDescriptor));
            }

            try
            {
                IReadOnlyList<IDiscoveryBackEnd> backEnds;
                lock (_updateLock)
                {
                    // Snapshotted under the lock, because _backEnds may change once the lock is
                    // released before deployment starts.
                    backEnds = GetDiscoveryBackEnds(persistentSystemId).ToList();
                    if (!backEnds.Any())
                    {
                        // The descriptor is not applied anywhere in this case.
                        return new ResourceChangeDeploymentResult(-1, NoBackEndExceptionMessage, Enumerable.Empty<IProcess>());
                    }
                    _resourceUpdateProcessor.ApplyResourceChangesToBackEnds(backEnds,
                        changeDescriptor, dependencyMode);
                }

                // Created before any deployment starts, so it observes catalog changes caused by
                // the deploy. CreatedProcesses is read from it for the result whether or not the
                // deploy succeeds.
                using (var watcher = new DiscoveryCatalogWatcher(_discoveryCatalog, changeDescriptor))
                {
                    var operationResults = new List<ResourceChangeDeploymentResult>();
                    foreach (var backEnd in backEnds)
                    {
                        // Awaited sequentially, so a second back end starts deploying only after
                        // the first has finished.
                        operationResults.Add(await backEnd.DeployResourceChangesAsync());
                    }
                    // A status code of 0 is the only case treated as success below.
                    var aggregateResult = ResourceChangeDeploymentResult.Aggregate(operationResults);

                    if (aggregateResult.StatusCode == 0)
                    {
                        // On failure the watcher's task is never awaited, and the result is
                        // returned at once.
                        await watcher.Task;

                        if (watcher.ModifiedItems.Any())
                        {
                            // ProcessUpdates and UpdateDiscoveryCatalog expect the main thread, so
                            // execution resumes there before the drain.
                            await _host.ContinueOnUI(nameof(DeployResourceChangesAsync));
                            // The discovery catalog may have been modified in a manner that requires
                            // updating associations, even for resources that did not change
                            // (for example, link transformations).
                            ProcessUpdates(persistentSystemId);
                        }
                    }
                    return new ResourceChangeDeploymentResult(aggregateResult.StatusCode,
                        aggregateResult.Message,
                        watcher.CreatedProcesses,
                        aggregateResult.RequiresRestart);
                }
            }
            catch (ObjectDisposedException e)
            {
                // The exception's HResult becomes the status code, so callers see a non-zero
                // failure together with a not-connected message.
                return new ResourceChangeDeploymentResult(e.HResult,
                    LocalizedStrings.SystemDiagramCommands_SystemNotConnected, Enumerable.Empty<IProcess>());
            }
        }

        /// <summary>
        /// Deferred filter over the live set, so callers enumerate or copy it while holding
        /// _updateLock.
        /// </summary>
        private IEnumerable<IDiscoveryBackEnd> GetDiscoveryBackEnds(string persistentSystemId)
        {
            return _backEnds.Where(b => b.PersistentSystemId == persistentSystemId);
        }

        /// <summary>
        /// Writes the configuration of the selected contents, all from one system, into the writer.
        /// Each back end is prepared outside the lock, the set is rechecked and the export
        /// descriptor applied under the lock, and each back end then writes to the same writer in
        /// turn. An empty selection writes nothing.
        /// </summary>
        public async Task ExportHardwareConfigurationAsync(
            IEnumerable<ISystemModelContent> diagramContents,
            XmlWriter xmlWriter,
            CancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(diagramContents, nameof(diagramContents));
            Verifier.VerifyArgumentIsNotNull(xmlWriter, nameof(xmlWriter));

            // Materialized once, because the sequence is enumerated several times below.
            diagramContents = diagramContents.ToList();
            if (!diagramContents.Any())
            {
                return;
            }

            // Determine the content we are exporting from discovery
            var discoveryContents = diagramContents.Select(DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf).ToList();

            // Determine the system ID being exported
            var persistentSystemId = GetFirstOrLocalSystemId(discoveryContents);

            // All contents should belong to the same system
            if (discoveryContents.Any(c => HasDifferentSystemId(c, persistentSystemId)))
            {
                throw new ArgumentException("Exported diagram contents should all belong to the same system.");
            }

            // Built from the first diagram content, not from its discovery counterpart, and used
            // when the descriptor is applied.
            var matchmaker = HardwareMatchmaker.GetMatchmaker(diagramContents.First());

            try
            {
                HashSet<IDiscoveryBackEnd> discoveryBackEnds;
                lock (_updateLock)
                {
                    // Cancellation is checked before each snapshot, so a cancelled export stops
                    // before touching any back end.
                    cancellationToken.ThrowIfCancellationRequested();
                    discoveryBackEnds = GetDiscoveryBackEnds(persistentSystemId).ToHashSet();
                }

                foreach (var backEnd in discoveryBackEnds)
                {
                    await backEnd.PrepareForExportAsync();
                }

                // Remove any back-ends that were removed while the preparation tasks were in progress.
                lock (_updateLock)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    var newBackEnds = GetDiscoveryBackEnds(persistentSystemId).ToHashSet();
                    // Keeps only back ends that are still registered. A back end registered during
                    // preparation is not added, because it was never prepared.
                    discoveryBackEnds.RemoveWhere(b => !newBackEnds.Contains(b));
                    var exportableContents = discoveryContents
                        .SelectMany(SelectExportableContents);
                    var descriptor = CreateDescriptorHierarchy(exportableContents);
                    // Dependencies are ignored, so only the selected exportable contents are
                    // marked for export.
                    _resourceUpdateProcessor.ApplyResourceChangesToBackEnds(discoveryBackEnds,
                        descriptor, ResourceDependencyMode.IgnoreDependencies, matchmaker);
                }

                foreach (var backEnd in discoveryBackEnds)
                {
                    // Each back end appends its part to the shared writer in set order, and
                    // cancellation is passed through to it.
                    await backEnd.ExportResourceConfigurationAsync(xmlWriter, cancellationToken);
                }
            }
            catch (ObjectDisposedException e)
            {
                // Unlike DeployResourceChangesAsync, export reports a disconnected system by
                // throwing, not by returning a result.
                throw new InvalidStateException(
                    LocalizedStrings.SystemDiagramCommands_SystemNotConnected, e);
            }
        }

        /// <summary>
        /// Takes the first non-null system ID in order and falls back to "localhost" when every
        /// content lacks one.
        /// </summary>
        private string GetFirstOrLocalSystemId(IEnumerable<ISystemModelContent> contents)
        {
            return contents.Select(DiscoveryUtilities.GetPersistentSystemIdForContent)
                .FirstOrDefault(p => p != null) ?? "localhost";
        }

        /// <summary>
        /// A content without a system ID never counts as different, so such contents pass the
        /// same-system check.
        /// </summary>
        private bool HasDifferentSystemId(ISystemModelContent content, string persistentSystemId)
        {
            var otherSystemId = DiscoveryUtilities.GetPersistentSystemIdForContent(content);
            return (otherSystemId != null) && (otherSystemId != persistentSystemId);
        }

        /// <summary>
        /// A content whose SupportsExport value checks as false contributes nothing. Otherwise the
        /// result is the content and its descendant processes of the same catalog item; the content
        /// itself is always included, and the descendants only when they are flagged as exportable.
        /// </summary>
        private IEnumerable<IProcess> SelectExportableContents(ISystemModelContent discoveryContent)
        {
            if (discoveryContent.CheckValue(DiscoverySymbols.SupportsExport, x => !x))
            {
                return Enumerable.Empty<IProcess>();
            }

            // When exporting a modeled hardware selection, we allow export after push,
            // and ignore the flag on the selected resource.
            XName catalogName = discoveryContent.GetCatalogItemName();
            return discoveryContent.SelfAndDescendantContent.OfType<IProcess>()
                .Where(x => x.GetCatalogItemName() == catalogName)
                .Where(x => x == discoveryContent ||
                    x.CheckValueIsTrue(DiscoverySymbols.SupportsExport));
        }

        /// <summary>
        /// Each exportable content gets a node in one descriptor hierarchy, marked with Export
        /// mode, and the built hierarchy is what the back ends receive.
        /// </summary>
        private ResourceChangeDescriptor CreateDescriptorHierarchy(
            IEnumerable<ISystemModelContent> exportableContents)
        {
            var builder = new ResourceChangeDescriptorHierarchyBuilder();
            foreach (var content in exportableContents)
            {
                builder.GetOrAddBuilderWithContent(content)
                    .WithMode(ResourceChangeMode.Export);
            }
            return builder.Build();
        }

        /// <summary>
        /// Looks up the content's back end and resource under the lock, then runs the operation
        /// outside it. A disposed back end becomes InvalidStateException.
        /// </summary>
        public async Task<TResult> ExecuteAsync<TResult>(
            IDeploymentOperation<TResult> operation,
            ISystemModelContent discoveryContent)
        {
            try
            {
                ExecuteHelper(operation, discoveryContent, out var backEnd, out var resource);
                return await operation.ExecuteAsync(backEnd, resource, discoveryContent);
            }
            catch (ObjectDisposedException e)
            {
                throw new InvalidStateException(
                    LocalizedStrings.SystemDiagramCommands_SystemNotConnected, e);
            }
        }

        /// <summary>
        /// For hardware that has no content, the back end is taken from the unassociated-resource
        /// list, and the operation receives null content.
        /// </summary>
        public async Task<TResult> ExecuteAsync<TResult>(
            IDeploymentOperation<TResult> operation,
            AvailableHardwareInfo unassociatedHardware)
        {
            try
            {
                var resource = unassociatedHardware.Resource;
                var backEnd = GetBackEndForUnassociatedResource(resource);
                return await operation.ExecuteAsync(backEnd, resource, null);
            }
            catch (ObjectDisposedException e)
            {
                throw new InvalidStateException(
                    LocalizedStrings.SystemDiagramCommands_SystemNotConnected, e);
            }
        }

        private IDiscoveryBackEnd GetBackEndForUnassociatedResource(IDiscoveryResource resource)
        {
            lock (_updateLock)
            {
                // Matches by reference to the resource. A null back end on the match means the
                // resource is not in the unassociated list.
                var unassociatedResource = _associations.UnassociatedResources.FirstOrDefault(x => x.Item2 == resource);
                if (unassociatedResource.Item1 == null)
                {
                    throw new InvalidStateException("The specified unassociatedHardware is already associated with content. Use the overload of ExecuteAsync that accepts content.");
                }
                return unassociatedResource.Item1;
            }
        }

        /// <summary>
        /// Same flow as the content overload, with an extra caller-supplied input passed to the
        /// operation. Being virtual, derived managers may replace it.
        /// </summary>
        public async virtual Task<TResult> ExecuteAsync<TInput, TResult>(
            IDeploymentOperation<TInput, TResult> operation,
            ISystemModelContent discoveryContent,
            TInput input)
        {
            try
            {
                ExecuteHelper(operation, discoveryContent, out var backEnd, out var resource);
                return await operation.ExecuteAsync(backEnd, resource, discoveryContent, input);
            }
            catch (ObjectDisposedException e)
            {
                throw new InvalidStateException(
                    LocalizedStrings.SystemDiagramCommands_SystemNotConnected, e);
            }
        }

        /// <summary>
        /// Shared argument checks and association lookup for the content-based ExecuteAsync
        /// overloads. The out values are read under the lock and then used outside it.
        /// </summary>
        private void ExecuteHelper(IDeploymentOperation operation, ISystemModelContent discoveryContent,
            out IDiscoveryBackEnd backEnd, out IDiscoveryResource resource)
        {
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            if (discoveryContent == null)
            {
                throw new ArgumentNullException(nameof(discoveryContent));
            }

            lock (_updateLock)
            {
                // Validation: the content must be associated with a resource.
                if (!_associations.TryGetAssociatedResource(discoveryContent,
                    out backEnd, out resource))
                {
                    throw new InvalidStateException("The source " + nameof(discoveryContent) +
                                                    " referenced by the specified difference does not correspond to a resource returned by a discovery back-end.");
                }
            }
        }

        /// <summary>
        /// Returns a copy made under the lock, so callers can enumerate it while registrations
        /// change.
        /// </summary>
        public IReadOnlyCollection<IDiscoveryBackEnd> RegisteredBackEnds
        {
            get
            {
                lock (_updateLock)
                {
                    return _backEnds.ToList();
                }
            }
        }

        /// <summary>
        /// Registers back ends that should all share the first one's system ID; a mismatch is only
        /// asserted, not enforced. Each back end gets a typed service wrapper, a queue, its
        /// existing resources in the catalog and an update subscription. Discovery tracking is
        /// created once per system. Discovery starts in the background if any back end reported no
        /// resources.
        /// </summary>
        public void RegisterBackEnds(IEnumerable<IDiscoveryBackEnd> backEnds)
        {
            Log.Assert(883350220, _host.CheckAccess(),
                "The discovery back ends must be registered on the main thread.");
            // The sequence is enumerated here, by First and by the loop, so a lazy sequence would
            // be evaluated three times.
            if (!backEnds.Any())
            {
                return;
            }

            var systemUniqueName = backEnds.First().PersistentSystemId;
            var systemContentsAvailable = true;

            lock (_updateLock)
            {
                foreach (var backEnd in backEnds)
                {
                    Log.AssertAreEqual(1044218492,
                        systemUniqueName, backEnd.PersistentSystemId,
                        "It is only valid to register multiple back-ends if they refer to the same system.");
                    // The wrapper is closed over the back end's accessor interface type, for
                    // example AggregateDiscoveryServiceWrapper<IFoo> for a back end declaring
                    // IFoo.
                    var wrapperType = typeof(AggregateDiscoveryServiceWrapper<>).MakeGenericType(backEnd.ResourceAccessorInterfaceType);
                    try
                    {
                        // A constructor failure inside Activator arrives wrapped in
                        // TargetInvocationException, and only an inner InvalidCastException is
                        // caught below.
                        var wrapper = (AggregateDiscoveryServiceWrapper)Activator.CreateInstance(wrapperType, _host, backEnd);

                        _backEnds.Add(backEnd);
                        _resourceUpdateProcessor.AddBackEnd(backEnd, wrapper);
                        // The queue exists before the subscription below, so the first event from
                        // this back end is accepted and not dropped.
                        _pendingUpdates[backEnd] = new List<DiscoveryResourcesUpdatedEventArgs>();

                        var resources = backEnd.Resources;
                        // Existing resources are passed as added, with no changes, removals or
                        // refreshes.
                        if (resources.Any())
                        {
                            // Add any pre-existing resources within a bracket update.
                            UpdateDiscoveryCatalog(backEnd, resources,
                                Enumerable.Empty<IDiscoveryResource>(),
                                Enumerable.Empty<IDiscoveryResource>(),
                                Enumerable.Empty<IDiscoveryResource>());
                        }
                        else
                        {
                            // One back end without resources is enough to start discovery for the
                            // whole system after registration.
                            systemContentsAvailable = false;
                        }

                        backEnd.AsyncResourcesUpdated += HandleResourcesUpdatedAsync;
                    }
                    catch (TargetInvocationException e) when (e.InnerException is InvalidCastException)
                    {
                        //The backend wasn't initialized with the correct interface
                        Log.ReportErrorInternal(3078225103,
                            string.Format(CultureInfo.CurrentCulture, "The back end instance does not implement the interface it specified in ServiceApiInterfaceType. Back-end Type: {0}, Service API Type: {1}", backEnd.GetType(), backEnd.ResourceAccessorInterfaceType));
                        // A skipped back end is never added to _backEnds or the processor, and the
                        // remaining back ends still register.
                        continue;
                    }
                }

                // Resolved even if every back end was skipped, which releases any DoDiscoveryAsync
                // waiting on the first registration.
                _firstRegistrationCompletionSource.TrySetResult(true);

                if (!_discoveryTasks.ContainsKey(systemUniqueName))
                {
                    // A completed placeholder task, so the next RefreshSystemCoreAsync starts a
                    // real discovery. Entries for an already-tracked system are left unchanged.
                    _discoveryTasks[systemUniqueName] = AsyncHelpers.CompletedTask;
                    _firstDiscoveryComplete[systemUniqueName] = false;
                }
            }

            // If we don't have system contents yet, start discovery tasks
            if (!systemContentsAvailable)
            {
                // Not awaited. DoDiscoveryAsync ends by draining updates on the UI thread, so
                // errors surface there, not to this caller.
                AsyncHelpers.IgnoreAwait(RefreshSystemCoreAsync(systemUniqueName, false));
            }
        }

        /// <summary>
        /// Asks only the remote back ends of the system to prepare for unregistration. Their tasks
        /// start under the lock and are awaited by the caller.
        /// </summary>
        public Task PreUnregisterBackEndsAsync(string systemUniqueName)
        {
            var tasks = new List<Task>();
            lock (_updateLock)
            {
                foreach (var backEnd in _backEnds.Where(b => b.PersistentSystemId == systemUniqueName)
                    .OfType<IRemoteDiscoveryBackEnd>())
                {
                    tasks.Add(backEnd.PreUnregisterAsync());
                }
            }
            return Task.WhenAll(tasks);
        }

        /// <summary>
        /// Detaches every back end of the system first, so events fired while they are disposed
        /// find no queue and are dropped. It then removes their resources from the catalog with one
        /// updater and disposes each back end.
        /// </summary>
        public void UnregisterBackEnds(string systemUniqueName)
        {
            Log.Assert(1679376823, _host.CheckAccess(),
                "The discovery back ends must be unregistered on the main thread.");
            lock (_updateLock)
            {
                // Disposal will cause the usb back end to fire disconnect events, which may
                // modify the "back end" collection, so we need to make a copy first.
                var backEnds = _backEnds
                    .Where(b => b.PersistentSystemId == systemUniqueName).Reverse().ToList();
                foreach (var backEnd in backEnds)
                {
                    // Unsubscribes and removes the back end from every collection, including its
                    // queue.
                    UnregisterBackEndCore(backEnd);
                }
                using (var updater = new DiscoveryCatalogUpdater(_discoveryCatalog, _catalog, _associations))
                {
                    foreach (var backEnd in backEnds)
                    {
                        updater.RemoveResources(backEnd, backEnd.Resources);
                        backEnd.Dispose();
                    }
                }
                // Tracking is dropped only if no back end remains for the system.
                CleanupDiscoveryTasks(systemUniqueName);
            }
        }

        /// <summary>
        /// Single-back-end version of UnregisterBackEnds. The system ID is read first, so the
        /// discovery-tracking cleanup can check whether other back ends of that system remain.
        /// </summary>
        public void UnregisterBackEnd(IDiscoveryBackEnd backEnd)
        {
            Log.Assert(1679376823, _host.CheckAccess(),
                "The discovery back ends must be unregistered on the main thread.");
            lock (_updateLock)
            {
                var systemUniqueName = backEnd.PersistentSystemId;
                UnregisterBackEndCore(backEnd);
                using (var updater = new DiscoveryCatalogUpdater(_discoveryCatalog, _catalog, _associations))
                {
                    updater.RemoveResources(backEnd, backEnd.Resources);
                    backEnd.Dispose();
                }
                CleanupDiscoveryTasks(systemUniqueName);
            }
        }

        /// <summary>
        /// Raised once for each update args that ProcessUpdates applied, in queue order, after the
        /// lock has been released.
        /// </summary>
        public event EventHandler<BackEndUpdateProcessedEventArgs> BackEndUpdateProcessed;

        /// <summary>
        /// Removes both tracking entries together, which keeps _discoveryTasks and
        /// _firstDiscoveryComplete keyed identically.
        /// </summary>
        private void CleanupDiscoveryTasks(string systemUniqueName)
        {
            if (!_backEnds.Any(x => x.PersistentSystemId.Equals(systemUniqueName)))
            {
                _discoveryTasks.Remove(systemUniqueName);
                _firstDiscoveryComplete.Remove(systemUniqueName);
            }
        }

        /// <summary>
        /// Unsubscribes first, then removes the back end from the set, the processor and the queue
        /// map, all while the caller holds the lock.
        /// </summary>
        private void UnregisterBackEndCore(IDiscoveryBackEnd backEnd)
        {
            backEnd.AsyncResourcesUpdated -= HandleResourcesUpdatedAsync;
            _backEnds.Remove(backEnd);
            _resourceUpdateProcessor.RemoveBackEnd(backEnd);
            _pendingUpdates.Remove(backEnd);
        }

        /// <summary>
        /// Starts or joins the single discovery for a system and returns true after it completes,
        /// or false when no discovery applies. Exceptions from the discovery propagate to the
        /// caller.
        /// </summary>
        private async Task<bool> RefreshSystemCoreAsync(string systemUniqueName,
            bool firstDiscoveryOnly)
        {
            Task discoveryTask;
            lock (_updateLock)
            {
                if (IsDisposed ||
                    _backEnds.All(b => b.PersistentSystemId != systemUniqueName))
                {
                    return false;
                }

                if (!_discoveryTasks.TryGetValue(systemUniqueName, out discoveryTask)
                    || !_firstDiscoveryComplete.TryGetValue(systemUniqueName, out var _))
                {
                    return false;
                }
                if (firstDiscoveryOnly && _firstDiscoveryComplete[systemUniqueName])
                {
                    return false;
                }

                // If a discovery is still running, the caller awaits that same task. So two
                // refreshes requested during one discovery both wait on it, and no second
                // discovery starts.
                if (discoveryTask.IsCompleted)
                {
                    discoveryTask = DoDiscoveryAsync(systemUniqueName);
                    _discoveryTasks[systemUniqueName] = discoveryTask;
                }
            }

            await discoveryTask;
            return true;
        }

        /// <summary>
        /// Waits for a first registration, starts RefreshAsync on every back end of the system
        /// under the lock, waits for them with a timeout, then drains updates on the UI thread.
        /// That drain also marks the first discovery as complete.
        /// </summary>
        private async Task DoDiscoveryAsync(string systemUniqueName)
        {
            await _firstRegistrationCompletionSource.Task;

            var backEndRefreshes = new List<Task>();
            lock (_updateLock)
            {
                if (IsDisposed)
                {
                    return;
                }
                foreach (var backEnd in _backEnds.Where(b => b.PersistentSystemId == systemUniqueName))
                {
                    var refreshTask = backEnd.RefreshAsync(); // The refresh task is run as a new top-level task.
                    backEndRefreshes.Add(refreshTask);
                }
            }

            // We await the completion of the back-end refresh tasks within this
            // method because it is the primary mechanism we have for guaranteeing that the
            // back-ends have completed their discovery before we attempt to deploy associated contents.
            await WaitForBackEndsRefreshWithTimeoutAsync(backEndRefreshes);
            // Switch to the UI thread for updating the discovery manager.
            await _host.ContinueOnUI(nameof(DoDiscoveryAsync));
            // Events that arrived while this task ran were only queued by
            // HandleResourcesUpdatedAsync; this drain applies them.
            ProcessUpdates(systemUniqueName);
        }

        /// <summary>
        /// Races completion of all refreshes against a delay. For example, with a 30-second timeout
        /// and one back end that never finishes, the wait ends after 30 seconds: the hung task is
        /// logged as timed out and left running, and the finished tasks are still checked.
        /// </summary>
        private async Task WaitForBackEndsRefreshWithTimeoutAsync(
            IReadOnlyCollection<Task> backEndRefreshes)
        {
            // The delay starts here, so the timeout is measured from the start of the wait, not
            // from when each refresh began.
            var refreshTimeoutTask = Task.Delay(DiscoveryBackEndRefreshTimeout);

            // The back-end tasks are checked individually.
            // If a backend encounters an error we still want to continue with the other back-ends, since they 
            //  may have systems with known messaging issues.
            await Task.WhenAny(Task.WhenAll(backEndRefreshes), refreshTimeoutTask);
            foreach (var task in backEndRefreshes)
            {
                if (!task.IsCompleted)
                {
                    // A timed-out refresh is only logged and is not cancelled.
                    Log.ReportErrorInternal(394249452, "A discovery back-end refresh timed out.");
                }
                else if (task.IsFaulted)
                {
                    // The first faulted task whose base exception should not be caught rethrows,
                    // which ends the loop and fails the discovery. Later tasks are then not
                    // inspected. Cancelled tasks are neither logged nor rethrown.
                    var baseException = task.Exception.GetBaseException();
                    if (!ExceptionHelper.ShouldExceptionBeCaught(baseException))
                    {
                        //We want to unwrap the exception so that it continues to behave the way it would without AsyncHelpers
                        task.Exception.UnwrapAndThrowException();
                    }
                    else
                    {
                        Log.ReportErrorInternal(119342352, baseException,
                                                "A discovery back-end refresh failed.");
                    }
                }
            }
        }

        /// <summary>
        /// Queues the update, then drains it on the UI thread only when no drain and no discovery
        /// is running. Otherwise the running drain loop or the drain at the end of DoDiscoveryAsync
        /// applies it.
        /// </summary>
        private async Task HandleResourcesUpdatedAsync(object sender, DiscoveryResourcesUpdatedEventArgs args)
        {
            string systemUniqueName;
            lock (_updateLock)
            {
                if (IsDisposed)
                {
                    return;
                }
                // The sender is cast directly, so only a back end can be the source of this
                // handler.
                var backEnd = (IDiscoveryBackEnd)sender;
                systemUniqueName = backEnd.PersistentSystemId;
                // Back-end events arrive on background threads. An event from a sender that was
                // unregistered is dropped, because UnregisterBackEndCore removes its queue;
                // unsubscribing from the event happens under the same lock.
                if (!_pendingUpdates.TryGetValue(backEnd, out var pendingQueue))
                {
                    return;
                }
                pendingQueue.Add(args);
                // If an update is already in progress or discovery is still running,
                // we will simply queue this update.
                if (_isProcessingUpdates || !_discoveryTasks[systemUniqueName].IsCompleted)
                {
                    return;
                }
            }
            // Otherwise, switch to the UI thread before processing updates.
            await _host.ContinueOnUI(nameof(HandleResourcesUpdatedAsync));
            // Several events can each schedule a drain. Later drains find empty queues and exit
            // after one pass.
            ProcessUpdates(systemUniqueName);
        }

        /// <summary>
        /// Repeatedly moves all queued args for the system out of their queues and applies them in
        /// order, until a pass finds nothing queued. For example, if back end A has two args and B
        /// one, the first pass applies three; if that queues one more for A, a second pass applies
        /// it, and a third finds nothing and stops. An event is then raised for each applied args.
        /// </summary>
        private void ProcessUpdates(string systemUniqueName)
        {
            var allArgs = new List<DiscoveryResourcesUpdatedEventArgs>();
            // In addition to coordinating concurrent updates, the lock here
            // provides us with necessary memory barriers. In particular:
            //   1. Each back-end fires update notifications from a background thread,
            //   which invalidate cache entries and update the resource association map.
            //   2. Changes issued later on this thread need to see these updated caches
            //   and maps. For example, to deploy changes to a cluster task, we need to
            //   discover its current device dependencies.
            lock (_updateLock)
            {
                if (IsDisposed)
                {
                    return;
                }
                _isProcessingUpdates = true;
                List<KeyValuePair<IDiscoveryBackEnd, DiscoveryResourcesUpdatedEventArgs[]>> updateEventArgs;

                try
                {
                    // The processing of one set of updates could lead to another update
                    // event that should be processed immediately.
                    while (true)
                    {
                        updateEventArgs = new List<KeyValuePair<IDiscoveryBackEnd, DiscoveryResourcesUpdatedEventArgs[]>>();
                        foreach (var pendingUpdate in
                            _pendingUpdates.Where(u => u.Key.PersistentSystemId == systemUniqueName))
                        {
                            updateEventArgs.Add(new KeyValuePair<IDiscoveryBackEnd, DiscoveryResourcesUpdatedEventArgs[]>(
                                pendingUpdate.Key, pendingUpdate.Value.ToArray()));
                            // Cleared in place, so the handler keeps appending to the same list
                            // instance.
                            pendingUpdate.Value.Clear();
                        }
                        if (!updateEventArgs.Any(x => x.Value.Any()))
                        {
                            break;
                        }
                        foreach (var pendingUpdate in updateEventArgs)
                        {
                            foreach (var args in pendingUpdate.Value)
                            {
                                UpdateDiscoveryCatalog(pendingUpdate.Key,
                                    args.AddedResources, args.ChangedResources,
                                    args.RemovedResources, args.ResourcesRequiringRefresh);
                                allArgs.Add(args);
                            }
                        }
                    }
                    // Reached only if the loop finishes without throwing. The finally still resets
                    // the processing flag if it throws.
                    _firstDiscoveryComplete[systemUniqueName] = true;
                }
                finally
                {
                    _isProcessingUpdates = false;
                }
            }

            // Raised after the lock is released, so other threads can take _updateLock while
            // handlers run.
            foreach (var args in allArgs)
            {
                BackEndUpdateProcessed?.Invoke(this, new BackEndUpdateProcessedEventArgs(systemUniqueName, args));
            }
        }

        /// <summary>
        /// Applies one update to the catalog through the processor. When called from ProcessUpdates
        /// the lock is already held, and the reentrant lock is taken again.
        /// </summary>
        private void UpdateDiscoveryCatalog(IDiscoveryBackEnd updatedBackEnd,
            IEnumerable<IDiscoveryResource> addedResources,
            IEnumerable<IDiscoveryResource> changedResources,
            IEnumerable<IDiscoveryResource> removedResources,
            IEnumerable<IDiscoveryResource> resourcesRequiringRefresh)
        {
            // We still need to guarantee UI thread access to the catalog.
            Log.Assert(2812637095, _host.CheckAccess(), "The discovery updates must be processed on the main thread.");
            // In addition to coordinating concurrent updates, the lock here
            // provides us with necessary memory barriers.
            lock (_updateLock)
            {
                if (IsDisposed)
                {
                    return;
                }
                _resourceUpdateProcessor.ProcessUpdate(updatedBackEnd,
                    addedResources, changedResources,
                    removedResources, resourcesRequiringRefresh);
            }
        }

        /// <summary>
        /// Unsubscribes from every back end and clears all collections under the lock. It logs an
        /// error if any stored discovery task reports the Running status. Back ends are not
        /// disposed here.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            bool discoveryTaskRunningDetected;
            lock (_updateLock)
            {
                foreach (var backEnd in _backEnds)
                {
                    backEnd.AsyncResourcesUpdated -= HandleResourcesUpdatedAsync;
                }
                _backEnds.Clear();
                _associations.Clear();
                _resourceUpdateProcessor.ClearBackEnds();
                _pendingUpdates.Clear();
                discoveryTaskRunningDetected = _discoveryTasks.Values.Any(t => t.Status == TaskStatus.Running);
                _discoveryTasks.Clear();
            }
            if (discoveryTaskRunningDetected)
            {
                Log.LogError(1043373088, null, "Discovery tasks must either be awaiting or complete when DiscoveryManager gets disposed.");
            }
        }

        /// <summary>
        /// Lookup under the lock, so it does not interleave with updates that modify the map.
        /// </summary>
        public IEnumerable<ISystemModelContent> GetAssociatedContents(IDiscoveryResource resource)
        {
            lock (_updateLock)
            {
                return _associations.GetAssociatedContents(resource);
            }
        }

        /// <summary>
        /// Same locking as GetAssociatedContents, for the reverse lookup from content to resource.
        /// </summary>
        public IDiscoveryResource GetAssociatedResource(ISystemModelContent content)
        {
            lock (_updateLock)
            {
                return _associations.GetAssociatedResource(content);
            }
        }
    }
}
