/*
 * Declares a catalog item for a CompactDAQ output module and sets its properties through the
 * catalog builder. The class attributes hold the export, hardware identifier, license, detection
 * and parent module metadata. Name is the namespaced name of the item. Build gets the module
 * helper and creates the root before any value is written, then stores the analog output front
 * panel, the output channel names and the discovery settings, and adds the slot connector last.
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
    #region NI9260BNC_77CF CatalogItem

    /// <summary>Exports NI9260BNC_77CF as catalog item</summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9260BNC_77CFCatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 30671)]
    [PartMetadata("LicenseIdentifier", "{9C23D3B6-4526-4651-9815-13ED5BB616EB}" )]
    [PartMetadata("LicenseIdentifier", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" )]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" )]
    [WithHardwareDetectionMetadata(HardwareDetection.SelfDetected)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]public class NI9260BNC_77CFCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>The exported name of NI9260BNC_77CF</summary>
        public static readonly XName Name = XName.Get("NI9260BNC_77CF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>This function is used to build the NI9260BNC_77CF catalog item</summary>
        public void Build(ICatalogItemBuilder builder)
        {
           var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
           // The entry uses the voltage output display string; its last argument matches the local
           // part of Name.
           var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageOutputModule, "NI9260BNC_77CF");
           // The front panel listed here is the analog output one, unlike the input entries, which
           // list the analog input panel.
           builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogOutput" });
           // Output channels go under the AOChannels symbol rather than AIChannels, with the two
           // names ao0 and ao1.
           builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1" });
           // The enum values are cast to int before they are stored.
           builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
           builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
           builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
           // The target is an {namespace}local XName string that shares its namespace with Name.
           helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
       }
    } 
    #endregion
}
