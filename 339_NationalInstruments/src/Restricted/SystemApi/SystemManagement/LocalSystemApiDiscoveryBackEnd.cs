using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Foundation;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemApi.SystemManagement;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.Hardware;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemApi.SystemManagement
{
    /// <summary>
    /// This class implements a Design Server back end that enumerates System API devices installed on the local system.
    /// </summary>
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IDiscoveryBackEnd))]
    [Preserve(AllMembers = true)]
    class LocalSystemApiDiscoveryBackEnd : SystemApiDiscoveryBackEndBase
    {
        private readonly PrioritizedTaskScheduler _scheduler;
        private readonly ICompositionHostManager _hostManager;
        private HardwareManager _hardwareManager;
        private bool _initialized;
        private bool _completedFirstRefresh;
        private readonly HashSet<SystemApiResource> _updatedResourcesDuringRefreshAll = new HashSet<SystemApiResource>();
        private readonly HashSet<SystemApiResource> _addedResourcesDuringRefreshAll = new HashSet<SystemApiResource>();
        private readonly HashSet<SystemApiResource> _removedResourcesDuringRefreshAll = new HashSet<SystemApiResource>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalSystemApiDiscoveryBackEnd"/> class.
        /// </summary>
        [ImportingConstructor]
        public LocalSystemApiDiscoveryBackEnd(TaskSchedulerManager taskSchedulerManager, ICompositionHostManager hostManager)
        {
            _scheduler = taskSchedulerManager.Manager.GetTaskScheduler(AsyncTaskPriorityToken.WorkerNormal);
            _hostManager = hostManager;
        }

        /// <inheritdoc />
        public override string PersistentSystemId => "localhost";

        /// <inheritdoc />
        protected override void DisposeManagedResources()
        {
            // Events are unsubscribed under the lock so no handler starts against a manager that
            // is being released.
            lock (Lock)
            {
                if (_hardwareManager != null)
                {
                    _hardwareManager.ItemAdded -= HardwareManager_ItemAdded;
                    _hardwareManager.ItemRemoved -= HardwareManager_ItemRemoved;
                    _hardwareManager.ItemChanged -= HardwareManager_ItemChanged;
                    _hardwareManager = null;
                }
            }

            base.DisposeManagedResources();
        }

        /// <inheritdoc />
        protected override async Task<IEnumerable<SystemApiResource>> SearchForResourcesAsync()
        {
            lock (Lock)
            {
                // A disposed instance returns null rather than throwing, since a queued call may
                // still arrive after disposal.
                if (IsDisposed)
                {
                    // this class could be disposed, but a call to this method is already queued on a worker thread
                    // if so, we should just exit
                    return null;
                }

                // The flag is set before initialization runs, so a failed initialization is not
                // retried and later calls fall through to the placeholder resource below.
                if (!_initialized)
                {
                    _initialized = true;

                    // we specify main thread invoke here due to threading issues in HardwareManager.
                    // HardwareManager and the underlying DataNeighborhood client aren't multithread-safe.
                    _hostManager.Hosts[0].Invoke(() =>
                        {
                            _hardwareManager = NationalInstruments.SystemApi.Hardware.HardwareManager.TryInitializeLocalInstanceIfNeeded(
                                _scheduler.CancellationToken,
                                _scheduler);
                        }, nameof(SearchForResourcesAsync));

                    if (_hardwareManager != null)
                    {
                        _hardwareManager.ItemAdded += HardwareManager_ItemAdded;
                        _hardwareManager.ItemRemoved += HardwareManager_ItemRemoved;
                        _hardwareManager.ItemChanged += HardwareManager_ItemChanged;
                    }
                }
            }

            // Without a hardware manager a single placeholder "system" resource is returned with
            // an empty id, so the caller still sees one local target.
            if (_hardwareManager == null)
            {
                var driversPropertyBag = new PropertyBag();
                driversPropertyBag[AttributeTag.DriverItemName0] = "system";
                driversPropertyBag[AttributeTag.DriverProgName0] = BuiltInExpertName;
                driversPropertyBag[AttributeTag.DriverUserAlias0] = "Unknown";
                driversPropertyBag[AttributeTag.SerialNumber] = "Unknown";
                driversPropertyBag[AttributeTag.ItemHasService] = true;
                driversPropertyBag[AttributeTag.NumberOfServices] = 1;
                driversPropertyBag[AttributeTag.ServiceType0] = 4;
                driversPropertyBag[AttributeTag.ItemURI] = "DefaultTargetURI";
                driversPropertyBag[AttributeTag.NumberOfDrivers] = 1;
                return EnumerableHelper.ToEnumerable(new SystemApiResource(string.Empty, driversPropertyBag));
            }

            // The flag is read before awaiting so that a call which started ahead of the first
            // refresh completing still returns the full list, even if another call finishes the
            // first refresh meanwhile.
            bool isFirstRefresh = !_completedFirstRefresh;

            // the HardwareManager RefreshAll task will already be complete before being executed
            // if so, RefreshAllAsync will just return a completed task for it
            await _hardwareManager.RefreshAllAsync();

            // Prior to the first RefreshAll, we just want to return our entire cached list
            // After the first RefreshAll, subsequent changes will be raised as events
            if (isFirstRefresh)
            {
                return HandleFirstRefreshAllComplete();
            }

            // Later refreshes report only what was queued in the delta sets while RefreshAll was
            // running; items reported directly by events are not queued.
            HandleSubsequentRefreshAllComplete();

            // Since we're previously returned all the cached devices, we don't need to return anything from future calls to SearchForResourcesAsync
            return null;
        }

        /// <inheritdoc />
        protected override IEnumerable<SystemApiResource> AllCachedResources
        {
            get
            {
                lock (Lock)
                {
                    if (IsDisposed || _hardwareManager == null)
                    {
                        return Enumerable.Empty<SystemApiResource>();
                    }

                    List<SystemApiResource> resources = _hardwareManager.GetAllItems().Cast<PropertyBag>()
                        .Select(b => new SystemApiResource(
                            _hardwareManager.GetItemId(b).ToString(),
                            b))
                        .ToList();
                    return resources;
                }
            }
        }

        private IEnumerable<SystemApiResource> HandleFirstRefreshAllComplete()
        {
            lock (Lock)
            {
                // Marking the first refresh done and clearing the delta sets happen under one lock
                // with the snapshot, so changes seen before this point are covered by the full
                // list and not reported again as deltas.
                _completedFirstRefresh = true;
                _updatedResourcesDuringRefreshAll.Clear();
                _addedResourcesDuringRefreshAll.Clear();
                _removedResourcesDuringRefreshAll.Clear();

                // Called while holding Lock; the getter takes the same lock again, which is
                // allowed because Monitor locks are reentrant on the same thread.
                return AllCachedResources;
            }
        }

        private void HandleSubsequentRefreshAllComplete()
        {
            // The deltas are copied under the lock and UpdateResources is called outside it, so
            // change notifications never run while Lock is held.
            List<SystemApiResource> deltaAdded = new List<SystemApiResource>();
            List<SystemApiResource> deltaUpdated = new List<SystemApiResource>();
            List<SystemApiResource> deltaRemoved = new List<SystemApiResource>();

            lock (Lock)
            {
                // We'll update the local delta lists for this method, then clear out the cached delta lists since
                // they should all be handled from this change now

                deltaAdded.AddRange(_addedResourcesDuringRefreshAll);
                deltaUpdated.AddRange(_updatedResourcesDuringRefreshAll);
                deltaRemoved.AddRange(_removedResourcesDuringRefreshAll);

                _updatedResourcesDuringRefreshAll.Clear();
                _addedResourcesDuringRefreshAll.Clear();
                _removedResourcesDuringRefreshAll.Clear();
            }

            // An empty delta sends no notification.
            if (deltaAdded.Any() || deltaUpdated.Any() || deltaRemoved.Any())
            {
                UpdateResources(deltaAdded, deltaUpdated, deltaRemoved);
            }
        }

        private void HardwareManager_ItemAdded(object sender, HardwareItemEventArgs args)
        {
            // Stays null unless the item must be reported now; UpdateResources is then called
            // after the lock is released.
            SystemApiResource relevantResource = null;

            // When we find a new resource, we may be dealing with device drivers, discovery events, or a new device,
            // depending on if the RefreshAllAsync has completed this session or not.
            // We update our cached lists in all cases, but notify in only in some cases, based on the RefreshAll state.
            // If RefreshAllAsync is already complete, this resource should be processed as a new hw device.
            // If not, it's just one of the resources initially discovered by HardwareManager, so our refresh
            // implementation will handle reporting it when RefreshAll returns.

            if (IsRelevantBag(args.Item))
            {
                lock (Lock)
                {
                    if (_hardwareManager == null)
                    {
                        return;
                    }

                    SystemApiResource newResource = new SystemApiResource(args.ID.ToString(), args.Item);

                    // Once RefreshAll has completed, the item is a newly arrived device and is
                    // reported at once; before that it is only held so the refresh path reports it
                    // together with the others.
                    if (_hardwareManager.RefreshAllTask.IsCompleted)
                    {
                        relevantResource = newResource;
                    }
                    else
                    {
                        _addedResourcesDuringRefreshAll.Add(newResource);
                    }
                }
            }

            // Notification is made outside the lock to avoid running listeners while holding it.
            if (relevantResource != null)
            {
                UpdateResources(
                    added: new[] { relevantResource },
                    updated: Array.Empty<SystemApiResource>(),
                    removed: Array.Empty<SystemApiResource>());
            }
        }

        private void HardwareManager_ItemRemoved(object sender, HardwareItemEventArgs args)
        {
            SystemApiResource relevantResource = null;

            lock (Lock)
            {
                if (_hardwareManager == null)
                {
                    return;
                }

                string removedID = args.ID.ToString();
                _addedResourcesDuringRefreshAll.RemoveWhere(r => r.ResourceId == removedID);
                // Only resources currently visible are looked up, so removal of an item that was
                // never reported raises no notification.
                SystemApiResource resource = VisibleCachedResources
                    .FirstOrDefault(r => r.ResourceId == removedID);

                if (resource != null)
                {
                    if (_hardwareManager.RefreshAllTask.IsCompleted)
                    {
                        relevantResource = resource;
                    }
                    else
                    {
                        _removedResourcesDuringRefreshAll.Add(resource);
                    }
                }
            }

            if (relevantResource != null)
            {
                UpdateResources(
                    added: Array.Empty<SystemApiResource>(),
                    updated: Array.Empty<SystemApiResource>(),
                    removed: new[] { relevantResource });
            }
        }

        private void HardwareManager_ItemChanged(object sender, HardwareItemChangedEventArgs args)
        {
            List<SystemApiResource> added = new List<SystemApiResource>();
            List<SystemApiResource> changed = new List<SystemApiResource>();
            List<SystemApiResource> removed = new List<SystemApiResource>();

            lock (Lock)
            {
                if (_hardwareManager == null)
                {
                    return;
                }

                string changedID = args.ID.ToString();
                bool oldIsRelevant = IsRelevantBag(args.OldItem);
                bool newIsRelevant = IsRelevantBag(args.Item);

                // Four cases follow from the old and new relevance: still relevant is an update,
                // no longer relevant is a removal, newly relevant is an addition, and never
                // relevant is ignored.
                if (oldIsRelevant)
                {
                    // the resource was previously shown in the UI

                    SystemApiResource resource = VisibleCachedResources.FirstOrDefault(r => r.ResourceId == changedID);

                    // A relevant item that is not yet visible needs no update or removal; if it is
                    // no longer relevant, a queued addition for it is dropped.
                    if (resource == null)
                    {
                        // this resource can be cleared from our tracking lists
                        if (!newIsRelevant)
                        {
                            _addedResourcesDuringRefreshAll.RemoveWhere(r => r.ResourceId == changedID);
                        }
                    }
                    else if (newIsRelevant)
                    {
                        // this resource is still relevant to show after this change
                        if (_hardwareManager.RefreshAllTask.IsCompleted)
                        {
                            changed.Add(resource);
                        }
                        else
                        {
                            _updatedResourcesDuringRefreshAll.Add(resource);
                        }
                    }
                    else
                    {
                        // this resource isn't relevant to show now
                        if (_hardwareManager.RefreshAllTask.IsCompleted)
                        {
                            removed.Add(resource);
                        }
                        else
                        {
                            _removedResourcesDuringRefreshAll.Add(resource);
                        }
                    }
                }
                else if (newIsRelevant)
                {
                    // the resource wasn't relevant for the UI before, but now it is relevant
                    SystemApiResource resource = new SystemApiResource(changedID, args.Item);
                    if (_hardwareManager.RefreshAllTask.IsCompleted)
                    {
                        // HardwareManager will report the initial state of all resources as DriverAdded events, but
                        // we need to report the initial state of all resources once when the first RefreshAll completes.
                        // This isn't that, so these are new relevant resources.
                        added.Add(resource);
                    }
                    else
                    {
                        _addedResourcesDuringRefreshAll.Add(resource);
                    }
                }
            }

            // Nothing is sent when the change leaves relevance unchanged for an unseen item or
            // when everything was queued for the running refresh.
            if (added.Any() || changed.Any() || removed.Any())
            {
                UpdateResources(added, changed, removed);
            }
        }

        /// <inheritdoc />
        protected override async Task<DeploymentResult> CreateItemAsync(PropertyBag bagToCreate)
        {
            await ContinueOnBackgroundAsync();
            VerifyHardwareManagerAccess();
            
            // The driver name is read before the property is removed from the bag, then passed to
            // CreateNewItem separately.
            string createExpert = (string)bagToCreate.GetPropertyOrDefault(AttributeTag.DriverProgName0, string.Empty);

            // always remove ProgName because HWM doesn't handle it well
            bagToCreate.DeleteProperty(AttributeTag.DriverProgName0);

            CreateItemResult result = _hardwareManager.CreateNewItem(createExpert, bagToCreate);
            return ConvertResultWithMessage(result);
        }

        /// <inheritdoc />
        protected override async Task<DeploymentResult> SaveItemAsync(SystemApiResource resourceToSave, PropertyBag bagToSave)
        {
            await ContinueOnBackgroundAsync();
            VerifyHardwareManagerAccess();

            // Throws if disposed, if there is no hardware manager, or if the resource is not a
            // SystemApiResource.
            Guid resourceId = GetItemIdForResource(resourceToSave);

            SaveItemResult result = _hardwareManager.SaveItem(resourceId, bagToSave, null, null);

            // Results that require a restart are only flagged by the assertion; the result is
            // still converted and returned.
            Log.Assert(
                4194697134u,
                !result.RequiresRestart,
                "A call to System API PersistPropertyChanges requires a restart, which is not yet supported.");

            return ConvertResultWithMessage(result);
        }

        /// <inheritdoc />
        protected override async Task<DeploymentResult> RemoveItemAsync(SystemApiResource resourceToRemove,
            DeleteMode mode)
        {
            await ContinueOnBackgroundAsync();
            VerifyHardwareManagerAccess();

            Guid resourceId = GetItemIdForResource(resourceToRemove);

            // call HWM API
            ResetDeleteItemResult result = _hardwareManager.DeleteItem(resourceId, mode);

            // Deleting an item can delete items that depend on it, so a refresh is started without
            // waiting to bring the cached list back in line.
            if (result.DependentItemsDeleted)
            {
                AsyncHelpers.IgnoreAwait(RefreshAsync());
            }

            return ConvertResultWithMessage(result);
        }

        /// <inheritdoc />
        public override async Task<DeploymentResult> ExecuteDeviceResetAsync(IDiscoveryResource resource, ResetMode mode)
        {
            await ContinueOnBackgroundAsync();
            VerifyHardwareManagerAccess();

            Guid resourceId = GetItemIdForResource(resource);

            // call HWM API
            ResetDeleteItemResult result = _hardwareManager.DiagnosticResetItem(resourceId, mode);

            // A reset can also delete dependent items, so the list is refreshed in the background
            // the same way as for removal.
            if (result.DependentItemsDeleted)
            {
                AsyncHelpers.IgnoreAwait(RefreshAsync());
            }

            return ConvertResultWithMessage(result);
        }

        /// <inheritdoc />
        public override async Task<DeploymentResult> ExecuteSelfTestAsync(IDiscoveryResource resource, SelfTestMode mode)
        {
            await ContinueOnBackgroundAsync();
            VerifyHardwareManagerAccess();

            Guid resourceId = GetItemIdForResource(resource);

            // call HWM API
            HardwareOperationResult result = _hardwareManager.DiagnosticSelfTestItem(resourceId, mode);
            return ConvertResultWithMessage(result);
        }

        /// <inheritdoc />
        public override async Task<DeploymentResult> ExecuteSelfCalibrationAsync(IDiscoveryResource resource)
        {
            await ContinueOnBackgroundAsync();
            VerifyHardwareManagerAccess();

            Guid resourceId = GetItemIdForResource(resource);

            // call HWM API
            HardwareOperationResult result = _hardwareManager.DiagnosticSelfCalibrateItem(resourceId);
            return ConvertResultWithMessage(result);
        }

        /// <inheritdoc />
        public override async Task<IReadOnlyPropertyBag> ExecutePopulateRefreshAsync(IDiscoveryResource resource, IEnumerable<AttributeTag> tagsToPopulate)
        {
            // Unlike the other operations this does not move to a background thread first.
            Guid resourceId = GetItemIdForResource(resource);

            Log.AssertIsNotNull(
                1315055666u,
                _hardwareManager,
                "The HardwareManagerWrapper is being used while invalid.");
            PropertyBag itemAfterRefresh = await _hardwareManager.RefreshSingleItemAsync(resourceId, tagsToPopulate.ToArray());
            return itemAfterRefresh;
        }

        /// <inheritdoc />
        public override Task<DeploymentResult> ExecuteRestartAsync(IDiscoveryResource resource)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override Task PrepareForExportAsync()
        {
            Log.AssertIsNotNull(
                1315055666u,
                _hardwareManager,
                "The HardwareManagerWrapper is being used while invalid.");
            return _hardwareManager.UpdateCacheWithExportAsync();
        }

        private Guid GetItemIdForResource(IDiscoveryResource resource)
        {
            lock (Lock)
            {
                ThrowIfDisposed();

                if (_hardwareManager == null)
                {
                    throw new InvalidOperationException("Could not perform the back-end operation. The System API hardware management session is invalid.");
                }

                if (!(resource is SystemApiResource systemApiResource))
                {
                    throw new ArgumentException("The specified resource is not a SystemApiResource.", nameof(resource));
                }

                // Resource ids are built from HardwareManager item ids, so a non-GUID id throws
                // FormatException here.
                return Guid.Parse(systemApiResource.ResourceId);
            }
        }

        /// <summary>
        /// Moves the rest of the calling async method onto a normal-priority worker thread before
        /// blocking hardware calls are made.
        /// </summary>
        private ActivityAwaitable ContinueOnBackgroundAsync()
        {
            return _hostManager.Hosts[0].ContinueOnBackground(AsyncTaskPriorityToken.WorkerNormal, nameof(ContinueOnBackgroundAsync));
        }

        private void VerifyHardwareManagerAccess()
        {
            Log.AssertIsNotNull(1528323360u, _hardwareManager, "The HardwareManagerWrapper is being used while invalid.");
        }

        private DeploymentResult ConvertResultWithMessage(HardwareOperationResult result)
        {
            string msg = GetSysApiResultMessage(result.ReturnCode, result.DetailedResults);
            return new DeploymentResult(result.ReturnCode, msg);
        }
    }
}
