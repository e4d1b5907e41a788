/*
 * Registers an accessory catalog item, detected from the driver, that applies to the accessory
 * kind named in WithAccessoryMetadata. Build only creates a root through the accessory helper and
 * sets three discovery values on it. It adds no channels, front panels or connectors.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
   /// <summary>
   /// This item lists two license identifiers, where the module items list three. The accessory
   /// metadata string and the hardware identifier, whose first part is 13, mark it as an accessory.
   /// </summary>
   [PartMetadata("LicenseIdentifier", new string[2]
   {
      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
   }), ExportItemToCatalog(typeof (NITB4300B_74EFCatalogItem), AccessModifier = CatalogAccessModifier.Shared), WithAccessoryMetadata(new string[] {"PXIe SC 8-chan chan-to-chan isolation"}), WithHardwareIdentifierMetadata(13, 4243, 29935), WithHardwareDetectionMetadata(HardwareDetection.DetectedFromDriver)]
   public class NITB4300B_74EFCatalogItem : ICatalogItemExport<DAQAccessoryKind>, ICatalogItemExport
   {
      // The local part of this name matches the string that Build passes to CreateRoot.
      public static readonly XName Name = XName.Get("NITB4300B_74EF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

      public void Build(ICatalogItemBuilder builder)
      {
         // The accessory helper's CreateRoot takes no identifier or slot count, unlike the module
         // helper.
         IProcess process = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4300B_74EF");
         // Both modes are 0 for accessories, where the module items use 1.
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedResetModes, 0);
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedSelfTestModes, 0);
         builder.SetValue<bool>((ISystemModelContent) process, DiscoverySymbols.SupportsSelfCalibration, false);
      }
   }
}
