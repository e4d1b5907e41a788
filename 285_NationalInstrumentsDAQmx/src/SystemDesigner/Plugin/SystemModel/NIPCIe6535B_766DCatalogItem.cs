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
    /// The attributes carry the hardware identifier numbers, local detection support and two
    /// license identifiers as catalog metadata; Build reads none of them.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe6535B_766DCatalogItem), AccessModifier=CatalogAccessModifier.Standard), WithHardwareIdentifierMetadata(1, 0x1093, 0x766d), WithHardwareDetectionMetadata(HardwareDetection.LocalSupported), PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIPCIe6535B_766DCatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        // Its local part is the same string Build passes as the third argument to CreateRoot.
        public static readonly XName Name = XName.Get("NIPCIe6535B_766D", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // This CreateRoot overload takes a trailing integer argument, here 1, which the
            // device-helper call in the USB item does not pass; the helper is used once and is not
            // kept in a local.
            IProcess root = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCIe6535B_766D", null, 1);
            // Only the digital input and digital output panels are offered, since the device gets
            // no analog or counter channel lists.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // 38 lines in all: ports 0 to 3 have eight lines each (32), and port4 has only line0
            // to line5 (6).
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new string[] { 
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", 
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", 
                "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5"
             });
            // Eight port names, including port0_16, port0_32 and port2_16 beside the plain ports;
            // this list is not derived from the line list, so it has more entries than the five
            // ports the lines use.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4" });
            // Output lines repeat the 38-line input layout entry for entry.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new string[] { 
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", 
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", 
                "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5"
             });
            // Output ports repeat the same eight names as the input ports.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4" });
            // The power-up line list again holds the same 38 lines in the same order.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { 
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", 
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", 
                "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5"
             });
            // The power-up logic family is set to the 3.3 V family; the flag set a few lines below
            // marks this setting as supported.
            builder.SetValue<DigitalPowerUpStateLogicFamilyEnum>(root, DAQmxSymbols.DigitalPowerUpStateLogicFamily, DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);
            // 38 Tristate entries, 16 + 16 + 6 across the three rows, matching
            // DigitalPowerUpStateLines by count and order, so a line added or removed there needs
            // the same change here to keep the lengths equal.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate
             });
            builder.SetValue<bool>(root, DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported, true);
            // Both power-up flags are true because both the logic family and the per-line states
            // are set above.
            builder.SetValue<bool>(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Reset and self-test modes are set to 1 as in the other items, but self-calibration
            // is reported as not supported here.
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
