/*
 * Exports a catalog item whose attributes describe a one-slot module and its hardware detection,
 * and whose Build method creates that module's system model. Build first creates a root process
 * with the localized CSeriesAnalogInputModule text. It then attaches to that process a soft front
 * panel list, sixteen analog input channel names and three discovery values, and finally a cSeries
 * slot connector and one accessory slot. Every later call targets the process that CreateRoot
 * returns, so CreateRoot must run first.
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
   /// The attributes hold the catalog metadata: a Shared export, module metadata that points at
   /// CompactDAQDefinitionCatalogItem with the arguments 1 and 0, a three-part hardware identifier,
   /// and detection from the driver. Build sets none of these itself.
   /// </summary>
   [PartMetadata("LicenseIdentifier", new string[3]
   {
      "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
   }), ExportItemToCatalog(typeof (NI9207DSUB_74DFCatalogItem), AccessModifier = CatalogAccessModifier.Shared), WithModuleMetadata(typeof (CompactDAQDefinitionCatalogItem), 1, 0), WithHardwareIdentifierMetadata(9, 4243, 29919), WithHardwareDetectionMetadata(HardwareDetection.DetectedFromDriver)]
   public class NI9207DSUB_74DFCatalogItem : ICatalogItemExport<CompactDAQModuleKind>, ICatalogItemExport
   {
      // The local part of this qualified name is the same string that Build passes to CreateRoot.
      public static readonly XName Name = XName.Get("NI9207DSUB_74DF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

      public void Build(ICatalogItemBuilder builder)
      {
         IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
         // The identifier is left null and the module takes exactly one slot. Every SetValue call
         // below is keyed to this process.
         IProcess process = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesAnalogInputModule, "NI9207DSUB_74DF", identifier: null, numberOfSlotsTaken: 1);
         builder.SetValue<IEnumerable<string>>((ISystemModelContent) process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[1]
         {
            "NationalInstruments.InstrumentFramework.AnalogInput"
         });
         // The names are in ordinal string order, so a list position is not a channel number. For
         // example, index 2 holds ai10 and index 8 holds ai2.
         builder.SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.AIChannels, new string[16]
         {
            "ai0",
            "ai1",
            "ai10",
            "ai11",
            "ai12",
            "ai13",
            "ai14",
            "ai15",
            "ai2",
            "ai3",
            "ai4",
            "ai5",
            "ai6",
            "ai7",
            "ai8",
            "ai9"
         });
         // The two mode values of 1 and the false self-calibration flag match the other module
         // items in this set. The accessory items use 0 for both modes.
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedResetModes, 1);
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedSelfTestModes, 1);
         builder.SetValue<bool>((ISystemModelContent) process, DiscoverySymbols.SupportsSelfCalibration, false);
         // The connector refers to CompactDAQDefinition by its full XName, which is the same item
         // the module metadata attribute names by type.
         highLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("cSeries", (XName) "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
         // The accessory slot named Connector0 is at index 0 and lists a single allowed entry,
         // 37-Pin TB, with the localized Connector0 text as its label.
         highLevelHelper.AddAccessorySlot(process, "Connector0", 0, new string[1]
         {
            "37-Pin TB"
         }, LocalizedStrings.Connector0);
      }
   }
}
