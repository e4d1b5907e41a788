/*
 * Builds a field temperature input device as a chassis with a network connection and two fixed
 * slots. Build creates the chassis root and sets its capabilities, then adds a network controller
 * and an input network interface that supports configuration. For each slot it adds the slot,
 * instantiates a child catalog item by name, finds the slot by its name and places the child in
 * it. Both children get the device's display string as their alias and are marked immovable.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// This item uses Full hardware detection, where the other three items use Partial.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string [] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIFD11614_79FFCatalogItem))]
    [WithHardwareIdentifierMetadata(ProductIdentifiers.TypeK, 14627, 31231)]
    [WithHardwareDetectionMetadata(HardwareDetection.Full)]
    public class NIFD11614_79FFCatalogItem : ICatalogItemExport<FieldDAQDeviceKind>
    {
        public static readonly XName Name = XName.Get("NIFD11614_79FF", NamespaceStrings.DAQmxPluginNamespace);

        public void Build(ICatalogItemBuilder builder)
        {
            var chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            var fieldDAQDevice = chassisHelper.CreateRoot(FieldDAQDeviceKind.Name, LocalizedStrings.FieldDAQTemperatureInputDevice, "NIFD11614_79FF");

            builder.SetValue(fieldDAQDevice, DiscoverySymbols.SupportedResetModes, (int)DeviceCapabilityModes.All);
            builder.SetValue(fieldDAQDevice, DiscoverySymbols.SupportedSelfTestModes, (int)DeviceCapabilityModes.All);
            builder.SetValue(fieldDAQDevice, DiscoverySymbols.SupportsSelfCalibration, false);

            // The network controller and interface give the device its input-direction network
            // connection, which can be configured.
            builder.CreateSubprocess<NetworkControllerKind>(fieldDAQDevice, "NetworkController");
            // The second argument is null and the direction is Input. SupportsConfiguration is set
            // on the interface returned here.
            var networkInterface = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>().AddNetworkInterface(fieldDAQDevice, null, ConnectorDirection.Input);
            builder.SetValue(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, true);

            var slotConnectorInfos = new List<SlotConnectorInfo>();
            slotConnectorInfos.Add(new SlotConnectorInfo("Slot1Connector", CompactDAQDefinitionCatalogItem.Name));
            // AddSlot gives the slot the name "Slot1" and the index 1, along with the single
            // connector in the list.
            chassisHelper.AddSlot(fieldDAQDevice, "Slot1", 1, slotConnectorInfos);

            // The first child is the bank item, reached through its XML name.
            var terminalBlock = builder.InstantiateCatalogItem<IProcess>(NIFD11614_79FECatalogItem.Name);
            // First throws InvalidOperationException if no subprocess has this name, so the string
            // must equal the name passed to AddSlot.
            var slot1 = fieldDAQDevice.Subprocesses.First(p => p.Name == "Slot1");
            builder.AddSubprocess(slot1, terminalBlock);

            // The alias is set after the block is placed, even though the bank item marks its
            // hardware alias read-only.
            builder.SetValue(terminalBlock, Symbols.AliasName, LocalizedStrings.FieldDAQTemperatureInputDevice);
            builder.SetValue(terminalBlock, Symbols.Immovable, true);

            // A new list holds only Slot2Connector for the second slot.
            slotConnectorInfos = new List<SlotConnectorInfo>();
            slotConnectorInfos.Add(new SlotConnectorInfo("Slot2Connector", CompactDAQDefinitionCatalogItem.Name));
            chassisHelper.AddSlot(fieldDAQDevice, "Slot2", 2, slotConnectorInfos);

            // The second child comes from NIFD11614_7A09CatalogItem.Name and is placed the same
            // way in the slot with index 2.
            var clampBlock = builder.InstantiateCatalogItem<IProcess>(NIFD11614_7A09CatalogItem.Name);
            // As with the first slot, this name must match the one given to AddSlot, or First
            // throws.
            var slot2 = fieldDAQDevice.Subprocesses.First(p => p.Name == "Slot2");
            builder.AddSubprocess(slot2, clampBlock);

            // The second child gets the same alias and Immovable settings as the first.
            builder.SetValue(clampBlock, Symbols.AliasName, LocalizedStrings.FieldDAQTemperatureInputDevice);
            builder.SetValue(clampBlock, Symbols.Immovable, true);
        }
    }
}
