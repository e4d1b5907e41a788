/*
 * Exported through MEF as a discovery creation service for the "nisyscfg" tag, it turns a
 * discovered resource into system controller content only when the backend's bag for that resource
 * offers the local-system service. Resources with no bag, or whose bag lacks that service, produce
 * no content. Through IWeightedService it reports a fixed weight of 0.25.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.Desktop.SystemManagement
{
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [ExportMetadata("SupportedTags", new[] { "nisyscfg" })]
    internal class DesktopDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>, IWeightedService
    {
        public IEnumerable<string> SupportedTags
        {
            get
            {
                // Keep this in step with the SupportedTags export metadata on the class, which
                // lists the same single tag.
                yield return "nisyscfg";
            }
        }

        public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext context)
        {
            var bag = backEnd.GetBagForResource(resource);
            // A resource that has no bag in the backend is skipped rather than treated as an
            // error.
            if (bag == null)
            {
                return;
            }

            // Only create content for a desktop system controller
            if (bag.HasService(NationalInstruments.SystemApi.ServiceType.LocalSystem))
            {
                context.CreateContentForResource(resource, DesktopCatalogItem.Name, "SystemController");
            }
        }

        public double GetWeight<T>()
        {
            // System controller should be discovered after any other discovery services for better device matching.
            return 0.25;
        }
    }
}
