/*
 * Registers a catalog item for the PXI form of a multifunction device under the M-series PXI
 * module kind. Build gets the module helper and creates the root node. It then sets the same soft
 * front panels, channel and line names, tristate power-up defaults and discovery flags as the PCI
 * item. What differs is the hardware identifier, the module metadata naming the PXI hybrid
 * connector item, the module connector Build adds, and the wider list of accessory types.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Only one license GUID is given, as a one-element array, whereas the CompactDAQ item lists
    /// two.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new [] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6236_7282CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 29314)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetected)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6236_7282CatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPXI6236_7282", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The last argument is the same string as the local part of Name.
            var process = highLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6236_7282");

            builder.SetValue(process,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new [] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            builder.SetValue(process, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai2", "ai3" });

            // These internal names are used alongside the user channels; the ao0 to ao3 entries
            // match the four AO channels set next.
            builder.SetValue(process,
                DAQmxSymbols.AIInternalChannels,
                new [] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });

            builder.SetValue(process, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1", "ao2", "ao3" });

            builder.SetValue(process, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1" });

            // freqout appears only in the counter output list, not among the counter inputs.
            builder.SetValue(process, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "freqout" });

            builder.SetValue(process, DAQmxSymbols.DILines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5" });

            builder.SetValue(process, DAQmxSymbols.DIPorts, new [] { "port0" });

            builder.SetValue(process, DAQmxSymbols.DOLines, new [] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });

            builder.SetValue(process, DAQmxSymbols.DOPorts, new [] { "port1" });

            // Power-up states are given only for the four output lines on port1, with one tristate
            // entry per line in the next call.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new [] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });

            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new [] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });

            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);

            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);

            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector's local name matches the PxiHybridConnectorCatalogItem type named in
            // the WithModuleMetadata attribute. It uses a PXI namespace rather than this plugin's
            // namespace.
            highLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));

            // The accessory slot accepts both 37-Pin TB and 37-Pin TB PXI, whereas the PCI item
            // allows only the first.
            highLevelHelper.AddAccessorySlot(process, "Connector0", 0, new [] { "37-Pin TB", "37-Pin TB PXI" }, LocalizedStrings.Connector0);
        }
    }
}
