/*
 * Describes one PXI Express multifunction I/O module to the system designer catalog. Its
 * attributes export it with public access and attach hardware-identifier, PXI direct-detection,
 * module and license metadata. Build uses the module helper to create a root of kind
 * MSeriesPXIeModuleKind. It writes the analog, counter and digital resource names, power-up
 * defaults and discovery features onto that root, then adds a PXI Express slot connector and two
 * accessory slots. One helper object serves both the module calls and the accessory-slot calls,
 * and the root must exist before anything is set on it or added to it.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The module metadata ties this item to PxiePeripheralConnectorCatalogItem with the value 1,
    /// and the license identifier is given as a one-element array.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec6259_72E9CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata((ushort)1, (ushort)4243, (ushort)29417)]
    [WithHardwareDetectionMetadata(HardwareDetection.PxiDirect)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1)]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class JalmeTec6259_72E9CatalogItem : ICatalogItemExport<MSeriesPXIeModuleKind>
    {
        // The local part of this name is passed to CreateRoot below, and the namespace comes from
        // XmlNamespaces.DAQmxSystemModel.
        public static readonly XName Name = XName.Get("JalmeTec6259_72E9", XmlNamespaces.DAQmxSystemModel);

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root must exist before any SetValue or connector call, since each of them
            // targets it.
            IProcess root = moduleHelper.CreateRoot(MSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, Name.LocalName);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput",
            });
            // These are thirty-two names, ai0 through ai31, held in string order, so ai10 to ai19
            // follow ai1 and ai30 and ai31 follow ai3.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Besides the calibration, ground and sense pairings, this list has one _aoN_vs_aognd
            // entry for each of the four output channels ao0 to ao3 set next.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[] { "_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1", "ao2", "ao3" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            // This list holds the same 48 lines as the input and output lists, but in numeric
            // order, so port0/line2 is third here rather than thirteenth. Positions in this list
            // therefore do not match positions in the DOLines list.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Every state here is Tristate, so each line in the list above gets the same power-up
            // state whatever the pairing; with mixed states the order of that list would start to
            // matter.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new NationalInstruments.DAQmx.DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Describes the module's own slot side, using the PXI Express interconnect name and
            // the PXIe connector type.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo(NationalInstruments.Pxi.Design.Plugin.Model.PxiInterconnect.PXI_EXPRESS_NAME, PxiCatalogItem.PxieConnectorType));
            // No cast is needed because the module helper's type converts implicitly to the
            // accessory-connector interface. It is the same object, so the accessory slots are
            // added through the helper that created the root.
            IAccessoryConnectorHighLevelHelper connectorHelper = moduleHelper;
            // Connector0, at index 0, accepts six accessory names; its last entry, "TB Requires
            // PXI VHDCI", is offered only on this first connector.
            string[] mioConnAndCble = { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" };
            connectorHelper.AddAccessorySlot(root, "Connector0", 0 , mioConnAndCble, LocalizedStrings.Connector0);
            // Connector1, at index 1, accepts the first five names of the Connector0 list, and
            // each slot gets its own localized label from LocalizedStrings.
            string[] mioConnAndCble1 = { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"};
            connectorHelper.AddAccessorySlot(root, "Connector1", 1, mioConnAndCble1, LocalizedStrings.Connector1);
        }
    }
}
