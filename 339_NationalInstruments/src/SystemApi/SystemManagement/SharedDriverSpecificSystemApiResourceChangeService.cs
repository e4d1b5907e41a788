using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Defines a shared driver-specific <see cref="IResourceChangeService"/> that's based on <see cref="SystemApiResourceChangeService"/> 
    /// with overridden methods to provide support for the senarios that use a different set of discovery symbols in comparison the rest of the drivers.
    /// </summary>
    public class SharedDriverSpecificSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        /// <summary>
        /// Read directly by numeric ID because this driver family exposes the routes capability
        /// under its own attribute.
        /// </summary>
        private static readonly AttributeTag _supportsDeviceRoutesTag = new AttributeTag(33841152, PropertyType.Bool);

        /// <summary>
        /// Replaces the base update completely, so only the device routes symbol is refreshed from
        /// the bag.
        /// </summary>
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            context.UpdateSymbolFromBag(bag, _supportsDeviceRoutesTag, DiscoverySymbols.SupportsDeviceRoutes, content);
        }

        /// <summary>
        /// No change mode is deployable for these drivers, which is why ApplyChangeToBag leaves the
        /// bag untouched.
        /// </summary>
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            return false;
        }

        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor,
            PropertyBag bag, IResourceChangeContext context)
        {
            // Do nothing.
        }
    }
}
