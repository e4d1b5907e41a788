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
    // cDAQ-9191 Chassis 7560

    [PartMetadata("LicenseIdentifier", new string[] {
	    "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	    "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]

    [ExportItemToCatalog(typeof(NIcDAQ9191_7560CatalogItem), AccessModifier = CatalogAccessModifier.PrivateCatalog)]
    [WithHardwareDetectionMetadata(HardwareDetection.AcquiredByNetworkServer)]
    [WithHardwareIdentifierMetadata(6, 0x3923, 30048)]
    public class NIcDAQ9191_7560CatalogItem : ICatalogItemExport<CompactDAQNetworkChassisKind>
    {
        // Network chassis entry; detection is by the network server, not plug and play, and the
        // chassis kind differs from the modules.
        public static readonly XName Name = XName.Get("NIcDAQ9191_7560",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IChassisHighLevelHelper chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();

            // The chassis root must exist before the discovery values, network interface and slot
            // are attached to it.
            IProcess root = chassisHelper.CreateRoot(CompactDAQNetworkChassisKind.Name,
                LocalizedStrings.CompactDAQChassis, "NIcDAQ9191_7560");

            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration,
                false);

            INetworkInterfaceHighLevelHelper networkHelper = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>();
            // One device-side network interface with no name; its settings are marked below as not
            // configurable.
            IProcess nic = networkHelper.AddNetworkInterface(root, null, ConnectorDirection.DevicePort);

            builder.SetValue<bool>(nic, NetworkConfigurationSymbols.SupportsConfiguration,
                false);

            // Slot
            var connectors = new List<SlotConnectorInfo>();
            // The slot accepts CompactDAQDefinition, the same name that the modules pass in their
            // cSeries connector, so they can be placed in it.
            connectors.Add(new SlotConnectorInfo("Slot1Connector",
                "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // A single slot, numbered 1, so this chassis holds one module.
            chassisHelper.AddSlot(root, "Slot1", 1, connectors);
        }

    }

}
