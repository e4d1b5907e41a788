/*
 * Turns a discovered niimaqdx resource into a USB or Ethernet camera catalog item. It uses the
 * same guarded read as the built-in service but needs only five properties, with no ImaqDxBusType.
 * It rejects items whose IsProductNI is true or that are NotPresent, then picks the catalog item
 * from ConnectsToBusType. The two services' bus checks do not overlap: Usb and Lan are handled
 * only here, and Unknown only by the built-in service.
 */
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Represents the discovery creation service for third party vision acquisition hardware.
    /// </summary>
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [ExportMetadata("SupportedTags", new string[] { "niimaqdx" })]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class ThirdPartyDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
    {
        public IEnumerable<string> SupportedTags => new string[] { "niimaqdx" };

        public void CreateContentForResource(
            ISystemApiBackEnd backEnd,
            IDiscoveryResource resource,
            IDiscoveryCreationContext helper)
        {
            // A resource with no bag creates nothing.
            var resourceBag = backEnd.GetBagForResource(resource);
            if (resourceBag is null)
            {
                return;
            }

            // All five properties read below must exist, or the resource is skipped before any
            // cast.
            if (!resourceBag.ContainsProperty(AttributeTag.IsProductNI) ||
                !resourceBag.ContainsProperty(AttributeTag.IsPresentStatus) ||
                !resourceBag.ContainsProperty(AttributeTag.ConnectsToBusType) ||
                !resourceBag.ContainsProperty(AttributeTag.ItemIsDevice) ||
                !resourceBag.ContainsProperty(AttributeTag.DriverItemName0))
            {
                return;
            }

            // Declared outside the try block so the checks and the switch can use them.
            bool isNiDevice;
            IsPresentStatus isPresentStatus;
            AttrBusType busType;
            bool isDevice;
            string driverItemName;
            try
            {
                isNiDevice = (bool)resourceBag.GetProperty(AttributeTag.IsProductNI).Value;
                isPresentStatus = (IsPresentStatus)resourceBag.GetPropertyOrDefault(AttributeTag.IsPresentStatus, 0).Value;
                busType = (AttrBusType)resourceBag.GetProperty(AttributeTag.ConnectsToBusType).Value;
                isDevice = (bool)resourceBag.GetPropertyOrDefault(AttributeTag.ItemIsDevice, false).Value;
                driverItemName = (string)resourceBag.GetProperty(AttributeTag.DriverItemName0).Value;
            }
            catch (System.InvalidCastException)
            {
                // A type mismatch on any of the five casts ends the method with no content.
                return;
            }

            // Unlike the built-in service, the bus type is not filtered here; it chooses the
            // catalog item in the switch below.
            if (isNiDevice
                || isPresentStatus == IsPresentStatus.NotPresent)
            {
                return;
            }

            // Items that are not devices pass the filters but create nothing.
            if (isDevice)
            {
                XName catalogItem;
                // For example, a Usb resource maps to UsbCameraCatalogItem and a Lan resource to
                // EthernetCameraCatalogItem.
                switch (busType)
                {
                    case AttrBusType.Usb:
                        {
                            catalogItem = UsbCameraCatalogItem.Name;
                        }
                        break;
                    case AttrBusType.Lan:
                        {
                            catalogItem = EthernetCameraCatalogItem.Name;
                        }
                        break;
                    // Every other bus type, including Unknown, returns without calling the helper.
                    default:
                        {
                            return;
                        }
                }

                // Creates the content from the chosen catalog item, using the name read from
                // DriverItemName0.
                helper.CreateContentForResource(resource, catalogItem, driverItemName);
            }
        }
    }
}
