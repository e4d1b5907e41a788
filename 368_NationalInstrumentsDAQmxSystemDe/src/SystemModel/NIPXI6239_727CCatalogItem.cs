/*
 * Registers a catalog item for another PXI multifunction module under the M-series PXI module
 * kind, built the same way as the other PXI item. The module helper creates the root node, and the
 * builder sets soft front panels, resources, power-up defaults and discovery flags on it. The
 * helper then adds the PXI connector and one accessory slot. This module has eight analog inputs
 * and two analog outputs instead of four each, and its digital output lines power up low rather
 * than tristate.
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
    [PartMetadata("LicenseIdentifier", new [] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6239_727CCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 29308)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetected)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6239_727CCatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPXI6239_727C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            var process = highLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6239_727C");

            builder.SetValue(process,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new [] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Eight analog input channels, ai0 to ai7, which is twice the count of the 6236 items.
            builder.SetValue(process, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });

            // The internal list drops _ao2_vs_aognd and _ao3_vs_aognd from the 6236 list. That
            // leaves fifteen entries, consistent with the two AO channels set next.
            builder.SetValue(process,
                DAQmxSymbols.AIInternalChannels,
                new [] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });

            builder.SetValue(process, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1" });

            builder.SetValue(process, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1" });

            builder.SetValue(process, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "freqout" });

            builder.SetValue(process, DAQmxSymbols.DILines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5" });

            builder.SetValue(process, DAQmxSymbols.DIPorts, new [] { "port0" });

            builder.SetValue(process, DAQmxSymbols.DOLines, new [] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });

            builder.SetValue(process, DAQmxSymbols.DOPorts, new [] { "port1" });

            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new [] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });

            // Each of the four port1 output lines listed just above gets Low, one entry per line.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new [] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });

            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);

            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);

            // Reset and self-test modes are set to 1 and self-calibration is reported as
            // supported, as in the 6236 items.
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector and accessory slot calls match the PXI 6236 item exactly: a PXI hybrid
            // connector, and Connector0 at index 0 taking either 37-Pin TB variant.
            highLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));

            highLevelHelper.AddAccessorySlot(process, "Connector0", 0, new [] { "37-Pin TB", "37-Pin TB PXI" }, LocalizedStrings.Connector0);
        }
    }
}
