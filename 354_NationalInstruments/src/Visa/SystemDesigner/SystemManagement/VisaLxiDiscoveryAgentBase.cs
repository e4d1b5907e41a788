/*
 * Discovers VISA LXI instrument and TCPIP socket resources at a network address through a native
 * library, then adds chosen ones to a remote system by deployment. The constructor binds two
 * library exports; GetHardwareAtAddressAsync calls the first for an enumerator and count, then the
 * second once per entry, turning each into a VisaLxiHardwareInfo. AddHardwareToSystemAsync takes
 * those objects back, reuses system content with the same VISA resource name and deploys the rest
 * as one change descriptor. Subclasses supply the driver package check run after enumeration.
 * There is no event-driven discovery, and forgetting hardware is unsupported.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesigner.SystemModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace NationalInstruments.Visa.SystemDesigner.SystemManagement
{
    /// <summary>
    /// VISA family specific base class for network 
    /// hardware discovery agents based on the VISA helper service.
    /// </summary>
    /// <remarks>
    /// Describes a hardware discovery agent targeting VISA LXI instruments.
    /// This class is intended to serve as a base class for VISA family specific network discovery agents.
    /// </remarks>
    public abstract class VisaLxiDiscoveryAgentBase : INetworkHardwareDiscovery
    {
        /// <summary>
        /// Used both as the capacity of each string buffer and as the buffer size passed to the
        /// native enumerator, so the two must stay equal.
        /// </summary>
        private const int VisaStringLength = 256;
        private readonly IDeploymentManager _deploymentManager;
        private readonly IDiscoveryCatalog _discoveryCatalog;
        private readonly ICatalog _catalog;
        
        /// <summary>
        /// Holds the native library for the agent's lifetime, since the two delegates below are
        /// bound to its exports.
        /// </summary>
        private readonly NationalInstruments.Core.NativeSharedLibrary _hardwareDiscoveryDll;
        private readonly FindLxiResourceNamesForAddress _findLxiResourceNamesForAddress;
        private readonly GetNextLxiResourceInfo _getNextLxiResourceInfo;

        /// <summary>
        /// Returned by DiscoveredHardware; the class itself never adds to it, because hardware is
        /// only found on demand by address.
        /// </summary>
        private readonly ObservableCollection<AvailableHardwareInfo> _noDiscoveredHardware = new ObservableCollection<AvailableHardwareInfo>();

        /// <summary>
        /// Initializes a new instance of the <see cref="VisaLxiDiscoveryAgentBase"/> class.
        /// </summary>
        protected VisaLxiDiscoveryAgentBase(NationalInstruments.Composition.ICompositionHost host,
            IDeploymentManager deploymentManager, IDiscoveryCatalog discoveryCatalog, ICatalog catalog, string libraryPath)
        {
            Host = host;
            _deploymentManager = deploymentManager;
            _discoveryCatalog = discoveryCatalog;
            _catalog = catalog;

            // Both exports are resolved once here, so each later enumeration call goes straight
            // through the cached delegates.
            _hardwareDiscoveryDll = new NationalInstruments.Core.NativeSharedLibrary(libraryPath, false);
            _findLxiResourceNamesForAddress = _hardwareDiscoveryDll.LoadFunction<FindLxiResourceNamesForAddress>("FindLxiResourceNamesForAddress");
            _getNextLxiResourceInfo = _hardwareDiscoveryDll.LoadFunction<GetNextLxiResourceInfo>("GetNextLxiResourceInfo_withAdditionalInfo");
        }

        /// <summary>
        /// Gets the composition host.
        /// </summary>
        protected NationalInstruments.Composition.ICompositionHost Host { get; }

        /// <inheritdoc/>
        public void SubscribeToDiscoveryEvents()
        {
        }

        /// <inheritdoc/>
        public void UnsubscribeFromDiscoveryEvents()
        {
        }

        /// <inheritdoc/>
        public ObservableCollection<AvailableHardwareInfo> DiscoveredHardware
        {
            get
            {
                return _noDiscoveredHardware;
            }
        }

        /// <inheritdoc />
        public bool SupportsAddToRemoteSystems { get { return true; } }

        /// <inheritdoc />
        public async Task<IEnumerable<IProcess>> AddHardwareToSystemAsync(string persistentSystemId, IEnumerable<AvailableHardwareInfo> hardware, string userName, string password)
        {
            // Indexes this system's TCPIP instrument and socket content by VISA resource name; two
            // such items sharing one name would make ToDictionary throw.
            var hardwareInSystem =
                _discoveryCatalog.Hardware.Where(
                    content =>
                        content.IsContentInSystem(persistentSystemId) &&
                        (KindUtilities.IsKind(content, VisaTcpipAlrirenResourceKind.Name) ||
                         KindUtilities.IsKind(content, VisaTcpipSocketResourceKind.Name)))
                    .ToDictionary(content => content.GetValue(VisaSymbols.VisaResourceName));

            var allLxiContent = new List<IProcess>();
            var lxiHardwareToAdd = new List<VisaLxiHardwareInfo>();
            
            // Cast is lazy, so an item that is not a VisaLxiHardwareInfo throws
            // InvalidCastException only when the loop reaches it.
            var hardwareInfo = hardware.Cast<VisaLxiHardwareInfo>();
            foreach (var hardwareToAdd in hardwareInfo)
            {
                ISystemModelContent resourceInSystem;
                // Hardware whose resource name already exists in the system is returned as is and
                // not deployed again.
                if (hardwareInSystem.TryGetValue(hardwareToAdd.ResourceName, out resourceInSystem))
                    allLxiContent.Add(resourceInSystem as IProcess);
                else
                    lxiHardwareToAdd.Add(hardwareToAdd);
            }

            
            // Runs even when every item was already present, deploying a descriptor with no
            // children; the newly added processes follow the reused ones in the result.
            var additionalAdded = await DeployAddHardwareAsync(persistentSystemId, lxiHardwareToAdd);
            allLxiContent.AddRange(additionalAdded);
            return allLxiContent;
        }

        private async Task<IEnumerable<IProcess>> DeployAddHardwareAsync(string persistentSystemId, IEnumerable<VisaLxiHardwareInfo> hardware)
        {
            var lxiChangeDescriptorBuilder = ResourceChangeDescriptor.CreateBuilder();
            foreach (var lxiHardware in hardware)
            {
                // Each device is a configuration-only change for its catalog item, with the
                // queried address stored as its IPv4 address.
                var deviceBuilder = ResourceChangeDescriptor.CreateBuilder()
                    .WithMode(ResourceChangeMode.ConfigurationOnly)
                    .WithCatalogInfo(lxiHardware.CatalogItemName, _catalog)
                    .WithSymbolValueChange(VisaSymbols.TcpipIPv4Address, null, lxiHardware.NetworkConnectionAddress);
                // Optional symbols are set only when the native enumerator reported them: empty
                // strings and a zero port are left unset.
                if(!string.IsNullOrEmpty(lxiHardware.HostName))
                    deviceBuilder.WithSymbolValueChange(VisaSymbols.Hostname, null, lxiHardware.HostName);
                if (!string.IsNullOrEmpty(lxiHardware.LanDeviceName))
                    deviceBuilder.WithSymbolValueChange(VisaSymbols.LanDeviceName, null, lxiHardware.LanDeviceName);
                if (lxiHardware.PortNumber != 0)
                    deviceBuilder.WithSymbolValueChange(VisaSymbols.PortNumber, null, lxiHardware.PortNumber);
                lxiChangeDescriptorBuilder.WithChild(deviceBuilder);
            }

            var descriptor = lxiChangeDescriptorBuilder.Build();
            // A failed deployment surfaces as DeploymentException carrying the whole result, so
            // partial additions are not returned.
            var deploymentResult = await _deploymentManager.DeployResourceChangesAsync(persistentSystemId, descriptor, ResourceDependencyMode.Inclusive);
            if (deploymentResult.Failed)
            {
                throw new DeploymentException(deploymentResult);
            }

            return deploymentResult.HardwareAdded;            
        }

        /// <summary>
        /// Carries the native enumeration fields through to deployment; ResourceName matches
        /// existing system content and the other fields seed the new device's symbols.
        /// </summary>
        internal class VisaLxiHardwareInfo : AvailableHardwareInfo
        {
            /// <summary>
            /// The base receives null for its fourth argument; systemAddress arrives here as
            /// networkConnectionAddress.
            /// </summary>
            public VisaLxiHardwareInfo(HardwareIdentifier hardwareIdentifier, string serialNumber, string displayName, string miscellaneousInformation, string networkConnectionAddress, XName catalogItemName,
                string hostName, string lanDeviceName, uint portNumber, string resourceName)
                : base(hardwareIdentifier, serialNumber, displayName, null, miscellaneousInformation, networkConnectionAddress)
            {
                CatalogItemName = catalogItemName;
                HostName = hostName;
                LanDeviceName = lanDeviceName;
                PortNumber = portNumber;
                ResourceName = resourceName;
            }

            public XName CatalogItemName { get; }

            public string HostName { get; }

            public string LanDeviceName { get; }

            public uint PortNumber { get; }

            public string ResourceName { get; }

            public override bool Equals(AvailableHardwareInfo other)
            {
                var o = other as VisaLxiHardwareInfo;
                // Equality uses only the address and MiscellaneousInformation, so two entries at
                // one address differ by LXI device name or by their port-based socket string.
                return o != null && NetworkConnectionAddress == o.NetworkConnectionAddress && MiscellaneousInformation == o.MiscellaneousInformation;
            }
        }
        
        /// <inheritdoc/>
        public async Task<IEnumerable<AvailableHardwareInfo>> GetHardwareAtAddressAsync(string systemAddress, string userName, string password)
        {
            // Moves the rest of the method onto a background worker before the blocking native
            // calls.
            await ActivityHelpers.ContinueOnBackground(Host, Core.AsyncTaskPriorityToken.WorkerNormal, "GetHardwareAtAddressAsync");

            int numRes;
            // A zero enumerator pointer means the address yielded nothing usable, reported the
            // same way as an empty result.
            var enumerator = _findLxiResourceNamesForAddress(systemAddress, out numRes);
            if (enumerator == IntPtr.Zero)
            {
                throw new AvailableHardwareNotFoundException();
            }

            // Capacity comes from the count the native call returned through its out parameter.
            var vendorHardware = new List<VisaLxiHardwareInfo>(numRes);
            for (var resourceIndex = 0; resourceIndex < numRes; resourceIndex++)
            {
                // Fresh buffers each pass keep one entry's text from carrying into the next.
                var resourceHostName = new StringBuilder((int)VisaStringLength);
                var resourceLxiDeviceName = new StringBuilder((int)VisaStringLength);
                var resourceManufacturerName = new StringBuilder((int)VisaStringLength);
                var resourceModelName = new StringBuilder((int)VisaStringLength);
                var resourceResourceName = new StringBuilder((int)VisaStringLength);
                var resourceSerialNumber = new StringBuilder((int)VisaStringLength);
                
                bool isInstrumentResource;
                uint resourcePortNumber;
                // Each call advances the native enumerator by one entry, so it runs exactly numRes
                // times.
                _getNextLxiResourceInfo(enumerator, VisaStringLength, resourceHostName, resourceLxiDeviceName, resourceManufacturerName, resourceModelName, resourceResourceName, resourceSerialNumber, out isInstrumentResource, out resourcePortNumber);

                var manufacturerName = resourceManufacturerName.ToString();
                var modelName = resourceModelName.ToString();
                var serialNumber = resourceSerialNumber.ToString();
                var lxiDeviceName = resourceLxiDeviceName.ToString();
                var listItemSeparator = LocalizationHelpers.GetListSeparatorWithSpace(null);
                var hardwareIdentifier = new HardwareIdentifier(manufacturerName, modelName);
                // With a ", " separator, manufacturer "M", model "X" and serial "42" display as
                // "M, X, 42".
                var displayName = manufacturerName + listItemSeparator + modelName + listItemSeparator + serialNumber;
                // Sockets are told apart by port: a socket on port 5025 yields "5025::SOCKET",
                // while instruments use their LXI device name.
                var miscellaneousInformation = isInstrumentResource ? lxiDeviceName : (resourcePortNumber + "::SOCKET");
                // Every entry, socket or instrument, uses the TCPIP instrument catalog item.
                var visaLxiHardwareInfo = new VisaLxiHardwareInfo(hardwareIdentifier, serialNumber, displayName, miscellaneousInformation, systemAddress,
                    VisaTcpipInstrumentCatalogItem.Name, resourceHostName.ToString(), lxiDeviceName, resourcePortNumber, resourceResourceName.ToString());
                vendorHardware.Add(visaLxiHardwareInfo);
            }
            // The driver check runs against the first entry only; no entries is reported as
            // hardware not found.
            if (vendorHardware.Count == 0)
            {
                throw new AvailableHardwareNotFoundException();
            }
            // A failing check propagates its exception, so no list is returned.
            await VerifyDriverPackageInstalledAsync(vendorHardware.First());
            return vendorHardware;
        }

        /// <summary>
        /// Lets each VISA family agent confirm that its driver support is present for discovered
        /// hardware.
        /// </summary>
        protected abstract Task VerifyDriverPackageInstalledAsync(AvailableHardwareInfo resource);

        /// <inheritdoc/>
        public bool CanForgetHardware(AvailableHardwareInfo hardware)
        {
            // Returning false tells callers not to offer forgetting, which ForgetHardwareAsync
            // rejects.
            return false;
        }

        /// <inheritdoc/>
        public Task ForgetHardwareAsync(AvailableHardwareInfo hardware)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the enumerator handle and writes the entry count; strings are marshaled as ANSI
        /// using the C calling convention.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA1060:MovePInvokesToNativeMethodsClass")]
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private delegate IntPtr FindLxiResourceNamesForAddress(
            string hostnameOrAddress,
            out int numResourceNames
            );

        /// <summary>
        /// The native side fills the six caller-supplied buffers, each limited by bufferSize, and
        /// writes whether the entry is an instrument along with its port number.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA1060:MovePInvokesToNativeMethodsClass")]
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private delegate void GetNextLxiResourceInfo(
            IntPtr resourceEnumerator,
            Int64 bufferSize,
            StringBuilder hostName,
            StringBuilder lxiDeviceName,
            StringBuilder manufacturerName,
            StringBuilder modelName,
            StringBuilder resourceName,
            StringBuilder serialNumber,
            out bool isInstrumentResource,
            out uint portNumber
            );

    }
}
