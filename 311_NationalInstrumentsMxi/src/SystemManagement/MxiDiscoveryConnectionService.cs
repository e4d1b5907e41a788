using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemManagement
{
    /// <summary>
    /// Discovery Connection Service for Mxi connections
    /// </summary>
    public class MxiDiscoveryConnectionService : IDiscoveryConnectionProcessService<ISystemApiBackEnd>
    {
        /// <summary>
        /// Cable names are this prefix followed by the link name or hardware alias, so a cable
        /// named "MXI" plus "A" links the two ports sharing link "A".
        /// </summary>
        private const string MxiConnectionNamePrefix = "MXI";

        /// <summary>Creates connections from the processed discovered models</summary>
        public void ConnectContent(ISystemModelContent content, ISystemApiBackEnd backEnd,
            IDiscoveryConnectionContext context)
        {
            // Link-matched cabling runs first; orphan controllers are then cabled to the host
            // Thunderbolt port in a separate pass.
            CableMxiDevicesThatProvideCompleteMxiData(backEnd, context);
            CableOrphanThunderboltMxiControllers(backEnd, context);
        }

        private static void CableMxiDevicesThatProvideCompleteMxiData(ISystemApiBackEnd backEnd,
            IDiscoveryConnectionContext context)
        {
            // Keys are link names: a connecting device's upstream port is keyed by the link it
            // connects to, and a providing device's downstream port by the link it provides.
            var upstreamPorts = GetUpstreamFacingPorts(backEnd, context);
            var downstreamPorts = GetDownstreamFacingPorts(backEnd, context);
            CableConnectedMxiLinks(context, upstreamPorts, downstreamPorts);
        }

        /// <summary>
        /// Maps the link name a device connects to onto that device's upstream port. Devices
        /// without associated content, with an empty link name or with no upstream port are
        /// skipped.
        /// </summary>
        private static IDictionary<string, IPort> GetUpstreamFacingPorts(ISystemApiBackEnd backEnd,
            IDiscoveryConnectionContext context)
        {
            var upstreamFacingPorts = new Dictionary<string, IPort>();

            var connectingDevices =
                backEnd.GetResourcesWhere(
                    (bag) => bag.ContainsProperty(MxiAttributeTag.ConnectsToMxiLinkName));
            foreach (var connectingDevice in connectingDevices)
            {
                var contentForDevice = context.GetAssociatedContentForResource(connectingDevice);
                if (contentForDevice == null)
                    continue;
                var connectingDeviceBag = backEnd.GetBagForResource(connectingDevice);
                var upstreamLink = (string)connectingDeviceBag.GetPropertyOrDefault(MxiAttributeTag.ConnectsToMxiLinkName,
                    String.Empty);
                if (String.IsNullOrEmpty(upstreamLink))
                    continue;
                // Dictionary.Add throws if two devices report the same upstream link name.
                if (GetUpstreamPort(contentForDevice) != null)
                    upstreamFacingPorts.Add(upstreamLink, GetUpstreamPort(contentForDevice));
            }

            return upstreamFacingPorts;
        }

        /// <summary>
        /// Takes the first upstream MXI or Thunderboltconnector port, or null when the device has
        /// none.
        /// </summary>
        private static IPort GetUpstreamPort(ISystemModelContent mxiDownstreamDevice)
        {
            var port = mxiDownstreamDevice.SelfAndDescendantContent.Where(c => c.IsKind<MxiConnectorPortKind>() ||
                    c.IsKind<ThunderboltConnectorPortKind>())
                .OfType<IPort>().
                FirstOrDefault(ConnectorHelpers.IsConnectorUpstream);
            AssertPortIsValid(port, mxiDownstreamDevice);
            return port;
        }

        /// <summary>
        /// A missing port is accepted only for devices that hold a reconfigurable bank, since their
        /// connectors can be absent.
        /// </summary>
        private static void AssertPortIsValid(ISystemModelContent portContent, ISystemModelContent mxiDeviceContent)
        {
            // All non-reconfigurable MXI devices should contain an MXI connector. Assert this is true.
            bool portExistsOrIsReconfigurableMxiDevice = portContent != null ||
                                                         mxiDeviceContent
                                                             .SelfAndDescendantContent
                                                             .OfKind<ReconfigurableMxiBankKind>().Any();

            Log.Assert(0xB21DF6B2, portExistsOrIsReconfigurableMxiDevice,
                "Non-reconfigurable MXI device should contain a MXI connector");
        }

        /// <summary>
        /// Maps each provided link name onto the downstream port with the same index, so port 2 is
        /// keyed by ProvidesMxiLinkName0 + 2.
        /// </summary>
        private static IDictionary<string, IPort> GetDownstreamFacingPorts(ISystemApiBackEnd backEnd,
            IDiscoveryConnectionContext context)
        {
            var downstreamFacingPorts = new Dictionary<string, IPort>();

            var mxiDevices =
                backEnd.GetResourcesWhere(
                    bag => bag.ContainsProperty(MxiAttributeTag.ProvidesPortCount));
            foreach (var mxiDevice in mxiDevices)
            {
                var contentForMxiDevice = context.GetAssociatedContentForResource(mxiDevice);
                if (contentForMxiDevice == null)
                    continue;
                var mxiDeviceBag = backEnd.GetBagForResource(mxiDevice);
                // The indexer and the cast assume the count property is present as an Int32; the
                // query above guarantees it is present.
                var connectedPortsCount = (int)mxiDeviceBag[MxiAttributeTag.ProvidesPortCount];
                for (int ii = 0; ii < connectedPortsCount; ii++)
                {
                    var downstreamPort = GetDownstreamPort(contentForMxiDevice, ii);
                    if (downstreamPort == null)
                        continue;
                    // Link name tags are consecutive from ProvidesMxiLinkName0, so index ii reads
                    // the tag ProvidesMxiLinkName0 + ii. Add throws on a duplicate link name.
                    var upstreamLinkName = (string)mxiDeviceBag[MxiAttributeTag.ProvidesMxiLinkName0 + ii];
                    downstreamFacingPorts.Add(upstreamLinkName, (IPort)downstreamPort);
                }
            }

            return downstreamFacingPorts;
        }

        /// <summary>
        /// Looks for the MXI port whose parent carries the matching DownstreamPortIndex. If none
        /// matches, it falls back to the first downstream Thunderbolt port, whatever the index.
        /// </summary>
        private static ISystemModelContent GetDownstreamPort(ISystemModelContent mxiUpstreamDevice,
            int portIndex)
        {
            var port = mxiUpstreamDevice.SelfAndDescendantContent.OfKind<MxiConnectorPortKind>().
                FirstOrDefault(port => port != null && port.Parent.TryGetValue(MxiSymbols.DownstreamPortIndex, out int value) &&
                                       value == portIndex);
            if (port == null)
            {
                // The fallback ignores portIndex, so every index can return the same Thunderbolt
                // port.
                port = mxiUpstreamDevice.SelfAndDescendantContent.OfKind<ThunderboltConnectorPortKind>()
                    .OfType<IPort>()
                    .FirstOrDefault(ConnectorHelpers.IsConnectorDownstream);
            }

            AssertPortIsValid(port, mxiUpstreamDevice);
            return port;
        }

        private static void CableConnectedMxiLinks(IDiscoveryConnectionContext context,
            IDictionary<string, IPort> upstreamFacingPorts, IDictionary<string, IPort> downstreamFacingPorts)
        {
            // Only links that appear on both sides are cabled; a link seen on one side alone is
            // left uncabled.
            foreach (string link in upstreamFacingPorts.Keys.Intersect(downstreamFacingPorts.Keys))
            {
                string cableName = MxiConnectionNamePrefix + link;
                context.ConnectPorts(cableName, MxiCableCatalogItem.Name,
                    downstreamFacingPorts[link], upstreamFacingPorts[link]);
            }
        }

        /// <summary>
        /// Cables controllers that report no upstream link to the host's first downstream
        /// Thunderbolt port. Nothing is done without a system resource or a host port.
        /// </summary>
        private static void CableOrphanThunderboltMxiControllers(ISystemApiBackEnd backEnd,
            IDiscoveryConnectionContext context)
        {
            var systemResource = backEnd.SystemResource;
            if (systemResource == null)
                return;
            var systemContent = context.GetAssociatedContentForResource(systemResource);
            var hostPort = systemContent?.SelfAndDescendantContent.OfKind<ThunderboltConnectorPortKind>()
                .OfType<IPort>()
                .FirstOrDefault(ConnectorHelpers.IsConnectorDownstream);
            if (hostPort == null)
                return;
            var orphanMxiControllers = GetOrphanMxiControllersFromBackEnd(backEnd, context);
            foreach (var orphanMxiContent in orphanMxiControllers)
            {
                var orphanThunderboltPort = orphanMxiContent?.SelfAndDescendantContent
                    .OfKind<ThunderboltConnectorPortKind>()
                    .OfType<IPort>().FirstOrDefault(ConnectorHelpers.IsConnectorUpstream);
                if (orphanThunderboltPort != null)
                {
                    // The cable name comes from the controller's hardware alias, because an orphan
                    // has no link name.
                    var orphanHardwareId = DiagramDiscoveryUtilities.GetDiscoveryContentHardwareAlias(orphanMxiContent);
                    string cableName = MxiConnectionNamePrefix + orphanHardwareId;
                    context.ConnectPorts(cableName, ThunderboltCableCatalogItem.Name, hostPort, orphanThunderboltPort);
                }
            }
        }

        /// <summary>
        /// Orphans provide ports, connect to no link, sit in slot 1 and lack the Thunderbolt
        /// service.
        /// </summary>
        private static IEnumerable<ISystemModelContent> GetOrphanMxiControllersFromBackEnd(ISystemApiBackEnd backEnd,
            IDiscoveryConnectionContext context)
        {
            // Necessary to downcast to avoid ambiguity in lambda where there are multiple overloads of GetProperty
            var orphanThunderboltMxiDevices =
                backEnd.GetResourcesWhere((bag) => bag.ContainsProperty(MxiAttributeTag.ProvidesPortCount) &&
                                                   !bag.ContainsProperty(MxiAttributeTag.ConnectsToMxiLinkName) &&
                                                   (int)bag.GetProperty(AttributeTag.SlotNumber) == 1 &&
                                                   !bag.HasService(ServiceType.Thunderbolt));
            // Resources without associated content map to null; the caller skips them with ?.
            return orphanThunderboltMxiDevices.Select(context.GetAssociatedContentForResource);
        }
    }

    public struct MxiAttributeTag
    {
        /// <summary>
        /// The number of ports provided by the device
        /// </summary>
        public static readonly AttributeTag ProvidesPortCount = new AttributeTag(0x1d000000, PropertyType.Int);

        /// <summary>
        /// [upstream port only] the MXI link name this port connects to
        /// </summary>
        public static readonly AttributeTag ConnectsToMxiLinkName = new AttributeTag(0x1d001000, PropertyType.UnicodeString);

        /// <summary>
        /// [downstream ports: 0-7] the port names for each of the ports
        /// </summary>
        public static readonly AttributeTag ProvidesMxiLinkName0 = new AttributeTag(0x1d002000, PropertyType.UnicodeString);

        /// <summary>
        /// [upstream port only] the port ID this port connects to
        /// </summary>
        public static readonly AttributeTag ConnectsToPortId = new AttributeTag(0x1d003000, PropertyType.UnicodeString);

        /// <summary>
        /// [downstream ports: 0-7] the port names for each of the ports
        /// </summary>
        public static readonly AttributeTag ProvidesPortId0 = new AttributeTag(0x1d004000, PropertyType.UnicodeString);

        /// <summary>
        /// [all devices] if the device terminates an MXI cable this the device name of the port it connects to
        /// </summary>
        public static readonly AttributeTag TerminalDeviceName = new AttributeTag(0x1d005000, PropertyType.UnicodeString);

        /// <summary>
        /// [all devices] if the device terminates an MXI cable this the port name of the port it connects to
        /// </summary>
        public static readonly AttributeTag TerminalPortId = new AttributeTag(0x1d006000, PropertyType.UnicodeString);

        /// <summary>
        /// [all devices] number of hops from this device to its terminating device
        /// </summary>
        public static readonly AttributeTag HopsToTermination = new AttributeTag(0x1d007000, PropertyType.Int);

        /// <summary>
        /// [all devices] device category defined by the MxiDeviceCategory enum in NorvoLinNative.dll
        /// </summary>
        public static readonly AttributeTag DeviceCategory = new AttributeTag(0x1d008000, PropertyType.Int);

        /// <summary>
        /// [all devices] if the device terminates an MXI cable this the physical location of the cable
        /// in a format of Chassis ID x and Slot Y (Ex. Chassis 1 Slot 2)
        /// </summary>
        public static readonly AttributeTag CableLocation = new AttributeTag(0x1d009000, PropertyType.UnicodeString);

        /// <summary>
        /// [all devices] Link width (segment) platform max value in MB/s (ex: 800 MB/s)
        /// </summary>
        public static readonly AttributeTag LinkWidthPerSegment = new AttributeTag(0x1d00a000, PropertyType.Int);

        /// <summary>
        /// [upstreamport only] For APEX support only: Default link width setting for upstream port.
        /// Default value in MB/s (ex: 800 MB/s)
        /// </summary>
        public static readonly AttributeTag UpstreamPortLinkWidthMax = new AttributeTag(0x1d00b000, PropertyType.Int);

        /// <summary>
        /// [upstreamport only] For APEX support only: Maximum link width setting that is supported by the upstream port.
        /// Default value in MB/s (ex: 800 MB/s)
        /// </summary>
        public static readonly AttributeTag UpstreamPortLinkWidthActual =
            new AttributeTag(0x1d00c000, PropertyType.Int);

        /// <summary>
        /// [downstream ports: 0-8] For APEX support only: the link width setting for downstream ports
        /// </summary>
        public static readonly AttributeTag ProvidesMxiLWidthMax0 = new AttributeTag(0x1d00d000, PropertyType.Int);

        /// <summary>
        /// [downstream ports: 0-8] For APEX support only: the actual link width configured on each downstream port by the system
        /// </summary>
        public static readonly AttributeTag ProvidesMxiLWidthActual0 = new AttributeTag(0x1d00e000, PropertyType.Int);
    }
}
