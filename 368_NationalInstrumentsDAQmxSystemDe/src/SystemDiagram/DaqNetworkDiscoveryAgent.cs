/*
 * Keeps an observable list of DAQ network devices from the local hardware manager that are either
 * discovered but not added, or added but not reserved, and deploys resource changes that add or
 * forget such devices. Subscribing clears the list, refreshes all local resources, refreshes the
 * last reservation status of possibly-added devices, fills the list, and only then attaches the
 * ResourcesUpdated handler, which maps added, removed and changed batches onto the list. Looking
 * up an address checks local resources by IP or alias first, then falls back to a remote hardware
 * manager. Adding builds one composite descriptor with a Create or Modify child per device and
 * tracks expected chassis additions so they can be withdrawn when deployment fails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SysAPI.Internal;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.Hardware;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram {
    using Task = System.Threading.Tasks.Task;
    /// <summary>Provides discovery for network hardware.</summary> 
    [Export(typeof(INetworkHardwareDiscovery))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DaqNetworkDiscoveryAgent : INetworkHardwareDiscovery {
        private readonly ICatalog _catalog;
        private readonly IDeploymentManager _deploymentManager;
        private readonly ICompositionHost _host;
        private readonly IDiscoveryManager _discoveryManager;
        private readonly HardwareIdentifierToCatalogItemMap _catalogItemMap;
        private readonly IReadOnlyLocalHardwareManager _localHardwareManager;
        /// <summary>
        /// Read once from IsValid at construction; if false, subscribing, unsubscribing and address
        /// lookup do nothing or return nothing for the life of this shared instance.
        /// </summary>
        private readonly bool _enabled;

        /// <summary>
        /// Gets the collection of discovered hardware.
        /// </summary>
        public ObservableCollection<AvailableHardwareInfo> DiscoveredHardware {
            // Holds DaqNetworkAvailableHardwareInfo items; it is cleared on subscribe and
            // unsubscribe and otherwise changed only by the update handler and
            // ForgetHardwareAsync.
            get;
        } = new ObservableCollection<AvailableHardwareInfo>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DaqNetworkDiscoveryAgent"/> class.
        /// </summary>
        [ImportingConstructor]
        internal DaqNetworkDiscoveryAgent(ICompositionHost hostIn, IDeploymentManager deploymentManagerIn, IDiscoveryManager discoveryManagerIn, IReadOnlyLocalHardwareManager localHardwareManager) {
            _host = hostIn;
            // The catalog and the identifier-to-catalog-item map come from the host, not from
            // constructor parameters.
            _catalog = _host.GetSharedExportedValue<ICatalog>();
            _catalogItemMap = _host.GetSharedExportedValue<HardwareIdentifierToCatalogItemMap>();
            _deploymentManager = deploymentManagerIn;
            _discoveryManager = discoveryManagerIn;
            _localHardwareManager = localHardwareManager; 
            _enabled = _localHardwareManager.IsValid;
        }

        /// <summary>
        /// Gets a value that indicates whether hardware can be added to remote systems.
        /// </summary>
        public bool SupportsAddToRemoteSystems {
            get {
                // Always false, so this agent offers hardware only for the local system.
                return false;
            }
        }

        /// <summary>
        /// Gets a value that indicates if this agent can forget a hardware item.
        /// </summary>
        /// <param name="hardware"> The hardware to query.</param>
        /// <returns>True if the hardware can be forgotten.</returns>
        public bool CanForgetHardware(AvailableHardwareInfo hardware) {
            var daqNetworkHardware = hardware as DaqNetworkAvailableHardwareInfo;
            // The same condition that ForgetHardwareAsync checks before removing anything, so a
            // true result here means a forget attempt will at least be made.
            return null != daqNetworkHardware && daqNetworkHardware.HardwareIsAddedButUnreserved;
        }

        /// <summary>
        /// Starts listening for discovery events from the specific discovery agent.
        /// </summary>
        public void SubscribeToDiscoveryEvents() {
            if (!_enabled) {
                return;
            }
            // Fire-and-forget: this returns before the list is filled, and the update handler is
            // attached only after the setup's refreshes finish.
            AsyncHelpers.IgnoreAwait(SetupSubscribeToDiscoveryEventsAsync(), "SubscribeToDiscoveryEvents");
        }

        /// <summary>
        /// Stops listening for discovery events from the specific discovery agent.
        /// </summary>
        public void UnsubscribeFromDiscoveryEvents() {
            if (!_enabled) {
                return;
            }
            // Detaching before clearing stops later update events from refilling the list.
            _localHardwareManager.ResourcesUpdated -= HardwareManager_ResourcesUpdated;
            DiscoveredHardware.Clear();
        }

        /// <summary>
        /// Discovers the hardware at the specified address.
        /// </summary>
        /// <param name="systemAddress">The system address.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <returns>The available hardware at the specified address.</returns>
        public async Task<IEnumerable<AvailableHardwareInfo>> GetHardwareAtAddressAsync(string systemAddress, string userName, string password) {
            // If remote discovery isn't supported by this version of DAQmx, don't return any hardware
            if (!_enabled) {
                // A List of the derived type is returned as IEnumerable of the base type through
                // covariance.
                return new List<DaqNetworkAvailableHardwareInfo>();
            }

            // The driver check always targets localhost, whatever the address; its result decides
            // between returning the device and throwing AvailableHardwareNotSupportedException.
            var isDriverInstalled = DiscoveryUtilities.IsDriverPackageInstalled(_host, DAQmxHardwareDriverServiceBuilder.DriverPackageForNetworkDevices, "localhost");

            // Non-null only when a local resource matching the address is already added; null
            // sends the lookup to the remote path, and a match in any other state throws there.
            DaqNetworkAvailableHardwareInfo availableHardware = GetHardwareAtAddressLocal(systemAddress);

            if (null != availableHardware) {
                return isDriverInstalled ? availableHardware.ToEnumerable() : throw new AvailableHardwareNotSupportedException(availableHardware, DAQmxHardwareDriverServiceBuilder.DriverPackageForNetworkDevices);
            }

            // Null credentials become empty strings before the remote manager is created.
            FixUserNameAndPasswordIfNecessary(ref userName, ref password);

            // Can throw AvailableHardwareNotFoundException or
            // InvalidCredentialsRegistrationException when the remote manager cannot be created.
            var daqNetworkDeviceSysApiPropertyBag = await FindSystemBagForNetworkDeviceAsync(systemAddress, userName, password);

            if (daqNetworkDeviceSysApiPropertyBag == null) {
                throw new AvailableHardwareNotFoundException();
            }

            // Built with the queried address, unlike the event-driven paths that build with an
            // empty address.
            var daqNetworkDevice = DaqNetworkAvailableHardwareInfo.Build(daqNetworkDeviceSysApiPropertyBag, systemAddress);
            return isDriverInstalled ? daqNetworkDevice.ToEnumerable() : throw new AvailableHardwareNotSupportedException(daqNetworkDevice, DAQmxHardwareDriverServiceBuilder.DriverPackageForNetworkDevices);
        }

        /// <summary>
        /// Adds the requested hardware to system.
        /// </summary>
        /// <param name="persistentSystemId">The persistent system identifier.</param>
        /// <param name="hardware">The hardware to add.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <returns>A collection of processes associated with deploying the hardware to the system.</returns>
        public async Task<IEnumerable<IProcess>> AddHardwareToSystemAsync(string persistentSystemId, IEnumerable<AvailableHardwareInfo> hardware, string userName, string password) {
            // The rest of the method continues on a background worker.
            await _host.ContinueOnBackground(AsyncTaskPriorityToken.WorkerNormal, "AddHardwareToSystemAsync");
            var chassisResourceStatusService = _host.GetSharedExportedValue<DaqNetworkChassisResourceStatusService>();

            // Before deploying, check that all the hardware selected is associated with a catalog resource.
            var daqHardware = hardware.OfType<DaqNetworkAvailableHardwareInfo>();

            // One parent builder collects a child per device, so all devices are deployed in a
            // single call.
            var descriptorBuilder = ResourceChangeDescriptor.CreateBuilder();

            // daqHardware is a lazy OfType query that drops non-DAQ items; it is enumerated again
            // in the catch block below.
            foreach (var tempHardware in daqHardware) {
                ResourceChangeDescriptorBuilder tempDescriptor = null;
                try {
                    if ( tempHardware.HardwareIsAddedButUnreserved) {
                        // A device already present but unreserved gets a Modify child that forces
                        // reservation; every other device gets a Create child and is registered as
                        // an expected chassis addition by display name.
                        tempDescriptor = GetModifyResourceChangeDescriptorForAddedButUnreservedHardwareInfo( tempHardware);
                    }
                    else {
                        tempDescriptor = GetCreationResourceChangeDescriptorForHardwareInfo( tempHardware);
                        chassisResourceStatusService.ExpectAddition(tempHardware.DisplayName);
                    }                    
                } catch (NotSupportedException e) {
                    // A NotSupportedException here comes from a device with no catalog mapping and
                    // surfaces as a DeploymentException.
                    throw new DeploymentException(e.ToString(), e);
                }
                descriptorBuilder.WithChild(tempDescriptor);
            }

            ResourceChangeDescriptor descriptor = descriptorBuilder.Build();

            ResourceChangeDeploymentResult result;

            try {
                // FailIfDependenciesExist is passed as the dependency mode for this deployment to
                // the target system.
                result = await _deploymentManager.DeployResourceChangesAsync(persistentSystemId, descriptor, ResourceDependencyMode.FailIfDependenciesExist);

                // A failed result becomes an exception so the catch below handles failed results
                // and thrown errors the same way.
                if (result.Failed) {
                    throw new DeploymentException(result);
                }
            } catch {
                // Withdraws expected additions for every DAQ item, including Modify items that
                // never registered one, then rethrows the original exception.
                foreach (var hardwareInfo in daqHardware) {
                    chassisResourceStatusService.RemoveExpectedAddition(hardwareInfo.DisplayName);
                }
                throw;
            }

            // The deployment result's HardwareAdded collection is returned as the processes for
            // the caller.
            return result.HardwareAdded;
        }

        /// <summary>
        /// Attempts to forget about the hardware device.
        /// </summary>
        /// <param name="hardware">The hardware to forget.</param>
        /// <returns>A task that will complete when the hardware has been forgotten.</returns>
        public async Task ForgetHardwareAsync(AvailableHardwareInfo hardware) {
            await _host.ContinueOnBackground(AsyncTaskPriorityToken.WorkerNormal, "ForgetHardwareAsync");

            var daqNetworkHardware = hardware as DaqNetworkAvailableHardwareInfo;

            if (daqNetworkHardware != null && daqNetworkHardware.HardwareIsAddedButUnreserved) {
                // The resource is found by comparing the string form of the item property bag id
                // with each local ResourceId.
                var persistentResourceId = daqNetworkHardware.ItemPropertyBagId;
                var daqResourceId = persistentResourceId.ToString();

                var resource = _localHardwareManager.Resources.FirstOrDefault(r => r.ResourceId == daqResourceId);

                // When the device is not added-but-unreserved or no local resource matches, the
                // method completes without doing anything.
                if (resource != null) {
                    var descriptor = ResourceChangeDescriptor.CreateBuilder()
                        .WithMode(ResourceChangeMode.Remove)
                        .WithResource(resource)
                        .Build();

                    // Removal is always deployed to localhost, with resources embedded in the
                    // system.
                    var result = await _deploymentManager.DeployResourceChangesAsync("localhost", descriptor, ResourceDependencyMode.ResourcesEmbeddedInSystem);

                    // The list entry is removed only on success; a failed removal completes
                    // without an exception and leaves the list unchanged.
                    if (!result.Failed) {
                        DiscoveredHardware.Remove(hardware);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the system <see cref="IReadOnlyPropertyBag" /> that represents the network device at the specified address.
        /// </summary>
        /// <param name="systemAddress">The system address.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        protected virtual async Task<IReadOnlyPropertyBag> FindSystemBagForNetworkDeviceAsync(string systemAddress, string userName, string password) {
            HardwareManager remoteManager;
            IReadOnlyPropertyBag propBag;
            // SysApiException maps to AvailableHardwareNotFoundException and
            // UnauthorizedAccessException to InvalidCredentialsRegistrationException, both with
            // empty messages and the original as inner exception.
            try {
                remoteManager = await HardwareManager.CreateRemoteManagerAsync(systemAddress, userName, password, CancellationToken.None, null);
            }
            catch (SysApiException e) {
                throw new AvailableHardwareNotFoundException(string.Empty, e);
            }
            catch (UnauthorizedAccessException e) {
                throw new InvalidCredentialsRegistrationException(string.Empty, e);
            }

            // The remote manager is disposed once the matching bag has been read.
            using (remoteManager) {
                // Refreshing first lets GetFirstItem see the remote system's current items; a null
                // result is turned into a not-found error by the caller.
                await remoteManager.RefreshAllAsync(false);

                propBag = remoteManager.GetFirstItem(DaqNetworkPropertyBagHelpers.IsSystemBagTheDaqNetworkDeviceForTheSystem);
            }

            return propBag;
        }

        private void FixUserNameAndPasswordIfNecessary(ref string userName, ref string password) {
            userName = userName ?? string.Empty;
            password = password ?? string.Empty;
        }

        private XName GetCatalogItemNameFromHardwareInfo(AvailableHardwareInfo hardwareInfo) {
            XName modelName;

            // A hardware identifier with no catalog entry throws NotSupportedException with a
            // localized message containing the device's network address.
            if (!_catalogItemMap.TryGetCatalogItemName(hardwareInfo.HardwareIdentifier, out modelName)) {
                throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.ExceptionMessageUnableToAccessNetworkDevice, hardwareInfo.NetworkConnectionAddress));
            }

            return modelName;
        }

        private ResourceChangeDescriptorBuilder GetModifyResourceChangeDescriptorForAddedButUnreservedHardwareInfo(DaqNetworkAvailableHardwareInfo hardwareInfo) {
            var index = GetCatalogItemNameFromHardwareInfo( hardwareInfo);

            ResourceChangeDescriptorBuilder child = null;

            // Looks among localhost resources not yet associated with a catalog item and takes the
            // first whose hardware identifier equals the device's.
            var match = _discoveryManager.GetUnassociatedResourceInfo("localhost").FirstOrDefault(info => info.HardwareIdentifier.Equals( hardwareInfo.HardwareIdentifier));

            // With no match the returned builder stays null.
            if (match != null) {
                var resource = match.Resource;

                child = ResourceChangeDescriptor.CreateBuilder()
                    .WithMode(ResourceChangeMode.Modify)
                    .WithCatalogInfo(index, _catalog)
                    .WithResource(resource)
                    .WithSymbolValueChange(DAQmxSymbols.RequestedReservationStatus, null, RequestedReservationStatusEnum.ForceReserve);
            }

            return child;
        }

        private ResourceChangeDescriptorBuilder GetCreationResourceChangeDescriptorForHardwareInfo(DaqNetworkAvailableHardwareInfo hardwareInfo) {
            var modelName = GetCatalogItemNameFromHardwareInfo( hardwareInfo);

            // The Create descriptor sets the hardware alias to the display name, plus the MAC
            // address and the TCP primary hostname.
            var builder = ResourceChangeDescriptor.CreateBuilder()
                .WithMode(ResourceChangeMode.Create)
                .WithCatalogInfo(modelName, _catalog)
                .WithSymbolValueChange((DynamicPropertySymbol) DiscoverySymbols.HardwareAlias, null, hardwareInfo.DisplayName)
                .WithSymbolValueChange(DAQmxSymbols.MACAddress, null, hardwareInfo.MacAddress)
                .WithSymbolValueChange(DiscoverySymbols.ConnectionHostname, null, hardwareInfo.TcpPrimaryHostname);

            // The IP list is set only when the connection address parses as an IP; a host name
            // leaves it unset.
            if (IPAddress.TryParse(hardwareInfo.NetworkConnectionAddress, out var ip)) {
                var ips = new List<IPAddress> { ip };
                builder.WithSymbolValueChange(DiscoverySymbols.ConnectionIPAddress, ips);
            }

            return builder;
        }

        private void AddItem(IReadOnlyPropertyBag bag) {
            var infoToAdd = GetAddableHardwareInfo(bag);

            // Bags that are not discovered-but-not-added or added-but-unreserved produce null and
            // are skipped; no duplicate check is made.
            if (null != infoToAdd) {
                DiscoveredHardware.Add(infoToAdd);
            }
        }

        private void RemoveItem(IReadOnlyPropertyBag bag) {
            var infoToRemove = GetRemovableHardwareInfo(bag);

            // A freshly built info is looked up, so removal depends on how
            // DaqNetworkAvailableHardwareInfo defines equality.
            if (null != infoToRemove && DiscoveredHardware.Contains(infoToRemove)) {
                DiscoveredHardware.Remove(infoToRemove);
            }
        }

        /// <summary>
        /// Example: when a listed device becomes reserved, the removable info is built (it is still
        /// added) and found, but the addable info is null, so the entry is removed; when an
        /// unlisted device becomes addable, it is appended; an entry that stays addable is replaced
        /// in place.
        /// </summary>
        private void ChangeItem(IReadOnlyPropertyBag bag) {
            var infoToRemove = GetRemovableHardwareInfo(bag);
            var infoToAdd = GetAddableHardwareInfo(bag);

            var index = DiscoveredHardware.IndexOf(infoToRemove);

            if (index != -1) {
                if (null != infoToAdd) {
                    DiscoveredHardware[index] = infoToAdd;
                } else {
                    DiscoveredHardware.RemoveAt(index);
                }
            } else {
                if (null != infoToAdd) {
                    DiscoveredHardware.Add(infoToAdd);
                }
            }
        }

        private DaqNetworkAvailableHardwareInfo GetAddableHardwareInfo(IReadOnlyPropertyBag bag) {
            DaqNetworkAvailableHardwareInfo retBagInfo = null;

            if (null != bag) {
                // Addable means discovered-but-not-added or added-but-unreserved, matching what
                // the list is meant to show.
                if (DaqNetworkPropertyBagHelpers.IsDiscoveredButNotAddedDaqNetworkDeviceBag(bag) || DaqNetworkPropertyBagHelpers.IsAddedButNotReservedDaqNetworkDeviceBag(bag)) {
                    retBagInfo = DaqNetworkAvailableHardwareInfo.Build(bag, "");
                }
            }

            return retBagInfo;
        }

        private DaqNetworkAvailableHardwareInfo GetRemovableHardwareInfo(IReadOnlyPropertyBag bag) {
            DaqNetworkAvailableHardwareInfo retBagInfo = null;

            if (null != bag) {
                // Removable accepts any added device, reserved or not, so an entry can still be
                // located after the device becomes reserved.
                if (DaqNetworkPropertyBagHelpers.IsDiscoveredButNotAddedDaqNetworkDeviceBag(bag) || DaqNetworkPropertyBagHelpers.IsAddedDaqNetworkDeviceBag(bag)) {
                    retBagInfo = DaqNetworkAvailableHardwareInfo.Build(bag, "");
                }
            }

            return retBagInfo;
        }

        private void AddDiscoveredHardware() {
            // Resource bags are snapshotted into a list so both passes see the same resources.
            var propertyBags = _localHardwareManager.Resources.Select(r => r.Bag).ToList();

            // Discovered-but-not-added devices are listed first, then added-but-unreserved ones.
            foreach (var propertyBag in propertyBags.Where(DaqNetworkPropertyBagHelpers.IsDiscoveredButNotAddedDaqNetworkDeviceBag)) {
                DiscoveredHardware.Add(DaqNetworkAvailableHardwareInfo.Build(propertyBag, ""));
            }

            foreach (var propertyBag in propertyBags.Where(DaqNetworkPropertyBagHelpers.IsAddedButNotReservedDaqNetworkDeviceBag)) {
                DiscoveredHardware.Add(DaqNetworkAvailableHardwareInfo.Build(propertyBag, ""));
            }
        }

        /// <summary>
        /// The order matters: the reservation-status refreshes must finish before the list is built
        /// so the added and reserved states are current, and the handler is attached last, so
        /// updates raised during setup are not applied.
        /// </summary>
        private async Task SetupSubscribeToDiscoveryEventsAsync() {
            DiscoveredHardware.Clear();
            await _localHardwareManager.RefreshAllAsync(false);
            var taskList = new List<Task>();
            foreach (var propertyBag in _localHardwareManager.Resources.Select(r => r.Bag).Where(DaqNetworkPropertyBagHelpers.IsPossiblyAddedDaqNetworkDeviceBag)) {
                var refreshTask = CallRefreshForReservationStatusOnPropertyBagAsync(propertyBag);
                taskList.Add(refreshTask);
            }
            // The status refreshes run concurrently and are awaited together.
            await Task.WhenAll(taskList);
            AddDiscoveredHardware();
            _localHardwareManager.ResourcesUpdated += HardwareManager_ResourcesUpdated;
        }

        private void HardwareManager_ResourcesUpdated(object sender, HardwareManagerUpdateEventArgs e) {
            // Each batch is applied in order: added, then removed, then changed.
            foreach (var r in e.AddedResources) {
                AddItem(r.Bag);
            }

            foreach (var r in e.RemovedResources) {
                RemoveItem(r.Bag);
            }

            foreach (var r in e.ChangedResources) {
                ChangeItem(r.Bag);
            }
        }

        private Task CallRefreshForReservationStatusOnPropertyBagAsync(IReadOnlyPropertyBag bag) {
            var resourceId = HardwareManagerUtilities.GetResourceIdentifier(bag);
            // Only the last reservation status attribute is refreshed for this resource, not the
            // whole item.
            var tags = new AttributeTag[] {DAQSysAPITags.LastReservationStatus};
            return _localHardwareManager.RefreshSingleItemAsync(resourceId, tags);
        }

        private DaqNetworkAvailableHardwareInfo GetHardwareAtAddressLocal(string systemAddress) {
            var daqNetworkDeviceSysApiPropertyBag =  _localHardwareManager.Resources.FirstOrDefault(resource =>  {
                    // An address that parses as an IP is compared with the resource's first TCP IP
                    // address, and any other address with its first user alias; a missing property
                    // defaults to an empty string, so with a non-empty address that resource does
                    // not match.
                    if (IPAddress.TryParse(systemAddress, out IPAddress _)) {
                        SysProperty ipAddressPropertyValue = resource.Bag.GetPropertyOrDefault(AttributeTag.TcpAddrIP0, string.Empty);
                        return systemAddress.Equals(ipAddressPropertyValue.Value);
                    }
                    
                    SysProperty nameAliasPropertyValue = resource.Bag.GetPropertyOrDefault(AttributeTag.DriverUserAlias0, string.Empty);
                    return systemAddress.Equals(nameAliasPropertyValue.Value);   
                })?.Bag;

            if (daqNetworkDeviceSysApiPropertyBag == null) {
                return null;
            }

            // A matched device that is discovered but not added returns null so the caller queries
            // the address remotely.
            if (DaqNetworkPropertyBagHelpers.IsDiscoveredButNotAddedDaqNetworkDeviceBag(daqNetworkDeviceSysApiPropertyBag)) {
                return null;
            }

            if (DaqNetworkPropertyBagHelpers.IsAddedDaqNetworkDeviceBag(daqNetworkDeviceSysApiPropertyBag)) {
                return DaqNetworkAvailableHardwareInfo.Build(daqNetworkDeviceSysApiPropertyBag, systemAddress);
            }

            // A matched resource that is neither discovered-but-not-added nor added is reported as
            // not found.
            throw new AvailableHardwareNotFoundException();
        }
    }
}
