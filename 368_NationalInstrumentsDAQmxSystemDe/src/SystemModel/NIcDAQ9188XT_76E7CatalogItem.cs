/*
 * Registers a catalog entry for a CompactDAQ network chassis with eight module slots. The export
 * attributes carry two license identifiers and turn hardware detection On for this item. Build
 * creates the chassis root through the chassis helper, stores discovery settings on it, adds a
 * network controller subprocess and a network interface, enables configuration on that interface,
 * and then adds slots 1 through 8, each with one slot connector. Every call takes the chassis
 * returned by CreateRoot, so it must be created first; the class keeps only the static Name.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
    using NationalInstruments.Pxi.Design.Plugin;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    
    /// <summary>
    /// The license metadata takes an array, so this part lists two identifiers instead of one;
    /// catalog access is Private.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {
                "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [ExportItemToCatalog(typeof(NIcDAQ9188XT_76E7CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(6, 14627, 30439)]
    [WithHardwareDetectionMetadata(HardwareDetection.On)]
    public class NIcDAQ9188XT_76E7CatalogItem : ICatalogItemExport<CompactDAQNetworkChassisKind>
    {
        // Qualified XML name of the item; its local part is the same string passed to CreateRoot
        // in Build.
        public static readonly XName Name = XName.Get("NIcDAQ9188XT_76E7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds the item. </summary> 
        /// <param name="builder"> Item builder. </param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The chassis helper is reused for CreateRoot and for all eight AddSlot calls.
            IChassisHighLevelHelper chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            // Creates the root from the network chassis kind's name, the localized CompactDAQ
            // chassis label and the item's name string.
            IProcess chassis = chassisHelper.CreateRoot(
                CompactDAQNetworkChassisKind.Name,
                LocalizedStrings.CompactDAQChassis,
                "NIcDAQ9188XT_76E7");
            // The integer 1 is stored as given for reset and self-test modes, and self-calibration
            // is set false at 494.
            builder.SetValue(
                chassis,
                DiscoverySymbols.SupportedResetModes,
                1);
            builder.SetValue(
                chassis,
                DiscoverySymbols.SupportedSelfTestModes,
                1);
            builder.SetValue(
                chassis,
                DiscoverySymbols.SupportsSelfCalibration,
                false);
            // Adds a subprocess of the network controller kind under the chassis, named
            // NetworkController; its return value is not kept.
            builder.CreateSubprocess<NetworkControllerKind>(
                chassis,
                "NetworkController");

            // AddNetworkInterface returns the new interface process so the next call can configure
            // it; the direction is passed as a named argument.
            IProcess networkConnector = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>().AddNetworkInterface(
                chassis,
                connectorDirection: ConnectorDirection.Output);

            // Configuration support is set on the network interface, not on the chassis root.
            builder.SetValue(
                networkConnector,
                NetworkConfigurationSymbols.SupportsConfiguration,
                true);

            // Each AddSlot call gives a slot name, a slot number matching the digit in that name,
            // and one connector whose type is the CompactDAQ definition, so Slot1 is number 1 with
            // Slot1Connector.
            chassisHelper.AddSlot(
                chassis,
                "Slot1",
                1,
                new List<SlotConnectorInfo>()
                {
                    new SlotConnectorInfo(
                        "Slot1Connector",
                        "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
                });
            chassisHelper.AddSlot(
                chassis,
                "Slot2",
                2,
                new List<SlotConnectorInfo>()
                {
                    new SlotConnectorInfo(
                        "Slot2Connector",
                        "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
                });
            chassisHelper.AddSlot(
                chassis,
                "Slot3",
                3,
                new List<SlotConnectorInfo>()
                {
                    new SlotConnectorInfo(
                        "Slot3Connector",
                        "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
                });
            chassisHelper.AddSlot(
                chassis,
                "Slot4",
                4,
                new List<SlotConnectorInfo>()
                {
                    new SlotConnectorInfo(
                        "Slot4Connector",
                        "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
                });
            chassisHelper.AddSlot(
                chassis,
                "Slot5",
                5,
                new List<SlotConnectorInfo>()
                {
                    new SlotConnectorInfo(
                        "Slot5Connector",
                        "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
                });
            chassisHelper.AddSlot(
                chassis,
                "Slot6",
                6,
                new List<SlotConnectorInfo>()
                {
                    new SlotConnectorInfo(
                        "Slot6Connector",
                        "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
                });
            chassisHelper.AddSlot(
                chassis,
                "Slot7",
                7,
                new List<SlotConnectorInfo>()
                {
                    new SlotConnectorInfo(
                        "Slot7Connector",
                        "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
                });
            // The eighth and last slot; adding a slot means repeating this pattern with the next
            // number and matching names.
            chassisHelper.AddSlot(
                chassis,
                "Slot8",
                8,
                new List<SlotConnectorInfo>()
                {
                    new SlotConnectorInfo(
                        "Slot8Connector",
                        "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
                });
        }
    }
}
