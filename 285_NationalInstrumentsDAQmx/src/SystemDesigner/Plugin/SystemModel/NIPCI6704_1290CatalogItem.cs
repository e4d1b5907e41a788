/*
 * Registers an analog output PCI module in the system-model catalog as a privately exported item
 * that cannot be detected. Build creates the root module process and sets the soft front panels,
 * 32 analog output channels and eight digital lines on port0. It then sets a group of static
 * power-up settings: voltage and current ranges, the lines they apply to, per-line state types,
 * initial states and supported types. It finishes with the discovery capabilities and one
 * accessory connector slot. The power-up lists each hold 32 entries in numeric line order, whereas
 * the channel list uses string order.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    /// <summary>
    /// The catalog metadata holds two license identifiers, a private export, a no-detection marker
    /// and three hardware identifier values; only the last value differs from the other PCI items.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }), ExportItemToCatalog(typeof(NIPCI6704_1290CatalogItem), AccessModifier=CatalogAccessModifier.Private), WithHardwareDetectionMetadata(HardwareDetection.NotDetectable), WithHardwareIdentifierMetadata(0x0001, 0x1093, 0x1290)]
    public class NIPCI6704_1290CatalogItem : ICatalogItemExport<AOSeriesPCIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCI6704_1290", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept for both CreateRoot and the closing AddAccessorySlot call.
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess moduleProcess = highLevelHelper.CreateRoot(AOSeriesPCIModuleKind.Name, LocalizedStrings.AnalogOutputDevice, "NIPCI6704_1290");
            builder.SetValue<IEnumerable<string>>(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // The channel names are in ordinal string order (ao0, ao1, ao10 … ao19, ao2 …). So ao2
            // is at index 12 here but at index 2 in the power-up line list below, and the two
            // lists must not be paired by position.
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.AOChannels, new string[] { 
                "ao0", "ao1", "ao10", "ao11", "ao12", "ao13", "ao14", "ao15", "ao16", "ao17", "ao18", "ao19", "ao2", "ao20", "ao21", "ao22", 
                "ao23", "ao24", "ao25", "ao26", "ao27", "ao28", "ao29", "ao3", "ao30", "ao31", "ao4", "ao5", "ao6", "ao7", "ao8", "ao9"
             });
            // The same eight lines of port0 are listed for digital input and, below, for digital
            // output.
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DILines, new string[] { 
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"
             });
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DIPorts, new string[] { "port0" });
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DOLines, new string[] { 
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"
             });
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DOPorts, new string[] { "port0" });
            // Marks static power-up states as supported; the values after it set their ranges and
            // per-line data.
            builder.SetValue<bool>(moduleProcess, DAQmxSymbols.IsStaticAOPowerUpStateSupported, true);
            // The current range for power-up states runs from 0.0 to 0.0204, with the maximum set
            // before the minimum.
            builder.SetValue<double>(moduleProcess, DAQmxSymbols.StaticAOPowerUpStateCurrentMaxValue, 0.0204);
            builder.SetValue<double>(moduleProcess, DAQmxSymbols.StaticAOPowerUpStateCurrentMinValue, 0.0);
            // These are the 32 power-up lines in numeric order, ao0 to ao31. The type, state and
            // supported-type lists below each have 32 entries in this same order.
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.StaticAOPowerUpStateLines, new string[] { 
                "ao0", "ao1", "ao2", "ao3", "ao4", "ao5", "ao6", "ao7", "ao8", "ao9", "ao10", "ao11", "ao12", "ao13", "ao14", "ao15", 
                "ao16", "ao17", "ao18", "ao19", "ao20", "ao21", "ao22", "ao23", "ao24", "ao25", "ao26", "ao27", "ao28", "ao29", "ao30", "ao31"
             });
            // By position in the line list above, the first 16 entries (ao0 to ao15) are Voltage
            // and the last 16 (ao16 to ao31) are Current.
            builder.SetValue<IReadOnlyList<StaticAoPowerUpStatesEnum>>(moduleProcess, DAQmxSymbols.StaticAOPowerUpStateTypes, new StaticAoPowerUpStatesEnum[] { 
                StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, StaticAoPowerUpStatesEnum.Voltage, 
                StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current, StaticAoPowerUpStatesEnum.Current
             });
            // The voltage range for power-up states is symmetric, from -10.24 to 10.24.
            builder.SetValue<double>(moduleProcess, DAQmxSymbols.StaticAOPowerUpStateVoltageMaxValue, 10.24);
            builder.SetValue<double>(moduleProcess, DAQmxSymbols.StaticAOPowerUpStateVoltageMinValue, -10.24);
            // 0x20 is 32, and a new double array is zero-filled. So every line starts with a
            // power-up state of 0.0, which lies inside both the voltage range and the current
            // range.
            builder.SetValue<IReadOnlyList<double>>(moduleProcess, DAQmxSymbols.StaticAOPowerUpStates, new double[0x20]);
            // These integer codes split at the same boundary as the state types: 2 for the first
            // 16 lines and 1 for the last 16.
            builder.SetValue<IReadOnlyList<int>>(moduleProcess, DAQmxSymbols.StaticAOPowerUpSupportedTypes, new int[] { 
                2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 
                1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1
             });
            builder.SetValue<int>(moduleProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(moduleProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(moduleProcess, DiscoverySymbols.SupportsSelfCalibration, false);
            // Adds one accessory slot, Connector0, accepting a "68-Pin TB" accessory. It is added
            // after all values are set on the root process.
            highLevelHelper.AddAccessorySlot(moduleProcess, "Connector0", 0, new string[] { "68-Pin TB" }, LocalizedStrings.Connector0);
        }
    }
}
