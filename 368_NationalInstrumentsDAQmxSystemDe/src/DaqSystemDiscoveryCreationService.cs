using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [ExportMetadata("SupportedTags", new[] { "nisyscfg" })]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DaqSystemDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
    {
        // Must stay in step with the SupportedTags export metadata above.
        private static readonly IEnumerable<string> _supportedTags = new[] {"nisyscfg"};

        public IEnumerable<string> SupportedTags => _supportedTags;

        public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource,
            IDiscoveryCreationContext context)
        {
            // Get the bag for this resource.
            var bag = backEnd.GetBagForResource(resource);
            if (bag == null) return;

            // Ignore the resource if it does not have a valid product ID.
            var productIdentifier = GetProductIdentifier(bag);
            // Zero means either the resource was not explored through nisyscfg or it has no model
            // number. Both cases are skipped.
            if (productIdentifier == 0) return;

            // Get the device properties that we'll use to build the DAQmx device identifier.
            var factoryIdentifier = (int)bag.GetPropertyOrDefault(AttributeTag.VendorNumber, 0);
            var busType = (int)bag.GetPropertyOrDefault(AttributeTag.ConnectsToBusType, 0);

            // Build the DAQmx device identifier so we can determine if we need to use an alternate model.
            var deviceIdentifier = new DaqDeviceIdentifier(busType, factoryIdentifier, productIdentifier);
            // Only devices listed in the adjustment catalog get content from this service; all
            // others are left to other creation services.
            if (!DaqmxPidAdjustmentCatalog.LongPidDevices.ContainsKey(deviceIdentifier)) return;

            // Get the adjusted model, and create the content with it.
            var daqModel = DaqmxPidAdjustmentCatalog.LongPidDevices[deviceIdentifier];
            var hardwareAlias = bag.GetDiscoveryAddressItemUniqueName();
            context.CreateContentForResource(resource, daqModel, hardwareAlias);
        }

        private int GetProductIdentifier(IReadOnlyPropertyBag bag)
        {
            // Ignore the resource if it was not explored via nisyscfg.
            var driverName = bag.GetPropertyOrDefault(AttributeTag.DriverProgName0, string.Empty);
            // Returning 0 doubles as the rejection signal for the caller.
            if (driverName != "nisyscfg") return 0;
            return (int)bag.GetPropertyOrDefault(AttributeTag.ModelNumber, 0);
        }
    }
}
