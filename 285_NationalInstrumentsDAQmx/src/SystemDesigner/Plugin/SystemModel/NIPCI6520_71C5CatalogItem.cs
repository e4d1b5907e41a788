/*
 * Registers a digital I/O PCI device in the catalog. Build creates its root process and sets the
 * digital front panels, separate input and output line lists, the power-up defaults and the
 * discovery values on it. Input lines are all on port0 and output lines all on port1. The item
 * defines no analog or counter channels, no connector and no accessory slot.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;

    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }), ExportItemToCatalog(typeof(NIPCI6520_71C5CatalogItem), AccessModifier=CatalogAccessModifier.Private), WithHardwareDetectionMetadata(HardwareDetection.ServiceRequestOnly), WithHardwareIdentifierMetadata(1, 0x1093, 0x71c5)]
    public class NIPCI6520_71C5CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>, ICatalogItemExport
    {
        public static readonly XName Name = XName.Get("NIPCI6520_71C5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is needed for this one call only, so it is not kept in a local as in the
            // other device items.
            IProcess process = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCI6520_71C5", null, 1);
            builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Eight input lines, all on port0; none of them reappears in the output lists.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            // Two port entries, port0 and port0_8, both on the input side.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DIPorts, new string[] { "port0", "port0_8" });
            // The output lines are the port1 set, so unlike the multifunction item no line is both
            // an input and an output.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOLines, new string[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7" });
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, new string[] { "port1", "port1_8" });
            // Power-up lines cover only the eight output lines, in the same order as DOLines.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7" });
            // Eight Low values, the same count as the power-up lines, where the multifunction item
            // uses Tristate.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(process, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });
            builder.SetValue<bool>(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            // No self-calibration, unlike the multifunction item.
            builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
