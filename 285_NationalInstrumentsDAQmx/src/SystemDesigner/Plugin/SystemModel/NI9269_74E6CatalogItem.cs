/*
 * Exports a catalog item for a one-slot output module that is detected from the driver. Build
 * creates a root process with the localized CSeriesVoltageOutputModule text. It then sets the
 * AnalogOutput soft front panel and four channel names under AOChannels rather than AIChannels,
 * and adds the discovery values and a cSeries connector to CompactDAQDefinition. The item has no
 * accessory slot, and every call after CreateRoot depends on the process it returns.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
   /// <summary>
   /// The attributes give a Shared export, module metadata that links to
   /// CompactDAQDefinitionCatalogItem with 1 and 0, a three-part hardware identifier, and detection
   /// from the driver.
   /// </summary>
   [PartMetadata("LicenseIdentifier", new string[3]
   {
      "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
   }), ExportItemToCatalog(typeof (NI9269_74E6CatalogItem), AccessModifier = CatalogAccessModifier.Shared), WithModuleMetadata(typeof (CompactDAQDefinitionCatalogItem), 1, 0), WithHardwareIdentifierMetadata(9, 4243, 29926), WithHardwareDetectionMetadata(HardwareDetection.DetectedFromDriver)]
   public class NI9269_74E6CatalogItem : ICatalogItemExport<CompactDAQModuleKind>, ICatalogItemExport
   {
      // The local part of this name is the same string that Build passes as the root's name.
      public static readonly XName Name = XName.Get("NI9269_74E6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

      public void Build(ICatalogItemBuilder builder)
      {
         IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
         // The root is created with a null identifier and one slot taken, and later values are set
         // on it.
         IProcess process = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageOutputModule, "NI9269_74E6", identifier: null, numberOfSlotsTaken: 1);
         // This item uses the AnalogOutput front panel because its channels are outputs. The input
         // items in this set use AnalogInput.
         builder.SetValue<IEnumerable<string>>((ISystemModelContent) process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[1]
         {
            "NationalInstruments.InstrumentFramework.AnalogOutput"
         });
         // The output channel names ao0 to ao3 are stored under AOChannels, and this item sets no
         // AIChannels value.
         builder.SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.AOChannels, new string[4]
         {
            "ao0",
            "ao1",
            "ao2",
            "ao3"
         });
         // Reset and self-test modes are 1 and self-calibration is false, as for the input modules
         // here.
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedResetModes, 1);
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedSelfTestModes, 1);
         builder.SetValue<bool>((ISystemModelContent) process, DiscoverySymbols.SupportsSelfCalibration, false);
         // The cSeries connector is the only connection added, and it binds the module to
         // CompactDAQDefinition.
         highLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("cSeries", (XName) "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
      }
   }
}
