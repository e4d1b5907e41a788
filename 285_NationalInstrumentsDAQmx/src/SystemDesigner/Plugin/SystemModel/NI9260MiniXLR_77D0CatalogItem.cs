/*
 * Provides a catalog item for a CompactDAQ output module and describes it to the catalog builder.
 * Attributes attach export, hardware identifier, license identifiers, self-detected discovery and
 * the CompactDAQ definition as the parent module. Name holds the item's namespaced name. Build
 * works in sequence: it gets the helper, creates the root, writes the analog output panel, the
 * output channel names and the reset, self-test and calibration settings, and finally adds a
 * cSeries slot connector.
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
    #region NI9260MiniXLR_77D0 CatalogItem

    /// <summary>Exports NI9260MiniXLR_77D0 as catalog item</summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9260MiniXLR_77D0CatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 30672)]
    [PartMetadata("LicenseIdentifier", "{9C23D3B6-4526-4651-9815-13ED5BB616EB}" )]
    [PartMetadata("LicenseIdentifier", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" )]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" )]
    [WithHardwareDetectionMetadata(HardwareDetection.SelfDetected)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]public class NI9260MiniXLR_77D0CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>The exported name of NI9260MiniXLR_77D0</summary>
        public static readonly XName Name = XName.Get("NI9260MiniXLR_77D0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>This function is used to build the NI9260MiniXLR_77D0 catalog item</summary>
        public void Build(ICatalogItemBuilder builder)
        {
           var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
           // The third argument, NI9260MiniXLR_77D0, matches the local part of Name and must be
           // changed with it, and the entry shares the voltage output display string.
           var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageOutputModule, "NI9260MiniXLR_77D0");
           builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogOutput" });
           // Two analog output channels, ao0 and ao1, are stored under AOChannels as a string
           // array.
           builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1" });
           // Stored as int through casts, so readers see integers rather than enum values.
           builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
           builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
           // Self-calibration is recorded as unsupported with a plain false.
           builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
           // The connector target is an expanded XName string in {namespace}local form, and it
           // reuses the namespace used by Name.
           helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
       }
    } 
    #endregion
}
