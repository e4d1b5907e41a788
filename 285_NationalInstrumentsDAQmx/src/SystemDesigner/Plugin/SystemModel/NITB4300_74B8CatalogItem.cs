/*
 * Exports a catalog item for an accessory that is detected from the driver and tied by
 * WithAccessoryMetadata to the same accessory kind as the NITB4300B item. Build creates a root
 * with the localized DAQAccessory text and records on it only reset mode 0, self-test mode 0 and
 * no self-calibration. It adds no channels or connectors.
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
   /// This item has the same license and accessory metadata as NITB4300B_74EF. Only the last part
   /// of its hardware identifier differs.
   /// </summary>
   [PartMetadata("LicenseIdentifier", new string[2]
   {
      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
   }), ExportItemToCatalog(typeof (NITB4300_74B8CatalogItem), AccessModifier = CatalogAccessModifier.Shared), WithAccessoryMetadata(new string[] {"PXIe SC 8-chan chan-to-chan isolation"}), WithHardwareIdentifierMetadata(13, 4243, 29880), WithHardwareDetectionMetadata(HardwareDetection.DetectedFromDriver)]
   public class NITB4300_74B8CatalogItem : ICatalogItemExport<DAQAccessoryKind>, ICatalogItemExport
   {
      // The local part of this name is also the name string given to CreateRoot in Build.
      public static readonly XName Name = XName.Get("NITB4300_74B8", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

      public void Build(ICatalogItemBuilder builder)
      {
         // The root is created directly from the accessory helper, so no helper variable is kept.
         IProcess process = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4300_74B8");
         // Zero reset and self-test modes and a false self-calibration flag are the only values
         // this accessory sets.
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedResetModes, 0);
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedSelfTestModes, 0);
         builder.SetValue<bool>((ISystemModelContent) process, DiscoverySymbols.SupportsSelfCalibration, false);
      }
   }
}
