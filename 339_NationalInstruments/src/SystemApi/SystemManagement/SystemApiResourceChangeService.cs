using System.Net;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    ///     Service that applies resource change requests to the System API backend.
    /// </summary>
    public abstract class SystemApiResourceChangeService : ResourceChangeService<ISystemApiBackEnd>
    {
        #region ResourceChangeService

        /// <summary>
        /// Updates a content from a resource.
        /// </summary>
        /// <param name="backEnd">Backend to update.</param>
        /// <param name="content">Valid content for <paramref name="resource" />.</param>
        /// <param name="resource">Resource from which to update <paramref name="content" />.</param>
        /// <param name="context">Discovery modification context performing the update.</param>
        /// <remarks>
        /// The caller of this method is responsible for ensuring that the content passes the
        /// <see cref="IDiscoveryResourceService.CanRepresentResourceWithContent(IDiscoveryBackEnd,IDiscoveryResource,ISystemModelContent)"/>
        /// pipeline. This method might assume that the content is appropriate for the input resource in order to avoid
        /// unnecessary verification of this condition.
        /// </remarks>
        public sealed override void UpdateContentFromResource(ISystemApiBackEnd backEnd, ISystemModelContent content,
            IDiscoveryResource resource,
            IDiscoveryModificationContext context)
        {
            // Resources with no bag are skipped silently, and the content is left as it was.
            var bag = backEnd.GetBagForResource(resource);
            if (bag != null)
            {
                UpdateContentFromBag(backEnd, content, bag, context);
            }
        }

        /// <summary>
        /// Applies a resource change of a particular change type to a resource.
        /// </summary>
        /// <param name="backEnd">Backend to change.</param>
        /// <param name="changeDescriptor">Description of the changed properties to apply.</param>
        /// <param name="resource">Resource to make changes.</param>
        /// <param name="context">Resource change context performing the apply.</param>
        /// <remarks>
        /// The caller of this method will ensure that the resource change has passed pipeline verification as well as
        /// <see cref="IResourceChangeService{TDiscoveryBackEnd}.CanApplyResourceChange"/>.
        /// This method can assume that the change is ready to be applied and will successfully modify the resource.
        /// </remarks>
        protected sealed override void ApplyChangeToResourceCore(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, IDiscoveryResource resource,
            IResourceChangeContext context)
        {
            // The writable bag is passed without a null check. This relies on the caller's
            // pipeline guarantee that the change can be applied.
            var bag = backEnd.GetWritableBagForResource(resource);
            ApplyChangeToBag(backEnd, changeDescriptor, bag, context);
        }

        #endregion

        #region Protected Instance Members

        /// <summary>
        ///     Updates a content based on its corresponding resource bag.
        /// </summary>
        /// <param name="backEnd">
        ///     Backend to update.
        /// </param>
        /// <param name="content">
        ///     Content to update.
        /// </param>
        /// <param name="bag">
        ///     Bag to populate <paramref name="content" />.
        /// </param>
        /// <param name="context">
        ///     Discovery modification context.
        /// </param>
        protected abstract void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content,
            IReadOnlyPropertyBag bag,
            IDiscoveryModificationContext context);

        /// <summary>
        ///     Applies a change to a property bag.
        /// </summary>
        /// <param name="backEnd">
        ///     Backend to change.
        /// </param>
        /// <param name="changeDescriptor">
        ///     Description of the change to apply.
        /// </param>
        /// <param name="bag">
        ///     Property bag to change.
        /// </param>
        /// <param name="context">
        ///     Resource change context.
        /// </param>
        protected abstract void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor,
            PropertyBag bag, IResourceChangeContext context);

        /// <summary>
        ///     Parses an IP address.
        /// </summary>
        /// <param name="propertyValue">
        ///     System API property value to parse.
        /// </param>
        /// <returns>
        ///     Parsed address or <see langword="null" /> if IP address could not be parsed.
        /// </returns>
        protected static IPAddress ParseIpAddress(SysProperty propertyValue)
        {
            // The property is parsed through its text form. Text that is not an address gives null
            // rather than an exception.
            var parsedAddr = propertyValue.ToString();

            IPAddress address;
            return IPAddress.TryParse(parsedAddr, out address) ? address : null;
        }

        #endregion Protected Instance Members
    }
}
