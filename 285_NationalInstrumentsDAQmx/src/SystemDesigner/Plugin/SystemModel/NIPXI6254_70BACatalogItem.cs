/*
 * Describes a PXI multifunction I/O module model with more analog and digital channels and two
 * accessory connectors to the system-model catalog. The class attributes register it as a catalog
 * export tied to the PXI hybrid connector item, and Build fills in its properties. Build gets a
 * module helper from the builder, creates the root process, and then writes each channel, line,
 * port and capability list to that root with SetValue. Last, it adds the PXI slot connector and
 * two accessory slots. All of these writes target the root from CreateRoot, so that call must come
 * first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// These attributes export the item, link it to PxiHybridConnectorCatalogItem as module
    /// metadata, give its hardware identifier numbers, and disable hardware detection for it.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6254_70BACatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 28858)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    public class NIPXI6254_70BACatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        /// <summary>
        /// The <see cref="XName"/> of the NIPXI6254_70BACatalogItem.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6254_70BA", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper object serves root creation, the slot connector and, through a cast,
            // the accessory slots.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier passed here equals the local name of the Name field, so the two must
            // change together.
            IProcess root = helper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6254_70BA");

            //Add Software Front Panels
            string[] sswel = new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", 
                "NationalInstruments.InstrumentFramework.DigitalOutput"};
            // The array of supported panel names is stored on the root in one call.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, sswel);

            // The 32 analog input names are in string sort order, so the list runs ai0, ai1, ai10
            // … ai19, ai2, ai20, and so on, not numerically.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2",
                "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });

            // Internal analog channels go in a separate list from the 32 user-visible ones.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[] { "_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", 
                "_aignd_vs_calSrcHi", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });

            // Two counters serve as inputs, and the output list below adds freqout to them.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });

            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });

            // The list holds 48 lines: port0 has 32 and ports 1 and 2 have 8 each. The port0 names
            // are in string sort order, so index 2 is "port0/line10".
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", 
                "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", 
                "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", 
                "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", 
                "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", 
                "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            // These port names are the prefixes used by the line names above.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });

            // This holds the same 48 lines, in the same order as DILines.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", 
                "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20",
                "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", 
                "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", 
                "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", 
                "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            // The output ports match the input ports.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });

            // This list is in numeric order, unlike DILines, so index 2 here is "port0/line2"
            // while DILines has "port0/line10" there. Positions in the two lists do not line up.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{ "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", 
                "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", 
                "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", 
                "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", 
                "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", 
                "port2/line6", "port2/line7" });

            // The 48 Tristate entries match the 48 lines above, one per line, so adding or
            // removing a line means changing both arrays.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });

            // Power-up states are marked as supported here, alongside the two lists they go with.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // The reset and self-test mode values are stored as plain integers.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);

            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);

            // This sets the self-calibration capability flag on the root.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector name is in the PXI framework namespace, not the plugin namespace that
            // Name uses.
            helper.AddModuleConnector(root, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));

            // The accessory calls below depend on the module helper also implementing
            // IAccessoryConnectorHighLevelHelper.
            var accessoryHelper = helper as IAccessoryConnectorHighLevelHelper;
            // Connector0 at index 0 accepts six accessory types and takes its display text from a
            // localized string.
            accessoryHelper.AddAccessorySlot(root, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
            // Connector1 at index 1 takes the same types as Connector0 except the last one, five
            // in all, with its own localized label.
            accessoryHelper.AddAccessorySlot(root, "Connector1", 1, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);
        }
    }
}
