using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// This class is overriden to handle syncConnections flowing to and from a resource
    /// </summary>
    public class SyncConnectionResourceChangeService : SystemApiResourceChangeService
    {
        /// <summary>
        /// This method is used to update a bag before a change has taken effect.
        /// </summary>
        /// <param name="backEnd">The SystemAPIBackEnd that supports the change service.</param>
        /// <param name="changeDescriptor">The changeDescriptor that we may have a pending change on.</param>
        /// <param name="bag">The bag that is about to be modified.</param>
        /// <param name="context">The Service context.</param>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
            // Update the sync connections
            ResourceChangeServiceUtilities.UpdateBagFromChangeDescriptorList(bag, AttributeTag.NumSyncConnections, AttributeTag.ConnectsToSyncNames,
                DAQmxSymbols.ConnectsToSyncNames, changeDescriptor, x => x, true, true, true);
        }

        /// <summary>
        /// This method is used to update the content or the "model" to a resource
        /// </summary>
        /// <param name="backEnd">The SystemAPIBackEnd that supports the change service.</param>
        /// <param name="content">The content (source model) that needs to be updated.</param>
        /// <param name="bag">The propertyBag to apply to the source model.</param>
        /// <param name="context">The Discovery context provided by DiscoveryCreationService</param>
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag,
            IDiscoveryModificationContext context)
        {
            // Names and types share the NumSyncConnections count, so entry i of each list
            // describes the same connection.
            ResourceChangeServiceUtilities.UpdateListSymbolFromBag(context, bag, AttributeTag.ConnectsToSyncNames, AttributeTag.NumSyncConnections, 
                DAQmxSymbols.ConnectsToSyncNames, content, x => (string)x.Value);
            // A type value that is not stored as a uint makes this cast throw.
            ResourceChangeServiceUtilities.UpdateListSymbolFromBag(context, bag, AttributeTag.ConnectsToSyncTypes, AttributeTag.NumSyncConnections, 
                DAQmxSymbols.ConnectsToSyncTypes, content, x => (SyncLinkType)(uint)x.Value);
        }

        /// <summary>
        /// Deployment of this change is supported only for modify and export. Create is excluded.
        /// </summary>
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            return mode == ResourceChangeMode.Modify || mode == ResourceChangeMode.Export;
        }
    }
}
