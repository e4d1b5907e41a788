namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// A type for the cSeries NI9481_7164.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NI9481_7164CatalogItem))]
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[]{"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(9, 4243, 29028)]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.None)]
    [NationalInstruments.SystemModel.WithModuleMetadataAttribute(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9481_7164CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<CompactDAQModuleKind>
    {
#pragma warning disable 0612
        /// <summary>
        /// Returns the node name for cSeries NI9481_7164.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NI9481_7164", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
#pragma warning restore 0612

        /// <summary>
        /// Builds the cSeries NI9481_7164 model. Do not edit this method, instead use the catalog editor.
        /// </summary>
        /// <param name="builder">A parameter defining how the content should be built.</param>
        [NationalInstruments.ExportLabVIEWCallable("NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NI9481_7164CatalogItem.Build")]
        public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
            var element = helper.CreateRoot(CompactDAQModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesRelayOutputModule, "NI9481_7164");
            builder.SetValue(element, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{"NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.COChannels, new string[]{"ctr0","ctr1","ctr2","ctr3"});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOLines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3"});
            builder.SetValue(element, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOPorts, new string[]{"port0"});
            builder.SetValue(element, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(element, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(element, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
            helper.AddModuleConnector(element, new NationalInstruments.SystemModel.SlotConnectorInfo("cSeries", System.Xml.Linq.XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
            var fpga = new CSeriesFpgaSdHelper(builder);
            fpga.ConditionalAddFpgaContent(element, "NI_9481", NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesRelayOutputModule);
        }

    }
}
