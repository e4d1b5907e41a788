namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    /// <summary>
    /// Implements the ICatalogItem interface for a PCI digital I/O module named PCI-6521 (718B).
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPCI6521_718BCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 29067)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPCI6521_718BCatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        /// <summary>
        /// Defines this catalog item's name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6521_718B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Implements the Build method of ICatalogItem for the PCI device.
        /// </summary>
        /// <param name="builder">ICatalogItemBuilder used to construct the module system model representation.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // PCI boards are modules, so the module helper is used and the root takes a trailing
            // count argument of 1.
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Create the device and add it to the catalog
            IProcess deviceInfo = helper.CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCI6521_718B", null, 1);

            // Build the Soft Front Panel details
            builder.SetValue(deviceInfo, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Set up the PropertyInfo Details
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            // Besides port0, an extra port name "port0_8" is listed; the same pattern appears for
            // the output port, so both names stay paired with their line sets.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DIPorts, new string[] { "port0", "port0_8" });

            // Input and output are split by port on this board: port0 is input only and port1 is
            // output only, eight lines each.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DOLines, new string[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7" });
            // The output port list follows the same two-name pattern as the input ports, with
            // "port1" and "port1_8".
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DOPorts, new string[] { "port1", "port1_8" });

            // Power-up states apply only to the output lines, so this list must match the output
            // line list exactly.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7" });
            // The states are matched to the lines by position, so this array needs one entry for
            // each of the eight lines; all start Low.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(deviceInfo, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });
            // This flag turns on the power-up state lists above; without it those lists would
            // describe a feature the board is not marked as supporting.
            builder.SetValue(deviceInfo, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // The properties are repeated here from the packaging.json file because the existing fields
            // link to the symbol objects that cannot be accessed from this plugin.
            builder.SetValue(deviceInfo, DiscoverySymbols.SupportedResetModes, 1);
            // One reset mode and one self-test mode, with self-calibration turned off.
            builder.SetValue(deviceInfo, DiscoverySymbols.SupportedSelfTestModes, 1);
            // This board has no self-calibration, unlike the multifunction PCI-6154.
            builder.SetValue(deviceInfo, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
