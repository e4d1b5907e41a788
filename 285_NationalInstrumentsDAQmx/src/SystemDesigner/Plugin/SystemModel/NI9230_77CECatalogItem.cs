/*
 * Makes a CompactDAQ module kind available as a catalog item and records its settings through the
 * catalog builder. Metadata attributes on the class cover export, hardware identification,
 * licensing, self-detection and the parent CompactDAQ definition. The static Name gives the item's
 * namespaced name. Build gets the module helper, creates the root, sets the front panel, channel,
 * reset, self-test and calibration values on it, and adds the slot connector last.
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
    #region NI9230_77CE CatalogItem

    /// <summary>Exports NI9230_77CE as catalog item</summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9230_77CECatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 30670)]
    [PartMetadata("LicenseIdentifier", "{9C23D3B6-4526-4651-9815-13ED5BB616EB}" )]
    [PartMetadata("LicenseIdentifier", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" )]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" )]
    [WithHardwareDetectionMetadata(HardwareDetection.SelfDetected)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]public class NI9230_77CECatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>The exported name of NI9230_77CE</summary>
        public static readonly XName Name = XName.Get("NI9230_77CE", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>This function is used to build the NI9230_77CE catalog item</summary>
        public void Build(ICatalogItemBuilder builder)
        {
           var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
           // This entry is shown under the sound and vibration input display string, and its third
           // argument matches the local part of Name.
           var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesSoundAndVibrationInputModule, "NI9230_77CE");
           builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
           // Only three analog input channel names are listed here, ai0, ai1 and ai2, instead of
           // the eight used for the temperature input entries.
           builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2" });
           // The enum values are cast to int before storage, so readers get integers back.
           builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
           builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
           builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
           // The target string has the {namespace}local form of an XName and reuses the namespace
           // from Name; update it along with Name if that namespace changes.
           helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
       }
    } 
    #endregion
}
