/*
 * Describes one PCIe multifunction I/O device to the system-model catalog. The attributes export
 * it as an internal catalog item, attach hardware-identifier metadata, turn hardware detection off
 * and list two license identifiers. Build gets a module helper from the builder and creates one
 * root process of the XSeriesPCIeModuleKind kind. It sets channel, line, port, power-up and
 * discovery properties on that process through IPropertyValueSetter, then finishes with two
 * accessory slots. No module metadata ties the item to a host connector, and Build adds no slot
 * connector, so the accessory slots are the only connectors it creates. CreateRoot must run first
 * because every later call targets its result.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;

    /// <summary>
    /// A catalog item representing a PCIe-6363
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe6363_7435C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 4243, 1949680836)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", })]
    public class NIPCIe6363_7435C4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
    {
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The builder is cast directly to ICatalogBuilderHelper, and later to
            // IPropertyValueSetter, so a builder missing either interface makes Build throw
            // InvalidCastException; if the first cast fails, nothing has been created yet. The
            // helper returned here serves both the root creation and, after a cast to
            // IAccessoryConnectorHighLevelHelper, the two accessory slots at the end of Build.
            IModuleHighLevelHelper moduleHighLevelHelper = ((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root gets the XSeriesPCIeModuleKind name as its kind, the localized
            // multifunction device string as its display text, and the local part of the static
            // Name, "NIPCIe6363_7435C4C4", without its namespace URI. The property lists that
            // follow keep analog input channels and digital input and output lines in string sort
            // order (ai0, ai1, ai10 …). The power-up state lines are in numeric order, 48 in all,
            // and the states array beside them holds only Tristate. Counter outputs list freqout
            // in addition to ctr0 to ctr3. Reset and self-test modes are set to the integer 1, and
            // self-calibration support is set to true.
            IProcess systemModelContent = moduleHighLevelHelper.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, NIPCIe6363_7435C4C4CatalogItem.Name.LocalName, null, 1);

            ((IPropertyValueSetter)builder).SetValue(systemModelContent, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { @"NationalInstruments.InstrumentFramework.AnalogInput", @"NationalInstruments.InstrumentFramework.AnalogOutput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterOutput", @"NationalInstruments.InstrumentFramework.DigitalInput", @"NationalInstruments.InstrumentFramework.DigitalOutput" });
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DAQmxSymbols.AIChannels, new string[] { @"ai0", @"ai1", @"ai10", @"ai11", @"ai12", @"ai13", @"ai14", @"ai15", @"ai16", @"ai17", @"ai18", @"ai19", @"ai2", @"ai20", @"ai21", @"ai22", @"ai23", @"ai24", @"ai25", @"ai26", @"ai27", @"ai28", @"ai29", @"ai3", @"ai30", @"ai31", @"ai4", @"ai5", @"ai6", @"ai7", @"ai8", @"ai9" });
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DAQmxSymbols.AOChannels, new string[] { @"ao0", @"ao1", @"ao2", @"ao3" });
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DAQmxSymbols.CIChannels, new string[] { @"ctr0", @"ctr1", @"ctr2", @"ctr3" });
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DAQmxSymbols.COChannels, new string[] { @"ctr0", @"ctr1", @"ctr2", @"ctr3", @"freqout" });
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DAQmxSymbols.DILines, new string[] { @"port0/line0", @"port0/line1", @"port0/line10", @"port0/line11", @"port0/line12", @"port0/line13", @"port0/line14", @"port0/line15", @"port0/line16", @"port0/line17", @"port0/line18", @"port0/line19", @"port0/line2", @"port0/line20", @"port0/line21", @"port0/line22", @"port0/line23", @"port0/line24", @"port0/line25", @"port0/line26", @"port0/line27", @"port0/line28", @"port0/line29", @"port0/line3", @"port0/line30", @"port0/line31", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7", @"port0/line8", @"port0/line9", @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7", @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7" });
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DAQmxSymbols.DIPorts, new string[] { @"port0", @"port1", @"port2" });
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DAQmxSymbols.DOLines, new string[] { @"port0/line0", @"port0/line1", @"port0/line10", @"port0/line11", @"port0/line12", @"port0/line13", @"port0/line14", @"port0/line15", @"port0/line16", @"port0/line17", @"port0/line18", @"port0/line19", @"port0/line2", @"port0/line20", @"port0/line21", @"port0/line22", @"port0/line23", @"port0/line24", @"port0/line25", @"port0/line26", @"port0/line27", @"port0/line28", @"port0/line29", @"port0/line3", @"port0/line30", @"port0/line31", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7", @"port0/line8", @"port0/line9", @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7", @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7" });
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DAQmxSymbols.DOPorts, new string[] { @"port0", @"port1", @"port2" });
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { @"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7", @"port0/line8", @"port0/line9", @"port0/line10", @"port0/line11", @"port0/line12", @"port0/line13", @"port0/line14", @"port0/line15", @"port0/line16", @"port0/line17", @"port0/line18", @"port0/line19", @"port0/line20", @"port0/line21", @"port0/line22", @"port0/line23", @"port0/line24", @"port0/line25", @"port0/line26", @"port0/line27", @"port0/line28", @"port0/line29", @"port0/line30", @"port0/line31", @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7", @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7" });
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DiscoverySymbols.SupportedResetModes, (Int32)1);
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DiscoverySymbols.SupportedSelfTestModes, (Int32)1);
            ((IPropertyValueSetter)builder).SetValue(systemModelContent, DiscoverySymbols.SupportsSelfCalibration, true);
            ((IAccessoryConnectorHighLevelHelper)moduleHighLevelHelper).AddAccessorySlot(systemModelContent, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
            ((IAccessoryConnectorHighLevelHelper)moduleHighLevelHelper).AddAccessorySlot(systemModelContent, "Connector1", 1, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);
        }

        /// <summary>
        /// The XName of this catalog item
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6363_7435C4C4", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
