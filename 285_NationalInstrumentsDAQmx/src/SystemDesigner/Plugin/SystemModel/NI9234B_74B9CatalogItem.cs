/*
 * Declares a catalog item for a one-slot module that is detected from the driver. Unlike most
 * items in this set, its export uses Private access. Build creates a root process with the
 * localized CSeriesSoundAndVibrationInputModule text and sets on it an analog-input soft front
 * panel, four ai channels and the discovery values. It ends by adding a cSeries connector to
 * CompactDAQDefinition and adds no accessory slot.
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
   /// The export's access modifier is Private here, while the other items in this set are Shared.
   /// The remaining attributes follow the same module and hardware detection pattern.
   /// </summary>
   [PartMetadata("LicenseIdentifier", new string[3] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"}), ExportItemToCatalog(typeof (NI9234B_74B9CatalogItem), AccessModifier = CatalogAccessModifier.Private), WithModuleMetadata(typeof (CompactDAQDefinitionCatalogItem), 1, 0), WithHardwareIdentifierMetadata(9, 4243, 29881), WithHardwareDetectionMetadata(HardwareDetection.DetectedFromDriver)]
   public class NI9234B_74B9CatalogItem : ICatalogItemExport<CompactDAQModuleKind>, ICatalogItemExport
   {
      // This qualified name shares its local part with the string that Build passes to CreateRoot.
      public static readonly XName Name = XName.Get("NI9234B_74B9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

      public void Build(ICatalogItemBuilder builder)
      {
         IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
         // The root has a null identifier and occupies one slot. The following calls attach their
         // values to this process.
         IProcess process = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesSoundAndVibrationInputModule, "NI9234B_74B9", identifier: null, numberOfSlotsTaken: 1);
         builder.SetValue<IEnumerable<string>>((ISystemModelContent) process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[1]
         {
            "NationalInstruments.InstrumentFramework.AnalogInput"
         });
         // The four channel names are ai0 to ai3. With single digits, string order and numeric
         // order agree.
         builder.SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.AIChannels, new string[4]
         {
            "ai0",
            "ai1",
            "ai2",
            "ai3"
         });
         // Both modes are set to 1 and self-calibration is reported as false.
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedResetModes, 1);
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedSelfTestModes, 1);
         builder.SetValue<bool>((ISystemModelContent) process, DiscoverySymbols.SupportsSelfCalibration, false);
         // This is the only connector added. No accessory slot is created, unlike the
         // sixteen-channel input modules.
         highLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("cSeries", (XName) "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
      }
   }
}
