using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Creates discovery content for DAQmx devices so that they can show up in topology manager. Since the discovery
    /// feature doesn't use our plugins for device discovery, we need some way for it to correctly populate PXIe device
    /// discoveries.
    /// </summary>
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [ExportMetadata("SupportedTags", new[] { "nisyscfg" })]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DaqSystemDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
    {
        /// <summary>
        /// Gets the resource manager names supported by this creation service.
        /// </summary>
        public IEnumerable<string> SupportedTags => new[] { "nisyscfg" };

        // The resource must pass three filters before any content is created: it needs a property
        // bag, it must be the nisyscfg driver, and it needs a nonzero model number that is in the
        // long-PID catalog.
        public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource,
            IDiscoveryCreationContext helper)
        {
            // Ignore if there's no prop bag for this resource, since we have nothing to work with here.
            var propertyBag = backEnd.GetBagForResource(resource);

            // Verify that we're supporting the driver that the resource is a part of.  No reason to perform these calculations if we're
            // ignoring the resource completely anyways.
            if (propertyBag == null)
                return;

            var driverProgName0 = propertyBag.GetPropertyOrDefault(AttributeTag.DriverProgName0, string.Empty);
            // Resources from any other driver are skipped.
            if (driverProgName0 != "nisyscfg")
            {
                // Ignore if this isn't a device we support.
                return;
            }

            // The casts assume these properties hold ints. A value of another boxed type would
            // throw InvalidCastException.
            var modelNumber = (int)propertyBag.GetPropertyOrDefault(AttributeTag.ModelNumber, 0);
            if (modelNumber == 0)
            {
                // Ignore if there's no model number.
                return;
            }
            
            var vendorId = (int)propertyBag.GetPropertyOrDefault(AttributeTag.VendorNumber, 0);
            var type = (int)propertyBag.GetPropertyOrDefault(AttributeTag.ConnectsToBusType, 0);
            // The identifier is built from bus type, vendor and model. All three must match a
            // catalog key.
            var deviceIdentifier = new DaqDeviceIdentifier(type, vendorId, modelNumber); 
            if (!DaqmxPidAdjustmentCatalog.LongPidDevices.ContainsKey(deviceIdentifier))
            {
                // Ignore if this is not one of our known long-PID devices.
                return;
            }

            var content = DaqmxPidAdjustmentCatalog.LongPidDevices[deviceIdentifier];
            var discoveryAddress = propertyBag.GetDiscoveryAddressItemUniqueName();

            // Last but certainly not least, create the content.
            helper.CreateContentForResource(resource, content, discoveryAddress);
        }
    }
}
