/*
 * Publishes a catalog item for a CompactDAQ module kind and supplies its properties to the catalog
 * builder. The attributes on the class give its export, hardware identifier, license identifiers,
 * self-detected discovery and its link to the CompactDAQ definition item. Name is the item's
 * namespaced name. Build keeps one order: it gets the helper, creates the root, sets values on the
 * root, and then attaches a cSeries slot connector.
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
    #region NI9247_77E7 CatalogItem

    /// <summary>Exports NI9247_77E7 as catalog item</summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9247_77E7CatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 30695)]
    [PartMetadata("LicenseIdentifier", "{9C23D3B6-4526-4651-9815-13ED5BB616EB}" )]
    [PartMetadata("LicenseIdentifier", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" )]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" )]
    [WithHardwareDetectionMetadata(HardwareDetection.SelfDetected)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]public class NI9247_77E7CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>The exported name of NI9247_77E7</summary>
        public static readonly XName Name = XName.Get("NI9247_77E7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>This function is used to build the NI9247_77E7 catalog item</summary>
        public void Build(ICatalogItemBuilder builder)
        {
           var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
           // The display text is the current input string, and the last argument matches the local
           // part of Name.
           var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesCurrentInputModule, "NI9247_77E7");
           builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
           // The three channel names, ai0 to ai2, go onto the root as a string array under the
           // analog input symbol.
           builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2" });
           // The reset and self-test enums are stored as int values, so they must be cast back
           // when read.
           builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
           builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
           builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
           // The connector's target is written as an expanded XName string, {namespace}local,
           // using the same namespace as Name.
           helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
       }
    } 
    #endregion
}
