namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// A type for the MultifunctionIO product NIPCI6230_716B.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NIPCI6230_716BCatalogItem))]
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(1, 4243, 29035)]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.None)]
    public class NIPCI6230_716BCatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<MSeriesPCIModuleKind>
    {
#pragma warning disable 0612
        /// <summary>
        /// Returns the node name for MultifunctionIO NIPCI6230_716B.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCI6230_716B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
#pragma warning restore 0612

        /// <summary>
        /// Builds the MultifunctionIO NIPCI6230_716B model. Do not edit this method, instead use the catalog editor.
        /// </summary>
        /// <param name="builder">A parameter defining how the content should be built.</param>
        [NationalInstruments.ExportLabVIEWCallable("NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPCI6230_716BCatalogItem.Build")]
        public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
            var element = helper.CreateRoot(MSeriesPCIModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.MultifunctionIODevice, "NIPCI6230_716B");
            builder.SetValue(element, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.AIChannels, new string[]{"ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7"});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.AIInternalChannels, new string[]{"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_aisense2","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_ao2_vs_aognd","_ao3_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcLo_vs_aignd","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.AOChannels, new string[]{"ao0","ao1","ao2","ao3"});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.CIChannels, new string[]{"ctr0","ctr1"});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.COChannels, new string[]{"ctr0","ctr1","freqout"});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DILines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5"});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DIPorts, new string[]{"port0"});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOLines, new string[]{"port1/line0","port1/line1","port1/line2","port1/line3"});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOPorts, new string[]{"port1"});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStateLines, new string[]{"port1/line0","port1/line1","port1/line2","port1/line3"});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(element, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(element, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(element, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
            helper.AddAccessorySlot(element, "Connector0", 0, new string[]{"37-Pin TB"}, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
        }

    }
}
