/*
 * Describes one PXIe multifunction I/O module to the system-model catalog. The class attributes
 * export it as an internal catalog item and attach hardware-identifier metadata. They also declare
 * through module metadata that it plugs into a PxiePeripheralConnector, turn hardware detection
 * off and attach a license identifier. Build is the single entry point. It gets a module helper
 * from the builder, creates one root process and stamps capability properties onto that process
 * through the builder's IPropertyValueSetter view. It then adds a PXIe slot connector and two
 * accessory slots. Every step after root creation targets the process returned by CreateRoot, so
 * that call has to come first.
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
    /// A catalog item representing a PXIe-6363
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec6363_7434C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 4243, 1949615300)]
    [WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", })]
    public class JalmeTec6363_7434C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The builder is cast to ICatalogBuilderHelper, not converted, so a builder that lacks
            // that interface makes Build throw InvalidCastException before anything is created;
            // the same holds for each IPropertyValueSetter cast below. The helper obtained here is
            // reused for the root and the slot connector, and, after a further cast to
            // IAccessoryConnectorHighLevelHelper, for both accessory slots, so all of them go
            // through this one helper instance.
            IModuleHighLevelHelper moduleHighLevelHelper = ((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root takes the XSeriesPXIeModuleKind name as its kind, a localized display
            // string and only the local part of the static Name, here "JalmeTec6363_7434C4C4",
            // without its namespace URI. The analog input channels that follow are listed in
            // string sort order (ai0, ai1, ai10 … ai19, ai2, ai20 …), and so are the digital input
            // and output lines. The power-up state line list instead runs in numeric order:
            // port0/line0 to line31, then port1 and port2 with eight lines each, 48 in all. Its
            // companion states array holds only Tristate values.
            IProcess systemModelContent = moduleHighLevelHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, JalmeTec6363_7434C4C4CatalogItem.Name.LocalName, null, 1);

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
            // The slot connector pairs the family string "PXIe" with a connector name in the
            // "{namespace}localname" form that XName uses for its string form. The two
            // AddAccessorySlot calls then give the process slots "Connector0" and "Connector1" at
            // indices 0 and 1. Each slot accepts the same five 68-pin accessory names and is
            // labelled with its own localized string. Each call builds its own array, so editing
            // one slot's accessory list leaves the other unchanged.
            moduleHighLevelHelper.AddModuleConnector(systemModelContent, new SlotConnectorInfo("PXIe", @"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
            ((IAccessoryConnectorHighLevelHelper)moduleHighLevelHelper).AddAccessorySlot(systemModelContent, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
            ((IAccessoryConnectorHighLevelHelper)moduleHighLevelHelper).AddAccessorySlot(systemModelContent, "Connector1", 1, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);
        }

        /// <summary>
        /// The XName of this catalog item
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec6363_7434C4C4", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
