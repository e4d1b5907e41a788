/*
 * Finds LXI instruments at one network address by calling two native functions from a VISA
 * discovery library, and adds the chosen instruments to a remote system. The library's folder
 * comes from a registry value read when the agent is built. GetHardwareAtAddressAsync moves to a
 * background worker, gets an enumerator handle and a count from the library, and reads each
 * resource into fixed-size string buffers to build VisaLxiHardwareInfo objects.
 * AddHardwareToSystemAsync takes those objects back and reuses discovery-catalog content already
 * in the target system, matched by VISA resource name. It deploys the rest in a single resource
 * change. The agent has no background discovery, and it cannot forget hardware.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Roles;
using NationalInstruments.SourceModel.Symbols;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesigner.SystemModel;
using ResourceChangeDescriptor = NationalInstruments.SystemManagement.ResourceChangeDescriptor;
using ResourceChangeMode = NationalInstruments.SystemManagement.ResourceChangeMode;

namespace NationalInstruments.Visa.SystemDesigner.SystemManagement
{
    /// <summary>
    /// Exported as a shared part, so every importer uses one instance and one loaded native
    /// library.
    /// </summary>
    [Export(typeof(INetworkHardwareDiscovery))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VisaLxiDiscoveryAgent : INetworkHardwareDiscovery
    {
        /// <summary>
        /// Must match the native export, which uses Cdecl and ANSI strings. It returns an opaque
        /// enumerator handle and sets the number of resources found at the host.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private delegate IntPtr FindLxiResourceNamesForAddress(string hostnameOrAddress, out int numResourceNames);

        /// <summary>
        /// Reads the next resource from the enumerator into the caller's buffers. It is called once
        /// per resource, in sequence, with bufferSize equal to each StringBuilder's capacity.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private delegate void GetNextLxiResourceInfo(IntPtr resourceEnumerator, long bufferSize, StringBuilder hostName, StringBuilder lxiDeviceName, StringBuilder manufacturerName, StringBuilder modelName, StringBuilder resourceName, StringBuilder serialNumber, out bool isInstrumentResource, out uint portNumber);

        /// <summary>
        /// Driver package whose presence is checked after enumeration. It is also attached to the
        /// exception thrown when the package is missing.
        /// </summary>
        internal static readonly HardwareDriverPackageInfo EnetPackage = HardwareDriverPackageInfo
            .CreateBuilder("ni-visa-passport-enet", LocalizedStrings.VisaEnetPassportPackageText)
            .AsRequired(true)
            .WithMinimumRequiredVersion("17.5.0")
            .Build();

        /// <summary>
        /// Used both as the capacity of every StringBuilder and as the size passed to native code,
        /// so the two always agree.
        /// </summary>
        private const int VisaStringLength = 256;

        private readonly ICompositionHost _host;
        private readonly IDeploymentManager _deploymentManager;
        private readonly IDiscoveryCatalog _discoveryCatalog;
        private readonly ICatalog _catalog;
        private readonly NativeSharedLibrary _hardwareDiscoveryDll;
        private readonly FindLxiResourceNamesForAddress _findLxiResourceNamesForAddress;
        private readonly GetNextLxiResourceInfo _getNextLxiResourceInfo;

        /// <summary>
        /// Nothing here adds to this collection, so DiscoveredHardware reports an empty list;
        /// hardware is found only on request by address.
        /// </summary>
        private readonly ObservableCollection<AvailableHardwareInfo> _noDiscoveredHardware =
            new ObservableCollection<AvailableHardwareInfo>();

        [ImportingConstructor]
        internal VisaLxiDiscoveryAgent(
            ICompositionHost host,
            IDeploymentManager deploymentManager,
            IDiscoveryCatalog discoveryCatalog,
            ICatalog catalog)
        {
            _host = host;
            _deploymentManager = deploymentManager;
            _discoveryCatalog = discoveryCatalog;
            _catalog = catalog;

            var niSharedDirKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\National Instruments\Common\Installer";
            var niSharedDirValueName = "NISHAREDDIR64";
            // If the value is missing, the default empty string makes the path relative, as
            // NI-VISA\nivisaHardwareDiscovery.dll. If the key itself is missing, GetValue returns
            // null and Path.Combine throws.
            var niSharedDir = (string) Registry.GetValue(niSharedDirKey, niSharedDirValueName, string.Empty);
            _hardwareDiscoveryDll =
                new NativeSharedLibrary(
                    Path.Combine(niSharedDir, "NI-VISA", "nivisaHardwareDiscovery.dll"),
                    false);

            // Both function pointers are resolved once here. The second export is the variant
            // whose signature also returns the port number and instrument flag.
            _findLxiResourceNamesForAddress =
                _hardwareDiscoveryDll.LoadFunction<FindLxiResourceNamesForAddress>("FindLxiResourceNamesForAddress");
            _getNextLxiResourceInfo =
                _hardwareDiscoveryDll.LoadFunction<GetNextLxiResourceInfo>("GetNextLxiResourceInfo_withAdditionalInfo");
        }

        /// <summary>
        /// Left empty because this agent does no background or event-driven discovery.
        /// </summary>
        public void SubscribeToDiscoveryEvents()
        {
        }

        public void UnsubscribeFromDiscoveryEvents()
        {
        }

        public ObservableCollection<AvailableHardwareInfo> DiscoveredHardware
        {
            get { return _noDiscoveredHardware; }
        }

        public bool SupportsAddToRemoteSystems
        {
            get { return true; }
        }

        /// <summary>
        /// Adds hardware to the remote model.
        /// </summary>
        public async Task<IEnumerable<IProcess>> AddHardwareToSystemAsync(
            string persistentSystemId,
            IEnumerable<AvailableHardwareInfo> hardware,
            string userName,
            string password)
        {
            // Hardware we have already discovered before can be rehydrated from the discovery catalog
            var existingContentLookup = _discoveryCatalog.Hardware
                .Where(
                    content =>
                        content.IsContentInSystem(persistentSystemId)
                        && (content.IsKind(VisaTcpipAlrirenResourceKind.Name) || content.IsKind(VisaTcpipSocketResourceKind.Name)))
                .ToDictionary(
                    content => content.GetValue<string>(VisaSymbols.VisaResourceName));

            // Split the user action based on whether we have previously discovered this hardware
            var allLxiContent = new List<IProcess>();
            // ToDictionary above throws if two matching catalog entries in the system share a
            // resource name.
            var undiscoveredContent = new List<VisaLxiHardwareInfo>();
            // The cast throws if any item is not a VisaLxiHardwareInfo, so callers must pass
            // objects produced by GetHardwareAtAddressAsync.
            foreach (var hardwareInfo in hardware.Cast<VisaLxiHardwareInfo>())
            {
                ISystemModelContent existingContent;
                // The key is the VISA resource string reported by discovery, compared with the
                // catalog content's VisaResourceName symbol.
                if (existingContentLookup.TryGetValue(hardwareInfo.ResourceName, out existingContent))
                {
                    allLxiContent.Add(existingContent as IProcess);
                }
                else
                {
                    undiscoveredContent.Add(hardwareInfo);
                }
            }

            // Deploy any undiscovered hardware to the remote system
            var newLxiContent = await this.DeployAddHardwareAsync(persistentSystemId, undiscoveredContent);
            // Reused content comes first and newly deployed content after it, so the output order
            // can differ from the input order.
            allLxiContent.AddRange(newLxiContent);

            return allLxiContent;
        }

        private async Task<IEnumerable<IProcess>> DeployAddHardwareAsync(
            string persistentSystemId,
            IEnumerable<VisaLxiHardwareInfo> hardware)
        {
            // One parent builder collects a child descriptor per instrument, so all additions go
            // through a single deployment. With no undiscovered hardware, a descriptor with no
            // children is still deployed.
            var builder = ResourceChangeDescriptor.CreateBuilder();
            foreach (var lxiToAdd in hardware)
            {
                // Using the catalog item name from LXI discovery, we can now create our descriptor for adding a new resource
                var instrumentDescriptor =
                    ResourceChangeDescriptor
                        .CreateBuilder()
                        .WithMode(ResourceChangeMode.Add)
                        .WithCatalogInfo(lxiToAdd.CatalogItemName, _catalog)
                        .WithSymbolValueChange(VisaSymbols.TcpipIPv4Address, null, lxiToAdd.NetworkConnectionAddress);

                // Optional symbols are set only when discovery reported a value. An empty host
                // name or device name leaves that symbol out.
                if (!string.IsNullOrEmpty(lxiToAdd.HostName))
                {
                    instrumentDescriptor.WithSymbolValueChange(VisaSymbols.Hostname, null, lxiToAdd.HostName);
                }

                if (!string.IsNullOrEmpty(lxiToAdd.LanDeviceName))
                {
                    instrumentDescriptor.WithSymbolValueChange(VisaSymbols.LanDeviceName, null, lxiToAdd.LanDeviceName);
                }

                // A port of zero counts as not reported, so the PortNumber symbol is left out.
                if (lxiToAdd.PortNumber != 0)
                {
                    instrumentDescriptor.WithSymbolValueChange(VisaSymbols.PortNumber, null, lxiToAdd.PortNumber);
                }

                builder.WithChild(instrumentDescriptor);
            }

            var addDescriptor = builder.Build();

            // Deploy the hardware changes
            var lxiDeployResult = await _deploymentManager.DeployResourceChangesAsync(
                persistentSystemId,
                addDescriptor,
                ResourceDependencyMode.IncludeDependencies);

            // A failed deployment is raised as an exception carrying the result, so
            // AddHardwareToSystemAsync returns nothing for any of the requested hardware.
            if (lxiDeployResult.Failed)
            {
                throw new DeploymentException(lxiDeployResult);
            }

            // These new processes make up the second part of the list returned by
            // AddHardwareToSystemAsync.
            return lxiDeployResult.HardwareAdded;
        }

        /// <summary>
        /// Returns the list of lxi instruments at supplied ip address.
        /// </summary>
        public async Task<IEnumerable<AvailableHardwareInfo>> GetHardwareAtAddressAsync(
            string systemAddress,
            string userName,
            string password)
        {
            // The rest of the method, including the native network search and string marshaling,
            // runs on a background worker instead of the caller's context.
            await _host.ContinueOnBackground(AsyncTaskPriorityToken.WorkerNormal, "GetHardwareAtAddressAsync");

            int numResources;
            var resourceEnumerator = _findLxiResourceNamesForAddress(systemAddress, out numResources);

            // A null handle means the search produced no enumerator, so no resources are read.
            if (resourceEnumerator == IntPtr.Zero)
            {
                throw new AvailableHardwareNotFoundException();
            }

            // The count set by the native call fixes both the list capacity and the number of
            // enumerator reads. A count of zero skips the loop.
            var hardware = new List<VisaLxiHardwareInfo>(numResources);
            for (int i = 0; i < numResources; i++)
            {
                // Fresh buffers are allocated for each resource, so no text carries over from the
                // previous resource.
                var hostName = new StringBuilder(VisaStringLength);
                var lxiDeviceName = new StringBuilder(VisaStringLength);
                var manufacturerName = new StringBuilder(VisaStringLength);
                var modelName = new StringBuilder(VisaStringLength);
                var resourceName = new StringBuilder(VisaStringLength);
                var serialNumber = new StringBuilder(VisaStringLength);
                bool isInstrumentResource;
                uint portNumber;

                _getNextLxiResourceInfo(
                    resourceEnumerator,
                    VisaStringLength,
                    hostName,
                    lxiDeviceName,
                    manufacturerName,
                    modelName,
                    resourceName,
                    serialNumber,
                    out isInstrumentResource,
                    out portNumber);

                var manufacturer = manufacturerName.ToString();
                var model = modelName.ToString();
                var serial = serialNumber.ToString();
                // resource holds the LXI device name, not the VISA resource name, which is read
                // separately from resourceName.
                var resource = lxiDeviceName.ToString();

                var separator = LocalizationHelpers.GetListSeparatorWithSpace();
                var hardwareId = new HardwareIdentifier(manufacturer, model);
                // For example, manufacturer "Maker", model "Scope" and serial "123" with separator
                // ", " give "Maker, Scope, 123".
                var displayName = manufacturer + separator + model + separator + serial;
                // An instrument resource uses its device name here. A socket resource on port 5025
                // gives "5025::SOCKET". This value takes part in Equals, so socket resources at
                // the same address are told apart by port.
                var miscInfo = isInstrumentResource ? resource : portNumber + "::SOCKET";

                // The queried address becomes NetworkConnectionAddress, which is later deployed as
                // the TcpipIPv4Address symbol. Every resource gets the same catalog item.
                var hardwareInfo = new VisaLxiHardwareInfo(
                    hardwareId,
                    serial,
                    displayName,
                    miscInfo,
                    systemAddress,
                    VisaTcpipInstrumentCatalogItem.Name,
                    hostName.ToString(),
                    resource,
                    portNumber,
                    resourceName.ToString());

                hardware.Add(hardwareInfo);
            }

            // The driver check runs after enumeration, so the exception can carry the first
            // discovered instrument.
            var driverIsInstalled = await PackageManagementUtilities.IsDriverPackageInstalledAsync(_host, EnetPackage);
            if (!driverIsInstalled)
            {
                throw new AvailableHardwareNotSupportedException(EnetPackage, hardware.First());
            }

            return hardware;
        }

        /// <summary>
        /// Returning false tells callers not to call ForgetHardwareAsync, which only throws.
        /// </summary>
        public bool CanForgetHardware(AvailableHardwareInfo hardware)
        {
            return false;
        }

        public Task ForgetHardwareAsync(AvailableHardwareInfo hardware)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Defines an extended hardware info class for physical hardware that is supported by the LXI hardware driver plugin.
        /// </summary>
        internal class VisaLxiHardwareInfo : AvailableHardwareInfo
        {
            // Hardware properties that come from VISA discovery

            public VisaLxiHardwareInfo(
                HardwareIdentifier hardwareIdentifier,
                string serialNumber,
                string displayName,
                string miscellaneousInformation,
                string networkConnectionAddress,
                XName catalogItemName,
                string hostName,
                string lanDeviceName,
                uint portNumber,
                string resourceName)
                : base(
                    hardwareIdentifier,
                    serialNumber,
                    displayName,
                    null,
                    miscellaneousInformation,
                    networkConnectionAddress)
            {
                // The properties have private setters and are assigned only here, so an info
                // object does not change after discovery.
                CatalogItemName = catalogItemName;

                HostName = hostName;
                LanDeviceName = lanDeviceName;
                PortNumber = portNumber;

                ResourceName = resourceName;
            }

            /// <summary>
            /// DeployAddHardwareAsync uses this name to look up the catalog entry for the new
            /// resource.
            /// </summary>
            public XName CatalogItemName { get; private set; }

            // VISA properties that represent the actual device identity

            public string HostName { get; private set; }

            public string LanDeviceName { get; private set; }

            /// <summary>
            /// Zero means no port was reported, and DeployAddHardwareAsync then skips the symbol.
            /// </summary>
            public uint PortNumber { get; private set; }

            /// <summary>
            /// This is the key AddHardwareToSystemAsync matches against catalog content to find
            /// hardware deployed before.
            /// </summary>
            public string ResourceName { get; private set; }

            /// <summary>
            /// Identity rests only on address and miscellaneous information, so serial, model and
            /// host name are ignored. Two instruments at one address are equal only if their device
            /// names or socket ports match.
            /// </summary>
            public override bool Equals(AvailableHardwareInfo other)
            {
                var otherInfo = other as VisaLxiHardwareInfo;
                return otherInfo != null
                    && NetworkConnectionAddress == otherInfo.NetworkConnectionAddress
                    && MiscellaneousInformation == otherInfo.MiscellaneousInformation;
            }
        }
    }
}
