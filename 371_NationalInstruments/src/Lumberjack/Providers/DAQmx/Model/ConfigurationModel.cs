/*
 * Base class for DAQmx configuration models. It tells the reconfiguration curator which input
 * channel to rebuild when a property changes, and it supplies channel metadata. A property change
 * queues the nearest InputChannelModel ancestor unless there is none or
 * ShouldModelPropertyChangeCauseReconfiguration returns false. Added or removed components queue
 * nothing by default. Copy and save keep only copyable properties.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public abstract class ConfigurationModel : UIModel, IReconfigureCurator, IMetadataProvider
    {
        internal abstract void InitializeDefaults();

        public abstract IEnumerable<IMetadataItem> MetadataItems { get; }

        public virtual IReadOnlyList<string> PropertiesCausingMetadataItemsChange => Array.Empty<string>();

        IEnumerable<IMetadataProviderChannel>? _providesMetadataForChannels;
        /// <summary>
        /// Uses the nearest IMetadataProvider ancestor's channels and caches them. A null result is
        /// not kept, so the lookup runs again on each read until an ancestor supplies a value.
        /// </summary>
        public IEnumerable<IMetadataProviderChannel> ProvidesMetadataForChannels => _providesMetadataForChannels ??= GetFirstAncestorOfType<IMetadataProvider>()?.ProvidesMetadataForChannels;

        public virtual void GetPendingChannelsForPropertyChanged(string propertyName, IReconfigureCuratorContext context)
        {
            //if channel cannot be obtained, return.
            if (GetFirstAncestorOfType<InputChannelModel>() is not InputChannelModel channel)
            {
                return;
            }

            // Subclasses narrow which property names trigger reconfiguration by overriding this
            // predicate. The default accepts every name.
            if (!ShouldModelPropertyChangeCauseReconfiguration(propertyName))
            {
                return;
            }

            context.AddPendingChannelToModify(channel);
        }

        public virtual bool ShouldModelPropertyChangeCauseReconfiguration(string propertyName) => true;

        public virtual void GetPendingChannelsForComponentAdded(Element owner, IReconfigureCuratorContext context)
        {
        }

        public virtual void GetPendingChannelsForComponentRemoved(Element owner, IReconfigureCuratorContext context)
        {
        }

        public override IEnumerable<KeyValuePair<PropertySymbol, object?>> PropertiesForGenerate(ElementGenerationOptions options)
        {
            var isProtoXModel = options.GenerationReason is GenerationReason.Copy or GenerationReason.Save;
            var originalCollection = base.PropertiesForGenerate(options);
            if (!isProtoXModel)
            {
                return originalCollection;
            }

            // For copy and save, any property whose symbol reports it as not copyable for this
            // instance is dropped. Other generation reasons return the base collection unchanged.
            var modifiedCollection = originalCollection.Where(kvp => kvp.Key.GetIsCopyable(this)).ToList();
            return modifiedCollection;
        }
    }
}
