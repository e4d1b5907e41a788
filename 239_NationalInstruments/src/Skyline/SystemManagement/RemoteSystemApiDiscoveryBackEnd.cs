/*
 * Acts as the discovery back end for one remote system reached through systems management.
 * InitializeAsync must run first: it gets the minion manager, subscribes to minion updates, stores
 * the system id and prepares the execution module, and search, save and operations all rely on
 * that. Searches read the minion's resources as property bags into a cache guarded by the base
 * class Lock. Save, delete, reset, self-test, self-calibration, populate-refresh and restart go
 * through the execution module, and most failures come back as results or null rather than
 * exceptions. On the first search, installed software is also fetched in the background and
 * exposed through ResolveResourceToData.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemsManagement;
using NationalInstruments.SystemsManagement.Sms;
using SystemsManagementException = NationalInstruments.SystemsManagement.SystemsManagementException;
using System.ComponentModel.Composition;
using static NationalInstruments.Restricted.Skyline.SystemManagement.Resources.LocalizedStrings;
using NationalInstruments.Restricted.Skyline.SystemManagement.Resources;

namespace NationalInstruments.Skyline.SystemManagement
{
    /// <summary>
    /// The non-shared creation policy gives every import its own instance, which matters because
    /// each instance holds one system's id, minion subscription and resource cache.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Export(typeof(IRemoteDiscoveryBackEnd))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class RemoteSystemApiDiscoveryBackEnd : SystemApiDiscoveryBackEndBase
    {
        private readonly ISuppressRemoteSystemStateChange _suppressRemoteSystemStateChangeHandler;
        private readonly IMinionManagerProvider _minionManagerProvider;
        private readonly ISmsExecutionModule _executionModule;
        /// <summary>
        /// Starts as an empty list, so saves or reads before the first search see no resources.
        /// Searches replace it whole under Lock, and it is read under Lock.
        /// </summary>
        private IEnumerable<PropertyBagWithResourceUri> _bagsWithResourceUris = new List<PropertyBagWithResourceUri>();
        /// <summary>
        /// Set in InitializeAsync and read through PersistentSystemId for every execution-module
        /// call; also matched against the minion id in update events.
        /// </summary>
        private string _systemId;
        private IMinionManager _minionManager;
        /// <summary>
        /// Null until the background software query completes, then either the query result or
        /// RemoteSystemSoftware.Empty if it failed.
        /// </summary>
        private IRemoteSystemSoftware _installedSoftwareResult;
        /// <summary>
        /// Guarded by Lock; once set, it is never cleared, so the installed-software query runs at
        /// most once per instance.
        /// </summary>
        private bool _firstInstalledSoftwareQueryStarted;
        /// <summary>
        /// Shared result returned when a resource is null, has no id or is not a SystemApiResource,
        /// so no remote call is made.
        /// </summary>
        private static readonly DeploymentResult FailedDeploymentResult =
            new DeploymentResult(-1, SystemApiDiscoveryBackEnd_UnknownOperationError);

        /// <summary>
        /// Constructor.
        /// </summary>
        [ImportingConstructor]
        public RemoteSystemApiDiscoveryBackEnd(
            ICompositionHost host,
            ISuppressRemoteSystemStateChange suppressRemoteSystemStateChangeHandler,
            IMinionManagerProvider systemsManagerProvider, ISmsExecutionModule executionModule) : base(host)
        {
            _minionManagerProvider = systemsManagerProvider;
            _executionModule = executionModule;
            _suppressRemoteSystemStateChangeHandler = suppressRemoteSystemStateChangeHandler;
        }

        /// <inheritdoc />
        public override string PersistentSystemId => _systemId;


        #region Lifecycle

        /// <summary>
        /// The registration check runs before any field is assigned, so a rejected system leaves
        /// the instance uninitialized.
        /// </summary>
        public override async Task InitializeAsync(IRemoteSystem remoteSystem)
        {
            if (remoteSystem.RegistrationState != RegistrationState.RegisteredToCurrentSystem)
            {
                throw new RemoteInitializationException(LocalizationHelpers.NotLocalized(
                    "The remote system was not registered to the current system."));
            }

            try
            {
                _minionManager = await _minionManagerProvider.InitializeLocalServerInstanceAsync();
                _minionManager.MinionUpdated += MinionManager_MinionUpdated;
                _systemId = remoteSystem.PersistentSystemId;
                await _executionModule.InitializeIfNeededAsync();
            }
            catch (ObjectDisposedException e)
            {
                // Only ObjectDisposedException from the awaited calls is wrapped; any other
                // exception propagates unchanged.
                throw new RemoteInitializationException("The remote system back end was disposed during initialization.", e);
            }
        }

        /// <inheritdoc />
        protected override void DisposeManagedResources()
        {
            // The null check lets disposal run even when initialization never set the manager;
            // clearing the field also releases the manager reference.
            if (_minionManager != null)
            {
                _minionManager.MinionUpdated -= MinionManager_MinionUpdated;
                _minionManager = null;
            }
            base.DisposeManagedResources();
        }

        #endregion

        #region Search/Cache

        /// <inheritdoc />
        protected sealed override async Task<IEnumerable<SystemApiResource>> SearchForResourcesAsync()
        {
            try
            {
                // Starts the software query on the first search only and does not wait for it, so
                // the search is not delayed by it.
                GetInstalledPackagesInBackground();
                Minion minion = await _minionManager.GetMinionAsync(_systemId);
                // When the minion is not found, an empty sequence is returned and the existing
                // cache is left as it was.
                if (minion == null)
                {
                    return Enumerable.Empty<SystemApiResource>();
                }

                // Storing the new bags and taking the snapshot under one lock makes the returned
                // list match what was just cached; AllCachedResources takes the same lock again on
                // this thread.
                lock (Lock)
                {
                    _bagsWithResourceUris = GetBagsWithResourceUrisFromMinion(minion);
                    return AllCachedResources;
                }
            }
            catch (SystemsManagementException)
            {
                // A systems-management failure reports no resources but does not clear the cache.
                return Enumerable.Empty<SystemApiResource>();
            }
        }

        /// <inheritdoc />
        public override T ResolveResourceToData<T>(IDiscoveryResource resource)
        {
            // The software data is per system, not per resource: any resource yields the same
            // object, and the result is null while the background query is still running.
            if (typeof(T) == typeof(IRemoteSystemSoftware))
            {
                return _installedSoftwareResult as T;
            }

            return base.ResolveResourceToData<T>(resource);
        }

        /// <summary>
        /// Separate from InitializeAsync in case skyline is somehow not listening for the system started event.
        /// </summary>
        private void GetInstalledPackagesInBackground()
        {
            // The check and the set share one lock, so concurrent first searches start only one
            // query.
            lock (Lock)
            {
                if (_firstInstalledSoftwareQueryStarted)
                {
                    return;
                }

                _firstInstalledSoftwareQueryStarted = true;
            }
            // The task is not awaited here; its outcome is reported only through
            // _installedSoftwareResult and the resource update.
            GetInstalledPackagesAsync().IgnoreAwait2();
        }

        private async Task GetInstalledPackagesAsync()
        {
            try
            {
                var result = await _executionModule.GetInstalledSoftwareAsync(PersistentSystemId, new JobOptions());
                _installedSoftwareResult = new RemoteSystemSoftware(result.InstalledPackages);
                // Pushes the current system resource through UpdateResourcesAsync, alone in the
                // second list, so the new software data is signalled; this is skipped when
                // SystemResource is null or not a SystemApiResource.
                if (SystemResource is SystemApiResource systemResource)
                {
                    await UpdateResourcesAsync(Array.Empty<SystemApiResource>(), new[] { systemResource },
                        Array.Empty<SystemApiResource>(), null);
                }
            }
            catch (SystemsManagementException e)
            {
                // On failure the error is logged and Empty is stored, so readers then get an empty
                // dictionary rather than null; because the flag stays set, the query is not
                // retried.
                Log.ReportErrorInternal(2549872133, e);
                _installedSoftwareResult = RemoteSystemSoftware.Empty;
            }
        }

        private IEnumerable<PropertyBagWithResourceUri>
            GetBagsWithResourceUrisFromMinion(Minion minion)
        {
            // A null bag list from the minion is treated as empty.
            var resourcesFromMinion = minion.BagsWithResourceUris ?? Enumerable.Empty<PropertyBagWithResourceUri>();
            // Only the first bag with the URI "system" is changed, and only when it is a
            // PropertyBag. The grains "localhost" and "computer_desc" are copied into its alias
            // and comment attributes when present.
            if (resourcesFromMinion.FirstOrDefault(r => r.ResourceUri == "system")?.Bag is
                PropertyBag systemResourceBag)
            {
                if (minion.Grains.TryGetValue("localhost", out var driverAlias))
                {
                    systemResourceBag.SetProperty(
                        AttributeTag.DriverUserAlias0, (string)driverAlias);
                }

                if (minion.Grains.TryGetValue("computer_desc", out var comment))
                {
                    systemResourceBag.SetProperty(
                        AttributeTag.SystemUserComment, (string)comment);
                }
            }

            // Returns the minion's own sequence, with the system bag changed in place rather than
            // copied.
            return resourcesFromMinion;
        }

        protected sealed override IEnumerable<SystemApiResource> AllCachedResources
        {
            get
            {
                lock (Lock)
                {
                    // Each read wraps the cached bags in new SystemApiResource objects and
                    // materializes them inside the lock; after disposal it returns an empty
                    // sequence.
                    return !IsDisposed && _bagsWithResourceUris != null
                        ? _bagsWithResourceUris.Select(b => new SystemApiResource(b.ResourceUri, b.Bag)).ToList()
                        : Enumerable.Empty<SystemApiResource>();
                }
            }
        }

        /// <inheritdoc />
        public override Task RefreshResourceAsync(IDiscoveryResource resource)
        {
            // The given resource is ignored: any refresh request re-runs discovery for the whole
            // system.
            return RefreshAsync();
        }

        #endregion

        #region Item Operations

        /// <inheritdoc />
        protected sealed override Task<SystemApiCreationDeploymentResult> CreateItemAsync(PropertyBag bagToCreate)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        /// <remarks>The remote save adds no hardware; its status and message are the remote system's.</remarks>
        protected sealed override async Task<ResourceChangeDeploymentResult> SaveItemAsync(
            SystemApiResource resourceToSave, PropertyBag bagToSave)
        {
            // The remote save produces no processes, so the result carries an empty process list.
            var result = await SaveRemoteItemAsync(resourceToSave, bagToSave);
            return new ResourceChangeDeploymentResult(result.StatusCode, result.Message, Enumerable.Empty<NationalInstruments.SourceModel.IProcess>());
        }

        private async Task<DeploymentResult> SaveRemoteItemAsync(
            SystemApiResource resourceToSave, PropertyBag bagToSave)
        {
            List<PropertyBagWithResourceUri> resources;
            // The id check and the cache copy happen under the lock, but the remote save happens
            // outside it, because the lock cannot be held across the await.
            lock (Lock)
            {
                if (string.IsNullOrEmpty(resourceToSave?.ResourceId))
                {
                    return FailedDeploymentResult;
                }

                resources = _bagsWithResourceUris.ToList();
            }

            try
            {
                // The whole resource list is sent, with the saved entry replaced by the new bag at
                // the end. For example, a cache of [system, dev1, dev2] and a save of dev1 sends
                // [system, dev2, dev1]. The cache itself changes only on a later search or
                // refresh.
                resources.RemoveWhere(bagWithUri => bagWithUri.ResourceUri == resourceToSave.ResourceId);
                var bagWithResourceUri = new PropertyBagWithResourceUri(bagToSave, resourceToSave.ResourceId);
                resources.Add(bagWithResourceUri);

                var result = await _executionModule.SaveSystemApiResourcesAsync(
                    PersistentSystemId, resources, SystemManagementJobOptions.StandardTimeoutOption);

                // The base class turns the status code and the remote message into the displayed
                // message.
                var message = GetSystemApiResultMessage(result.StatusCode, result.Message);
                return new DeploymentResult(result.StatusCode, message);
            }
            catch (SystemsManagementException e)
            {
                return GetDeploymentResultForSystemsManagementException(e);
            }
            catch (FormatException e)
            {
                return GetDeploymentResultForFormatException(e);
            }
        }

        /// <inheritdoc />
        protected sealed override async Task<DeploymentResult> RemoveItemAsync(
            SystemApiResource resourceToRemove, DeleteMode mode)
        {
            try
            {
                var functionResult =
                    await _executionModule.DeleteResourceAsync(PersistentSystemId,
                        resourceToRemove.ResourceId, mode, SystemManagementJobOptions.StandardTimeoutOption);

                // The remote status is cast to int so it shares the status-code space used by
                // GetSystemApiResultMessage and DeploymentResult.
                var statusCode = (int)functionResult.StatusCode;
                var message = GetSystemApiResultMessage(statusCode, functionResult.DetailedResult);
                return new DeploymentResult(statusCode, message);
            }
            catch (SystemsManagementException e)
            {
                return GetDeploymentResultForSystemsManagementException(e);
            }
            catch (FormatException e)
            {
                return GetDeploymentResultForFormatException(e);
            }
        }

        #endregion

        #region Operations

        /// <inheritdoc />
        public override Task<DeploymentResult> ExecuteDeviceResetAsync(IDiscoveryResource resource,
            ResetMode mode)
        {
            // The wrapper provides the resource type check and the exception mapping; the lambda
            // only makes the call and builds the result.
            return PerformDeploymentOperationAsync(resource, async sysApiResource =>
            {
                var functionResult = await _executionModule.ResetResourceAsync(PersistentSystemId,
                    sysApiResource.ResourceId, mode, SystemManagementJobOptions.StandardTimeoutOption);

                var statusCode = (int)functionResult.StatusCode;
                var message = GetSystemApiResultMessage(statusCode, functionResult.DetailedResult);
                return new DeploymentResult(statusCode, message);
            });
        }

        /// <inheritdoc />
        public override Task<DeploymentResult> ExecuteSelfTestAsync(
            IDiscoveryResource resource,
            SelfTestMode mode)
        {
            return PerformDeploymentOperationAsync(resource, async sysApiResource =>
            {
                var functionResult = await _executionModule.SelfTestResourceAsync(PersistentSystemId,
                    sysApiResource.ResourceId, mode, SystemManagementJobOptions.StandardTimeoutOption);

                var statusCode = (int)functionResult.StatusCode;
                var message = GetSystemApiResultMessage(statusCode, functionResult.DetailedResult);
                return new DeploymentResult(statusCode, message);
            });
        }

        /// <inheritdoc />
        public override Task<DeploymentResult> ExecuteSelfCalibrationAsync(IDiscoveryResource resource)
        {
            return PerformDeploymentOperationAsync(resource, async sysApiResource =>
            {
                var functionResult = await _executionModule.SelfCalibrateResourceAsync(PersistentSystemId,
                    sysApiResource.ResourceId, SystemManagementJobOptions.StandardTimeoutOption);

                var statusCode = (int)functionResult.StatusCode;
                var message = GetSystemApiResultMessage(statusCode, functionResult.DetailedResult);
                return new DeploymentResult(statusCode, message);
            });
        }

        // The systems-management execution module has no firmware operations, so the remote back end
        // supports none (as it supports no item creation).

        /// <inheritdoc />
        public override Task<FirmwareDeploymentResult> ExecuteFirmwareFileUpgradeAsync(IDiscoveryResource resource, string filePath, bool alwaysOverwrite, IProgress<FirmwareDeploymentResult> progress)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override Task<FirmwareDeploymentResult> ExecuteFirmwareVersionUpgradeAsync(IDiscoveryResource resource, string version, bool alwaysOverwrite, IProgress<FirmwareDeploymentResult> progress)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override Task<FirmwareDeploymentResult> ExecuteFirmwareEraseAsync(IDiscoveryResource resource, IProgress<FirmwareDeploymentResult> progress)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override Task<FirmwareDeploymentResult> ExecuteUpdateFirmwareStatusAsync(IDiscoveryResource resource)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gives reset, self-test, self-calibration and restart one rule: a null or
        /// non-SystemApiResource yields FailedDeploymentResult. The two known exception types
        /// become results, and any other exception propagates.
        /// </summary>
        private async Task<DeploymentResult> PerformDeploymentOperationAsync(IDiscoveryResource resource,
            Func<SystemApiResource, Task<DeploymentResult>> operation)
        {
            var sysApiResource = resource as SystemApiResource;

            //some things might currently call with resource == null, so let's not throw
            if (sysApiResource == null)
            {
                return FailedDeploymentResult;
            }

            try
            {
                return await operation(sysApiResource);
            }
            catch (SystemsManagementException e)
            {
                return GetDeploymentResultForSystemsManagementException(e);
            }
            catch (FormatException e)
            {
                return GetDeploymentResultForFormatException(e);
            }
        }

        /// <inheritdoc />
        public override async Task<IReadOnlyPropertyBag> ExecutePopulateRefreshAsync(
            IDiscoveryResource resource, IEnumerable<AttributeTag> tagsToPopulate)
        {
            // Returns null when the resource is unusable, the remote call returns no resource, or
            // either caught exception occurs; only FormatException is logged.
            var sysApiResource = resource as SystemApiResource;
            if (sysApiResource == null)
            {
                return null;
            }

            ResourceTags tags;
            PropertyBagWithResourceUri updatedResource;
            try
            {
                tags = new ResourceTags(sysApiResource.ResourceId, tagsToPopulate);
                // Only the first resource in the reply is used, even if the reply holds more than
                // one.
                updatedResource = (await _executionModule.PopulateOrRefreshAsync(PersistentSystemId, tags,
                        SystemManagementJobOptions.StandardTimeoutOption))
                    .Resources.FirstOrDefault();

                if (updatedResource == null)
                {
                    return null;
                }

                var updatedBag = updatedResource.Bag;
                // Merge example: if tags {A, B} are requested and the reply has only A while the
                // cache holds B, then B's cached value is copied in. A tag missing from both stays
                // missing. Only the returned bag changes; the cache is not updated.
                lock (Lock)
                {
                    var existingResource =
                        _bagsWithResourceUris.FirstOrDefault(r => r.ResourceUri == sysApiResource.ResourceId);
                    if (existingResource != null)
                    {
                        // We are not supposed to lose any attribute tags due to populate refresh, so copy over any
                        // attributes in the existing cache that weren't preserved by populating the individual resource.
                        var tagsNotPreserved = tagsToPopulate.Where(t =>
                            !updatedBag.ContainsProperty(t) && existingResource.Bag.ContainsProperty(t));
                        foreach (var tag in tagsNotPreserved)
                        {
                            updatedBag.SetProperty(tag, existingResource.Bag[tag]);
                        }
                    }
                }

                return updatedBag;
            }
            catch (SystemsManagementException)
            {
                return null;
            }
            catch (FormatException e)
            {
                Log.ReportErrorInternal(3838731484, e);
                return null;
            }
        }

        /// <inheritdoc />
        public override async Task<DeploymentResult> ExecuteRestartAsync(IDiscoveryResource resource)
        {
            // The suppression scope stays open for the whole awaited restart and is disposed once
            // the result is ready or an exception leaves. The restart uses RestartTimeoutOption
            // instead of the standard timeout.
            using (_suppressRemoteSystemStateChangeHandler.SuppressStateChangesForSystem(PersistentSystemId))
            {
                return await PerformDeploymentOperationAsync(resource, async sysApiResource =>
                {
                    var rpcResult =
                        await _executionModule.RestartSystemAsync(PersistentSystemId,
                            SystemManagementJobOptions.RestartTimeoutOption);

                    var statusCode = (int)rpcResult.StatusCode;
                    // The restart reply has no detailed text, so the message comes from the status
                    // code alone.
                    return new DeploymentResult(statusCode, GetSystemApiResultMessage(statusCode, null));
                });
            }
        }

        /// <inheritdoc />
        protected override string ResolveErrorCodeToString(int errorCode)
        {
            // Two systems-management error codes get messages here; any other code falls through
            // to the base class.
            switch ((ErrorCode)errorCode)
            {
                case ErrorCode.ItemDoesNotExist:
                    return SystemApiDiscoveryBackEnd_ItemDoesNotExist;
                case ErrorCode.SystemNotFound:
                    return SystemApiDiscoveryBackEnd_SystemNotFound;
                default:
                    return base.ResolveErrorCodeToString(errorCode); //Specifically from SystemApi
            }
        }

        private DeploymentResult GetDeploymentResultForSystemsManagementException(SystemsManagementException e)
        {
            // The exception's error code becomes the status, so callers see the same code as a
            // failed remote result would carry.
            var statusCode = (int)e.ErrorCode;
            var message = GetSystemApiResultMessage(statusCode, null);
            return new DeploymentResult(statusCode, message);
        }

        /// <summary>
        /// CallerMemberName fills methodName with the calling member, for example
        /// "SaveRemoteItemAsync" or "PerformDeploymentOperationAsync", and this name is added to
        /// the logged message.
        /// </summary>
        private static DeploymentResult GetDeploymentResultForFormatException(FormatException e,
            [CallerMemberName] string methodName = "")
        {
            var baseMessage = ExecutionModule_EncounteredInternalError;
            Log.ReportErrorInternal(939155376, e,
                baseMessage + "\nOperation: " + methodName);
            // Every format failure gets this one fixed status code and the generic internal-error
            // message; the details go only to the log.
            return new DeploymentResult(-2147467259, baseMessage);
        }

        #endregion

        /// <summary>
        /// Subscribed in InitializeAsync and removed in DisposeManagedResources; it can be raised
        /// on any thread the minion manager uses.
        /// </summary>
        private void MinionManager_MinionUpdated(object sender, MinionUpdatedEventArgs e)
        {
            // Only a change of this system's property bags triggers a refresh. The refresh runs without
            // being awaited, so the event handler returns at once.
            if (e.MinionId == _systemId && e.PropertiesUpdated.Any(x => x == UpdatableMinionProperty.PropertyBags))
            {
                RefreshAsync().IgnoreAwait();
            }
        }

        /// <summary>
        /// Holds the installed-package map from the software query; the dictionary is stored as
        /// passed, not copied.
        /// </summary>
        private class RemoteSystemSoftware : IRemoteSystemSoftware
        {
            /// <summary>
            /// One shared empty instance, used in every back end whose software query failed.
            /// </summary>
            public static readonly RemoteSystemSoftware Empty =
                new RemoteSystemSoftware(new Dictionary<string, string>());

            public RemoteSystemSoftware(IReadOnlyDictionary<string, string> installedPackages)
            {
                InstalledPackages = installedPackages;
            }

            public IReadOnlyDictionary<string, string> InstalledPackages { get; }
        }
    }
}
