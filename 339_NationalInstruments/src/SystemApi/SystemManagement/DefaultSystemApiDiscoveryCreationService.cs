using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// A creation service that uses the hardware identifiers from system API to create content for them. This allows
    /// the service to create module content only for modules that are supported by catalog items without a
    /// discovery creation service specifically for those items.
    /// </summary>
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [ExportMetadata("SupportedTags", new string[] { })]
    [PartCreationPolicyAttribute(CreationPolicy.Shared)]
    internal sealed class DefaultSystemApiDiscoveryCreationService :
        IDiscoveryCreationService<ISystemApiBackEnd>,
        IWeightedService
    {
        private readonly HardwareIdentifierToCatalogItemMap _identifierToCatalogItemMap;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultSystemApiDiscoveryCreationService"/> class.
        /// </summary>
        [ImportingConstructor]
        public DefaultSystemApiDiscoveryCreationService(HardwareIdentifierToCatalogItemMap identifierToCatalogItemMap)
        {
            _identifierToCatalogItemMap = identifierToCatalogItemMap;
        }

        /// <inheritdoc />
        public IEnumerable<string> SupportedTags => Enumerable.Empty<string>();

        /// <inheritdoc />
        public double GetWeight<T>() => 0.3;

        /// <inheritdoc />
        public void CreateContentForResource(
            ISystemApiBackEnd backEnd,
            IDiscoveryResource resource,
            IDiscoveryCreationContext context)
        {
            var bag = backEnd.GetBagForResource(resource);
            // Resources without a property bag or hardware identifier get no content from this
            // service.
            if (bag == null)
            {
                return;
            }

            var identifier = bag.GetHardwareIdentifier();
            if (identifier == null)
            {
                return;
            }

            // The catalog lookup runs first, so the chassis check only happens for identifiers
            // that map to a catalog item.
            if (_identifierToCatalogItemMap.TryGetCatalogItemName(identifier, out XName catalogItemName) &&
                !ShouldHideModuleInUnsupportedChassis(backEnd, resource, bag, context))
            {
                context.CreateContentForResource(
                    resource,
                    catalogItemName,
                    bag.GetDiscoveryAddressItemUniqueName()
                );
            }
        }

        /// <summary>
        /// If we do not have a link to the parent module or the parent module does not have content it means the
        /// chassis doesn't support modules. We should not discover the module in that case.
        /// </summary>
        private static bool ShouldHideModuleInUnsupportedChassis(
            ISystemApiBackEnd backEnd,
            IDiscoveryResource resource,
            IReadOnlyPropertyBag bag,
            IDiscoveryCreationContext context)
        {
            // Hide modules with ConnectsToBusType == ModuleLink and a link name set whose parent has no content
            var moduleLinkName = (string)bag.GetPropertyOrDefault(AttributeTag.ConnectsToLinkName, string.Empty);
            // The property is unboxed to int before the enum cast, so a missing property reads as
            // 0 and only an explicit ModuleLink value can trigger hiding.
            var busType = (AttrBusType)(int)(bag.GetPropertyOrDefault(AttributeTag.ConnectsToBusType, 0));
            // Both a link name and the ModuleLink bus type are required; a module missing either
            // is never hidden.
            if (!string.IsNullOrEmpty(moduleLinkName) && busType == AttrBusType.ModuleLink)
            {
                var moduleResource = backEnd.GetLinkParentForResource(resource);
                // A missing link parent, or a link parent without content, marks the chassis as
                // unable to hold modules.
                if (moduleResource == null || context.GetAssociatedContentForResource(moduleResource) == null)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
