/*
 * Turns a discovered niimaqdx resource into a BuiltInCameraCatalogItem. CreateContentForResource
 * fetches the resource's property bag, requires six properties and casts each one. It returns
 * quietly on a missing bag, a missing property or a wrong type. It then keeps only items whose
 * IsProductNI is false, that are not NotPresent, whose ConnectsToBusType is Unknown, that are
 * devices, and whose ImaqDxBusType equals one of the two constants. One shared instance serves all
 * calls.
 */
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemManagement;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Represents the discovery creation service for built-in vision acquisition hardware.
    /// </summary>
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [ExportMetadata("SupportedTags", new string[] { "niimaqdx" })]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class BuiltInDeviceDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
    {
        // The only two ImaqDxBusType values that produce content. Any other value ends the method
        // without creating anything.
        private const int SimulatedBusType = 544434541;
        private const int DirectShowBusType = 1685284983;

        // Mirrors the tag listed in the ExportMetadata attribute; both name only niimaqdx.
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

            // Every property read below must be present, or the resource is skipped before any
            // cast can fail. IsProductNI is in this list as well, alongside the cast guard
            // below.
            if (!resourceBag.ContainsProperty(AttributeTag.IsProductNI) ||
                !resourceBag.ContainsProperty(AttributeTag.IsPresentStatus) ||
                !resourceBag.ContainsProperty(AttributeTag.ConnectsToBusType) ||
                !resourceBag.ContainsProperty(AttributeTag.ItemIsDevice) ||
                !resourceBag.ContainsProperty(AttributeTag.DriverItemName0) ||
                !resourceBag.ContainsProperty(VisionCustomTags.ImaqDxBusType))
            {
                return;
            }

            // Declared outside the try block so the filters after it can use the values that were
            // read.
            bool isNiDevice;
            IsPresentStatus isPresentStatus;
            AttrBusType busType;
            bool isDevice;
            string driverItemName;
            int imaqDxBusType;
            try
            {
                isNiDevice = (bool)resourceBag.GetProperty(AttributeTag.IsProductNI).Value;
                isPresentStatus = (IsPresentStatus)resourceBag.GetPropertyOrDefault(AttributeTag.IsPresentStatus, 0).Value;
                busType = (AttrBusType)resourceBag.GetProperty(AttributeTag.ConnectsToBusType).Value;
                isDevice = (bool)resourceBag.GetPropertyOrDefault(AttributeTag.ItemIsDevice, false).Value;
                driverItemName = (string)resourceBag.GetProperty(AttributeTag.DriverItemName0).Value;
                imaqDxBusType = (int)resourceBag.GetProperty(VisionCustomTags.ImaqDxBusType).Value;
            }
            catch (System.InvalidCastException)
            {
                // A stored value whose type does not match its cast, such as an int in
                // IsProductNI, ends the method with no content. Only InvalidCastException is
                // caught here.
                return;
            }

            // Any one of these conditions rejects the resource. Requiring bus type Unknown is the
            // opposite of the third-party service, which only accepts Usb and Lan.
            if (isNiDevice
                || isPresentStatus == IsPresentStatus.NotPresent
                || busType != AttrBusType.Unknown)
            {
                return;
            }

            // Items that are not devices pass every filter but still create no content.
            if (isDevice)
            {
                XName catalogItem;
                switch (imaqDxBusType)
                {
                    // Both constants fall through to the same catalog item.
                    case SimulatedBusType:
                    case DirectShowBusType:
                        {
                            catalogItem = BuiltInCameraCatalogItem.Name;
                        }
                        break;
                    // Returns before the helper is called, so unrecognised ImaqDx bus types leave
                    // the diagram unchanged.
                    default:
                        {
                            return;
                        }
                }

                // Passes the resource, the chosen catalog item and the name read from
                // DriverItemName0.
                helper.CreateContentForResource(resource, catalogItem, driverItemName);
            }
        }
    }
}
