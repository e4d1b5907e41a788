namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DynamicProperties;
    using Lumberjack.Core.ProcessingElementManagerFramework;
    using DAQmx.Model.Internal;
    using Hmi.Core.SystemReflection;
    using Resources;
    using SourceModel;
    using Lumberjack.Providers.DAQmx.Model.Channel;
    using SourceModel.Persistence;

    /// <summary>
    /// Abstract class that provides base implementation for UI classes. The UI Classes are created by reflection using ElementTypeAttribute
    /// and get attached with Analog, Digital, Counter and Misc channels accordingly
    /// </summary>
    public abstract class PropertyModel : UIModel, IReconfigureCurator, IMetadataProvider
    {        
        /// <summary>
        /// Cached from the first ancestor that provides metadata; a null result is not cached, so
        /// the ancestor lookup repeats until one is found.
        /// </summary>
        private IEnumerable<IMetadataProviderChannel> _providesMetadataForChannels;

        /// <summary>
        /// Describes the current state of the hardware values
        /// </summary>
        public abstract IEnumerable<IMetadataItem> MetadataItems { get; }

        /// <summary>
        /// Event indicates that the physical unit is changed for the channel and we need to update the min,max and offset values for that channel.
        /// </summary>
        /// <param name="convertValue">Function to be used to convert the values.</param>
        public abstract void UpdateValuesForPhysicalUnitChanged(UpdateValueAction convertValue);

        /// <summary>
        /// List of properties that don't cause a reconfigure when changed
        /// This is UI localized.
        /// </summary>
        protected virtual IEnumerable<string> PropertiesNotCausingReconfigure => new string[0];

        /// <summary>
        /// Properties that when changed may cause metadata items changed too
        /// this is not UI localized
        /// </summary>
        public virtual IReadOnlyList<string> PropertiesCausingMetadataItemsChange => Array.Empty<string>();

        /// <summary>
        /// Metadata provider channels
        /// </summary>
        public IEnumerable<IMetadataProviderChannel> ProvidesMetadataForChannels
        {
            // This is null when no ancestor implements IMetadataProvider.
            get { return _providesMetadataForChannels ?? (_providesMetadataForChannels = GetFirstAncestorOfType<IMetadataProvider>()?.ProvidesMetadataForChannels); }
        }

        /// <summary>
        /// Gives the owner of a component that became a part of the model, and the curator context.
        /// </summary>
        /// <param name="owner">owner of the component.</param>
        /// <param name="context">curator context.</param>
        public void GetPendingChannelsForComponentAdded(Element owner, IReconfigureCuratorContext context)
        {
        }

        /// <summary>
        /// Gives the owner of a component that is just about to be removed from the model, and the curator context.
        /// </summary>
        /// <param name="owner">owner of the component.</param>
        /// <param name="context">curator context.</param>
        public void GetPendingChannelsForComponentRemoved(Element owner, IReconfigureCuratorContext context)
        {
        }

        /// <summary>
        /// Gives the property name of a property that was set and the curator context.
        /// </summary>
        /// <param name="propertyName">property name.</param>
        /// <param name="context">curator context.</param>
        public virtual void GetPendingChannelsForPropertyChanged(string propertyName, IReconfigureCuratorContext context)
        {
            // Listed properties end here without marking any channel for modification, so changing
            // them never triggers a reconfigure. Names are compared exactly against this list.
            if (PropertiesNotCausingReconfigure.Contains(propertyName))
            {
                return;
            }

            // Only a SubsystemChannel ancestor that also implements IChannelModel is queued; a
            // model that is detached or not under a channel leads to no reconfigure.
            var ownerChannel = GetFirstAncestorOfType<SubsystemChannel>() as IChannelModel;
            if (ownerChannel == null)
            {
                return;
            }

            // The owning channel, not this property model, is what gets reconfigured.
            context.AddPendingChannelToModify(ownerChannel);
        }

        /// <summary>
        /// Initialize defaults for the channel that is being added to the model.
        /// </summary>
        public virtual void InitializeDefaults()
        {
        }

        /// <summary>
        /// Defines the properties generated when this <see cref="Element"/> is being persisted.
        /// This defines a property for the element when generating system definition files (only for class library types).
        /// </summary>
        /// <param name="options">What system definition file is being saved, and whether it is a saveas/copy paste/Freeze etc</param>
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(ElementGenerationOptions options)
        {
            // Filtering applies only to SaveAs and copy/paste; every other generation reason keeps
            // all base properties.
            var inIt = (options.GenerationReason == GenerationReason.SaveAs ||
                        options.GenerationReason == GenerationReason.InPlaceCopy);
            var props = base.PropertiesForGenerate(options);
            //only need to do this for saveas or copypaste
            if (!inIt)
            {
                return props;
            }

            //only include copyable properties
            var filteredProps = props.Where((kvp) =>
            {
                // Each property symbol decides for this instance whether it may be copied;
                // non-copyable values are dropped so the new element falls back to its own values.
                return kvp.Key.GetIsCopyable(this);
            }).ToList();
            return filteredProps;
        }
    }
}
