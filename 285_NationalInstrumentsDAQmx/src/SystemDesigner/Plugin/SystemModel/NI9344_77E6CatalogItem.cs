/*
 * Registers a catalog item for a CompactDAQ module that offers counter and digital channels and
 * passes its properties to the catalog builder. Attributes on the class carry export, hardware
 * identifier, license, self-detection and parent module metadata, and Name holds the namespaced
 * item name. Build gets the module helper, creates the root, writes front panel identifiers,
 * counter channel names, digital line and port names and the discovery settings on that root, and
 * adds the slot connector last.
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
    #region NI9344_77E6 CatalogItem

    /// <summary>Exports NI9344_77E6 as catalog item</summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9344_77E6CatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 30694)]
    [PartMetadata("LicenseIdentifier", "{9C23D3B6-4526-4651-9815-13ED5BB616EB}" )]
    [PartMetadata("LicenseIdentifier", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" )]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" )]
    [WithHardwareDetectionMetadata(HardwareDetection.SelfDetected)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]public class NI9344_77E6CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>The exported name of NI9344_77E6</summary>
        public static readonly XName Name = XName.Get("NI9344_77E6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>This function is used to build the NI9344_77E6 catalog item</summary>
        public void Build(ICatalogItemBuilder builder)
        {
           var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
           // The root uses the user interface module display string, and its last argument matches
           // the local part of Name.
           var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesUserInterfaceModule, "NI9344_77E6");
           // The list mixes counter input, counter output, digital input and digital output panels
           // and is passed as given, in one string array.
           builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
           // Counter inputs use the four names ctr0 to ctr3.
           builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
           // Counter outputs reuse ctr0 to ctr3 and add freqout, so this array holds five names
           // while the input array holds four.
           builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
           // Digital input lines are named port/line paths, and each one starts with port0, the
           // only port listed for input on the next line.
           builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3" });
           builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0" });
           // Digital output lines sit on port1, matching the single output port on the next line;
           // if a port is renamed, its line prefixes must be renamed with it.
           builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
           builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port1" });
           // Mode values are stored as int through explicit casts.
           builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
           builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
           builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
           // The target is an {namespace}local XName string that shares Name's namespace.
           helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
       }
    } 
    #endregion
}
