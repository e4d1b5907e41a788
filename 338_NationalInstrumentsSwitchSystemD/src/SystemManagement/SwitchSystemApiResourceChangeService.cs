/*
 * Moves switch-specific settings from a resource change descriptor into the property bag used by
 * the system API back end, and from a bag back into system model content. ApplyChangeToBag writes
 * the configured topology and three channel lists into the bag. UpdateContentFromBag reads those
 * same values plus test support flags, expansion bridge flags, slot number, model number and slot
 * count into symbols on the content. Only the two deployment modes are reported as supported for
 * deployment changes.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Linq;
using static NationalInstruments.Switch.SystemDesign.SystemModel.SwitchSymbols;

namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    internal class SwitchSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        #region Overrides

        /// <summary>
        /// Apply changes to bag.
        /// </summary>
        /// <param name="backEnd">The back end.</param>
        /// <param name="changeDescriptor">Descriptor for the resource change.</param>
        /// <param name="bag">The bag to be changed.</param>
        /// <param name="context">The context of the change.</param>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
            // The same flag, true only for DeploymentWithMatching, is passed to every update
            // below, so all four settings follow one removal policy.
            bool shouldRemoveExcess = changeDescriptor.Mode == ResourceChangeMode.DeploymentWithMatching;
            // The identity converter passes the topology value through unchanged.
            bag.UpdateBagFromChangeDescriptor(SwitchCustomTags.ConfiguredTopologyTag, ConfiguredTopology, changeDescriptor, (x) => { return x; }, shouldRemoveExcess);
            // Each channel list is stored under a first-element tag plus a count tag, so a list
            // update needs both tags; this overload takes the removal flag twice, and both
            // positions receive the same value.
            bag.UpdateBagFromChangeDescriptor(
                SwitchCustomTags.LoadChannel0Tag,
                SwitchCustomTags.LoadChannelCountTag,
                LoadChannels,
                changeDescriptor,
                (x) => { return x; },
                shouldRemoveExcess,
                shouldRemoveExcess);
            bag.UpdateBagFromChangeDescriptor(
                SwitchCustomTags.ConfigurationChannel0Tag,
                SwitchCustomTags.ConfigurationChannelCountTag,
                ConfigurationChannels,
                changeDescriptor,
                (x) => { return x; },
                shouldRemoveExcess,
                shouldRemoveExcess);
            bag.UpdateBagFromChangeDescriptor(
                SwitchCustomTags.SourceChannel0Tag,
                SwitchCustomTags.SourceChannelCountTag,
                SourceChannels,
                changeDescriptor,
                (x) => { return x; },
                shouldRemoveExcess,
                shouldRemoveExcess);
        }

        /// <summary>
        /// Supports specified change mode for deployment?
        /// </summary>
        /// <param name="mode">The change mode.</param>
        /// <returns>True if the mode is <see cref="ResourceChangeMode.DeploymentWithMatching"/> or <see cref="ResourceChangeMode.DeploymentWithoutMatching"/>.</returns>
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Every other mode returns false.
            return mode == ResourceChangeMode.DeploymentWithoutMatching || mode == ResourceChangeMode.DeploymentWithMatching;
        }

        /// <summary>
        /// Updates content from bag.
        /// </summary>
        /// <param name="backEnd">Back end.</param>
        /// <param name="content">Content to be modified.</param>
        /// <param name="bag">Bag to be committed to content.</param>
        /// <param name="context">Modification context.</param>
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            // The reads mirror the writes above with the same tags, so values written by
            // ApplyChangeToBag can be read back here; the flags and numeric values that follow are
            // read but never written to the bag by this class.
            context.UpdateSymbolFromBag<string>(bag, SwitchCustomTags.ConfiguredTopologyTag, ConfiguredTopology, content, (x) => { return x; });
            // No converter is supplied for the test support flags, unlike the expansion bridge
            // flags just below.
            context.UpdateSymbolFromBag(bag, SwitchCustomTags.SupportsConnectivityTest, SupportsConnectivityTest, content);
            context.UpdateSymbolFromBag(bag, SwitchCustomTags.SupportsResistanceTest, SupportsResistanceTest, content);
            // These casts unbox the bag value into the symbol's type, so the bag must hold exactly
            // that boxed type; a boxed long, for example, cannot be unboxed as int and throws
            // InvalidCastException.
            context.UpdateSymbolFromBag(bag, SwitchCustomTags.HasExpansionBridgeOnLeftTag, HasExpansionBridgeOnLeft, content, (x) => { return (bool)x; });
            context.UpdateSymbolFromBag(bag, SwitchCustomTags.HasExpansionBridgeOnRightTag, HasExpansionBridgeOnRight, content, (x) => { return (bool)x; });
            // The slot number goes into the shared system model symbol rather than a
            // switch-specific one, which is the symbol the diagram's location row reads.
            context.UpdateSymbolFromBag(bag, AttributeTag.SlotNumber, NationalInstruments.SystemModel.Symbols.SlotNumber, content, (x) => { return (int)x; });
            context.UpdateSymbolFromBag(bag, AttributeTag.ModelNameNumber, ModelNameNumber, content, (x) => { return (uint)x; });
            context.UpdateSymbolFromBag(bag, AttributeTag.ProvidesNumSlots, ProvidesNumberOfSlots, content, (x) => { return (int)x; });
            // Channel lists are read with the same first-element and count tag pairs used when
            // writing them.
            context.UpdateSymbolFromBag(bag, SwitchCustomTags.LoadChannel0Tag, SwitchCustomTags.LoadChannelCountTag, LoadChannels, content, (x) => { return x; });
            context.UpdateSymbolFromBag(bag, SwitchCustomTags.ConfigurationChannel0Tag, SwitchCustomTags.ConfigurationChannelCountTag, ConfigurationChannels, content, (x) => { return x; });
            context.UpdateSymbolFromBag(bag, SwitchCustomTags.SourceChannel0Tag, SwitchCustomTags.SourceChannelCountTag, SourceChannels, content, (x) => { return x; });
        }

        #endregion
    }
}
