using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Manages a collection of discovery back-ends and provides a unified discovery service.
    /// </summary>
    internal class DiscoveryManagerBase : Disposable, IDiscoveryManager, IDiscoveryBackEndManager, IDeploymentManager, ITestDiscoveryManagerAccess
    {
        /// <summary>
        /// The exception message for the case when no discovery back-end was found with the specified system ID.
        /// </summary>
        /// <remarks>This message is not a localized string because it should only ever be used as a specific
        /// message and thrown in debug builds so it is front and center for the developer implementing a
        /// discovery back-end.</remarks>
        internal static readonly string NoBackEndExceptionMessage =
            LocalizationHelpers.NotLocalized("No back end was found for the specified ID");

        internal static string NoMetadataExceptionMessage =
            LocalizationHelpers.NotLocalized("Could not find metadata with the specified XName");

        private readonly ICatalog _catalog;
        private readonly ICompositionHost _host;
        private readonly DiscoveryCatalog _discoveryCatalog;
        private bool _isProcessingUpdates;

        // Maps the resource to the discovery catalog items that represent it.
        private readonly Dictionary<IDiscoveryResource, List<ISystemModelContent>> _resourceToContentsMap =
            new Dictionary<IDiscoveryResource, List<ISystemModelContent>>();

        // Maps the catalog item to the resource that it represents and the back-end that owns it.
        private readonly Dictionary<ISystemModelContent, BackEndResource> _contentToResourceMap =
            new Dictionary<ISystemModelContent, BackEndResource>();

        // Stores any resource instances in the system that a discovery back end could not find a
        // corresponding catalog item for.
        private readonly Dictionary<IDiscoveryBackEnd, HashSet<IDiscoveryResource>> _unmappedResources =
            new Dictionary<IDiscoveryBackEnd, HashSet<IDiscoveryResource>>();

        private readonly Dictionary<ResourceChangeDescriptor, IDiscoveryResource> _changeDescriptorToResourceMap =
            new Dictionary<ResourceChangeDescriptor, IDiscoveryResource>();

        private readonly HashSet<IDiscoveryBackEnd> _backEnds = new HashSet<IDiscoveryBackEnd>();

        private readonly Dictionary<IDiscoveryBackEnd, AggregateDiscoveryServiceWrapper> _serviceWrappers =
            new Dictionary<IDiscoveryBackEnd, AggregateDiscoveryServiceWrapper>();

        // Back ends are enumerated on a background thread, which means the back-ends can start firing events before we
        // process updates on the main thread. These updates need to be queued up.
        private readonly Dictionary<IDiscoveryBackEnd, List<DiscoveryResourcesUpdatedEventArgs>> _pendingUpdates =
            new Dictionary<IDiscoveryBackEnd, List<DiscoveryResourcesUpdatedEventArgs>>();

        private readonly Dictionary<string, Task> _discoveryTasks = new Dictionary<string, Task>();
        private readonly Dictionary<string, bool> _firstDiscoveryComplete = new Dictionary<string, bool>();

        private readonly object _updateLock = new object();

        private readonly TaskCompletionSource<bool> _firstRegistrationCompletionSource = new TaskCompletionSource<bool>();

        public DiscoveryManagerBase(
            ICompositionHost host,
            IDiscoveryCatalog discoveryCatalog,
            ICatalog catalog,
            IEnumerable<IDiscoveryBackEndFactory> backEndFactories)
        {
            _host = host;
            // The cast assumes the concrete catalog type; helpers reach its members that are not
            // on IDiscoveryCatalog.
            _discoveryCatalog = (DiscoveryCatalog)discoveryCatalog;
            _catalog = catalog;

            // Create instances of all registered back ends. Afterwards, call RegisterBackEnds on any
            // back ends that have been successfully instantiated.
            if (backEndFactories.Any())
            {
                // Each factory calls back into RegisterBackEnds, which completes the
                // first-registration task; with no factories nothing would ever complete it, so it
                // is set here instead.
                foreach (var backEndFactory in backEndFactories)
                {
                    backEndFactory.Initialize(this);
                }
            }
            else
            {
                // DoDiscoveryAsync awaits this task, so leaving it unset with no factories would
                // hang every discovery forever.
                _firstRegistrationCompletionSource.SetResult(true);
            }
        }

        /// <summary>
        /// Asynchronously runs the first discovery (if it hasn't run already). Completes once first discovery has finished.
        /// </summary>
        /// <param name="systemUniqueName">The persistent ID of the system to update.</param>
        public async Task EnsureFirstDiscoveryAsync(string systemUniqueName)
        {
            if (string.IsNullOrEmpty(systemUniqueName))
            {
                throw new ArgumentException(
                    LocalizationHelpers.NotLocalized("The parameter must not be null or empty."),
                    "systemUniqueName");
            }

            if (!_host.CheckAccess())
            {
                throw new InvalidOperationException("EnsureFirstDiscoveryAsync must be called on the main thread.");
            }

            await RefreshSystemImplAsync(systemUniqueName, true);
            ProcessUpdates(systemUniqueName);
        }

        /// <summary>
        /// Asynchronously runs discovery on all discovery back-ends. Completes once discovery has finished.
        /// </summary>
        /// <param name="systemUniqueName">The persistent ID of the system to update.</param>
        public async Task RefreshSystemAsync(string systemUniqueName)
        {
            if (string.IsNullOrEmpty(systemUniqueName))
            {
                throw new ArgumentException(
                    LocalizationHelpers.NotLocalized("The parameter must not be null or empty."),
                    "systemUniqueName");
            }

            if (!_host.CheckAccess())
            {
                throw new InvalidOperationException("RefreshSystemAsync must be called on the main thread.");
            }

            await RefreshSystemImplAsync(systemUniqueName, false);
            ProcessUpdates(systemUniqueName);
        }

        /// <summary>
        /// Asynchronously runs discovery on the discovery back ends associated with the specified content.
        /// </summary>
        public async Task RefreshContentAsync(ISystemModelContent content)
        {
            if (content == null)
            {
                throw new ArgumentNullException("content");
            }

            var persistentSystemId = DiscoveryUtilities.GetPersistentSystemIdForContent(content);
            if (persistentSystemId == null)
            {
                throw new ArgumentException("The content must have a PersistentSystemId.", "content");
            }

            if (!_host.CheckAccess()) 
            {
                throw new InvalidOperationException("RefreshContentAsync must be called on the main thread.");
            }

            await RefreshContentAsync(content, persistentSystemId);
            ProcessUpdates(persistentSystemId);
        }

        private Task RefreshContentAsync(ISystemModelContent content, string persistentSystemId)
        {
            // Grab the back end for this content.
            lock (_updateLock)
            {
                // Only back ends that own the content's resource are refreshed; content mapped to
                // another back end is filtered out by TryGetResourceForBackEnd.
                var refreshTasks = from backEnd in GetDiscoveryBackEnds(persistentSystemId)
                                   let backEndResource = TryGetResourceForBackEnd(content, backEnd)
                                   where backEndResource?.Resource != null
                                   select backEndResource.BackEnd.RefreshResourceAsync(backEndResource.Resource);

                // The query is materialized inside the lock so that the map lookups and the
                // refresh calls happen while the maps cannot change; only waiting happens outside.
                return Task.WhenAll(refreshTasks.ToList());
            }
        }

        /// <summary>
        /// Gets information that is needed to construct a Create Device configure dialog
        /// for the specified system.
        /// </summary>
        /// <param name="systemUniqueName">The persistent ID of the system for which to get information.</param>
        /// <returns>An enumeration of objects that provide the necessary information.</returns>
        public IEnumerable<AvailableHardwareInfo> GetUnassociatedResourceInfo(string systemUniqueName)
        {
            if (string.IsNullOrEmpty(systemUniqueName))
            {
                throw new ArgumentException(
                    LocalizationHelpers.NotLocalized("The parameter must not be null or empty."),
                    "systemUniqueName");
            }

            // This iterator is lazy and reads the map without the lock, so it sees the map as it
            // is when enumerated, not when called.
            foreach (var backEndWithHardware in _unmappedResources)
            {
                var backEnd = backEndWithHardware.Key;
                if (backEnd.PersistentSystemId != systemUniqueName)
                {
                    continue;
                }

                foreach (var resource in backEndWithHardware.Value)
                {
                    var hardwareAvailableInfo = backEnd.ResolveResourceToData<AvailableHardwareInfo>(resource);
                    if (hardwareAvailableInfo != null)
                    {
                        yield return hardwareAvailableInfo;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the resource data object associated with the specified discovery content.
        /// </summary>
        /// <typeparam name="T">The hardware specific type of the resource data to return.</typeparam>
        /// <param name="content">The content to resolve to resource data.</param>
        /// <returns>The resource associated with the content, or null if no resource is associated with the content.</returns>
        /// <exception cref="System.InvalidCastException">The resource is associated with a back end service API that
        /// is not for resources of the specified resource data type, T.</exception>
        public T ResolveContentToResourceData<T>(ISystemModelContent content) where T : class
        {
            if (content == null)
            {
                throw new ArgumentNullException("content");
            }

            BackEndResource backEndResource;
            lock (_updateLock)
            {
                _contentToResourceMap.TryGetValue(content, out backEndResource);

                return backEndResource == null ?
                    null : backEndResource.BackEnd.ResolveResourceToData<T>(backEndResource.Resource);
            }
        }

        public async Task<ResourceChangeDeploymentResult> DeployResourceChangesAsync(
            string persistentSystemId,
            ResourceChangeDescriptor changeDescriptor,
            ResourceDependencyMode dependencyMode)
        {
            // Export descriptors go through ExportHardwareConfigurationAsync, which prepares the
            // back ends for export first.
            if (changeDescriptor.Mode == ResourceChangeMode.Export)
            {
                throw new ArgumentException(
                    string.Format("The change descriptor mode should not be Export. Use the {0} method instead.",
                        "ExportHardwareConfigurationAsync"),
                    "changeDescriptor");
            }

            if (string.IsNullOrEmpty(persistentSystemId))
            {
                throw new ArgumentException("This method should be invoked with a valid persistent system Id.", "persistentSystemId");
            }

            try
            {
                IEnumerable<IDiscoveryBackEnd> backEnds;
            
                lock (_updateLock)
                {
                    // GetDiscoveryBackEnds throws when the system has no back ends, so an unknown
                    // system fails before any change is applied.
                    backEnds = GetDiscoveryBackEnds(persistentSystemId);
                    foreach (var backEnd in backEnds)
                    {
                        // applying resource change on multiple back ends may throw exceptions, but that's fine - the
                        // new descriptor cannot be applied to any back end and this is a bug that should be fixed
                        ApplyResourceChangeRecursively(backEnd, changeDescriptor, dependencyMode);
                    }
                    // The descriptor-to-resource entries only live for one apply pass; clearing
                    // them keeps stale descriptors from resolving in a later deployment.
                    _changeDescriptorToResourceMap.Clear();
                }

                // The watcher subscribes before deploying so that catalog batch events raised
                // during deployment are not missed.
                using (var watcher = new DiscoveryCatalogWatcher(_discoveryCatalog, changeDescriptor))
                {
                    var deploymentResults = new List<DeploymentResult>();
                    foreach (var backEnd in backEnds)
                    {
                        // Back ends are deployed one after another, not in parallel, in
                        // registration order.
                        deploymentResults.Add(await backEnd.DeployResourceChangesAsync());
                    }

                    var aggregateResult = DeploymentResult.Aggregate(deploymentResults);

                    // A status code of zero is treated as success; on failure the catalog is not
                    // awaited because the expected items may never appear.
                    if (aggregateResult.StatusCode == 0)
                    {
                        // Wait until all catalog items have been marked as removed.
                        await watcher.Task;

                        // Hardware resources may change the value of symbols during creation so we need to
                        // refresh the data binding of the created catalog items since that can not be done
                        // by back end code that is running off the UI thread.
                        if (watcher.ModifiedItems.Any())
                        {
                            // ProcessUpdates asserts the main thread, and the awaits above may
                            // have resumed on a background thread.
                            await ActivityHelpers.ContinueOnUI(_host);
                            ProcessUpdates(persistentSystemId);
                        }
                    }

                    // CreatedProcesses holds only the additions that matched a Create descriptor
                    // while the watcher was subscribed.
                    return new ResourceChangeDeploymentResult(aggregateResult.StatusCode,
                        aggregateResult.Message,
                        watcher.CreatedProcesses);
                }
            }
            catch (ObjectDisposedException e)
            {
                // A disposed back end means the target is gone; this is returned as a failed
                // result rather than thrown.
                return new ResourceChangeDeploymentResult(
                    e.HResult,
                    LocalizedStrings.SystemDiagramCommands_SystemNotConnected,
                    Enumerable.Empty<IProcess>());
            }
        }

        private IEnumerable<IDiscoveryBackEnd> GetDiscoveryBackEnds(string persistentSystemId)
        {
            // The Where is deferred, so ToList below takes a snapshot; callers iterate it outside
            // the lock.
            var backEnds = _backEnds.Where(b => b.PersistentSystemId == persistentSystemId);
            if (!backEnds.Any())
            {
                throw new ArgumentException(NoBackEndExceptionMessage);
            }

            return backEnds.ToList();
        }

        private void ApplyResourceChangeRecursively(
            IDiscoveryBackEnd backEnd,
            ResourceChangeDescriptor changeDescriptor,
            ResourceDependencyMode dependencyMode)
        {
            ApplyResourceChange(backEnd, changeDescriptor, dependencyMode);
            // Parent before children, so a child's change can look up the resource the parent's
            // change prepared.
            foreach (var childChange in changeDescriptor.Children)
            {
                ApplyResourceChangeRecursively(backEnd, childChange, dependencyMode);
            }
        }

        private void ApplyResourceChange(
            IDiscoveryBackEnd backEnd,
            ResourceChangeDescriptor changeDescriptor,
            ResourceDependencyMode dependencyMode)
        {
            // None-mode descriptors only group children; the recursion still visits their
            // children.
            if (changeDescriptor.Mode == ResourceChangeMode.None)
            {
                return;
            }

            var backEndResource = TryGetResourceForBackEnd(changeDescriptor.Content, backEnd);
            // Without a mapped resource only Create and Export can proceed, passing a null
            // resource to the back end.
            if (backEndResource == null)
            {
                // if the change mode is modify or remove then there is no associated data to remove or modify
                if (changeDescriptor.Mode == ResourceChangeMode.Modify ||
                    changeDescriptor.Mode == ResourceChangeMode.Remove)
                {
                    return;
                }
            }
            // A null result means the back end does not handle this change, so no mapping or
            // service call is made.
            var resource = backEnd.PrepareTemporaryResourceForChange(changeDescriptor.Mode, backEndResource?.Resource, dependencyMode);
            if (resource != null)
            {
                // The mapping is stored before the services run so ResourceChangeHelper can
                // resolve this descriptor during the call.
                _changeDescriptorToResourceMap[changeDescriptor] = resource;
                _serviceWrappers[backEnd].ApplyResourceChange(changeDescriptor);
            }
        }

        private BackEndResource TryGetResourceForBackEnd(ISystemModelContent content, IDiscoveryBackEnd backEnd)
        {
            BackEndResource result = null;
            if (content != null)
            {
                _contentToResourceMap.TryGetValue(content, out result);
                // A content mapped to a different back end counts as not found for this one.
                result = result?.BackEnd == backEnd ? result : null;
            }
            return result;
        }

        public async Task ExportHardwareConfigurationAsync(
            IEnumerable<ISystemModelContent> diagramContents,
            XmlWriter xmlWriter)
        {
            Verifier.VerifyArgumentIsNotNull(diagramContents, "diagramContents");
            Verifier.VerifyArgumentIsNotNull(xmlWriter, "xmlWriter");

            // materialize the enumerable so that we can enumerate it multiple times
            diagramContents = diagramContents.ToList();

            if (!diagramContents.Any())
            {
                return;
            }

            // export requires actual discovery contents since it is tied to back ends,
            // we are replacing diagram contents with their corresponding discovery content
            var exportableContents = diagramContents
                .Select(DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf)
                .ToList();

            // Falls back to "localhost" when no content carries a system ID.
            var persistentSystemId = GetFirstOrLocalSystemId(exportableContents);

            // Contents without a system ID are accepted; only a different non-null ID fails.
            if (exportableContents.Any(c => HasDifferentSystemId(c, persistentSystemId)))
            {
                throw new ArgumentException(
                    "Exported diagram contents should all belong to the same system.");
            }

            try
            {
                IEnumerable<IDiscoveryBackEnd> backEnds;

                lock (_updateLock)
                {
                    // The lock is released before the awaits below, since a lock cannot be held
                    // across await.
                    backEnds = GetDiscoveryBackEnds(persistentSystemId);
                }

                foreach (var backEnd in backEnds)
                {
                    // Preparation must finish before descriptors are applied, because applying
                    // resolves resources the back end prepared.
                    await backEnd.PrepareForExportAsync();
                }

                lock (_updateLock)
                {
                    // Built after preparation so the descriptor hierarchy reflects content mapped
                    // at that point.
                    var diagramChange = CreateDescriptorHierarchy(exportableContents);
                    foreach (var backEnd in backEnds)
                    {
                        ApplyResourceChangeRecursively(
                            backEnd, diagramChange, ResourceDependencyMode.IgnoreDependencies);
                    }
                    _changeDescriptorToResourceMap.Clear();
                }

                // Create the resource element... the same resource for every back end
                foreach (var backEnd in backEnds)
                {
                    // Each back end writes its own part of the configuration into the same writer,
                    // in registration order.
                    backEnd.ExportResourceConfiguration(xmlWriter);
                }
            }
            catch (ObjectDisposedException e)
            {
                // A disposed back end here is reported as the system not being connected.
                throw new InvalidStateException(LocalizedStrings.SystemDiagramCommands_SystemNotConnected, e);
            }
        }

        private string GetFirstOrLocalSystemId(IEnumerable<ISystemModelContent> contents)
        {
            // Get a persistent system ID that we will check against
            return contents.Select(DiscoveryUtilities.GetPersistentSystemIdForContent).FirstOrDefault(p => p != null)
                ?? "localhost";
        }

        private bool HasDifferentSystemId(ISystemModelContent content, string persistentSystemId)
        {
            string systemId = DiscoveryUtilities.GetPersistentSystemIdForContent(content);
            return systemId != null && systemId != persistentSystemId;
        }

        private ResourceChangeDescriptor CreateDescriptorHierarchy(IEnumerable<ISystemModelContent> discoveryContents)
        {
            var builder = new ResourceChangeDescriptorHierarchyBuilder();

            foreach (var discoveryContent in discoveryContents)
            {
                // GetOrAddBuilderWithContent merges duplicates, so contents listed twice give one
                // descriptor.
                builder.GetOrAddBuilderWithContent(discoveryContent).WithMode(ResourceChangeMode.Export);
            }
            return builder.Build();
        }

        /// <inheritdoc/>
        public async Task<TResult> ExecuteAsync<TResult>(
            IDeploymentOperation<TResult> operation,
            ISystemModelContent discoveryContent)
        {
            try
            {
                var backEndResource = ExecuteHelper(operation, discoveryContent);

                return await operation.Execute(
                    backEndResource.BackEnd, backEndResource.Resource, discoveryContent);
            }
            catch (ObjectDisposedException e)
            {
                throw new InvalidStateException(LocalizedStrings.SystemDiagramCommands_SystemNotConnected, e);
            }
        }

        /// <inheritdoc/>
        public virtual async Task<TResult> ExecuteAsync<TInput, TResult>(
            IDeploymentOperation<TInput, TResult> operation,
            ISystemModelContent discoveryContent,
            TInput input)
        {
            try
            {
                var backEndResource = ExecuteHelper(operation, discoveryContent);

                return await operation.Execute(
                    backEndResource.BackEnd, backEndResource.Resource, discoveryContent, input);
            }
            catch (ObjectDisposedException e)
            {
                throw new InvalidStateException(LocalizedStrings.SystemDiagramCommands_SystemNotConnected, e);
            }
        }

        private BackEndResource ExecuteHelper(IDeploymentOperation operation, ISystemModelContent discoveryContent)
        {
            if (operation == null)
            {
                throw new ArgumentNullException("operation");
            }
            if (discoveryContent == null)
            {
                throw new ArgumentNullException("discoveryContent");
            }

            BackEndResource resourceForDifference;
            lock (_updateLock)
            {
                // The content has no resource when it belongs to no registered back end or its
                // update has not been processed yet.
                if (!_contentToResourceMap.TryGetValue(discoveryContent, out resourceForDifference))
                {
                    // Either the difference wasn't from this diagram, or we're waiting for an updated difference to be applied.
                    throw new InvalidStateException("The source discoveryContent referenced by the specified difference does not correspond to a resource returned by a discovery back-end.");
                }
            }
            return resourceForDifference;
        }

        /// <summary>
        /// Registers a set of discovery back-ends. It is only valid to call this method with back-ends that
        /// refer to the same system. This method must be called on the main thread.
        /// </summary>
        /// <param name="backEnds">Back ends to register.</param>
        public void RegisterBackEnds(IEnumerable<IDiscoveryBackEnd> backEnds)
        {
            // The maps and catalog are updated here, which elsewhere requires the main thread.
            Log.Assert(883350220u,
                _host.CheckAccess(), "The discovery back ends must be registered on the main thread.");

            // An empty input does nothing, and the first-registration task stays as it was.
            if (backEnds.Any())
            {
                var systemUniqueName = backEnds.First().PersistentSystemId;
                var shouldRefreshSystem = true;
                lock (_updateLock)
                {
                    foreach (var backEnd in backEnds)
                    {
                        // Only asserted; a back end for another system is still registered under
                        // its own ID.
                        Log.AssertAreEqual(1044218492u,
                            systemUniqueName, backEnd.PersistentSystemId,
                            "It is only valid to register multiple back-ends if they refer to the same system.");

                        // The wrapper is generic over the back end's accessor type, so the
                        // services it imports are those typed for that accessor.
                        var aggregateServiceWrapperType =
                            typeof(AggregateDiscoveryServiceWrapper<>).MakeGenericType(backEnd.ResourceAccessorInterfaceType);

                        try
                        {
                            // Activator wraps constructor exceptions, but the cast of the back end
                            // to its accessor type raises InvalidCastException inside the
                            // constructor; that back end is then skipped before being added to any
                            // map.
                            var serviceWrapper =
                                (AggregateDiscoveryServiceWrapper) Activator.CreateInstance(
                                    aggregateServiceWrapperType, _host, backEnd, this);

                            _backEnds.Add(backEnd);
                            _serviceWrappers[backEnd] = serviceWrapper;
                            _unmappedResources[backEnd] = new HashSet<IDiscoveryResource>();
                            _pendingUpdates[backEnd] = new List<DiscoveryResourcesUpdatedEventArgs>();

                            // Resources already known at registration go into the catalog now,
                            // before any discovery runs.
                            var resources = backEnd.Resources;
                            if (resources.Any())
                            {
                                UpdateDiscoveryCatalog(backEnd, resources,
                                    Enumerable.Empty<IDiscoveryResource>(), Enumerable.Empty<IDiscoveryResource>());
                            }
                            else
                            {
                                // An empty back end makes a refresh start below; one that already
                                // had resources does not trigger it.
                                shouldRefreshSystem = false;
                            }

                            // Listen to changes to the system.
                            // This handler will queue events received before the discovery task is finished to avoid
                            // incomplete updates during back end discovery/initialization.
                            backEnd.ResourcesUpdated += BackEnd_ResourcesUpdated;
                        }
                        catch (TargetInvocationException e) when (e.InnerException is InvalidCastException)
                        {
                            Log.ReportErrorInternal(3078225103,
                                string.Format(CultureInfo.CurrentCulture,
                                              "The back end instance does not implement the interface it specified in ServiceApiInterfaceType. Back-end Type: {0}, Service API Type: {1}",
                                              backEnd.GetType(), backEnd.ResourceAccessorInterfaceType));
                        }
                    }

                    // The registration is done, we can start discovery from now on
                    _firstRegistrationCompletionSource.TrySetResult(true);

                    // A completed placeholder lets RefreshSystemImplAsync start the first real
                    // discovery and lets event handling proceed.
                    if (!_discoveryTasks.ContainsKey(systemUniqueName))
                    {
                        _discoveryTasks[systemUniqueName] = AsyncHelpers.CompletedTask;
                        _firstDiscoveryComplete[systemUniqueName] = false;
                    }
                }
                // Initial discovery will process pending updates once it is complete
                if (!shouldRefreshSystem)
                {
                    // Discovery runs in the background; ProcessUpdates at its end flushes updates
                    // queued meanwhile.
                    AsyncHelpers.IgnoreAwait(RefreshSystemImplAsync(systemUniqueName, false));
                }
            }
        }

        /// <summary>
        /// Unregisters resources for a system.
        /// </summary>
        /// <param name="systemUniqueName">The system for which to unregister discovery resources.</param>
        public void UnregisterBackEnds(string systemUniqueName)
        {
            Log.Assert(1679376823U,
                _host.CheckAccess(),
                "The discovery back ends must be unregistered on the main thread.");

            lock (_updateLock)
            {
                // unregister event and remove all resources - do in reverse, so the deepest items are removed first
                var backEndsToRemove =
                    _backEnds.Where(b => b.PersistentSystemId == systemUniqueName).Reverse().ToArray();
                foreach (var backEnd in backEndsToRemove)
                {
                    // Unsubscribed first so no new update is queued for a back end being removed.
                    backEnd.ResourcesUpdated -= BackEnd_ResourcesUpdated;

                    _unmappedResources[backEnd].Clear();
                    _backEnds.Remove(backEnd);
                    _serviceWrappers.Remove(backEnd);
                    _pendingUpdates.Remove(backEnd);
                }

                // One batch so catalog listeners see a single change for all removals.
                using (_discoveryCatalog.BeginBatchChanges())
                {
                    // First, remove all the content that this back end is responsible for.
                    // Additionally, we need to remove it right away because if its not deferred the catalog fails as
                    // the items are out of order. We do not have a knowledge of dependencies at this point.
                    //
                    // Unfortunately, we cannot use OrderByDependencies since the resources have been disposed,
                    // causing a "Cannot access object that is disposed" exception.
                    foreach (var backEnd in backEndsToRemove)
                    {
                        // Content of this back end is removed while its unmapped set still exists,
                        // since RemoveContentForResources adds to the unmapped sets of other back
                        // ends.
                        RemoveContentForResources(backEnd, backEnd.Resources);
                        _unmappedResources.Remove(backEnd);

                        // Disposed only after its content is removed, because removal reads its
                        // Resources.
                        backEnd.Dispose();
                    }
                }

                _discoveryTasks.Remove(systemUniqueName);
                _firstDiscoveryComplete.Remove(systemUniqueName);
            }
        }

        // firstDiscoveryOnly - Whether to skip discovery if it has already been performed.
        private Task RefreshSystemImplAsync(string systemUniqueName, bool firstDiscoveryOnly)
        {
            lock (_updateLock)
            {
                // Returns a completed task for unknown or disposed systems instead of throwing.
                if (IsDisposed || !_backEnds.Any(b => b.PersistentSystemId == systemUniqueName))
                {
                    return AsyncHelpers.CompletedTask;
                }
                // These entries exist only between registration and unregistration of the system.
                if (!_discoveryTasks.ContainsKey(systemUniqueName) || !_firstDiscoveryComplete.ContainsKey(systemUniqueName))
                {
                    return AsyncHelpers.CompletedTask;
                }

                if (firstDiscoveryOnly && _firstDiscoveryComplete[systemUniqueName])
                {
                    return AsyncHelpers.CompletedTask;
                }

                // A running discovery is shared: callers during it get the same task rather than
                // starting another.
                if (_discoveryTasks[systemUniqueName].IsCompleted)
                {
                    _discoveryTasks[systemUniqueName] = DoDiscoveryAsync(systemUniqueName);
                }
                return _discoveryTasks[systemUniqueName];
            }
        }

        private async Task DoDiscoveryAsync(string systemUniqueName)
        {
            // Wait for registration
            var readyToDiscover = await _firstRegistrationCompletionSource.Task;
            if (readyToDiscover)
            {
                IEnumerable<Task> runBackEndDiscoveryTasks;
                lock (_updateLock)
                {
                    // We might have been disposed while we were asleep. UnregisterBackEnds could also have been called
                    // and not refreshed the system as expected by the caller.
                    if (IsDisposed)
                    {
                        return;
                    }

                    // ToArray starts all refreshes inside the lock; only awaiting them happens
                    // outside.
                    runBackEndDiscoveryTasks =
                        _backEnds.Where(b => b.PersistentSystemId == systemUniqueName).Select(b => b.RefreshAsync())
                            .ToArray();
                }

                // Finish discovery (do not do inside lock, which would block the main thread)
                await Task.WhenAll(runBackEndDiscoveryTasks);

                // This must be done on the main thread
                await ActivityHelpers.ContinueOnUI(_host);
                ProcessUpdates(systemUniqueName);
            }
        }

        private void BackEnd_ResourcesUpdated(object sender, DiscoveryResourcesUpdatedEventArgs args)
        {
            // The event is fire-and-forget; exceptions thrown by the handler task are not observed
            // here.
            AsyncHelpers.IgnoreAwait(HandleResourcesUpdatedAsync(sender, args));
        }

        private async Task HandleResourcesUpdatedAsync(object sender, DiscoveryResourcesUpdatedEventArgs args)
        {
            string systemUniqueName;

            // batch subsequent updates, and don't process if this is during initial discovery
            lock (_updateLock)
            {
                // we've been disposed in the meantime, stop processing updates
                if (this.IsDisposed)
                {
                    return;
                }

                var backEnd = (IDiscoveryBackEnd)sender;

                // Cache for later use
                systemUniqueName = backEnd.PersistentSystemId;

                // Every update is queued first; ProcessUpdates drains the queues on the main
                // thread.
                _pendingUpdates[backEnd].Add(args);

                // if we are processing updates right now this update will be processed after the current one is finished
                if (_isProcessingUpdates || !_discoveryTasks[systemUniqueName].IsCompleted)
                {
                    return;
                }
            }

            // Get on the UI thread
            await ActivityHelpers.ContinueOnUI(_host);
            ProcessUpdates(systemUniqueName);
        }

        private void ProcessUpdates(string systemUniqueName)
        {
            var processedArgs = new List<DiscoveryResourcesUpdatedEventArgs>();
            lock (_updateLock)
            {
                // Disposal clears the queues, so there would be nothing consistent to process.
                if (IsDisposed)
                {
                    return;
                }

                // we need to indicate in a flag that we are processing updates - since this might take a while
                // and new events will be fired
                _isProcessingUpdates = true;

                try
                {
                    // Handling an update can raise further events that queue more updates, so draining
                    // repeats until a pass finds nothing.
                    while (true)
                    {
                        var backEndUpdates =
                            new List<KeyValuePair<IDiscoveryBackEnd, DiscoveryResourcesUpdatedEventArgs[]>>();
                        foreach (var backEndWithPendingUpdates in
                            _pendingUpdates.Where(u => u.Key.PersistentSystemId == systemUniqueName))
                        {
                            backEndUpdates.Add(
                                new KeyValuePair<IDiscoveryBackEnd, DiscoveryResourcesUpdatedEventArgs[]>(
                                    backEndWithPendingUpdates.Key,
                                    backEndWithPendingUpdates.Value.ToArray()));
                            // Cleared under the lock right after copying, so nothing queued in between
                            // is lost.
                            backEndWithPendingUpdates.Value.Clear();
                        }

                        // if no updates are processed end the loop
                        if (!backEndUpdates.Any(x => x.Value.Any()))
                        {
                            break;
                        }

                        foreach (var backEndWithUpdates in backEndUpdates)
                        {
                            foreach (var update in backEndWithUpdates.Value)
                            {
                                UpdateDiscoveryCatalog(backEndWithUpdates.Key,
                                    update.AddedResources, update.ChangedResources, update.RemovedResources);
                                processedArgs.Add(update);
                            }
                        }
                    }

                    // Marked complete even when nothing was processed, so EnsureFirstDiscoveryAsync
                    // does not run discovery again.
                    _firstDiscoveryComplete[systemUniqueName] = true;
                }
                finally
                {
                    _isProcessingUpdates = false;
                }
            }

            // this must be done on UI thread
            foreach (var processedArg in processedArgs)
            {
                this.BackEndUpdateProcessed?.Invoke(this, new BackEndUpdateProcessedEventArgs(systemUniqueName, processedArg));
            }
        }

        /// <summary>
        /// <para>Updates the catalog to reflect the set of resources in the system provided by the
        ///     specified discovery back-end.</para>
        /// <para>Because discovery resources from one discovery back-end corresponds to a single
        ///     diagram resource, this method may add or remove catalog items for other discovery
        ///     back-ends with the same persistent system ID.</para>
        /// <para>All items that are removed because of changes to the specified back-end will
        ///     be removed, even if they were originally added by a different back-end. This allows
        ///     back end services to attach more catalog items than the corresponding resource
        ///     requires. It also allows a back-end to attach services to a verbatim instance of
        ///     a catalog item provided by another back-end. If another catalog item is provided
        ///     by another back-end and is no longer provided by that back-end, then the catalog
        ///     item will be re-added by the other back-end when it is updated.</para>
        /// </summary>
        private void UpdateDiscoveryCatalog(
            IDiscoveryBackEnd updatedBackEnd,
            IEnumerable<IDiscoveryResource> addedResources,
            IEnumerable<IDiscoveryResource> changedResources,
            IEnumerable<IDiscoveryResource> removedResources)
        {
            Log.Assert(2812637095u,
                _host.CheckAccess(), "The discovery updates must be processed on the main thread.");

            lock (_updateLock)
            {
                // we've been disposed in the meantime, stop processing updates
                if (this.IsDisposed)
                {
                    return;
                }

                // Don't fire changes until the batch is done.
                using (_discoveryCatalog.BeginBatchChanges())
                {
                    // The unmapped set is the live one for the back end, so resources not mapped
                    // here stay recorded for later passes.
                    var unmappedUpdatedResources = _unmappedResources[updatedBackEnd];
                    var mappedUpdatedResources = new HashSet<IDiscoveryResource>();

                    foreach (var resource in addedResources.Concat(changedResources))
                    {
                        // A resource is mapped when any content, from any back end, represents it.
                        if (_resourceToContentsMap.ContainsKey(resource))
                        {
                            mappedUpdatedResources.Add(resource);
                        }
                        else
                        {
                            unmappedUpdatedResources.Add(resource);
                        }
                    }

                    // Remove content before creating content. The resources collection may not contain
                    // all resources of a back-end, but any resources that are missing must be corresponding
                    // to removed resources.
                    UpdateContentForRelevantBackEnds(updatedBackEnd, removedResources, unmappedUpdatedResources, mappedUpdatedResources);

                    // Connect all resources for catalog items from all resources if added resources exist.
                    ConnectContentForAllBackEnds(updatedBackEnd, addedResources, mappedUpdatedResources);
                }
            }
        }

        private void UpdateContentForRelevantBackEnds(
            IDiscoveryBackEnd updatedBackEnd,
            IEnumerable<IDiscoveryResource> removedResources,
            HashSet<IDiscoveryResource> unmappedUpdatedResources,
            HashSet<IDiscoveryResource> mappedUpdatedResources)
        {
            UpdateContentForBackEnd(updatedBackEnd, removedResources, unmappedUpdatedResources, mappedUpdatedResources);

            // Demand creation again. This happens if services are mis-specified
            var backEndsWithUnmappedResources = GetBackEndsWithUnmappedResources(updatedBackEnd);

            foreach (var backEnd in backEndsWithUnmappedResources)
            {
                UpdateContentForBackEnd(
                    backEnd,
                    Enumerable.Empty<IDiscoveryResource>(),
                    _unmappedResources[backEnd],
                    new HashSet<IDiscoveryResource>());
            }
        }

        // Used to find unmapped resources from other back ends than the last updated one
        private IEnumerable<IDiscoveryBackEnd> GetBackEndsWithUnmappedResources(IDiscoveryBackEnd updatedBackEnd)
        {
            return
                _backEnds.Where(backEnd => backEnd.PersistentSystemId == updatedBackEnd.PersistentSystemId &&
                                           backEnd != updatedBackEnd &&
                                           _unmappedResources[backEnd].Any());
        }

        /// <summary>
        /// Removes all associated catalog items for the given resources. Then, if any
        /// of the items have more than one unique resource associated with the same catalog item,
        /// and so none of that catalog item should be removed, but a recreate event will be fired.
        /// </summary>
        private void UpdateContentForBackEnd(IDiscoveryBackEnd backEnd,
            IEnumerable<IDiscoveryResource> removedResources,
            HashSet<IDiscoveryResource> unmappedUpdatedResources,
            HashSet<IDiscoveryResource> mappedUpdatedResources)
        {
            // Removal comes first so content of removed resources is gone before creation,
            // secondary and modification services run.
            RemoveContentForResources(backEnd, removedResources);
            CreateContentAndUpdateResourceMaps(backEnd, unmappedUpdatedResources, mappedUpdatedResources);
            // Run after removal so secondary services see only content that survived it.
            CreateSecondaryContentAndUpdateResourceMaps(backEnd, mappedUpdatedResources);
            ModifyContent(backEnd, mappedUpdatedResources);
        }

        private void CreateContentAndUpdateResourceMaps(
            IDiscoveryBackEnd updatedBackEnd,
            HashSet<IDiscoveryResource> unmappedUpdatedResources,
            HashSet<IDiscoveryResource> mappedUpdatedResources)
        {
            // Only create content and map unmapped resources. Those are the resources corresponding to
            // primary content items.
            if (!unmappedUpdatedResources.Any())
            {
                return;
            }

            var creationHelper = new CreationHelper(this, updatedBackEnd);
            var serviceWrapper = _serviceWrappers[updatedBackEnd];

            // Dependency order makes parent content exist before children are created under it.
            foreach (var resource in updatedBackEnd.OrderByDependencies(unmappedUpdatedResources))
            {
                serviceWrapper.CreateContentForResource(resource, creationHelper);
            }

            // The newly mapped resources are the same as the ones identified earlier by a primary content item.
            unmappedUpdatedResources.ExceptWith(creationHelper.NewlyMappedResources);

            // The mapped updated resources contain all the resources whose catalog items were re-created.
            mappedUpdatedResources.AddRange(creationHelper.NewlyMappedResources);
            // Resources displaced by MapNewResourceToExistingContents no longer have content and
            // are dropped from the mapped set.
            mappedUpdatedResources.ExceptWith(creationHelper.NewlyUnmappedResources);
        }

        private void RemoveContentForResources(IDiscoveryBackEnd updatedBackEnd, IEnumerable<IDiscoveryResource> removedResources)
        {
            foreach (var resource in removedResources)
            {
                // Removed resources must leave the unmapped set or they would be retried later.
                _unmappedResources[updatedBackEnd].Remove(resource);
            }

            // ToList is needed because RemoveContent changes the map being read.
            foreach (var content in removedResources.Where(_resourceToContentsMap.ContainsKey)
                .SelectMany(r => _resourceToContentsMap[r]).ToList())
            {
                // Content removed with the resource may still represent other resources; those
                // become unmapped so their content can be recreated.
                foreach (var backEndResource in RemoveContent(content).Where(r => !removedResources.Contains(r.Resource)))
                {
                    _unmappedResources[backEndResource.BackEnd].Add(backEndResource.Resource);
                }
            }
        }

        // Returns each resource that was corresponding to content removed.
        private IEnumerable<BackEndResource> RemoveContent(ISystemModelContent content)
        {
            // Removing one item can also remove its children, so every returned item is unmapped.
            var contentToRemove = _discoveryCatalog.DisconnectAndRemoveContent(content);
            if (!contentToRemove.Any())
            {
                // in case content is not in catalog, for example if it was added just for the owner & owner icons
                contentToRemove = content.ToEnumerable();
            }

            var removedResources = new List<BackEndResource>();
            foreach (var item in contentToRemove)
            {
                BackEndResource backEndResource;
                if (_contentToResourceMap.TryGetValue(item, out backEndResource))
                {
                    var resource = backEndResource.Resource;
                    _contentToResourceMap.Remove(item);
                    List<ISystemModelContent> contents;
                    bool resourceLinked = _resourceToContentsMap.TryGetValue(resource, out contents);
                    Log.Assert(662975119,
                        resourceLinked, "Content was associated with the resource but the resource was not associated with the content.");
                    // Also reached when the assert fails, where contents is null and this throws.
                    contents.Remove(item);
                    if (!contents.Any())
                    {
                        // An empty list is removed so a resource counts as mapped only while it
                        // has content.
                        _resourceToContentsMap.Remove(resource);
                    }
                    removedResources.Add(backEndResource);
                }
            }

            return removedResources;
        }

        private void CreateSecondaryContentAndUpdateResourceMaps(IDiscoveryBackEnd updatedBackEnd, HashSet<IDiscoveryResource> mappedUpdatedResources)
        {
            // Secondary resources are those which do not correspond to externally selectable items in the catalog
            // like this particular RIO module, but instead corresponds to other items that are selectable.
            // For the RIO chassis, a secondary resource would be the system used to configure the port it's attached to.
            if (!mappedUpdatedResources.Any())
            {
                return;
            }

            var creationHelper = new CreationHelper(this, updatedBackEnd);
            var serviceWrapper = _serviceWrappers[updatedBackEnd];

            // Create the content for all secondary resources, passing these associations to the wrapper and its
            // secondary creation service.
            foreach (var resource in mappedUpdatedResources)
            {
                // Resources whose content was removed in this pass have no primary content and are
                // skipped.
                var primaryContent = GetPrimaryAssociatedContentForResource(resource);
                if (primaryContent != null)
                {
                    serviceWrapper.CreateSecondaryContentForResource(primaryContent, resource, creationHelper);
                }
            }

            // Only adds; newly mapped resources then also receive modification and connection
            // calls.
            mappedUpdatedResources.AddRange(creationHelper.NewlyMappedResources);
        }

        /// <summary>
        /// Passes content and associated resources to update to the change service.
        /// </summary>
        private void ModifyContent(IDiscoveryBackEnd updatedBackEnd, HashSet<IDiscoveryResource> mappedUpdatedResources)
        {
            // Send events to modification services -- these must be invoked even after any new resources are created.
            if (!mappedUpdatedResources.Any())
            {
                return;
            }

            // The helper gets the same set the loop walks, so services see the full batch.
            var modificationHelper = new ModificationHelper(this, mappedUpdatedResources);
            var serviceWrapper = _serviceWrappers[updatedBackEnd];

            foreach (var resource in mappedUpdatedResources)
            {
                foreach (var content in GetAllAssociatedContentsForResource(resource))
                {
                    serviceWrapper.ModifyContentForResource(content, resource, modificationHelper);
                }
            }
        }

        /// <summary>
        /// Also creates a helper for the back-end and uses it to connect resources on the back-end.
        /// </summary>
        /// <param name="updatedBackEnd">The set of resources provided by this back end were updated.</param>
        /// <param name="addedResources">Resources that were added by the back-end.</param>
        /// <param name="mappedUpdatedResources">Set of resources that are associated with pre-existing content.</param>
        private void ConnectContentForAllBackEnds(
            IDiscoveryBackEnd updatedBackEnd,
            IEnumerable<IDiscoveryResource> addedResources,
            HashSet<IDiscoveryResource> mappedUpdatedResources)
        {
            if (!mappedUpdatedResources.Any())
            {
                return;
            }

            // Taken before connecting, so content created by connection services is not in this
            // list.
            var allConnectedContent = mappedUpdatedResources
                .Where(_resourceToContentsMap.ContainsKey)
                .SelectMany(r => _resourceToContentsMap[r]).ToList();

            var newlyAddedConnectedContent = addedResources
                .Where(_resourceToContentsMap.ContainsKey)
                .SelectMany(r => _resourceToContentsMap[r]).ToList();

            var backEndsToConnect = _backEnds.Where(backEnd =>
                backEnd.PersistentSystemId == updatedBackEnd.PersistentSystemId);

            foreach (var backEnd in backEndsToConnect)
            {
                // Sort resources in dependency order. Since we're only interested in the dependency attribute,
                // there is no need to get the dependent resources that became secondary to the primary resources.
                // Additionally, only passing the updated back-end since it was the only one with resources added or
                // updated.
                var orderedResources = backEnd == updatedBackEnd ?
                    backEnd.OrderByDependencies(mappedUpdatedResources).ToArray() :
                    new IDiscoveryResource[0];

                var helper = new ConnectionHelper(
                    this, backEnd, orderedResources, allConnectedContent, newlyAddedConnectedContent);

                // Tags decide which connection services run for every back end, including ones
                // that added nothing.
                var updatedResourceTags = new HashSet<string>(mappedUpdatedResources.SelectMany(r => r.Tags));
                _serviceWrappers[backEnd].ConnectContent(updatedResourceTags, helper);
            }
        }

        protected override void DisposeManagedResources()
        {
            bool runningDiscoveryTasks;
            lock (_updateLock)
            {
                foreach (var backEnd in _backEnds)
                {
                    backEnd.ResourcesUpdated -= BackEnd_ResourcesUpdated;
                }
                _backEnds.Clear();
                _serviceWrappers.Clear();
                _contentToResourceMap.Clear();
                _resourceToContentsMap.Clear();
                _unmappedResources.Clear();
                _pendingUpdates.Clear();

                // Only Running counts; tasks waiting on an await are in another status and are not
                // reported.
                runningDiscoveryTasks = _discoveryTasks.Values.Any(t => t.Status == TaskStatus.Running);
                _discoveryTasks.Clear();
            }

            if (runningDiscoveryTasks)
            {
                Log.LogError(1043373088U,
                    null, "Discovery tasks must either be awaiting or complete when DiscoveryManager gets disposed.");
            }
        }

        private static bool TagsAreSupported(IDiscoveryServiceMetadata metadata, IEnumerable<string> tags)
        {
            // An empty fetch tag collection means fetch everything.
            return !metadata.SupportedTags.Any() || metadata.SupportedTags.Intersect(tags).Any();
        }

        private IEnumerable<ISystemModelContent> GetAllAssociatedContentsForResource(IDiscoveryResource resource)
        {
            List<ISystemModelContent> result;
            if (!_resourceToContentsMap.TryGetValue(resource, out result))
            {
                return Enumerable.Empty<ISystemModelContent>();
            }
            // The live list is returned; callers iterating it while content is mapped or removed
            // would see the change.
            return result;
        }

        private ISystemModelContent GetPrimaryAssociatedContentForResource(IDiscoveryResource resource)
        {
            // The first associated content is treated as the primary one, so mapping order
            // matters.
            return GetAllAssociatedContentsForResource(resource).FirstOrDefault();
        }

        private IDiscoveryResource GetAssociatedResourceForDifference(ResourceChangeDescriptor changeDescriptor)
        {
            IDiscoveryResource result;
            _changeDescriptorToResourceMap.TryGetValue(changeDescriptor, out result);
            return result;
        }

        private IDiscoveryResource GetAssociatedResourceForContent(ISystemModelContent discoveryContent)
        {
            BackEndResource result;
            _contentToResourceMap.TryGetValue(discoveryContent, out result);
            return result?.Resource;
        }

        /// <summary>
        /// Returns the primary content associated with the specified resource.
        /// </summary>
        ISystemModelContent ITestDiscoveryManagerAccess.GetAssociatedContentForResource(IDiscoveryResource resource)
        {
            lock (_updateLock) return GetPrimaryAssociatedContentForResource(resource);
        }

        /// <summary>
        /// Returns all content associated with the specified resource.
        /// </summary>
        IEnumerable<ISystemModelContent> ITestDiscoveryManagerAccess.GetAllAssociatedContentsForResource(IDiscoveryResource resource)
        {
            lock (_updateLock) return GetAllAssociatedContentsForResource(resource);
        }

        IDiscoveryResource ITestDiscoveryManagerAccess.GetAssociatedResourceForContent(ISystemModelContent discoveryContent)
        {
            lock (_updateLock) return GetAssociatedResourceForContent(discoveryContent);
        }

        T ITestDiscoveryManagerAccess.GetBackEndForScope<T>(string systemUniqueName)
        {
            lock (_updateLock)
            {
                return _backEnds.OfType<T>().FirstOrDefault(b => b.PersistentSystemId == systemUniqueName);
            }
        }

        IReadOnlyCollection<IDiscoveryBackEnd> ITestDiscoveryManagerAccess.RegisteredBackEnds
        {
            get { lock (_updateLock) return _backEnds.ToList(); }
        }

        private event EventHandler<BackEndUpdateProcessedEventArgs> BackEndUpdateProcessed;

        event EventHandler<BackEndUpdateProcessedEventArgs> ITestDiscoveryManagerAccess.BackEndUpdateProcessed
        {
            add { BackEndUpdateProcessed += value; }
            remove { BackEndUpdateProcessed -= value; }
        }

        private IProcess CreateSubprocess(XName catalogItemName, IProcess parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            // A null catalog item is passed on as-is.
            var catalogItem = _catalog.GetItem(catalogItemName);
            return _discoveryCatalog.CreateDiscoveredSubprocess(catalogItem, parent);
        }

        // A watcher class for a group of change descriptors to deploy.
        // The task will be marked as complete when all created catalog items have been updated with catalog items
        // and all removed catalog items have been removed.
        private class DiscoveryCatalogWatcher : Disposable
        {
            private readonly IDiscoveryCatalog _discoveryCatalog;
            private readonly TaskCompletionSource<bool> _allItemsNotifiedTask =
                new TaskCompletionSource<bool>();

            private List<ResourceChangeDescriptor> _itemsToCreate = new List<ResourceChangeDescriptor>();
            private List<ISystemModelContent> _itemsToRemove = new List<ISystemModelContent>();
            private List<ISystemModelContent> _itemsToModify = new List<ISystemModelContent>();
            private readonly List<IProcess> _createdProcesses = new List<IProcess>();

            public DiscoveryCatalogWatcher(IDiscoveryCatalog discoveryCatalog, ResourceChangeDescriptor changeDescriptor)
            {
                // Runs before subscribing, and with nothing to create or remove the task completes
                // immediately.
                FlattenResourceChanges(changeDescriptor);
                MarkTaskCompleteIfDone();

                _discoveryCatalog = discoveryCatalog;
                // Modified items are tracked but do not affect completion.
                _discoveryCatalog.BatchHardwareUpdatesCompleted += HandleBatchHardwareUpdates;
            }

            protected override void DisposeManagedResources()
            {
                _discoveryCatalog.BatchHardwareUpdatesCompleted -= HandleBatchHardwareUpdates;
                base.DisposeManagedResources();
            }

            public Task Task
            {
                get { return this._allItemsNotifiedTask.Task; }
            }

            public IEnumerable<IProcess> CreatedProcesses
            {
                get { return _createdProcesses; }
            }

            public IEnumerable<ISystemModelContent> ModifiedItems
            {
                get { return this._itemsToModify; }
            }

            private void HandleBatchHardwareUpdates(object sender, BatchHardwareUpdateEventArgs args)
            {
                foreach (var addition in args.Additions)
                {
                    // An addition counts only when it matches a pending Create descriptor by
                    // catalog name and all target symbol values.
                    var matchingDescriptor = FindMatchingDescriptor(addition.Hardware);
                    if (matchingDescriptor != null)
                    {
                        _createdProcesses.Add((IProcess)addition.Hardware);
                        // Each descriptor is matched at most once, so two identical creations need
                        // two additions.
                        _itemsToCreate.Remove(matchingDescriptor);
                    }
                }

                foreach (var removal in args.Removals)
                {
                    _itemsToRemove.Remove(removal.Hardware);
                    // Removing a parent can report children removed with it, which also count.
                    foreach (var removedChild in removal.RemovedChildren)
                    {
                        _itemsToRemove.Remove(removedChild);
                    }
                }

                MarkTaskCompleteIfDone();
            }

            private void MarkTaskCompleteIfDone()
            {
                if ((_itemsToCreate.Count == 0) && (_itemsToRemove.Count == 0))
                {
                    _allItemsNotifiedTask.TrySetResult(true);
                }
            }

            private ResourceChangeDescriptor FindMatchingDescriptor(ISystemModelContent hardware)
            {
                var hardwareCatalogName = CatalogItemUtilities.GetCatalogItemName(hardware);

                foreach (var creationDescriptor in _itemsToCreate)
                {
                    object value;
                    // Symbol values are compared with object.Equals, so boxed values must match in
                    // type as well as value.
                    if ((creationDescriptor.CatalogName == hardwareCatalogName) &&
                        creationDescriptor.SymbolChanges.All(sc => hardware.TryGetValueUnsafe(sc.Symbol, out value) && object.Equals(value, sc.TargetValue)))
                    {
                        return creationDescriptor;
                    }
                }

                return null;
            }

            private void FlattenResourceChanges(ResourceChangeDescriptor changeDescriptor)
            {
                switch (changeDescriptor.Mode)
                {
                    case ResourceChangeMode.Create:
                        _itemsToCreate.Add(changeDescriptor);
                        break;
                    case ResourceChangeMode.Remove:
                        _itemsToRemove.Add(changeDescriptor.Content);
                        break;
                    case ResourceChangeMode.Modify:
                        _itemsToModify.Add(changeDescriptor.Content);
                        break;
                }

                foreach (var childResourceChange in changeDescriptor.Children)
                {
                    FlattenResourceChanges(childResourceChange);
                }
            }
        }

        /// <summary>
        /// Helper implementation of IDiscoverySecondaryCreationHelper. CreateContentForResource can be called
        /// from create, secondary create, and connect. It can also be called multiple times for the same resource,
        /// so ResourceIsHandled must be set properly.
        /// </summary>
        private class CreationHelper : IDiscoverySecondaryCreationHelper
        {
            private readonly DiscoveryManagerBase _manager;
            private readonly IDiscoveryBackEnd _backEnd;

            private readonly HashSet<IDiscoveryResource> _newlyMappedResources = new HashSet<IDiscoveryResource>();
            private readonly HashSet<IDiscoveryResource> _newlyUnmappedResources = new HashSet<IDiscoveryResource>();

            public CreationHelper(DiscoveryManagerBase manager, IDiscoveryBackEnd backEnd)
            {
                _manager = manager;
                _backEnd = backEnd;
            }

            /// <summary>
            /// Reset by the wrapper before each resource and set by any mapping, which tells the
            /// wrapper to stop trying services.
            /// </summary>
            public bool IsHandled { get; set; }

            public string PersistentSystemId
            {
                get { return _backEnd.PersistentSystemId; }
            }

            public ISystemModelContent GetControllerOfSystem()
            {
                return DiscoveredHardwareCollection.GetControllerOfSystem(DiscoveryCatalog, _backEnd.PersistentSystemId);
            }

            public IEnumerable<IDiscoveryResource> UnassociatedResources
            {
                // Returns the live unmapped set of this back end.
                get { return _manager._unmappedResources[_backEnd]; }
            }

            public IEnumerable<IDiscoveryResource> NewlyMappedResources
            {
                get { return _newlyMappedResources; }
            }

            public IEnumerable<IDiscoveryResource> NewlyUnmappedResources
            {
                get { return _newlyUnmappedResources; }
            }

            public ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource)
            {
                return _manager.GetPrimaryAssociatedContentForResource(resource);
            }

            public IEnumerable<ISystemModelContent> GetAllAssociatedContentsForResource(IDiscoveryResource resource)
            {
                return _manager.GetAllAssociatedContentsForResource(resource);
            }

            public bool IsContentAssociated(ISystemModelContent discoveryContent)
            {
                return ContentToResourceMap.ContainsKey(discoveryContent);
            }

            public void AssociateResourceWithExistingContent(IDiscoveryResource resource, ISystemModelContent existingContent,
                string itemUniqueName)
            {
                var discoveryAddress = new DiscoveryAddress(_backEnd.PersistentSystemId, itemUniqueName);
                DiscoveryCatalog.SetValue(existingContent, DiscoverySymbols.DiscoveryAddress, discoveryAddress);
                MapResourceToContent(resource, existingContent);
            }

            public ISystemModelContent CreateContentForResource(
                IDiscoveryResource resource, XName catalogItemName, string itemUniqueName)
            {
                return CreateContentForResource(resource, catalogItemName, itemUniqueName, null);
            }

            public ISystemModelContent CreateContentForResource(
                IDiscoveryResource resource, XName catalogItemName, string itemUniqueName, IProcess parentProcess)
            {
                var discoveryAddress = new DiscoveryAddress(_backEnd.PersistentSystemId, itemUniqueName);

                var existingContent = DiscoveryCatalog.FindDiscoveredContent(discoveryAddress);
                // An existing item at this address is reused, and the resource is moved onto it.
                if (existingContent != null)
                {
                    // Duplicate item - throw an exception if the unique names aren't matching
                    if (catalogItemName != CatalogItemUtilities.GetCatalogItemName(existingContent))
                    {
                        throw new ArgumentException("Cannot create content for an existing itemUniqueName and a different catalog XName.");
                    }

                    // The catalog item with the same discovery address belongs to this back-end. The resources must
                    // be different if we're here, so record the resource we handled.
                    MapNewResourceToExistingContents(resource, existingContent);
                    return existingContent;
                }

                var catalogTree = _manager._catalog.GetItem(catalogItemName);
                if (catalogTree == null)
                {
                    // Unknown catalog items produce no content and leave the resource unmapped.
                    return null;
                }

                var process = DiscoveryCatalog.CreateDiscoveredProcess(catalogTree, discoveryAddress,
                    parentProcess, null, null);

                MapResourceToContent(resource, process);
                return process;
            }

            private void MapNewResourceToExistingContents(IDiscoveryResource resource, ISystemModelContent existingContent)
            {
                // resource content already exists, i.e. calling CreateContentForResource not for the first time
                // associate the resource to all associated contents of the existing content instead
                BackEndResource boundResource;
                bool resourceFound = ContentToResourceMap.TryGetValue(existingContent, out boundResource);
                Log.Assert(3395873978u, resourceFound, "The discovery content should be in the discovery manager's content to resource map.");
                    
                // Reached after the assert even when nothing was found, in which case
                // boundResource is null.
                var existingResource = boundResource.Resource;
                if (existingResource == resource)
                {
                    throw new ArgumentException("Cannot specify the same item unique name for two contents associated with the same resource.");
                }

                if (boundResource.BackEnd != _backEnd)
                {
                    throw new ArgumentException(
                        "The specified item unique name is already in use by a resource in a different back end for the same system.");
                }

                // Remove the old link first before creating new links.
                var associatedContents = ResourceToContentMap[existingResource];
                ResourceToContentMap.Remove(existingResource);
                // The displaced resource is later dropped from the mapped set by the caller.
                _newlyUnmappedResources.Add(existingResource);

                // Now we hook up each content with the new resource.
                foreach (var content in associatedContents)
                {
                    MapResourceToContent(resource, content);
                }
            }

            public IProcess Instantiate(XName catalogItemName)
            {
                throw new NotSupportedException("Cannot instantiate parentless catalog item as discovery content.");
            }

            public IProcess Instantiate(XName catalogItemName, IProcess parent)
            {
                return _manager.CreateSubprocess(catalogItemName, parent);
            }

            private void MapResourceToContent(IDiscoveryResource resource, ISystemModelContent discoveryContent)
            {
                // The content's mapping is overwritten, but the old resource's list still contains
                // the content.
                ContentToResourceMap[discoveryContent] = new BackEndResource(resource, _backEnd);

                List<ISystemModelContent> result;
                if (!ResourceToContentMap.TryGetValue(resource, out result))
                {
                    result = new List<ISystemModelContent>();
                    ResourceToContentMap[resource] = result;
                }
                result.Add(discoveryContent);

                _newlyMappedResources.Add(resource);

                IsHandled = true;
            }

            public void SetValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
            {
                DiscoveryCatalog.SetValue(content, symbol, value);
            }

            public void RemoveSecondaryContent(ISystemModelContent content)
            {
                var resource = _manager.GetAssociatedResourceForContent(content);
                var primaryContent = _manager.GetPrimaryAssociatedContentForResource(resource);
                // The primary content can only be removed by removing the resource itself.
                if (content == primaryContent)
                {
                    throw new ArgumentException("A creation service cannot remove the primary content associated with a discovery resource.", "content");
                }

                _manager.RemoveContent(content);
            }

            private DiscoveryCatalog DiscoveryCatalog
            {
                get { return _manager._discoveryCatalog; }
            }

            private Dictionary<IDiscoveryResource, List<ISystemModelContent>> ResourceToContentMap
            {
                get { return _manager._resourceToContentsMap; }
            }

            private Dictionary<ISystemModelContent, BackEndResource> ContentToResourceMap
            {
                get { return _manager._contentToResourceMap; }
            }
        }

        private class ModificationHelper : IDiscoveryModificationHelper
        {
            private readonly DiscoveryManagerBase _manager;

            public ModificationHelper(DiscoveryManagerBase manager,
                IEnumerable<IDiscoveryResource> changedOraddedResources)
            {
                _manager = manager;
                ChangedOrAddedResources = changedOraddedResources;
            }

            public IEnumerable<IDiscoveryResource> ChangedOrAddedResources { get; }

            public ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource)
            {
                return _manager.GetPrimaryAssociatedContentForResource(resource);
            }

            public IDiscoveryResource GetAssociatedResourceForContent(ISystemModelContent discoveryContent)
            {
                return _manager.GetAssociatedResourceForContent(discoveryContent);
            }

            void IDiscoveryModificationHelper.SetPropertyValue<T>(ISystemModelContent discoveryContent, DynamicPropertySymbol<T> symbol, T value)
            {
                SetValue(discoveryContent, symbol, value);
            }

            public void SetValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
            {
                _manager._discoveryCatalog.SetValue(content, symbol, value);
            }
        }

        private class ConnectionHelper : IDiscoveryConnectionHelper
        {
            private readonly DiscoveryManagerBase _manager;
            private readonly IDiscoveryBackEnd _backEnd;

            public ConnectionHelper(DiscoveryManagerBase manager, IDiscoveryBackEnd backEnd,
                IReadOnlyList<IDiscoveryResource> changedOrAddedResources,
                IReadOnlyList<ISystemModelContent> changedOrAddedContent,
                IReadOnlyList<ISystemModelContent> addedContent)
            {
                _manager = manager;
                _backEnd = backEnd;

                ChangedOrAddedResources = changedOrAddedResources;
                ChangedOrAddedContent = changedOrAddedContent;
                AddedContent = addedContent;
            }

            /// <inheritdoc/>
            public IEnumerable<ISystemModelContent> AllDiscoveredContent
            {
                get
                {
                    return DiscoveredHardwareCollection.GetContentsOfAssociatedSystem(
                        _manager._discoveryCatalog, _backEnd.PersistentSystemId);
                }
            }

            /// <inheritdoc/>
            public IEnumerable<IDiscoveryResource> ChangedOrAddedResources { get; }

            /// <inheritdoc/>
            public IEnumerable<ISystemModelContent> ChangedOrAddedContent { get; }

            /// <inheritdoc/>
            public IEnumerable<ISystemModelContent> AddedContent { get; }

            /// <inheritdoc/>
            public ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource)
            {
                return _manager.GetPrimaryAssociatedContentForResource(resource);
            }

            /// <inheritdoc/>
            public IEnumerable<ISystemModelContent> GetAllAssociatedContentsForResource(IDiscoveryResource resource)
            {
                return _manager.GetAllAssociatedContentsForResource(resource);
            }

            /// <inheritdoc/>
            public IDiscoveryResource GetAssociatedResourceForContent(ISystemModelContent discoveryContent)
            {
                return _manager.GetAssociatedResourceForContent(discoveryContent);
            }

            /// <inheritdoc/>
            public void ReparentContent(IProcess parentProcess, ISystemModelContent childContent)
            {
                _manager._discoveryCatalog.ReparentProcess(parentProcess, childContent);
            }

            /// <inheritdoc/>
            public void ConnectPorts(string itemUniqueName, XName channelCatalogName, IPort port1, IPort port2)
            {
                var discoveryAddress = new DiscoveryAddress(_backEnd.PersistentSystemId, itemUniqueName);

                // nothing to do if ports are already connected & there is an existing channel for them
                if (PortsAlreadyConnected(port1, port2, discoveryAddress))
                {
                    return;
                }

                // channel already exists, disconnect ports/delete channels first
                var newEndpoints = new List<IPort>();
                // Connecting to a port that has another channel merges that channel's endpoints
                // into the new one, after deleting the old channel.
                if (port1.Channel != null)
                {
                    newEndpoints.AddRange(port1.Channel.Endpoints);
                    DeleteChannel(port1.Channel);
                }
                if (port2.Channel != null)
                {
                    newEndpoints.AddRange(port2.Channel.Endpoints);
                    DeleteChannel(port2.Channel);
                }

                // port1 first and port2 last; Distinct drops ports already in the old channels.
                var endpoints = newEndpoints.Prepend(port1).Append(port2).Distinct();

                _manager._discoveryCatalog.CreateChannel(null, discoveryAddress, channelCatalogName, endpoints);
            }

            private static bool PortsAlreadyConnected(IPort port1, IPort port2, DiscoveryAddress discoveryAddress)
            {
                // Two ports on the same channel still get a new channel when that channel has a
                // different discovery address.
                return port1.Channel != null && port1.Channel == port2.Channel &&
                        discoveryAddress.Equals(DiscoveryUtilities.GetDiscoveryAddress(port1.Channel));
            }

            /// <inheritdoc/>
            public void DisconnectPort(IPort port)
            {
                _manager._discoveryCatalog.DisconnectPort(port);
            }

            private void DeleteChannel(IChannel channel)
            {
                IEnumerable<ISystemModelContent> removedContent;
                _manager._discoveryCatalog.RemoveContent(channel, out removedContent);
            }
        }

        private class ResourceChangeHelper : IResourceChangeHelper
        {
            private readonly DiscoveryManagerBase _manager;

            public ResourceChangeHelper(DiscoveryManagerBase manager)
            {
                _manager = manager;
            }

            public ICatalog Catalog
            {
                get { return _manager._catalog; }
            }

            public IDiscoveryResource GetAssociatedResourceForDifference(ResourceChangeDescriptor changeDescriptor)
            {
                return _manager.GetAssociatedResourceForDifference(changeDescriptor);
            }

            public IDiscoveryResource GetAssociatedResourceForContent(ISystemModelContent discoveryContent)
            {
                return _manager.GetAssociatedResourceForContent(discoveryContent);
            }

            public ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource)
            {
                return _manager.GetPrimaryAssociatedContentForResource(resource);
            }
        }

        /// <summary>
        /// Non-generic base class for AggregateDiscoveryServiceWrapper{T}.
        /// </summary>
        private abstract class AggregateDiscoveryServiceWrapper
        {
            // Runs a back end's service to create associated content.
            public abstract void CreateContentForResource(
                IDiscoveryResource resource, CreationHelper helper);

            // Runs a back end's service to create secondary content. Primary content can be obtained
            // with the GetContentForResource helper method.
            public abstract void CreateSecondaryContentForResource(
                ISystemModelContent content, IDiscoveryResource resource, CreationHelper helper);

            // Runs a back end's service to update modified content. No need to update resources.
            public abstract void ModifyContentForResource(ISystemModelContent content,
                IDiscoveryResource resource, IDiscoveryModificationHelper helper);

            // Runs a back end's service to connect all content in the specified system.
            public abstract void ConnectContent(IEnumerable<string> updatedResourceTags, IDiscoveryConnectionHelper helper);

            public abstract void ApplyResourceChange(ResourceChangeDescriptor changeDescriptor);
        }

        private class AggregateDiscoveryServiceWrapper<TBackEnd> : AggregateDiscoveryServiceWrapper
        {
            private readonly DiscoveryManagerBase _discoveryManager;

            private readonly TBackEnd _resourceBackEnd;

            private readonly IEnumerable<
                Lazy<IDiscoveryCreationService<TBackEnd>, IDiscoveryServiceMetadata>>
                _discoveryCreationServices;

            private readonly IEnumerable<
                Lazy<IDiscoveryConnectionService<TBackEnd>, IDiscoveryServiceMetadata>>
                _discoveryConnectionServices;

            public AggregateDiscoveryServiceWrapper(ICompositionHost host, IDiscoveryBackEnd discoveryBackEnd,
                DiscoveryManagerBase discoveryManager)
            {
                _resourceBackEnd = (TBackEnd) discoveryBackEnd;

                // Get the applicable discovery services from the host.
                _discoveryCreationServices = host.GetExports<IDiscoveryCreationService<TBackEnd>, IDiscoveryServiceMetadata>();

                _discoveryConnectionServices = host.GetExports<IDiscoveryConnectionService<TBackEnd>, IDiscoveryServiceMetadata>();

                _discoveryManager = discoveryManager;
            }

            public override void CreateContentForResource(IDiscoveryResource resource,
                CreationHelper helper)
            {
                helper.IsHandled = false;
                // Services with higher weight are tried first; the first that maps the resource
                // wins.
                foreach (var service in _discoveryCreationServices
                    .Where(s => TagsAreSupported(s.Metadata, resource.Tags))
                    .Select(s => s.Value)
                    .OrderByDescending(GetServiceWeight))
                {
                    try
                    {
                        service.CreateContentForResource(_resourceBackEnd, resource, helper);
                        if (helper.IsHandled)
                        {
                            return;
                        }
                    }
                    // In case a service is misbehaving, do not stop execution from happening, fall back to another service.
                    catch (InvalidStateException e)
                    {
                        Log.ReportErrorInternal(3535975017,
                            e.Message);
                    }
                }
            }

            public override void CreateSecondaryContentForResource(ISystemModelContent content,
                IDiscoveryResource resource, CreationHelper helper)
            {
                // Use the last item (which would have been assured within VIPM catalog as the preferred one) for now.
                // We need to reverse them so the last gets instantiated first and postprocessors get executed
                // in the correct order (preferred gets executed first).
                foreach (var service in content.QueryService<SecondaryCreationService<TBackEnd>>().Reverse())
                {
                    service.CreateContentForResource(_resourceBackEnd, resource, helper);
                }
            }

            public override void ModifyContentForResource(ISystemModelContent content,
                IDiscoveryResource resource, IDiscoveryModificationHelper helper)
            {
                // Reversed so the preferred service, registered last, runs first.
                foreach (var service in content.QueryService<ResourceChangeService<TBackEnd>>().Reverse())
                {
                    service.UpdateContentFromResource(_resourceBackEnd, content, resource, helper);
                }
            }

            public override void ConnectContent(IEnumerable<string> updatedResourceTags, IDiscoveryConnectionHelper helper)
            {
                // Call back-end specific services
                foreach (var service in _discoveryConnectionServices.Where(s => TagsAreSupported(s.Metadata, updatedResourceTags)))
                {
                    service.Value.ConnectContent(_resourceBackEnd, helper);
                }

                // Call the process services
                foreach (var content in helper.ChangedOrAddedContent)
                {
                    // Only the first connection process service of each content is used.
                    content.QueryService<IDiscoveryConnectionProcessService<TBackEnd>>()
                        .FirstOrDefault()?.ConnectContent(content, _resourceBackEnd, helper);
                }
            }

            public override void ApplyResourceChange(ResourceChangeDescriptor changeDescriptor)
            {
                // creation and removal use the catalog name to retrieve metadata, modification uses the content's kind
                var kind = changeDescriptor.Content?.Kind;
                if (kind == null)
                {
                    var metadata = _discoveryManager._catalog.GetMetadata(changeDescriptor.CatalogName);
                    if (metadata == null)
                    {
                        throw new ArgumentException(NoMetadataExceptionMessage);
                    }
                    kind = metadata.Kind;
                }

                var helper = new ResourceChangeHelper(_discoveryManager);
                foreach (var service in kind.QueryService<ResourceChangeService<TBackEnd>>().Reverse())
                {
                    service.ApplyChangeToResource(_resourceBackEnd, changeDescriptor, helper);
                }
            }

            private double GetServiceWeight<TService>(TService service)
            {
                // Unweighted services get 0.5, so weighted services above or below it are ordered
                // around them.
                return (service as IWeightedService)?.GetWeight<TService>() ?? 0.5;
            }
        }

        /// <summary>
        /// Pairs a resource with its owning back end, because the same content map holds items from
        /// several back ends.
        /// </summary>
        private class BackEndResource
        {
            public BackEndResource(IDiscoveryResource resource, IDiscoveryBackEnd backEnd)
            {
                Resource = resource;
                BackEnd = backEnd;
            }

            public IDiscoveryResource Resource { get; }
            public IDiscoveryBackEnd BackEnd { get; }
        }
    }
}
