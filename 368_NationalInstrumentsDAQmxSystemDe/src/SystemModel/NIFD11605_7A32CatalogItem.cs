/*
 * Defines a network-attached device that holds two fixed voltage input banks. Build creates the
 * chassis root and sets its discovery capabilities, then adds a network controller and an input
 * network interface whose configuration can be changed. It then repeats one pattern for each slot:
 * add the slot, create a bank from the NIFD11605_7A33 catalog item, find the slot by name among
 * root's subprocesses, attach the bank there, and give it the device's alias and the immovable
 * flag. The attributes declare static detection, while the bank item declares dynamic detection.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIFD11605_7A32CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(BusType.Ethernet, 14627, 31282)]
    [WithHardwareDetectionMetadata(HardwareDetection.Static)]
    [PartMetadata("LicenseIdentifier", new object[]
    {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    public class NIFD11605_7A32CatalogItem : ICatalogItemExport<FieldDAQDeviceKind>
    {
        public static readonly XName Name = XName.Get("NIFD11605_7A32", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IChassisHighLevelHelper chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            IProcess root = chassisHelper.CreateRoot(FieldDAQDeviceKind.Name, LocalizedStrings.FieldDAQVoltageInputDevice, "NIFD11605_7A32");
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // The controller is a plain child of root and has no values set on it here.
            builder.CreateSubprocess<NetworkControllerKind>(root, "NetworkController");
            var networkInterfaceHelper = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>();
            IProcess networkInterface = networkInterfaceHelper.AddNetworkInterface(root, connectorDirection: ConnectorDirection.Input);
            // Only the interface returned by the helper is marked configurable, not root.
            builder.SetValue(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, true);
            // The slot has to exist before the lookup below, because First throws
            // InvalidOperationException when no subprocess is named "Slot1".
            chassisHelper.AddSlot(root, "Slot1", 1, new List<SlotConnectorInfo>()
            {
               new SlotConnectorInfo("Slot1Connector", CompactDAQDefinitionCatalogItem.Name)
            });
            // Each slot gets its own new instance. The cast requires the catalog to return an
            // IProcess for this Name.
            var module2 = (IProcess)builder.InstantiateCatalogItem(NIFD11605_7A33CatalogItem.Name);
            // slot2 refers to the subprocess named "Slot1", and module2 is the bank placed in it.
            var slot2 = root.Subprocesses.First(p => p.Name == "Slot1");
            builder.AddSubprocess(slot2, module2);
            builder.SetValue(module2, Symbols.AliasName, LocalizedStrings.FieldDAQVoltageInputDevice);
            // Both banks get the same alias text, which is the device's localized title, and are
            // flagged as immovable.
            builder.SetValue(module2, Symbols.Immovable, true);
            chassisHelper.AddSlot(root, "Slot2", 2, new List<SlotConnectorInfo>()
            {
               new SlotConnectorInfo("Slot2Connector", CompactDAQDefinitionCatalogItem.Name)
            });
            var module1 = (IProcess)builder.InstantiateCatalogItem(NIFD11605_7A33CatalogItem.Name);
            // Same lookup for "Slot2". Root now holds both slots, and the name filter picks the
            // second one.
            var slot1 = root.Subprocesses.First(p => p.Name == "Slot2");
            builder.AddSubprocess(slot1, module1);
            builder.SetValue(module1, Symbols.AliasName, LocalizedStrings.FieldDAQVoltageInputDevice);
            builder.SetValue(module1, Symbols.Immovable, true);
        }
    }
}
