/*
 * Turns a native property bag that describes a network GPIB controller into an available-hardware
 * entry. It returns null when the bag is missing, when any required attribute can't be read, or
 * when the model number isn't recognized. The entry carries the catalog item name that the
 * discovery agent later uses to create a resource for the controller. Equality and hashing defer
 * entirely to the base type, so two entries that differ only in catalog item name still compare
 * equal.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Gpib.SystemManagement.HardwareDiscovery
{
   /// <summary>
   /// Describes one GPIB-ENET controller found on the network; equality and the hash both come
   /// from the base.
   /// </summary>
   internal sealed class GpibEnetAvailableHardwareInfo : AvailableHardwareInfo, IEquatable<GpibEnetAvailableHardwareInfo>
   {
      /// <summary>
      /// Private, so Build is the only way to get an instance; the base receives an empty string in
      /// the slot between the comment and the network address.
      /// </summary>
      private GpibEnetAvailableHardwareInfo(
         HardwareIdentifier hardwareIdentifier,
         string serialNumber,
         string displayName,
         string comment,
         string networkConnectionAddress,
         XName catalogItemName)
         : base(
            hardwareIdentifier,
            serialNumber,
            displayName,
            comment,
            string.Empty,
            networkConnectionAddress)
      {
         CatalogItemName = catalogItemName;
      }

      public XName CatalogItemName { get; }

      public static GpibEnetAvailableHardwareInfo Build(SafePropertyBagHandle bag)
      {
         if (bag == null)
         {
            return null;
         }

         // The conditions short-circuit, so reading stops at the first attribute that is missing
         // or has the wrong type. All four are required, and the model number must be read as a
         // uint.
         if (!bag.TryGetValue(AttributeTag.SystemUserComment, out string comment) ||
             !bag.TryGetValue(AttributeTag.TcpPrimaryHostname, out string networkConnectionAddress) ||
             !bag.TryGetValue(AttributeTag.ModelNumber, out uint modelNumber) ||
             !bag.TryGetValue(AttributeTag.SerialNumber, out string serialNumber))
         {
            return null;
         }

         string device;
         XName catalogItem;
         // Only one model number is mapped to a device and catalog item. Any other model returns
         // null, which the discovery service filters out.
         switch (modelNumber)
         {
            case 0x753B: // GPIB-ENET/1000
               device = GpibEnet1000Info.DisplayName;
               catalogItem = GpibEnet1000CatalogItem.Name;
               break;
            default:
               return null;
         }

         HardwareIdentifier identifier = new HardwareIdentifier("National Instruments", device);
         // The list separator comes from the current UI culture. If that separator were ", ",
         // serial 01ABCDEF would give "<vendor>, <device>, 01ABCDEF".
         string separator = LocalizationHelpers.GetListSeparatorWithSpace(CultureInfo.CurrentCulture);
         string displayName = identifier.VendorName + separator + device + separator + serialNumber;
         return new GpibEnetAvailableHardwareInfo(identifier, serialNumber, displayName, comment, networkConnectionAddress, catalogItem);
      }

      /// <summary>
      /// Delegates to the base, so the CatalogItemName value plays no part in the Contains and
      /// Except checks used during discovery.
      /// </summary>
      public bool Equals(GpibEnetAvailableHardwareInfo other)
      {
         return base.Equals(other);
      }

      public override bool Equals(object obj)
      {
         return base.Equals(obj);
      }

      public override int GetHashCode()
      {
         // Equality ignores the catalog item name, so the hash comes from the base alone and
         // matches base-type entries.
         return base.GetHashCode();
      }
   }
}
