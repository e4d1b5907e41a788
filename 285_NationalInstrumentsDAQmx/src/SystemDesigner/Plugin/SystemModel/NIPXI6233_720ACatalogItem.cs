/*
 * Describes an M Series PXI multifunction I/O module to the catalog. The attributes export it
 * publicly, gate it by one license identifier, give its hardware identifier values and mark it as
 * found through the driver. They also tie it to PxiHybridConnectorCatalogItem through module
 * metadata. Build creates the root under the PXI module kind and stores the same panels, channels,
 * power-up defaults and discovery values as the 6233 PCI item, then adds a PXI connector and an
 * accessory slot.
 */
using System.Xml.Linq;

using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Only one license identifier is listed, where the PCI items list two, and the module metadata
    /// names the PXI hybrid connector catalog item type that Build also refers to by XName.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6233_720ACatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new string[]
    {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [WithHardwareIdentifierMetadata(1, 4243, 29194)]
    [WithHardwareDetectionMetadata(HardwareDetection.Driver)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6233_720ACatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses the PXI module kind and the PXI module display text rather than the
            // PCI ones, and every value below goes on it.
            var root = moduleHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6233_720A", null, 1);

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // Sixteen channels, ai0 to ai15, ordered as strings, so ai10 to ai15 fall between ai1
            // and ai2.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[]
            {
                "ai0",
                "ai1",
                "ai10",
                "ai11",
                "ai12",
                "ai13",
                "ai14",
                "ai15",
                "ai2",
                "ai3",
                "ai4",
                "ai5",
                "ai6",
                "ai7",
                "ai8",
                "ai9"
            });
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[]
            {
                "_ai0_vs_calSrcHi",
                "_ai8_vs_calSrcHi",
                "_aignd_vs_aignd",
                "_aignd_vs_aisense",
                "_aignd_vs_aisense2",
                "_aignd_vs_calSrcHi",
                "_ao0_vs_aognd",
                "_ao1_vs_aognd",
                "_boardTempSensor_vs_aignd",
                "_calSrcHi_vs_aignd",
                "_calSrcHi_vs_calSrcHi",
                "_calSrcLo_vs_aignd",
                "_calSrcMid_vs_aignd",
                "_calref_vs_aignd",
                "_calref_vs_calSrcHi"
            });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[]
            {
                "ao0",
                "ao1"
            });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[]
            {
                "ctr0",
                "ctr1"
            });
            // Counter output repeats ctr0 and ctr1 from counter input and adds freqout.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            });
            // Six input lines on port0 and four output lines on port1.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[]
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5"
            });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[]
            {
                "port0"
            });
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[]
            {
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3"
            });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[]
            {
                "port1"
            });
            // Power-up defaults name the four port1 output lines, with one Low state per line in
            // the next list.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
            {
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3"
            });
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
            {
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low
            });
            // The support flag, modes and self-calibration values are the same as in the PCI
            // items.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector is named "PXI", and its XName, PxiHybridConnector in the PXI
            // extensions namespace, shares its name with the type given in the module metadata
            // attribute.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo(
                "PXI",
                XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel"))
            );
            // Connector0 at index 0 accepts two accessory strings, "37-Pin TB" and "37-Pin TB
            // PXI", where the PCI items accept only the first.
            moduleHelper.AddAccessorySlot(root, "Connector0", 0, new string[] { "37-Pin TB", "37-Pin TB PXI" } , LocalizedStrings.Connector0);
        }

        // Model string from CreateRoot, placed in the plugin namespace.
        public static readonly XName Name = XName.Get("NIPXI6233_720A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
