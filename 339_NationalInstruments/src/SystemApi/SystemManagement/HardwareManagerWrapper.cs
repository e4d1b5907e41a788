/*
 * Wraps a native HardwareManager: most members assert that a manager is present and then forward
 * the call, while the manager's item events are turned into ResourcesUpdated events. Items added,
 * changed or removed while the manager's RefreshAllTask is still running go into three sets, and
 * when a later refresh-all finishes they are raised together in one event. The first refresh
 * instead clears those sets and returns the full resource list. One lock guards the sets, the
 * refresh and subscription flags and the resource snapshot. SearchForResourcesAsync must run
 * before events flow, because it initializes and then subscribes; disposal unsubscribes before
 * releasing the manager.
 */
using NationalInstruments.Core;
using NationalInstruments.SystemApi.Hardware;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// A wrapper around the SystemApi native hardware manager.  This also implements service querying functionality,
    /// similar to our RSE applications.  This includes back end service query to get the driver api hardware manager.
    /// </summary>
    internal class HardwareManagerWrapper : Disposable, IDisposableHardwareManager, IQueryService
    {
        /// <inheritdoc/>
        public event EventHandler<HardwareManagerUpdateEventArgs> ResourcesUpdated;
        /// <inheritdoc/>
        public event EventHandler<EventArgs> ConnectionLost;

        /// <summary>
        ///     Sets or gets the underlying hardware manager
        /// </summary>
        protected HardwareManager HardwareManager { get; set; }

        /// <summary>
        /// Class constructor
        /// This will not initialize itself
        /// </summary>
        protected HardwareManagerWrapper()
        {
        }

        /// <summary>
        ///     Constructs a HardwareManagerWrapper instance.
        /// </summary>
        public HardwareManagerWrapper(HardwareManager hardwareManager)
        {
            HardwareManager = hardwareManager;
        }

        /// <inheritdoc/>
        public QueryResult<T> QueryService<T>() where T : class
        {
            // The wrapped native manager is the only candidate offered for any requested service
            // type, and it is null when no manager has been set.
            return QueryResult<T>.FromPair(null, HardwareManager);
        }

        /// <inheritdoc/>
        public IReadOnlyCollection<IReadOnlyPropertyBag> PropertyBags
        {
            get
            {
                // Unlike Resources, this and the other forwarding members have no empty fallback
                // when HardwareManager is null; they rely on the assertion alone.
                VerifyHardwareManagerAccess();
                return HardwareManager.GetAllItems();
            }
        }

        /// <inheritdoc/>
        public IEnumerable<SystemApiResource> Resources
        {
            get
            {
                lock (_lock)
                {
                    // Checked under the lock so disposal cannot swap the manager out while the
                    // list is being built.
                    if (IsDisposed || HardwareManager == null)
                    {
                        return Enumerable.Empty<SystemApiResource>();
                    }
                    // Each bag is keyed by its native item id as a string; ToList makes a snapshot
                    // inside the lock, so later enumeration does not query the manager again.
                    var resources = HardwareManager.GetAllItems().Select(b => new SystemApiResource(HardwareManager.GetItemId(b).ToString(), b));
                    return resources.ToList();
                }
            }
        }

        /// <inheritdoc/>
        public void Login(string username, string password)
        {
            VerifyHardwareManagerAccess();
            HardwareManager.Login(username, password);
        }

        /// <inheritdoc/>
        public virtual Task RefreshAllAsync(bool firstRefreshOnly)
        {
            // Asserts that a manager exists before searching; LocalHardwareManager overrides this
            // without the assertion so it can return the placeholder resource instead.
            VerifyHardwareManagerAccess();
            return SearchForResourcesAsync(firstRefreshOnly);
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<SystemApiResource>> SearchForResourcesAsync(bool firstRefreshOnly)
        {
            // Initialization must come first because a derived class may only set HardwareManager
            // there, and the subscription step below skips while the manager is null.
            await InitializeIfNeededAsync();
            InitializeEventCallbacksIfNeeded();

            if (IsDisposed)
            {
                // A disposed wrapper returns null, not an empty sequence.
                return null;
            }

            if (HardwareManager == null)
            {
                // With no native manager, a single placeholder resource with an empty id describes
                // this host as present but unreachable, so callers still see one system entry; the
                // URI must be non-empty for property reads to work.
                var bag = new PropertyBag();
                bag[AttributeTag.DriverItemName0] = "system";
                bag[AttributeTag.DriverProgName0] = "nisyscfg"; // not sure if this is checked anywhere.
                bag[AttributeTag.DriverUserAlias0] = Dns.GetHostName();
                bag[AttributeTag.SerialNumber] = "Unknown";
                bag[AttributeTag.ItemHasService] = true;
                bag[AttributeTag.NumberOfServices] = 1;
                bag[AttributeTag.ServiceType0] = 4; // nisyscfg.hstApiRoot
                bag[AttributeTag.ItemURI] = "DefaultTargetURI"; // with an empty string the Get Properties will error
                bag[AttributeTag.NumberOfDrivers] = 1;
                bag[AttributeTag.OperationalState] = 0x00020000u; // HOST_PRESENT_UNREACHABLE
                return EnumerableHelper.ToEnumerable(new SystemApiResource(string.Empty, bag));
            }

            // Captured before awaiting the refresh, because only HandleFirstRefreshAllComplete
            // sets the flag; two searches started before the first one finishes would both take
            // the first-refresh path.
            var isFirstRefresh = !_completedFirstRefresh;
            await HardwareManager.RefreshAllAsync(firstRefreshOnly);

            if (isFirstRefresh)
            {
                // The first refresh returns the full list; every later refresh returns null and
                // reports changes only through ResourcesUpdated.
                return HandleFirstRefreshAllComplete();
            }
            HandleSubsequentRefreshAllComplete();
            return null;
        }

        /// <inheritdoc/>
        public async Task<IReadOnlyPropertyBag> RefreshSingleItemAsync(Guid itemId, params AttributeTag[] tagsToRefresh)
        {
            VerifyHardwareManagerAccess();
            return await HardwareManager.RefreshSingleItemAsync(itemId, tagsToRefresh);
        }

        /// <summary>
        /// Also gates QueryExpertDetails, which returns nothing until a first refresh has finished.
        /// </summary>
        private bool _completedFirstRefresh = false;
        private bool _initializedEventCallbacks = false;
        /// <summary>
        /// Shared by Resources, the event handlers, subscription, disposal and the refresh
        /// completion handlers.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// Accumulates resources updated since the first refresh.
        /// Used during RefreshAllAsync to update resources in the model after the refresh has completed.
        /// </summary>
        private readonly HashSet<SystemApiResource> _updatedResourcesDuringRefreshAll = new HashSet<SystemApiResource>();
        /// <summary>
        /// Accumulates resources added since the first refresh.
        /// Used during RefreshAllAsync to update resources in the model after the refresh has completed.
        /// </summary>
        private readonly HashSet<SystemApiResource> _addedResourcesDuringRefreshAll = new HashSet<SystemApiResource>();
        /// <summary>
        /// Accumulates resources removed since the first refresh.
        /// Used during RefreshAllAsync to update resources in the model after the refresh has completed.
        /// </summary>
        private readonly HashSet<SystemApiResource> _removedResourcesDuringRefreshAll = new HashSet<SystemApiResource>();

        /// <inheritdoc/>
        public IReadOnlyCollection<ExpertDetails> QueryExpertDetails()
        {
            // Empty when there is no manager or no first refresh has finished, rather than asking
            // the native manager.
            if (HardwareManager == null || _completedFirstRefresh == false)
            {
                return Array.Empty<ExpertDetails>();
            }
            return HardwareManager.QueryExpertDetails();
        }

        /// <inheritdoc/>
        public SaveItemResult SaveItem(Guid itemId, PropertyBag bagToSave, SaveRenameCallback callback, object userContext)
        {
            VerifyHardwareManagerAccess();
            return HardwareManager.SaveItem(itemId, bagToSave, callback, userContext);
        }

        /// <inheritdoc/>
        public PropertyBag GetItem(System.Guid itemId)
        {
            VerifyHardwareManagerAccess();
            return HardwareManager.GetItem(itemId);
        }

        /// <inheritdoc/>
        public CreateItemResult CreateNewItem(string expert, PropertyBag bagPrototype, bool validateOnlyWithoutSaving)
        {
            VerifyHardwareManagerAccess();
            return HardwareManager.CreateNewItem(expert, bagPrototype, validateOnlyWithoutSaving);
        }

        /// <inheritdoc/>
        public ResetDeleteItemResult DeleteItem(System.Guid itemId, DeleteMode mode)
        {
            VerifyHardwareManagerAccess();
            return HardwareManager.DeleteItem(itemId, mode);
        }

        /// <inheritdoc/>
        public ResetDeleteItemResult DiagnosticResetItem(System.Guid itemId, ResetMode mode)
        {
            VerifyHardwareManagerAccess();
            return HardwareManager.DiagnosticResetItem(itemId, mode);
        }

        /// <inheritdoc/>
        public HardwareOperationResult DiagnosticSelfTestItem(System.Guid itemId, SelfTestMode mode)
        {
            VerifyHardwareManagerAccess();
            return HardwareManager.DiagnosticSelfTestItem(itemId, mode);
        }

        /// <inheritdoc/>
        public HardwareOperationResult DiagnosticSelfCalibrateItem(System.Guid itemId)
        {
            VerifyHardwareManagerAccess();
            return HardwareManager.DiagnosticSelfCalibrateItem(itemId);
        }

        /// <inheritdoc/>
        public Task UpdateCacheWithExportAsync()
        {
            VerifyHardwareManagerAccess();
            return HardwareManager.UpdateCacheWithExportAsync();
        }

        /// <inheritdoc/>
        public FirmwareStatusResult CheckFirmwareUpdateStatus(System.Guid itemId)
        {
            VerifyHardwareManagerAccess();
            return HardwareManager.CheckFirmwareStatus(itemId);
        }

        /// <inheritdoc/>
        public HardwareOperationResult BeginFirmwareFileUpgrade(Guid itemId, string firmwareFilePath, bool alwaysOverwrite)
        {
            VerifyHardwareManagerAccess();
            return HardwareManager.BeginFirmwareFileUpgrade(itemId, true, alwaysOverwrite, firmwareFilePath);
        }

        /// <inheritdoc/>
        public HardwareOperationResult BeginFirmwareVersionUpgrade(Guid itemId, string firmwareVersion, bool alwaysOverwrite)
        {
            VerifyHardwareManagerAccess();
            return HardwareManager.BeginFirmwareVersionUpgrade(itemId, true, alwaysOverwrite, firmwareVersion);
        }

        /// <inheritdoc/>
        public HardwareOperationResult BeginFirmwareErase(Guid itemId)
        {
            VerifyHardwareManagerAccess();
            return HardwareManager.BeginFirmwareErase(itemId, true);
        }

        /// <summary>
        /// Stubbed for derived classes that need even more initialization
        /// </summary>
        public virtual Task InitializeIfNeededAsync()
        {
            // The base does nothing; SearchForResourcesAsync always awaits it, so overrides can
            // set HardwareManager lazily.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Initializes the callbacks for adding, removing, or updating resources on the manager.
        /// </summary>
        protected void InitializeEventCallbacksIfNeeded()
        {
            lock (_lock)
            {
                // Subscribes at most once; while the manager is null nothing is recorded, so a
                // later call after a manager appears still subscribes.
                if (!IsDisposed && HardwareManager != null && !_initializedEventCallbacks)
                {
                    HardwareManager.ItemAdded += HardwareManager_ItemAdded;
                    HardwareManager.ItemRemoved += HardwareManager_ItemRemoved;
                    HardwareManager.ItemChanged += HardwareManager_ItemChanged;
                    HardwareManager.ConnectionLost += HardwareManager_ConnectionLost;

                    _initializedEventCallbacks = true;
                }
            }
        }

        /// <inheritdoc/>
        protected override void DisposeManagedResources()
        {
            lock (_lock)
            {
                // Handlers are removed whether or not they were ever added, and before the manager
                // is released, so no item event reaches a disposed wrapper.
                if (HardwareManager != null)
                {
                    HardwareManager.ItemAdded -= HardwareManager_ItemAdded;
                    HardwareManager.ItemRemoved -= HardwareManager_ItemRemoved;
                    HardwareManager.ItemChanged -= HardwareManager_ItemChanged;
                    HardwareManager.ConnectionLost -= HardwareManager_ConnectionLost;

                    DisposeHardwareManagerIfNeeded();
                }
            }

            base.DisposeManagedResources();
        }

        /// <summary>
        /// Disposes the hardware manager if it needs to be disposed.
        /// </summary>
        protected virtual void DisposeHardwareManagerIfNeeded()
        {
            // Derived classes override this to keep a shared native manager alive.
            HardwareManager?.Dispose();
        }

        private IEnumerable<SystemApiResource> HandleFirstRefreshAllComplete()
        {
            lock (_lock)
            {
                _completedFirstRefresh = true;
                // The queued changes are dropped because the full list returned next already
                // reflects items reported during the first refresh.
                _updatedResourcesDuringRefreshAll.Clear();
                _addedResourcesDuringRefreshAll.Clear();
                _removedResourcesDuringRefreshAll.Clear();
                // Resources takes the same lock again; C# monitors are reentrant, so this does not
                // deadlock.
                return Resources;
            }
        }

        private void HandleSubsequentRefreshAllComplete()
        {
            var updatedResources = new List<SystemApiResource>();
            var addedResources = new List<SystemApiResource>();
            var removedResources = new List<SystemApiResource>();
            lock (_lock)
            {
                // The sets are copied and cleared under the lock, and the event is raised after
                // the lock is released, so handlers run without holding it.
                addedResources.AddRange(_addedResourcesDuringRefreshAll);
                updatedResources.AddRange(_updatedResourcesDuringRefreshAll);
                removedResources.AddRange(_removedResourcesDuringRefreshAll);
                _updatedResourcesDuringRefreshAll.Clear();
                _addedResourcesDuringRefreshAll.Clear();
                _removedResourcesDuringRefreshAll.Clear();
            }

            // No event is raised when nothing was queued; for example, a refresh during which one
            // item changed raises one event with one updated resource and empty added and removed
            // lists.
            if (addedResources.Any() || updatedResources.Any() || removedResources.Any())
            {
                // Batched events never carry resources requiring refresh; those are reported
                // immediately by the change handler even during a refresh.
                ResourcesUpdated?.Invoke(this, new HardwareManagerUpdateEventArgs(addedResources, updatedResources, removedResources, Array.Empty<SystemApiResource>()));
            }
        }

        private void HardwareManager_ItemAdded(object sender, HardwareItemEventArgs args)
        {
            SystemApiResource addedResource = null;
            lock (_lock)
            {
                var resource = new SystemApiResource(args.ID.ToString(), args.Item);
                // While the native refresh-all is running, the new resource is queued for the
                // batch; once it has completed, the resource is reported at once in its own event.
                if (HardwareManager.RefreshAllTask.IsCompleted)
                {
                    addedResource = resource;
                }
                else
                {
                    _addedResourcesDuringRefreshAll.Add(resource);
                }
            }

            if (addedResource != null)
            {
                ResourcesUpdated?.Invoke(this, new HardwareManagerUpdateEventArgs(new SystemApiResource[] { addedResource }, Array.Empty<SystemApiResource>(), Array.Empty<SystemApiResource>(), Array.Empty<SystemApiResource>()));
            }
        }

        private void HardwareManager_ItemRemoved(object sender, HardwareItemEventArgs args)
        {
            var removedResource = new SystemApiResource(args.ID.ToString(), args.Item);
            // The completion state is read here and passed on, so derived classes can call
            // HandleItemRemoved with their own flag.
            HandleItemRemoved(removedResource, HardwareManager.RefreshAllTask.IsCompleted);
        }

        /// <summary>
        /// Handles new resources as they are removed
        /// </summary>
        /// <param name="removedResource">a <see cref="SystemApiResource"/></param>
        /// <param name="isRefreshCompleted"></param>
        protected void HandleItemRemoved(SystemApiResource removedResource, bool isRefreshCompleted)
        {
            SystemApiResource removedResourceAfterRefreshAll = null;
            lock (_lock)
            {
                if (isRefreshCompleted)
                {
                    removedResourceAfterRefreshAll = removedResource;
                }
                else
                {
                    _removedResourcesDuringRefreshAll.Add(removedResource);
                }
            }

            // An immediate removal is reported only if the resource has a bag, but a queued
            // removal is kept and reported in the batch even without one.
            if (removedResourceAfterRefreshAll != null && removedResourceAfterRefreshAll.Bag != null)
            {
                ResourcesUpdated?.Invoke(this, new HardwareManagerUpdateEventArgs(Array.Empty<SystemApiResource>(), Array.Empty<SystemApiResource>(), new SystemApiResource[] { removedResourceAfterRefreshAll }, Array.Empty<SystemApiResource>()));
            }
        }

        /// <summary>
        /// Verifies that HardwareManager has it's proper access depending on the implementation
        /// </summary>
        protected void VerifyHardwareManagerAccess()
        {
            // Only asserts the precondition that a native manager is set; it changes no state.
            Log.Assert(1528323360u, HardwareManager != null, "The HardwareManagerWrapper is being used while invalid.");
        }

        private void HardwareManager_ItemChanged(object sender, HardwareItemChangedEventArgs args)
        {
            var updatedResources = new List<SystemApiResource>();
            var resourcesRequiringRefresh = new List<SystemApiResource>();
            lock (_lock)
            {
                var resource = new SystemApiResource(args.ID.ToString(), args.Item);
                // Same rule as for added items: queued while a refresh-all runs, reported at once
                // afterwards.
                if (HardwareManager.RefreshAllTask.IsCompleted)
                {
                    updatedResources.Add(resource);
                }
                else
                {
                    _updatedResourcesDuringRefreshAll.Add(resource);
                }

                // This should work for all RSE supported devices. If this were to change in the future we would
                // need to have a way to query the contained devices instead of checking for the network expert.
                var oldBagHasNetworkExpert = args.OldItem.HasExpert("network");
                var bagHasNetworkExpert = args.Item.HasExpert("network");
                // True only when the network expert was gained or lost: old with and new without
                // gives true, while both with or both without gives false.
                var requiresRefresh = oldBagHasNetworkExpert ^ bagHasNetworkExpert;
                if (requiresRefresh)
                {
                    resourcesRequiringRefresh.Add(resource);
                }
            }

            // During a refresh the updated list is empty, but an event is still raised if the
            // network-expert check marked the resource for refresh.
            if (updatedResources.Any() || resourcesRequiringRefresh.Any())
            {
                ResourcesUpdated?.Invoke(this, new HardwareManagerUpdateEventArgs(Array.Empty<SystemApiResource>(), updatedResources, Array.Empty<SystemApiResource>(), resourcesRequiringRefresh));
            }
        }

        private void HardwareManager_ConnectionLost(object sender, EventArgs e)
        {
            // Re-raised with the wrapper as sender, so listeners never see the native manager.
            ConnectionLost?.Invoke(this, e);
        }
    }
}
