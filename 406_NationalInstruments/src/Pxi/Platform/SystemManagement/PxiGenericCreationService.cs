/*
 * Creates discovery content for generic PXI chassis and peripheral modules whose supported tags
 * are "ni-pxi", "ni-qpxi" or "ni-visa". A chassis bag gets the generic chassis item. A peripheral
 * module gets the restricted third-party item when it is restricted, the generic module item when
 * its first driver is not "ni-pxi", and no content otherwise. Resources with no bag or matching
 * neither test are skipped.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemManagement;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using PxiSystemApiPropertyBagExtensions = NationalInstruments.Pxi.Platform.SystemManagement.PxiSystemApiPropertyBagExtensions;
namespace NationalInstruments.Pxi.Platform.SystemManagement
{/// <summary>
    /// Creation service for PXI generic chassis and peripheral modules.
    /// </summary>
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("SupportedTags", new string[] { "ni-pxi", "ni-qpxi", "ni-visa" })]
    internal sealed class PxiGenericCreationService : IDiscoveryCreationService<ISystemApiBackEnd>, IWeightedService
    {
        /// <inheritdoc />
        public IEnumerable<string> SupportedTags => new[] { "ni-pxi", "ni-qpxi", "ni-visa" };

        /// <inheritdoc />
        public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext context)
        {
            var bag = backEnd.GetBagForResource(resource);

            if (bag == null)
                return;

            // The chassis test comes first, so a bag that passes both tests is created as a
            // chassis.
            if (PxiSystemApiPropertyBagExtensions.IsGenericChassis(bag))
            {
                context.CreateContentForResource(resource, PxiGenericChassisCatalogItem.Name, bag.GetDiscoveryAddressItemUniqueName());
            }
            else if (PxiSystemApiPropertyBagExtensions.IsPeripheralModule(bag))
            {
                // The restricted check comes before the driver check and returns at once, so a
                // restricted module never also gets the generic module item.
                if (PxiSystemApiPropertyBagExtensions.IsRestrictedModule(bag, backEnd))
                {
                    context.CreateContentForResource(resource, RestrictedThirdPartyModuleCatalogItem.Name, bag.GetDiscoveryAddressItemUniqueName());
                    return;
                }
                // Modules whose first driver name is "ni-pxi" get no content here.
                if (bag.GetProperty(AttributeTag.DriverProgName0) != (SysProperty)"ni-pxi")
                {
                    context.CreateContentForResource(resource, PxiGenericPeripheralModuleCatalogItem.Name, bag.GetDiscoveryAddressItemUniqueName());
                }
            }
        }

        /// <inheritdoc />
        public double GetWeight<T>() => 0.020;
    }
}
