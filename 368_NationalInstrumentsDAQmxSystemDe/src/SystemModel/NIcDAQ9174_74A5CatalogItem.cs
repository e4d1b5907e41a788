/*
 * Describes a four-slot USB CompactDAQ chassis. Build creates the chassis root and sets its reset,
 * self-test and calibration values. It then builds a female USB connector with the connector
 * helper and attaches it. Finally, it adds four slots numbered 1 to 4, each with one connector
 * whose type is the CompactDAQ module definition. C Series module entries declare a connector of
 * that same type, which lets them fit these slots.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemApi.SystemManagement;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using static NationalInstruments.SystemManagement.DiscoverySymbols;

    [ExportItemToCatalog(typeof(NIcDAQ9174_74A5CatalogItem))]
    [WithHardwareIdentifierMetadata(2, 14627, 29861)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIcDAQ9174_74A5CatalogItem : ICatalogItemExport<CompactDAQUSBChassisKind>
    {
        public static readonly XName Name = XName.Get("NIcDAQ9174_74A5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();

            // Every following call targets this chassis root, so this call must come first.
            var chassis = helper.CreateRoot(CompactDAQUSBChassisKind.Name, Resources.LocalizedStrings.CompactDAQChassis, "NIcDAQ9174_74A5", null);

            // Unlike the accessory entries, the chassis reports both reset and self-test as
            // supported, stored as int enum values.
            builder.SetValue(chassis, SupportedResetModes, (int)ResetMode.SupportsReset);
            builder.SetValue(chassis, SupportedSelfTestModes, (int)SelfTestMode.SupportsSelfTest);
            builder.SetValue(chassis, SupportsSelfCalibration, false);

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            var usbConnector = connectorHelper.CreateInstance(
                "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName,
                "USB");

            // The connector is marked Female before it is attached to the chassis.
            connectorHelper.SetConnectorDirection(
                usbConnector,
                ConnectorDirection.Female);

            helper.AddConnector(
                chassis,
                usbConnector);

            // Slot indices start at 1 here, while module accessory slots elsewhere use index 0.
            helper.AddSlot(
                chassis,
                "Slot1",
                1,
                new[]
                {
                    new SlotConnectorInfo($"Slot1Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
                });

            // Each slot repeats the same connector type, so every slot accepts the same module
            // kinds.
            helper.AddSlot(
                chassis,
                "Slot2",
                2,
                new[]
                {
                    new SlotConnectorInfo($"Slot2Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
                });

            helper.AddSlot(
                chassis,
                "Slot3",
                3,
                new[]
                {
                    new SlotConnectorInfo($"Slot3Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
                });

            // This is the last of the four slots; adding a fifth would need a new name, index and
            // connector name that follow the same pattern.
            helper.AddSlot(
                chassis,
                "Slot4",
                4,
                new[]
                {
                    new SlotConnectorInfo($"Slot4Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
                });
        }
    }
}
