/*
 * Declares an accessory catalog item, detected from the driver, for the accessory kind named "PXIe
 * SC 8-chan bridge" in its metadata. Build creates a root with the localized DAQAccessory text and
 * sets reset mode 0, self-test mode 0 and self-calibration false. It adds nothing else.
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
   /// The accessory metadata string differs from the two NITB4300 items, while the license list and
   /// the first parts of the hardware identifier are the same.
   /// </summary>
   [PartMetadata("LicenseIdentifier", new string[2]
   {
      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
   }), ExportItemToCatalog(typeof (NITB4330_74F0CatalogItem), AccessModifier = CatalogAccessModifier.Shared), WithAccessoryMetadata(new string[] {"PXIe SC 8-chan bridge"}), WithHardwareIdentifierMetadata(13, 4243, 29936), WithHardwareDetectionMetadata(HardwareDetection.DetectedFromDriver)]
   public class NITB4330_74F0CatalogItem : ICatalogItemExport<DAQAccessoryKind>, ICatalogItemExport
   {
      // The local part of this name matches the string that Build passes to CreateRoot.
      public static readonly XName Name = XName.Get("NITB4330_74F0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

      public void Build(ICatalogItemBuilder builder)
      {
         // The root has only a kind, a localized label and a name, with no identifier or slot
         // arguments.
         IProcess process = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4330_74F0");
         // All three discovery values mark this accessory as supporting no reset, self-test or
         // self-calibration modes.
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedResetModes, 0);
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedSelfTestModes, 0);
         builder.SetValue<bool>((ISystemModelContent) process, DiscoverySymbols.SupportsSelfCalibration, false);
      }
   }
}
