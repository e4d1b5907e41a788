/*
 * Exports a catalog entry for a CompactDAQ module and fills a catalog builder with its properties.
 * Attributes on the class carry the export, hardware identifier, license and self-detection
 * metadata, and name the CompactDAQ definition item as the entry's parent. Name is the namespaced
 * identity of the entry. Build first obtains the module helper and creates the root through it,
 * because every later SetValue call and the connector call are made on that root.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{ 
    #region NI9226_77D9 CatalogItem

    /// <summary>Exports NI9226_77D9 as catalog item</summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9226_77D9CatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 30681)]
    [PartMetadata("LicenseIdentifier", "{9C23D3B6-4526-4651-9815-13ED5BB616EB}" )]
    [PartMetadata("LicenseIdentifier", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" )]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" )]
    [WithHardwareDetectionMetadata(HardwareDetection.SelfDetected)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]public class NI9226_77D9CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>The exported name of NI9226_77D9</summary>
        public static readonly XName Name = XName.Get("NI9226_77D9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>This function is used to build the NI9226_77D9 catalog item</summary>
        public void Build(ICatalogItemBuilder builder)
        {
           var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
           // The last argument spells the same text as the local part of Name; keep the two
           // matching when renaming.
           var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesTemperatureInputModule, "NI9226_77D9");
           builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
           // The root gets the names ai0 to ai7, eight analog input channels in all, as a string
           // array.
           builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
           // Both mode values are stored as int through explicit casts, not as enum values.
           builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
           builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
           builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
           // The slot connector points at the CompactDAQ definition by an expanded XName string in
           // {namespace}local form, which shares its namespace with Name above.
           helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
       }
    } 
    #endregion
}
