namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.Pxi.SystemModel;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    /// <summary>
    /// Implements the ICatalogItem interface for a PXI digital I/O module named PXI-6521 (718C).
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6521_718CCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 29068)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6521_718CCatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
    {
        /// <summary>
        /// Defines this catalog item's name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6521_718C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Implements the Build method of ICatalogItem for the PXI module.
        /// </summary>
        /// <param name="builder">ICatalogItemBuilder used to construct the module system model representation.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The PXI variant is built as a module like the PCI-6521, but with the PXI module kind
            // and its own localized display name.
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Create the device and add it to the catalog
            IProcess deviceInfo = helper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "NIPXI6521_718C", null, 1);

            // Build the Soft Front Panel details
            builder.SetValue(deviceInfo, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Set up the PropertyInfo Details
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            // The line and port layout matches the PCI-6521: port0 is input, with the extra
            // "port0_8" name kept next to "port0".
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DIPorts, new string[] { "port0", "port0_8" });

            // Port1 is the output port, with eight lines, and is kept separate from the input
            // port.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DOLines, new string[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7" });
            // These output port names follow the same paired pattern as the input ports.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DOPorts, new string[] { "port1", "port1_8" });

            // Power-up states cover the output lines only, so this list must stay equal to the
            // output line list above.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7" });
            // The states line up with the lines by position, eight Low entries for eight lines.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(deviceInfo, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });
            // This flag marks the power-up state lists as supported for the board.
            builder.SetValue(deviceInfo, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // The properties are repeated here from the packaging.json file because the existing fields
            // link to the symbol objects that cannot be accessed from this plugin.
            builder.SetValue(deviceInfo, DiscoverySymbols.SupportedResetModes, 1);
            // The reset and self-test values are identical to the PCI-6521.
            builder.SetValue(deviceInfo, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is not supported on this board.
            builder.SetValue(deviceInfo, DiscoverySymbols.SupportsSelfCalibration, false);

            // Build the Container Information for the device
            helper.AddModuleConnector(deviceInfo, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
        }
    }
}
