/*
 * Defines a catalog item for a one-slot module that is detected from the driver. Build creates a
 * root process with the localized CSeriesCurrentInputModule text and attaches to it one
 * analog-input soft front panel, sixteen ai channel names and the discovery capabilities. It then
 * adds a cSeries connector that ties the module to CompactDAQDefinition and a single accessory
 * slot. Each builder and helper call after CreateRoot works on the returned process, so the calls
 * depend on that order.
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
   /// The metadata attributes give a Shared export, module metadata that refers to
   /// CompactDAQDefinitionCatalogItem with the values 1 and 0, a hardware identifier whose last
   /// part differs from the neighbouring items, and detection from the driver.
   /// </summary>
   [PartMetadata("LicenseIdentifier", new string[3]
   {
      "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
   }), ExportItemToCatalog(typeof (NI9208DSUB_74E0CatalogItem), AccessModifier = CatalogAccessModifier.Shared), WithModuleMetadata(typeof (CompactDAQDefinitionCatalogItem), 1, 0), WithHardwareIdentifierMetadata(9, 4243, 29920), WithHardwareDetectionMetadata(HardwareDetection.DetectedFromDriver)]
   public class NI9208DSUB_74E0CatalogItem : ICatalogItemExport<CompactDAQModuleKind>, ICatalogItemExport
   {
      // The local part of this name matches the name string that Build passes to CreateRoot.
      public static readonly XName Name = XName.Get("NI9208DSUB_74E0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

      public void Build(ICatalogItemBuilder builder)
      {
         IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
         // No identifier is supplied, and numberOfSlotsTaken is 1. The process returned here is
         // the target of all the values set below.
         IProcess process = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesCurrentInputModule, "NI9208DSUB_74E0", identifier: null, numberOfSlotsTaken: 1);
         builder.SetValue<IEnumerable<string>>((ISystemModelContent) process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[1]
         {
            "NationalInstruments.InstrumentFramework.AnalogInput"
         });
         // The sixteen names are sorted as strings rather than numerically, so ai10 to ai15 fall
         // between ai1 and ai2. Code that relies on position must therefore map names rather than
         // use indexes.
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
         // Reset and self-test modes are both 1 and self-calibration is false, the same as for the
         // other module items here.
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedResetModes, 1);
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedSelfTestModes, 1);
         builder.SetValue<bool>((ISystemModelContent) process, DiscoverySymbols.SupportsSelfCalibration, false);
         // The slot connector's type is cSeries, and its target is the CompactDAQDefinition item
         // given as a namespaced XName string.
         highLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("cSeries", (XName) "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
         // Adds one accessory slot, Connector0 at position 0, whose only listed entry is 37-Pin
         // TB.
         highLevelHelper.AddAccessorySlot(process, "Connector0", 0, new string[1]
         {
            "37-Pin TB"
         }, LocalizedStrings.Connector0);
      }
   }
}
