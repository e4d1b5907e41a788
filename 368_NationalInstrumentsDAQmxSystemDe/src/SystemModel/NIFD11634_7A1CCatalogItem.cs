/*
 * Defines a network-attached sound and vibration device that holds two fixed input banks. Build
 * creates the chassis root and sets its discovery capabilities, then adds a network controller and
 * an input network interface whose configuration can be changed. For each of the two slots it adds
 * the slot, creates a bank from the NIFD11634_7A1B catalog item, finds the slot by name under
 * root, attaches the bank, and sets the device's alias and the immovable flag on it. The
 * attributes export the item as internal and declare static detection on the Ethernet bus.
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
    [ExportItemToCatalog(typeof(NIFD11634_7A1CCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(BusType.Ethernet, 14627, 31260)]
    [WithHardwareDetectionMetadata(HardwareDetection.Static)]
    [PartMetadata("LicenseIdentifier", new object[]
    {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    public class NIFD11634_7A1CCatalogItem : ICatalogItemExport<FieldDAQDeviceKind>
    {
        public static readonly XName Name = XName.Get("NIFD11634_7A1C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IChassisHighLevelHelper chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            IProcess root = chassisHelper.CreateRoot(FieldDAQDeviceKind.Name, LocalizedStrings.FieldDAQSoundAndVibrationInputDevice, "NIFD11634_7A1C");
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // The controller is a plain child of root and has no values set on it here.
            builder.CreateSubprocess<NetworkControllerKind>(root, "NetworkController");
            var networkInterfaceHelper = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>();
            IProcess networkInterface = networkInterfaceHelper.AddNetworkInterface(root, connectorDirection: ConnectorDirection.Input);
            // Only the interface returned by the helper is marked configurable, not root.
            builder.SetValue(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, true);
            // The slot has to be added before the lookup below, because First throws
            // InvalidOperationException when no subprocess is named "Slot1".
            chassisHelper.AddSlot(root, "Slot1", 1, new List<SlotConnectorInfo>()
            {
               new SlotConnectorInfo("Slot1Connector", CompactDAQDefinitionCatalogItem.Name)
            });
            // Each slot gets a new bank instance. The cast requires the catalog to return an
            // IProcess for this Name.
            var module2 = (IProcess)builder.InstantiateCatalogItem(NIFD11634_7A1BCatalogItem.Name);
            // slot2 refers to the subprocess named "Slot1", and module2 is the bank placed in it.
            var slot2 = root.Subprocesses.First(p => p.Name == "Slot1");
            builder.AddSubprocess(slot2, module2);
            builder.SetValue(module2, Symbols.AliasName, LocalizedStrings.FieldDAQSoundAndVibrationInputDevice);
            // Both banks get the device's localized title as their alias and are flagged as
            // immovable.
            builder.SetValue(module2, Symbols.Immovable, true);
            chassisHelper.AddSlot(root, "Slot2", 2, new List<SlotConnectorInfo>()
            {
               new SlotConnectorInfo("Slot2Connector", CompactDAQDefinitionCatalogItem.Name)
            });
            var module1 = (IProcess)builder.InstantiateCatalogItem(NIFD11634_7A1BCatalogItem.Name);
            // Same lookup for "Slot2". Root now holds both slots, and the name filter picks the
            // second one.
            var slot1 = root.Subprocesses.First(p => p.Name == "Slot2");
            builder.AddSubprocess(slot1, module1);
            builder.SetValue(module1, Symbols.AliasName, LocalizedStrings.FieldDAQSoundAndVibrationInputDevice);
            builder.SetValue(module1, Symbols.Immovable, true);
        }
    }
}
