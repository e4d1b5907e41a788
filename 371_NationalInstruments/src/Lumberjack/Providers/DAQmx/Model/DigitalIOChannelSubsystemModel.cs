/*
 * Models one bidirectional digital port whose lines are split into direction groups, each a
 * DirectionModel that sets Input or Output for its sources. InitializeDefaults builds the groups
 * from the device datasheet. The create and remove overrides then act only when a provider's
 * direction matches the group of the source. UpdateChannelDirection rebuilds adapters after a
 * group's direction changes, and the CanUpdate methods report whether every affected channel may
 * change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Hmi.Core;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    internal class DigitalIOChannelSubsystemModel : DigitalChannelSubsystemModel
    {
        private const string LocalName = "DigitalIOChannelSubsystemModel";
        private const string XmlNamespaceName = "http://www.instrumentvendor.example/FlexLogger/DAQmx";
        private readonly OwnerComponentSubsetCollection<DirectionModel> _directionModels;

        /// <summary>
        /// Used by the XML parser Create; both constructors create the owned collection that holds
        /// the direction models.
        /// </summary>
        private DigitalIOChannelSubsystemModel() : base()
        {
            _directionModels = new OwnerComponentSubsetCollection<DirectionModel>(this);
        }

        private DigitalIOChannelSubsystemModel(int portNumber) : base(portNumber)
        {
            _directionModels = new OwnerComponentSubsetCollection<DirectionModel>(this);
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(LocalName, XmlNamespaceName);
            }
        }

        public IReadOnlyList<DirectionModel> DirectionModels
        {
            // Returns a fresh list on each read, so callers cannot change the owned collection
            // through it.
            get { return _directionModels.ToList(); }
        }

        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // Appends the direction models after the base components so they are generated with
            // the subsystem.
            return base.ComponentsForGenerate(options).Concat(_directionModels);
        }

        [XmlParserFactoryMethod(LocalName, XmlNamespaceName)]
        public static new DigitalIOChannelSubsystemModel Create(IElementCreateInfo info)
        {
            var model = new DigitalIOChannelSubsystemModel();
            model.Initialize(info);
            return model;
        }

        public static DigitalIOChannelSubsystemModel Create(IElementCreateInfo info, int portNumber)
        {
            var model = new DigitalIOChannelSubsystemModel(portNumber);
            model.Initialize(info);
            return model;
        }

        public override void InitializeDefaults(HardwareInformation hardwareInformation)
        {
            base.InitializeDefaults(hardwareInformation);

            // The group size comes from the digital output datasheet, looked up by the device's
            // product identifier.
            var hardwareIdentifier = new HardwareIdentifier((uint)hardwareInformation.ProductIdentifier, string.Empty);
            var datasheet = DatasheetFactoryManager.Instance.DatasheetFactory.CreateDigitalOutputDatasheet(hardwareIdentifier);
            var directionGroupSize = datasheet.LineDirectionGroupSize;

            var sources = hardwareInformation.GetSourcesOnDigitalPort(PortNumber);
            
            // Walks the port's sources in steps of the group size; for example, 8 sources with a
            // group size of 4 yield two DirectionModels, one for sources 0-3 and one for 4-7.
            // GetRange throws when fewer than a full group remain, so the source count has to be a
            // multiple of the group size.
            for (var i = 0; i < sources.Count; i += directionGroupSize)
            {
                var directionSources = sources.GetRange(i, directionGroupSize);
                var directionModel = DirectionModel.Create(ElementCreateInfo.ForNew, directionSources);
                _directionModels.Add(directionModel);
            }
        }

        internal override void CreateOrUpdateChannelAdapterForSource(string source, IChannelAdapterProvider provider, Func<string> getAlias)
        {
            // Skips sources whose direction group is set to a different direction than the
            // provider, so only the adapter that matches the direction is created.
            if (!IsChannelDirectionSupported(source, provider.ChannelDirection))
            {
                return;
            }

            base.CreateOrUpdateChannelAdapterForSource(source, provider, getAlias);
        }

        public override void RemoveChannelAdapterIfUnconfigured(ChannelAdapter channelAdapter, IChannelAdapterProvider provider)
        {
            // Same check as on create: an adapter is removed only through the provider whose
            // direction matches the source's group.
            if (!IsChannelDirectionSupported(channelAdapter.Source, provider.ChannelDirection))
            {
                return;
            }

            base.RemoveChannelAdapterIfUnconfigured(channelAdapter, provider);
        }

        public bool IsChannelDirectionSupported(string channelSource, ChannelDirection channelDirection)
        {
            var directionModel = GetDirectionModelForSource(channelSource);
            // A source outside every group gives a null model, and the lifted comparison with null
            // yields false.
            return channelDirection == directionModel?.Direction;
        }

        public void UpdateChannelDirection(IEnumerable<string> sources)
        {
            var channelAdapterProviders = Host.GetSharedExportedValues<IChannelAdapterProvider>();

            foreach (var source in sources)
            {
                // Single throws unless exactly one adapter matches the source; the old adapter is
                // removed before its replacement is created.
                var directionModel = GetDirectionModelForSource(source);
                var channel = ChannelAdapters.Single(c => c.Source.IsMatchingSource(source));
                RemoveChannelAdapter(channel);

                // Picks the first provider whose direction equals the group's current Direction,
                // which supports this hardware and lists this source; First throws when none does.
                // The Direction has to be set before this call for the new adapter to use it.
                var provider = channelAdapterProviders.First(p => directionModel.Direction == p.ChannelDirection && p.IsSupported(HardwareInformation) && p.GetSources(HardwareInformation).Any(s => s.IsMatchingSource(source)));

                // Use the device-specific source of the channel rather than the deviceless source.
                var deviceSpecificSource = channel.Source;
                // The alias is read from the removed adapter and passed to the name generator,
                // which returns a valid and unique name for the new adapter.
                var oldAlias = channel.UserAlias;
                CreateOrUpdateChannelAdapterForSource(deviceSpecificSource, provider, () => Host.ActivePefSystemManager().GetValidAndUniqueFullName(deviceSpecificSource, oldAlias, derivedFromSource: true));
            }
        }

        public bool CanResetAllChannelsToInput()
        {
            // Resetting to input changes only output channels, so input channels are not checked.
            var channelSourcesToUpdate = ChannelAdapters
                .Where(c => c.PrimaryChannelModel is DigitalOutputChannelModel)
                .Select(c => c.Source);

            return CanUpdateChannelDirectionForSources(channelSourcesToUpdate);
        }

        public bool CanUpdateAllChannelDirections()
        {
            var channelSourcesToUpdate = ChannelAdapters.Select(c => c.Source);
            return CanUpdateChannelDirectionForSources(channelSourcesToUpdate);
        }

        /// <summary>
        /// Returns false at the first channel that may not change; an empty sequence yields true.
        /// </summary>
        public bool CanUpdateChannelDirectionForSources(IEnumerable<string> sources)
        {
            foreach (var source in sources)
            {
                var channel = ChannelAdapters.Single(c => c.Source.IsMatchingSource(source));
                if (!CanUpdateChannelDirection(channel.PrimaryChannelModel))
                {
                    return false;
                }
            }

            return true;
        }

        private bool CanUpdateChannelDirection(IChannelModel channelModel)
        {
            // Digital inputs used by a counter cannot change direction; any other channel can
            // change only while it is not configured.
            if (channelModel is DigitalInputChannelModel digitalInputChannelModel && digitalInputChannelModel.CounterOwners.Any())
            {
                return false;
            }

            return !channelModel.Configured;
        }

        public DirectionModel GetDirectionModelForSource(string source)
        {
            // SingleOrDefault throws if a source belongs to more than one group.
            return _directionModels.SingleOrDefault(model => model.IsForChannel(source));
        }

        protected override IEnumerable<IChannelAdapterProvider> SupportedChannelAdapterProviders
        {
            get
            {
                // Both input and output providers apply, since each line can take either
                // direction.
                var providers = Host.GetSharedExportedValues<IChannelAdapterProvider>();
                var supportedProviders = new List<IChannelAdapterProvider>();
                supportedProviders.AddRange(providers.OfType<DigitalInputChannelAdapterProvider>());
                supportedProviders.AddRange(providers.OfType<DigitalOutputChannelAdapterProvider>());

                return supportedProviders;
            }
        }

        internal override string Label
        {
            get
            {
                // An on-demand sample rate selects the static label, and the port number fills the
                // format string.
                var formatString = SampleRateLevel == SampleRateLevel.OnDemand ? LocalizedStrings.ChannelSubsystemLabel_StaticDigitalIO : LocalizedStrings.ChannelSubsystemLabel_DigitalIO;
                return string.Format(CultureInfo.CurrentCulture, formatString, PortNumber);
            }
        }

        protected override string IconName
        {
            get { return "DigitalIO"; }
        }

        protected override string ChannelSubsystemPathName
        {
            // Port 2, for example, gives DIOSubsystem_2.
            get{ return string.Format("DIOSubsystem_{0}", PortNumber); }
        }
    }
}
