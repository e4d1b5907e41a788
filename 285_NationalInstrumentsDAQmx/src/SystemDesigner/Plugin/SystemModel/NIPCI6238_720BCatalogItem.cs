/*
 * Describes a second M Series PCI multifunction I/O device to the catalog. It uses the same
 * attributes and Build steps as the 6233 PCI item and differs in its model string, its hardware
 * identifier value and a shorter analog input list. Build creates the root through the module
 * helper and sets its panels, channels, digital power-up defaults and discovery values. It then
 * adds one accessory slot.
 */
using System.Xml.Linq;

using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The third hardware identifier value, 29195, is the only attribute value that differs from
    /// the 6233 PCI item.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6238_720BCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new string[]
    {
        "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [WithHardwareIdentifierMetadata(1, 4243, 29195)]
    [WithHardwareDetectionMetadata(HardwareDetection.Driver)]
    public class NIPCI6238_720BCatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept for creating the root and for adding the accessory slot at the
            // end.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // All values below are stored on this root, so it is created first.
            var root = moduleHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6238_720B", null, 1);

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

            // Eight analog input channels, ai0 to ai7, half the sixteen of the 6233 items.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[]
            {
                "ai0",
                "ai1",
                "ai2",
                "ai3",
                "ai4",
                "ai5",
                "ai6",
                "ai7"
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
            // Counter input uses ctr0 and ctr1, and counter output lists the same two plus
            // freqout.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[]
            {
                "ctr0",
                "ctr1"
            });
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            });
            // Six digital input lines on port0 and four digital output lines on port1, with each
            // port named once in its ports list.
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
            // Power-up defaults cover the four port1 output lines, and the states list holds one
            // Low per line, four in all.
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
            // Power-up support is turned on, reset and self-test modes are set to 1 and
            // self-calibration to true.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // One slot, Connector0 at index 0, accepting only "37-Pin TB".
            moduleHelper.AddAccessorySlot(root, "Connector0", 0, new string[] { "37-Pin TB" } , LocalizedStrings.Connector0);
        }

        // Same model string as CreateRoot, placed in the plugin namespace.
        public static readonly XName Name = XName.Get("NIPCI6238_720B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
