using NationalInstruments.Controls;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Second network chassis entry; it has the same build as the 7560 entry but a different name
    /// and hardware identifier.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {
	    "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	    "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIcDAQ9181_755FCatalogItem), AccessModifier = CatalogAccessModifier.PrivateCatalog)]
    [WithHardwareDetectionMetadata(HardwareDetection.AcquiredByNetworkServer)]
    [WithHardwareIdentifierMetadata(6, 0x3923, 30047)]
    // cDAQ-9181 Chassis 755F
    public class NIcDAQ9181_755FCatalogItem : ICatalogItemExport<CompactDAQNetworkChassisKind>
    {
        // Qualified name; its local part must stay equal to the name given to CreateRoot.
        public static readonly XName Name = XName.Get("NIcDAQ9181_755F",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IChassisHighLevelHelper chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();

            IProcess root = chassisHelper.CreateRoot(CompactDAQNetworkChassisKind.Name,
                LocalizedStrings.CompactDAQChassis, "NIcDAQ9181_755F");

            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration,
                false);

            INetworkInterfaceHighLevelHelper networkHelper = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>();
            // One unnamed device-side network interface whose settings cannot be configured.
            IProcess nic = networkHelper.AddNetworkInterface(root, null, ConnectorDirection.DevicePort);

            builder.SetValue<bool>(nic, NetworkConfigurationSymbols.SupportsConfiguration,
                false);

            // Slot
            var connectors = new List<SlotConnectorInfo>();
            // The slot accepts CompactDAQDefinition so that the C Series modules can be placed in
            // it.
            connectors.Add(new SlotConnectorInfo("Slot1Connector",
                "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // One slot numbered 1, so only one module fits.
            chassisHelper.AddSlot(root, "Slot1", 1, connectors);
        }
    }
}
