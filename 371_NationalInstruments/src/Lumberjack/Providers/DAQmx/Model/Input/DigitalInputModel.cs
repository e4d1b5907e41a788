/*
 * Models one digital input line that can be saved as XML. Most of its behaviour is handed to a
 * single digital filter component. During InitializeModel it reuses an existing filter component
 * or asks the first exported provider that supports the datasheet to create one. When no filter
 * exists, NullDigitalFilterModel.Instance stands in, so callers never get null. Defaults and
 * metadata come only from the filter. Configuring a task creates one channel per line, applies the
 * mediator's invert flag, then hands the task to the filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input.DetailsProviders;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Model of a DigitalInputModel to expose to user as well as serialize.
    /// </summary>
    public sealed class DigitalInputModel : InputModel
    {
        /// <summary>
        /// Caches MinimumSampleRate after the first lookup, including the fallback value.
        /// </summary>
        private double? _minimumSampleRate;

        private const string LocalName = "DAQmxDigitalInput";

        private new IDigitalLineConfigurationMediator ConfigurationMediator
        {
            get
            {
                // Uses as, so a mediator of another type gives null, and ConfigureChannel would
                // then fail when it reads InvertLine.
                return base.ConfigurationMediator as IDigitalLineConfigurationMediator;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                // Only the filter's items are listed; no base metadata is added.
                return new List<IMetadataItem>(DigitalFilterModel.MetadataItems);
            }
        }

        internal override void InitializeDefaults()
        {
            // Only the filter receives defaults; no base defaults are set here.
            DigitalFilterModel.InitializeDefaults();
        }

        internal override IConfigurationMediator CreateMediator(Channel.InputChannelModel channel)
        {
            return new DigitalLineConfigurationMediator(channel);
        }

        /// <summary>
        /// Any other DigitalInputModel is accepted whatever its settings. Alias and sensor model
        /// only shape the error for other types.
        /// </summary>
        internal override ConfigurationStatus CanReceiveConfiguration(InputModel otherInputModel, string userAlias, SensorModel copiedSensorModel)
        {
            var otherDigitalModel = otherInputModel as DigitalInputModel;

            if (otherDigitalModel == null)
            {
                return ConfigurationStatus.ConfigurationErrorForAlias(userAlias);
            }

            // At this point the two models are compatible - they are both DigitalInputModels.
            return ConfigurationStatus.ConfigurationSucceeded;
        }

        internal override void ReceiveConfiguration(InputModel otherInputModel)
        {
            var otherDigitalModel = otherInputModel as DigitalInputModel;

            if (otherDigitalModel == null)
            {
                // Non-digital sources are ignored without error; CanReceiveConfiguration is where
                // incompatibility is reported.
                return;
            }

            // Only the filter settings are copied from the other model.
            DigitalFilterModel.ReceiveConfiguration(otherDigitalModel.DigitalFilterModel);
        }

        internal override void ConfigureChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel)
        {
            // ChanPerLine gives each physical line its own virtual channel, named
            // nameToAssignToChannel.
            task.CreateDIChan(
                    physicalChannel,
                    nameToAssignToChannel,
                    LineGrouping.ChanPerLine);

            // The driver takes an integer flag, so the boolean becomes 1 or 0.
            task.SetDIInvertLines(nameToAssignToChannel, ConfigurationMediator.InvertLine ? 1 : 0);

            // The filter is configured on the physical channel, not on the assigned channel name.
            var settings = new DigitalFilterConfigurationSettings(task, physicalChannel);
            DigitalFilterModel.ConfigureDigitalFilter(settings);
        }

        internal override void QueryChannel(IDaqTask task, string channelName)
        {
            ////No op for DigitalInput Model.
        }

        internal new IDigitalInputDatasheet Datasheet
        {
            get
            {
                return (IDigitalInputDatasheet)base.Datasheet;
            }
        }

        internal override double MinimumSampleRate
        {
            get
            {
                // Computed once per instance, so later datasheet changes are not seen.
                if (!_minimumSampleRate.HasValue)
                {
                    _minimumSampleRate = GetMinimumSampleRate();
                }

                return _minimumSampleRate.Value;
            }
        }

        private double GetMinimumSampleRate()
        {
            try
            {
                // Devices without this attribute throw AttributeNotFoundException, which is
                // handled below.
                return Datasheet.MinimumRate;
            }
            catch (AttributeNotFoundException)
            {
                // The fallback works out to about 0.0186.
                return 80000000.0 / (Math.Pow(2, 32) - 1); // If we dont have DAQmx_Dev_Min I/O Rate, we will use the default value. 80000000 / (2^ 32 - 1)
            }
        }

        internal override double MaximumSampleRate
        {
            get
            {
                // Read from the datasheet on every call, with no caching or fallback.
                return Datasheet.MaximumRate;
            }
        }

        /// <inheritdoc/>
        public override bool ShouldModelPropertyChangeCauseReconfiguration(string propertyName)
        {
            // Every property change leads to reconfiguration, whatever its name.
            return true;
        }

        /// <summary>
        /// Gets The root XML name that this model is serialized to.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, DAQmxChannelModel.ChannelModelNamespace); }
        }

        /// <summary>
        /// Gets the  digitalfilter model as a readonly property, as there is only one allowed.
        /// This should be obtained from filtering in the larger model that contains this. 
        /// </summary>
        public DigitalFilterModel DigitalFilterModel
        {
            // SingleOrDefault throws if more than one DigitalFilterModel component is present.
            // With none present, it gives the null filter rather than null.
            get { return this.Components.OfType<DigitalFilterModel>().SingleOrDefault() ?? NullDigitalFilterModel.Instance; }
        }

        internal override void InitializeModel(ICompositionHost host,
                                                NationalInstruments.DAQmx.Datasheet.Internal.IDatasheet datasheet,
                                                IConfigurationMediator configurationMediator)
        {
            // The base runs first, ahead of the filter step that reads Datasheet.
            base.InitializeModel(host, datasheet, configurationMediator);
            InitializeDigitalFilterModel(host);
        }

        internal void InitializeDigitalFilterModel(ICompositionHost host)
        {
            // An existing filter component is reinitialized in place rather than replaced.
            if (DigitalFilterModel != NullDigitalFilterModel.Instance)
            {
                DigitalFilterModel.InitializeModel(host, Datasheet);
                return;
            }

            DigitalFilterModel newModel = CreateDigitalFilterModel(host);
            // No provider or model was found, so no component is added and the null filter stays
            // in effect.
            if (newModel == NullDigitalFilterModel.Instance)
            {
                return;
            }

            // Added as a component first, so DigitalFilterModel returns it from then on, and then
            // initialized.
            this.AddComponent(newModel);
            newModel.InitializeModel(host, Datasheet);
        }

        /// <summary>
        /// Creates a digital filter model.
        /// </summary>
        private DigitalFilterModel CreateDigitalFilterModel(ICompositionHost host)
        {
            // SingleOrDefault throws if more than one exported provider supports this datasheet.
            var provider = host.GetSharedExportedValues<IDigitalFilterModelProvider>().SingleOrDefault(p => p.IsSupported(this.Datasheet));
            if (provider == null)
            {
                return NullDigitalFilterModel.Instance;
            }

            var createInfo = new ElementCreateInfo(host);
            var model = provider.CreateModel(createInfo);
            if (model == null)
            {
                // A provider that returns null is treated the same as having no provider.
                return NullDigitalFilterModel.Instance;
            }

            return model;
        }

        [XmlParserFactoryMethod(LocalName, DAQmxChannelModel.ChannelModelNamespace)]
        public static DigitalInputModel Create(IElementCreateInfo info)
        {
            var model = new DigitalInputModel();
            model.Initialize(info);
            return model;
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IDetailsProvider))
            {
                // Returns one shared details provider for every digital input model; other
                // services go to the base.
                return new QueryResult<T>(DigitalInputDetailsProvider.Instance as T);
            }

            return base.QueryService<T>();
        }
    }
}
