/*
 * Decides during discovery whether a serial resource gets a second, instrument content beside its
 * primary content. If the resource's property bag lacks a vendor or model name, any existing
 * secondary content is removed. If both names are present, a serial instrument is created, but
 * only when the primary content is so far the only associated content.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.Visa.SystemDesigner.SystemModel;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemManagement
{
    /// <summary>
    /// The service that determines if there is secondary content available for a visa serial resource
    /// </summary>
    internal sealed class VisaSerialSecondaryCreationService : SecondaryCreationService<ISystemApiBackEnd>
    {
        /// <inheritdoc />
        public override void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoverySecondaryCreationContext context)
        {
            var bag = backEnd.GetBagForResource(resource);
            var content = context.GetAllAssociatedContentsForResource(resource);

            // An absent property reads as the empty default, so missing and empty names are
            // treated the same way.
            if (bag.GetPropertyOrDefault(AttributeTag.VendorName, string.Empty) == string.Empty ||
                bag.GetPropertyOrDefault(AttributeTag.ModelName, string.Empty) == string.Empty)
            {
                // The first associated content is treated as the primary one; SingleOrDefault
                // throws if more than one secondary content exists.
                var secondaryContent = content.Skip(1).SingleOrDefault();
                if (secondaryContent != null)
                {
                    context.RemoveSecondaryContent(secondaryContent);
                }

                return;
            }

            // Creating only when exactly one content exists means a resource that already has its
            // secondary content gets no further one.
            if (content.Count() == 1)
            {
                // The new content is named after the resource's discovery address unique name.
                string discoveryAddress = bag.GetDiscoveryAddressItemUniqueName();
                context.CreateContentForResource(resource, VisaSerialInstrumentCatalogItem.Name, discoveryAddress);
            }
        }
    }
}
