/*
 * Finds LXI instruments at a network address through a VISA discovery service and adds the chosen
 * ones to a system by deployment. GetHardwareAtAddressAsync moves to a background worker, then
 * walks a native result handle entry by entry and turns each entry into a VisaLxiHardwareInfo.
 * AddHardwareToSystemAsync takes those info objects back and reuses content already in the system
 * whose VISA resource name matches. The rest go to DeployAddHardwareAsync, which puts them in one
 * change descriptor and one deployment call. This agent keeps no state between calls apart from
 * its imported services.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesign.SystemModel;

namespace NationalInstruments.Visa.SystemDesign.SystemManagement
{
    [Export(typeof(INetworkHardwareDiscovery))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class VisaLxiDiscoveryAgent : INetworkHardwareDiscovery
    {
        #region Fields
        
        /// <summary>
        /// Capacity of every StringBuilder passed to the native call, and the buffer length that
        /// call is told to respect.
        /// </summary>
        private const int VisaStringLength = 256;
        
        private readonly ICompositionHost _host;
        private readonly IDeploymentManager _deploymentManager;
        private readonly IDiscoveryCatalog _discoveryCatalog;
        private readonly ICatalog _catalog;
        private readonly IVisaHardwareDiscovery _hardwareDiscovery;

        /// <summary>
        /// Returned by DiscoveredHardware; nothing in this class adds to it, so this agent reports
        /// hardware only through GetHardwareAtAddressAsync.
        /// </summary>
        private readonly ObservableCollection<AvailableHardwareInfo> _noDiscoveredHardware = new ObservableCollection<AvailableHardwareInfo>();
        #endregion

        #region VisaLxiHardwareInfo Class

        /// <summary>
        /// Carries what deployment needs beyond the base info: the catalog item to create, the host
        /// name, LAN device name, port and VISA resource name. The resource name is the key that
        /// AddHardwareToSystemAsync matches against existing content.
        /// </summary>
        internal class VisaLxiHardwareInfo : AvailableHardwareInfo
        {
            public VisaLxiHardwareInfo(
                HardwareIdentifier hardwareIdentifier,
                string serialNumber,
                string displayName,
                string miscellaneousInformation,
                string networkConnectionAddress,
                XName catalogItemName,
                string hostname,
                string lanDeviceName,
                uint portNumber,
                string resourceName)
                : base(hardwareIdentifier, serialNumber, displayName, null, miscellaneousInformation, networkConnectionAddress)
            {
                CatalogItemName = catalogItemName;
                Hostname = hostname;
                LanDeviceName = lanDeviceName;
                PortNumber = portNumber;
                ResourceName = resourceName;
            }

            public XName CatalogItemName { get; }

            public string Hostname { get; }

            public string LanDeviceName { get; }

            public uint PortNumber { get; }

            public string ResourceName { get; }

            /// <summary>
            /// Two entries are equal when both are VisaLxiHardwareInfo and their network connection
            /// address and miscellaneous information match. Identifier, serial number and port are
            /// ignored, and an entry of any other AvailableHardwareInfo type is never equal.
            /// </summary>
            public override bool Equals(AvailableHardwareInfo other)
            {
                return other is VisaLxiHardwareInfo visaOther &&
                    NetworkConnectionAddress == visaOther.NetworkConnectionAddress &&
                    MiscellaneousInformation == visaOther.MiscellaneousInformation;
            }
        }

        #endregion

        [ImportingConstructor]
        public VisaLxiDiscoveryAgent(
            ICompositionHost host,
            IDeploymentManager deploymentManager,
            IDiscoveryCatalog discoveryCatalog,
            ICatalog catalog,
            IVisaHardwareDiscovery hardwareDiscovery)
        {
            _host = host;
            _deploymentManager = deploymentManager;
            _discoveryCatalog = discoveryCatalog;
            _catalog = catalog;
            _hardwareDiscovery = hardwareDiscovery;
        }

        #region INetworkHardwareDiscovery Members

        public void SubscribeToDiscoveryEvents()
        {

        }

        public void UnsubscribeFromDiscoveryEvents()
        {

        }

        public ObservableCollection<AvailableHardwareInfo> DiscoveredHardware => _noDiscoveredHardware;

        public bool SupportsAddToRemoteSystems => true;

        public async Task<IEnumerable<IProcess>> AddHardwareToSystemAsync(string persistentSystemId,
            IEnumerable<AvailableHardwareInfo> hardware,
            string userName, string password)
        {
            // Gathers the TCP ALRIREN and TCP socket resources already in the target system, keyed
            // by their VISA resource name. ToDictionary throws if two such resources share a name.
            Dictionary<string, ISystemModelContent> existingResourcesInSystem = _discoveryCatalog.Hardware
                .Where(content => DiscoveryUtilities.IsContentInSystem(content, persistentSystemId) &&
                                  (content.IsKind(VisaTcpAlrirenResourceKind.Name) ||
                                   content.IsKind(VisaTcpSocketResourceKind.Name)))
                    .ToDictionary(content => content.GetValue<string>(VisaSymbols.VisaResourceName));

            List<IProcess> allLxiContent = new List<IProcess>();
            List<VisaLxiHardwareInfo> hardwareToDeploy = new List<VisaLxiHardwareInfo>();
            // Cast throws if the caller passes any info not made by this agent.
            foreach (var hardwareInfo in hardware.Cast<VisaLxiHardwareInfo>())
            {
                // When the name matches, the existing content is returned instead of creating a
                // duplicate. The as cast yields null, and null is added, if that content is not an
                // IProcess.
                if (existingResourcesInSystem.TryGetValue(hardwareInfo.ResourceName, out var existingContent))
                {
                    allLxiContent.Add(existingContent as IProcess);
                }
                else
                {
                    hardwareToDeploy.Add(hardwareInfo);
                }
            }

            // Existing content comes first in the result, followed by newly deployed content. An
            // empty list still goes to deployment as a descriptor with no children.
            IEnumerable<IProcess> newLxiContent = await DeployAddHardwareAsync(persistentSystemId, hardwareToDeploy);
            allLxiContent.AddRange(newLxiContent);

            return allLxiContent;
        }

        private async Task<IEnumerable<IProcess>> DeployAddHardwareAsync(string persistentSystemId, IEnumerable<VisaLxiHardwareInfo> hardware)
        {
            // One parent descriptor gets a child per instrument, so every new instrument is
            // deployed in a single call.
            var builder = ResourceChangeDescriptor.CreateBuilder();
            foreach (var info in hardware)
            {
                var childBuilder = ResourceChangeDescriptor.CreateBuilder()
                    .WithMode(ResourceChangeMode.Create)
                    .WithCatalogInfo(info.CatalogItemName, _catalog);

                if (IPAddress.TryParse(info.NetworkConnectionAddress, out var _))
                {
                    childBuilder.WithSymbolValueChange(VisaSymbols.TcpAddress, null, info.NetworkConnectionAddress);
                }

                if (!string.IsNullOrEmpty(info.Hostname))
                {
                    childBuilder.WithSymbolValueChange(VisaSymbols.Hostname, null, info.Hostname);
                }

                if (!string.IsNullOrEmpty(info.LanDeviceName))
                {
                    childBuilder.WithSymbolValueChange(VisaSymbols.LanDeviceName, null, info.LanDeviceName);
                }

                // A port of 0 is treated as unset, so the symbol is not written.
                if (info.PortNumber != 0)
                {
                    childBuilder.WithSymbolValueChange(VisaSymbols.PortNumber, null, info.PortNumber);
                }

                builder.WithChild(childBuilder);
            }

            var changes = builder.Build();
            // IncludeDependencies lets the deployment add whatever the new resources depend on.
            var result = await _deploymentManager.DeployResourceChangesAsync(persistentSystemId, changes,
                ResourceDependencyMode.IncludeDependencies);
            // A failed deployment throws with the whole result attached, so none of the new
            // content is returned.
            if (result.Failed)
            {
                throw new DeploymentException(result);
            }

            return result.HardwareAdded;
        }

        public async Task<IEnumerable<AvailableHardwareInfo>> GetHardwareAtAddressAsync(string systemAddress, string userName, string password)
        {
            // Discovery that is not usable is reported the same way as finding no hardware.
            if (!_hardwareDiscovery.IsValid)
            {
                throw new AvailableHardwareNotFoundException();
            }

            // The rest of the method, including the blocking native calls, runs on a background
            // worker.
            await _host.ContinueOnBackground(AsyncTaskPriorityToken.WorkerNormal, nameof(GetHardwareAtAddressAsync));

            // Returns a native handle and an entry count; a zero handle means the lookup found
            // nothing.
            var resources = _hardwareDiscovery.FindLxiResourceNamesForAddress(systemAddress, out var count);
            if (resources == IntPtr.Zero)
            {
                throw new AvailableHardwareNotFoundException();
            }

            // Fresh buffers are allocated for each entry, so no text carries over from the
            // previous one.
            var hardware = new List<VisaLxiHardwareInfo>(count);
            for (var index = 0; index < count; index++)
            {
                StringBuilder hostname = new StringBuilder(VisaStringLength);
                StringBuilder resourceName = new StringBuilder(VisaStringLength);
                StringBuilder manufacturer = new StringBuilder(VisaStringLength);
                StringBuilder modelName = new StringBuilder(VisaStringLength);
                StringBuilder lanDeviceName = new StringBuilder(VisaStringLength);
                StringBuilder serialNumber = new StringBuilder(VisaStringLength);

                // Each call fills the buffers with the next entry of the handle, so the loop reads
                // exactly count entries in order.
                _hardwareDiscovery.GetNextLxiResourceInfo(resources, VisaStringLength, hostname, resourceName, manufacturer, modelName, lanDeviceName, serialNumber,
                    out bool isSocket, out uint portNumber);
                string manufacturerString = manufacturer.ToString();
                string modelNameString = modelName.ToString();
                string serialNumberString = serialNumber.ToString();
                string resourceNameString = resourceName.ToString();
                string separator = LocalizationHelpers.GetListSeparatorWithSpace(System.Globalization.CultureInfo.CurrentCulture);
                var hardwareIdentifier = new HardwareIdentifier(manufacturerString, modelNameString);
                // With a list separator of ", ", a maker "Acme", model "X1" and serial "42" give
                // "Acme, X1, 42".
                var displayName = manufacturerString + separator + modelNameString + separator + serialNumberString; // "{0}, {1}, {2}"
                // When isSocket is true the resource name is used as is. Otherwise the port is
                // formatted, so port 5025 gives "5025::SOCKET".
                var connectionInfo = isSocket
                    ? resourceNameString
                    : portNumber.ToString() + "::SOCKET";
                VisaLxiHardwareInfo info = new VisaLxiHardwareInfo(
                    hardwareIdentifier,
                    serialNumberString,
                    displayName,
                    connectionInfo,
                    systemAddress,
                    VisaTcpInstrumentCatalogItem.Name,
                    hostname.ToString(),
                    resourceNameString,
                    portNumber,
                    lanDeviceName.ToString());
                hardware.Add(info);
            }

            // No entries is reported as hardware not found.
            if (hardware.Count == 0)
            {
                // A handle that reports zero entries ends here as hardware not found, not as an
                // empty list.
                throw new AvailableHardwareNotFoundException();
            }

            // The driver check is made once, and only the first entry is named in its exception.
            VerifyDriverPackageInstalled(hardware.First());
            return hardware;
        }

        private void VerifyDriverPackageInstalled(AvailableHardwareInfo resource)
        {
            // The ENET package is checked on "localhost", not on the queried system address.
            if (!DiscoveryUtilities.IsDriverPackageInstalled(_host, VisaPackageData.EnetPackage, "localhost"))
            {
                throw new AvailableHardwareNotSupportedException(resource, VisaPackageData.EnetPackage);
            }
        }

        /// <summary>
        /// Always false, so callers that check first never reach ForgetHardwareAsync.
        /// </summary>
        public bool CanForgetHardware(AvailableHardwareInfo hardware)
        {
            return false;
        }

        public Task ForgetHardwareAsync(AvailableHardwareInfo hardware)
        {
            throw new NotSupportedException();
        }


        #endregion

    }
}
