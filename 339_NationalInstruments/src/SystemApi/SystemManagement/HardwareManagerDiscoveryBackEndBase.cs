using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SystemApi.Hardware;
using NationalInstruments.SystemApi.Resources;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Base class for discovery that uses an <see cref="IHardwareManager" /> as the source of resources.
    /// </summary>
    public abstract class HardwareManagerDiscoveryBackEndBase : SystemApiDiscoveryBackEndBase, IResourceResolver, IQueryService
    {
        #region Fields

        /// <summary>
        /// The default wait between firmware status polls is 500 ms. A ten-minute update is
        /// therefore polled about 1200 times.
        /// </summary>
        private const int DefaultPollDelayMilliseconds = 500;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareManagerDiscoveryBackEndBase"/> class.
        /// </summary>
        /// <param name="host">The composition host providing dependencies.</param>
        protected HardwareManagerDiscoveryBackEndBase(NationalInstruments.Composition.ICompositionHost host)
            : base(host)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the hardware manager currently in a cached state.
        /// </summary>
        protected abstract IHardwareManager CachedHardwareManager { get; }

        #endregion

        /// <summary>
        /// Gets the hardware manager once it is available.
        /// </summary>
        /// <returns>The hardware manager.</returns>
        protected abstract Task<IHardwareManager> GetHardwareManagerAsync();

        #region SystemManagerDiscoveryBackEndBase Overrides
        /// <summary>
        /// Returns cached resources currently stored in the hardware manager.
        /// </summary>
        protected override IEnumerable<SystemApiResource> AllCachedResources
        {
            get
            {
                // The lock and the disposed check keep this from returning resources of a manager
                // that is being torn down. Both the disposed state and a missing manager yield an
                // empty sequence rather than null.
                lock (Lock)
                {
                    // CachedHardwareManager is read twice. A derived class must return the same
                    // instance while the lock is held, or the null check would not cover the
                    // second read.
                    return IsDisposed || CachedHardwareManager == null ?
                        Enumerable.Empty<SystemApiResource>() :
                        CachedHardwareManager.Resources;
                }
            }
        }

        /// <summary>
        /// Queries the service of the given type from this instance or cached hardware manager.
        /// </summary>
        /// <typeparam name="T">The type of service to query.</typeparam>
        /// <returns>The query result containing the service if found.</returns>
        public QueryResult<T> QueryService<T>() where T : class
        {
            if (typeof(T) == typeof(IResourceResolver))
            {
                // Resolver requests are answered by this object itself. Every other service type
                // is forwarded to the cached hardware manager.
                return new QueryResult<T>(this as T);
            }

            // The cast to object selects the extension method on object rather than any instance
            // member. The cached manager may be null here, and what happens then depends on that
            // extension.
            return ((object)CachedHardwareManager).QueryService<T>();
        }

        /// <summary>
        /// Searches for resources to remove obsolete ones from the view.
        /// </summary>
        /// <returns>A list of all the current real resources in the system.</returns>
        protected override async System.Threading.Tasks.Task<IEnumerable<SystemApiResource>> SearchForResourcesAsync()
        {
            var localHardwareManager = await GetHardwareManagerAsync();
            // A back end disposed during the await returns null instead of a result list, so
            // callers must handle null as well as an empty list.
            return IsDisposed ? null : await localHardwareManager.SearchForResourcesAsync(false);
        }

        /// <summary>
        /// Creates a new item in the hardware manager.
        /// </summary>
        /// <param name="bagToCreate">A bag of initial values the new item should have.</param>
        /// <returns>A result mainly containing success (0) or failure (&lt; 0);</returns>
        protected override async Task<SystemApiCreationDeploymentResult> CreateItemAsync(PropertyBag bagToCreate)
        {
            // synchronizes with store manager, configuration service, and device item refreshers
            var hardwareManager = await GetHardwareManagerAsync();
            // The hardware calls that follow are synchronous. Moving onto a background worker
            // keeps them off the dispatcher thread.
            await ContinueOnBackgroundAsync();

            // discovery tool may want to use this value, store manager does not, and the attribute is ReadOnly
            var progName = (string) bagToCreate.GetPropertyOrDefault(AttributeTag.DriverProgName0, string.Empty);
            // The prog name is taken out of the bag before creation. It is passed as its own
            // argument, and the attribute is read-only, so it must not be saved as part of the
            // bag.
            bagToCreate.DeleteProperty(AttributeTag.DriverProgName0);
            var result = hardwareManager.CreateNewItem(progName, bagToCreate, false);
            var message = GetSystemApiResultMessage(result.ReturnCode, result.DetailedResults);

            // get new item and create view resource
            SystemApiResource newResource = null;
            // A new resource is built only on return code 0. On any other code the result carries
            // a null resource along with the error message.
            if (result.ReturnCode == 0)
            {
                var resourceId = result.ItemId.ToString();
                var resultBag = hardwareManager.GetItem(result.ItemId);
                newResource = new SystemApiResource(resourceId, resultBag);
            }

            return new SystemApiCreationDeploymentResult(result.ReturnCode, message, newResource);
        }

        /// <summary>
        /// Sends the save request to the store manager.  This operation is non-blocking and will
        /// send its return notification via events.
        /// </summary>
        /// <param name="resourceToSave">The resource the save operation is to be performed upon.</param>
        /// <param name="bagToSave">The resource's bag of attribute values to be updated.</param>
        /// <returns>A result mainly containing success (0) or failure (&lt; 0);</returns>
        protected override async Task<ResourceChangeDeploymentResult> SaveItemAsync(SystemApiResource resourceToSave, PropertyBag bagToSave)
        {
            // synchronizes with configuration service and device refreshers
            var hardwareManager = await GetHardwareManagerAsync();
            await ContinueOnBackgroundAsync();

            var itemId = GetItemIdForResource(resourceToSave);
            var result = hardwareManager.SaveItem(itemId, bagToSave, null, null);
            // The requires-restart flag is passed through so the caller can tell the user that a
            // restart is needed.
            return ConvertToResourceDeploymentResult(result.ReturnCode, result.DetailedResults, result.RequiresRestart);
        }

        /// <summary>
        /// Sends the remove request to the store manager.  This operation is non-blocking and will
        /// send its return notification via events.
        /// </summary>
        /// <param name="resourceToRemove">The resource to be removed from configuration.</param>
        /// <param name="mode">Method of removing</param>
        /// <returns>A result mainly containing success (0) or failure (&lt; 0);</returns>
        protected override async System.Threading.Tasks.Task<DeploymentResult> RemoveItemAsync(SystemApiResource resourceToRemove, DeleteMode mode)
        {
            // synchronizes with store manager, configuration service, and device item refreshers
            var hardwareManager = await GetHardwareManagerAsync();
            await ContinueOnBackgroundAsync();

            var itemId = GetItemIdForResource(resourceToRemove);
            // The delete result reports whether dependent items were removed too. Only then is the
            // whole view refreshed.
            var result = hardwareManager.DeleteItem(itemId, mode);
            
            // assume removing item causes removal from other dependent items
            // as a result force refresh to update any published items
            if (result.DependentItemsDeleted)
            {
                // and must be async
                this.RefreshAsync().IgnoreAwait("RemoveItemAsync");
            }

            return ConvertToDeploymentResult(result.ReturnCode, result.DetailedResults);
        }
        #endregion

        #region DiscoveryBackEndBase Overrides

        /// <summary>
        /// Resets a device and any dependent items.
        /// </summary>
        /// <param name="resource">The resource to be reset.</param>
        /// <param name="mode">The method of resetting.</param>
        /// <returns>A result indicating whether the operation succeeded.</returns>
        public override async Task<DeploymentResult> ExecuteDeviceResetAsync(IDiscoveryResource resource, ResetMode mode)
        {
            // always perform operation from dedicated store manager device item refresher
            var hardwareManager = await GetHardwareManagerAsync();
            await ContinueOnBackgroundAsync();

            var itemId = GetItemIdForResource(resource);
            // A reset can delete dependent items. The same fire-and-forget refresh used for
            // removal follows it, for the same reason.
            var result = hardwareManager.DiagnosticResetItem(itemId, mode);

            // assume device reset removes item causes removal from dependent items
            // as a result force refresh to update any published items
            if (result.DependentItemsDeleted)
            {
                // and must be async
                this.RefreshAsync().IgnoreAwait("ExecuteDeviceResetAsync");
            }

            return ConvertToDeploymentResult(result.ReturnCode, result.DetailedResults);
        }

        /// <summary>
        /// Executes a device self test. This supports non-PXI and PXI-based devices.
        /// </summary>
        /// <param name="resource">Resource to be reset.</param>
        /// <param name="mode">Mode of test to run.</param>
        /// <returns>Analysis of how the call operated.</returns>
        public override async Task<DeploymentResult> ExecuteSelfTestAsync(IDiscoveryResource resource, SelfTestMode mode)
        {
            // always perform operation from dedicated store manager device item refresher
            var hardwareManager = await GetHardwareManagerAsync();
            await ContinueOnBackgroundAsync();

            var itemId = GetItemIdForResource(resource);
            var result = hardwareManager.DiagnosticSelfTestItem(itemId, mode);
            return ConvertToDeploymentResult(result.ReturnCode, result.DetailedResults);
        }

        /// <summary>
        /// Executes a device self calibrate. This supports non-PXI and PXI-based devices.
        /// </summary>
        /// <param name="resource">Resource to self calibrate.</param>
        /// <returns>Analysis of how the call operated.</returns>
        public override async Task<DeploymentResult> ExecuteSelfCalibrationAsync(IDiscoveryResource resource)
        {
            // always perform operation from dedicated store manager device item refresher
            var hardwareManager = await GetHardwareManagerAsync();
            await ContinueOnBackgroundAsync();

            var itemId = GetItemIdForResource(resource);
            var result = hardwareManager.DiagnosticSelfCalibrateItem(itemId);
            return ConvertToDeploymentResult(result.ReturnCode, result.DetailedResults);
        }

        /// <summary>
        /// Requests a device driver to supply a new bag of attributes for the given resource.
        /// </summary>
        /// <param name="resource">The item to request new values for.</param>
        /// <param name="tagsToPopulate">A list of tags to populate if resource is in a given state.  Tags not found will be ignored/no operation.</param>
        /// <returns>An object that contains a property bag and operation result.</returns>
        public override async Task<IReadOnlyPropertyBag> ExecutePopulateRefreshAsync(IDiscoveryResource resource, IEnumerable<AttributeTag> tagsToPopulate)
        {
            var hardwareManager = await GetHardwareManagerAsync();
            // Unlike the other operations, this one stays on the calling context. It only awaits
            // an asynchronous refresh and makes no blocking hardware call.
            var resourceId = GetItemIdForResource(resource);

            // sync call operations have no dependence on async delays nor do they need to be off
            // main thread           
            return await hardwareManager.RefreshSingleItemAsync(resourceId, tagsToPopulate.ToArray());
        }

        /// <summary>
        /// Performs the beginning of firmware update using an update file.
        /// Firmware update consists of multiple operations usually requiring restarts to the device. All
        /// of these steps will be done asynchronously. Completion will only return when no more actions are
        /// pending, the operation fails, or has been cancelled. Periodic updates via the progress object may
        /// occur while running. Cancellation will only stop future updates of the firmware but not any steps
        /// currently in progress.
        /// </summary>
        /// <param name="resource">Item to be restarted.</param>
        /// <param name="filePath">Path of firmware update file.</param>
        /// <param name="alwaysOverwrite">Forcibly overwrites firmware.</param>
        /// <param name="progress">Object to report updates to.</param>
        /// <returns>A deployment result that represents the status of the sent command.</returns>
        public override async Task<FirmwareDeploymentResult> ExecuteFirmwareFileUpgradeAsync(
            IDiscoveryResource resource,
            string filePath,
            bool alwaysOverwrite,
            IProgress<FirmwareDeploymentResult> progress)
        {
            var hardwareManager = await GetHardwareManagerAsync();
            await ContinueOnBackgroundAsync();

            var itemId = GetItemIdForResource(resource);
            var result = hardwareManager.BeginFirmwareFileUpgrade(itemId, filePath, alwaysOverwrite);

            // The polling loop runs only when the begin call returns 0. On any other code, a
            // failed result is built at once and no polling happens. The same rule holds in the
            // version upgrade and erase methods below.
            return result.ReturnCode == 0 ?
                await PollStatusAndReportProgressAsync(hardwareManager, itemId, resource, progress, false, true) :
                ConvertToErrorFirmwareUpdateDeploymentResult(result, false);
        }

        /// <summary>
        /// Performs the beginning of firmware update using online updates.
        /// Firmware update consists of multiple operations usually requiring restarts to the device. All
        /// of these steps will be done asynchronously. Completion will only return when no more actions are
        /// pending, the operation fails, or has been cancelled. Periodic updates via the progress object may
        /// occur while running. Cancellation will only stop future updates of the firmware but not any steps
        /// currently in progress.
        /// </summary>
        /// <param name="resource">Resource to be updated.</param>
        /// <param name="version">Version to upgrade to.</param>
        /// <param name="alwaysOverwrite">Forcibly overwrites firmware.</param>
        /// <param name="progress">Object to report updates to.</param>
        /// <returns>A deployment result that represents the status of the sent command.</returns>
        public override async Task<FirmwareDeploymentResult> ExecuteFirmwareVersionUpgradeAsync(
            IDiscoveryResource resource,
            string version,
            bool alwaysOverwrite,
            IProgress<FirmwareDeploymentResult> progress)
        {
            var hardwareManager = await GetHardwareManagerAsync();
            await ContinueOnBackgroundAsync();

            var itemId = GetItemIdForResource(resource);
            var result = hardwareManager.BeginFirmwareVersionUpgrade(itemId, version, alwaysOverwrite);

            return result.ReturnCode == 0 ?
                await PollStatusAndReportProgressAsync(hardwareManager, itemId, resource, progress, false, true) :
                ConvertToErrorFirmwareUpdateDeploymentResult(result, false);
        }

        /// <summary>
        /// Performs the beginning of firmware update using local firmware files.
        /// Firmware update consists of multiple operations usually requiring restarts to the device. All
        /// of these steps will be done asynchronously. Completion will only return when no more actions are
        /// pending, the operation fails, or has been cancelled. Periodic updates via the progress object may
        /// occur while running. Cancellation will only stop future updates of the firmware but not any steps
        /// currently in progress.
        /// </summary>
        /// <param name="resource">Item to be erased.</param>
        /// <param name="progress">Object to report updates to.</param>
        /// <returns>A deployment result that represents the status of the sent command.</returns>
        public override async Task<FirmwareDeploymentResult> ExecuteFirmwareEraseAsync(
            IDiscoveryResource resource,
            IProgress<FirmwareDeploymentResult> progress)
        {
            var hardwareManager = await GetHardwareManagerAsync();
            await ContinueOnBackgroundAsync();

            var itemId = GetItemIdForResource(resource);
            var result = hardwareManager.BeginFirmwareErase(itemId);

            // Erase polls with isErase true and isFirmwareUpdate false, the reverse of the two
            // upgrade methods. The reboot remapping still applies because either flag enables it.
            return result.ReturnCode == 0 ?
                await PollStatusAndReportProgressAsync(hardwareManager, itemId, resource, progress, true, false) :
                ConvertToErrorFirmwareUpdateDeploymentResult(result, true);
        }

        /// <summary>
        /// Request that the status of the firmware update of a specific item be updated. Optionally updates the firmware revision as well (if completed).
        /// Firmware update consists of multiple steps and periodically checks for any pending steps and executes them as appropriate.
        /// All restarting or device configuration updates will be done asynchronously. This operation will return when no pending or in
        /// progress steps remain, when the firmware update has failed, or when cancelled. Some status information is obtained as part of
        /// the firmware items refreshing and periodic update notifications occur so this operation will only update this individual item's
        /// firmware status when it would be required to do so.
        /// </summary>
        /// <param name="resource">Resource to update</param>
        /// <returns>A deployment result indicating the operation's success.</returns>
        public override async Task<FirmwareDeploymentResult> ExecuteUpdateFirmwareStatusAsync(IDiscoveryResource resource)
        {
            var hardwareManager = await GetHardwareManagerAsync();
            await ContinueOnBackgroundAsync();

            // A single status check with no polling. Both flags are false, so a reboot code is
            // reported as it stands instead of being treated as in progress.
            var result = await UpdateFirmwareStatusCoreAsync(hardwareManager, resource, false, false);

            // Check for when refresh is required and then FirmwareRevision attribute isn't there.  This covers the case where
            // AlwaysOverwrite is on and there's a completed message.
            if (!GetBagForResource(resource).ContainsProperty(AttributeTag.FirmwareRevision))
            {
                var itemId = GetItemIdForResource(resource);
                await hardwareManager.RefreshSingleItemAsync(itemId, AttributeTag.FirmwareRevision);
            }

            return result;
        }

        /// <summary>
        /// Prepares the propagator to export by finishing all pending refreshes. After this method
        /// returns, it is safe to enumerate the propagator's resources.
        /// </summary>
        public override async Task PrepareForExportAsync()
        {
            // Hardware manager pending updates
            await base.PrepareForExportAsync();
            // Base refreshes finish first, then the hardware manager's cache is updated for
            // export. After that, enumerating resources reflects both.
            await (await GetHardwareManagerAsync()).UpdateCacheWithExportAsync();
        }
        #endregion

        #region IResourceResolver Members

        /// <summary>
        /// Attempts to convert a unique identifier to a resource.
        /// </summary>
        /// <param name="identifier">Identifier representing the resource.</param>
        /// <returns>The found resource or null.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Identifer will always be non-null.")]
        public IDiscoveryResource ResolveUniqueIdentifierToResource(string identifier)
        {
            Guid uniqueIdToFind;
            IEnumerable<IDiscoveryResource> result = Enumerable.Empty<IDiscoveryResource>();
            // A string that parses as a GUID is matched against every DriverUniqueID expert slot
            // in each bag. Only when nothing matches does the lookup fall back to the item-name
            // slots. So a name that happens to look like a GUID is still found by name, but only
            // when no unique ID matches.
            if (Guid.TryParse(identifier, out uniqueIdToFind))
            {
                result =
                    GetResourcesWhere(
                        bag =>
                            bag.EnumerateExpertData(i => (Guid)bag[AttributeTag.DriverUniqueID0 + i])
                               .Contains(uniqueIdToFind));
            }
            if (!result.Any())
            {
                result = GetResourcesWhere(bag => bag.GetExpertIndexedStringValues(AttributeTag.DriverItemName0).Contains(identifier));
            }
            // An identifier that matches several resources returns null, just as one that matches
            // none does. The caller never gets an arbitrary pick from an ambiguous match.
            return result.HasExactly(1) ? result.First() : null;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets an item's unique identifier from its resource placeholder.
        /// </summary>
        /// <param name="resource">The resource to retrieve the id for.</param>
        /// <returns>The item's unique id.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "GetItemIdForResource takes SystemApiResource as parameter here, so there is no need to validate if resource is null.")]
        protected virtual Guid GetItemIdForResource(IDiscoveryResource resource)
        {
            // Every hardware operation resolves its item ID through this method. That makes it the
            // shared point where a disposed back end fails fast with ObjectDisposedException.
            ThrowIfDisposed();

            var systemApiResource = resource as SystemApiResource;
            if (systemApiResource != null)
            {
                // ResourceId must be a GUID string. Guid.Parse throws FormatException for any
                // other value.
                return Guid.Parse(systemApiResource.ResourceId);
            }

            throw new ArgumentException(
                "The specified resource is not a SystemApiResource.",
                nameof(resource));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Obtains the firmware device status until no longer in progress.
        /// </summary>
        /// <param name="hardwareManager">The hardware manager.</param>
        /// <param name="itemId">The item id.</param>
        /// <param name="resource">The resource to retrieve.</param>
        /// <param name="progress">The progress object.</param>
        /// <param name="isErase">Whether the final result refers to an erase operation.</param>
        /// <param name="isFirmwareUpdate">Whether the final result refers to a firmware update operation.</param>
        /// <returns>An awaitable task.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Many variables as method is pretty basic."),
            SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "IHardwareManager can be null in the hardware manager back-end but must not be when this interface is implemented.")]
        private async Task<FirmwareDeploymentResult> PollStatusAndReportProgressAsync(
            IHardwareManager hardwareManager,
            Guid itemId,
            IDiscoveryResource resource,
            IProgress<FirmwareDeploymentResult> progress,
            bool isErase,
            bool isFirmwareUpdate)
        {
            var status = await UpdateFirmwareStatusCoreAsync(hardwareManager, resource, isErase, isFirmwareUpdate);
            // Polling stops only when the state is terminal. A non-terminal status is reported to
            // progress before each delay, so progress never sees the final status. The caller gets
            // that final status as the return value instead. Progress must not be null, because it
            // is called on the first non-terminal status with no check.
            while (!status.State.IsTerminalState())
            {
                progress.Report(status);
                await Task.Delay(PollDelayMilliseconds);
                // The delay gives the object time to be disposed. Throwing here keeps the loop
                // from querying a hardware manager that belongs to a disposed back end. A caller
                // waiting on the update sees an ObjectDisposedException instead of a result.
                ThrowIfDisposed();

                status = await UpdateFirmwareStatusCoreAsync(hardwareManager, resource, isErase, isFirmwareUpdate);
            }

            // The firmware revision is refreshed only after a terminal state is reached. The
            // revision is not expected to change while the update is still running.
            await hardwareManager.RefreshSingleItemAsync(itemId, AttributeTag.FirmwareRevision);

            return status;
        }

        /// <summary>
        /// Checks if the return code indicates the device is rebooting or will reboot during a firmware update or erase.
        /// </summary>
        /// <param name="result">The result to inspect.</param>
        /// <returns>True if rebooting is occurring or scheduled</returns>
        private static bool IsRebootingDuringFirmwareUpdate(FirmwareStatusResult result)
        {
            // Each listed return code counts as a reboot that is happening or scheduled. Any other
            // code, including 0, is reported as not rebooting.
            switch (result.ReturnCode)
            {
                case -2147220621:
                case -2147220620:
                case -2147220619:
                case -2147220616:
                case -2147220448:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Obtains the firmware device status and gets it until no longer in progress.
        /// </summary>
        /// <param name="hardwareManager">The hardware manager.</param>
        /// <param name="resource">The resource to retrieve.</param>
        /// <param name="isErase">Whether the final result refers to an erase operation.</param>
        /// <param name="isFirmwareUpdate">Whether the final result refers to a firmware update operation.</param>
        /// <returns>An awaitable task.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Many variables as method is pretty basic."),
            SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "IHardwareManager can be null in the hardware manager back-end but must not be when this interface is implemented.")]
        private async Task<FirmwareDeploymentResult> UpdateFirmwareStatusCoreAsync(
            IHardwareManager hardwareManager,
            IDiscoveryResource resource,
            bool isErase,
            bool isFirmwareUpdate)
        {
            var itemId = GetItemIdForResource(resource);
            var result = hardwareManager.CheckFirmwareUpdateStatus(itemId);

            // When updating firmware, the device may restart itself causing some operations here to timeout
            // We're going to cheat -- we know the device HAS to be restarting, so just pretend that it's in progress now
            if ((isFirmwareUpdate || isErase) && IsRebootingDuringFirmwareUpdate(result))
            {
                // The replacement status has return code 0, no detailed results, InProgress, and
                // -1 percent. Because InProgress is not terminal, the polling loop keeps waiting
                // while the device restarts instead of ending with a failure.
                result = new FirmwareStatusResult(0, null, FirmwareStatus.InProgress, -1);
            }

            // Always update cached resource status
            var deploymentResult = ConvertToFirmwareDeploymentResult(result.ReturnCode, result.DetailedResults, (FirmwareUpdateState)result.FirmwareStatus, result.PercentComplete, isErase);
            // The cast throws InvalidCastException for a resource that is not a SystemApiResource.
            // That cannot happen when GetItemIdForResource above has already returned, because it
            // throws ArgumentException for any other type first.
            await UpdateCachedResourceFirmwareStatusAsync((SystemApiResource)resource, deploymentResult);

            return deploymentResult;
        }

        /// <summary>
        /// Converts an error result from a firmware update method to the appropriate exception, else
        /// converts it to a deployment result.
        /// </summary>
        /// <param name="hardwareResult">The hardware result.</param>
        /// <param name="isErase">Whether the operation is an erase.</param>
        /// <returns>The deployment failure result or throws an exception.</returns>
        private FirmwareDeploymentResult ConvertToErrorFirmwareUpdateDeploymentResult(HardwareOperationResult hardwareResult, bool isErase)
        {
            // This one return code is turned into an UnauthorizedAccessException instead of a
            // failed result. Callers of the firmware methods therefore see access denial as an
            // exception, while every other error comes back as Failed with 0 percent.
            if (hardwareResult.ReturnCode == -2147220611)
            {
                throw new UnauthorizedAccessException(LocalizedStrings.SystemApiDiscoveryBackEnd_UriUnauthorized);
            }

            return ConvertToFirmwareDeploymentResult(hardwareResult.ReturnCode, hardwareResult.DetailedResults, FirmwareUpdateState.Failed, 0, isErase);
        }
        #endregion

        /// <summary>
        /// Helper method which disables Activity progress and continues the method in background thread
        /// to reduce overhead of unnecessary dispatcher delays during heavy io.
        /// </summary>
        /// <returns>awaitable ActivityAwaitable</returns>
        private ActivityAwaitable ContinueOnBackgroundAsync()
        {
            // This runs under the WorkerNormal priority. Callers await it straight after getting
            // the hardware manager, so the rest of each operation continues off the dispatcher.
            return Host.ContinueOnBackground(AsyncTaskPriorityToken.WorkerNormal, "ContinueOnBackgroundAsync");
        }

        // This value is only for the purpose of unit testing, to speed up tests.
        internal int PollDelayMilliseconds { get; set; } = DefaultPollDelayMilliseconds;
    }
}
