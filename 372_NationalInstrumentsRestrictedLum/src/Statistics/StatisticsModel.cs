using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.DataTypes;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    // Written new (declared in no file; the statistics channels' view model, batch rules and controller stand on it): the
    // processing-element model of the statistics calculations. Its element name is a name no file gives.
    /// <summary>
    /// The statistics calculations of the system: their output channels (producers) and one consumer for each source
    /// channel they read, added with its first calculation and removed with its last (<see cref="SourceChannelManager"/>).
    /// </summary>
    public class StatisticsModel : ProcessingElementModel
    {
        internal const string ProviderNamespace = "http://www.ni.com/Lumberjack.Providers.CalculatedChannel";
        private const string LocalName = "StatisticsProvider";

        private OwnerComponentCollection _components;
        private LockingSourceModelCollection<ProducerSubsystemChannel> _producers;
        private LockingSourceModelCollection<ConsumerSubsystemChannel> _consumers;
        private StatisticsSourceChannelManager _sourceChannelManager;

        protected StatisticsModel()
        {
            TypeId = StatisticsModelType.StatisticsChannelProviderId;
        }

        [XmlParserFactoryMethod(LocalName, ProviderNamespace)]
        public static StatisticsModel Create(IElementCreateInfo info)
        {
            var model = new StatisticsModel();
            model.Initialize(info);
            return model;
        }

        public override XName XmlElementName => XName.Get(LocalName, ProviderNamespace);

        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        public override IList<ProducerSubsystemChannel> Producers => _producers ?? (_producers =
            new LockingSourceModelCollection<ProducerSubsystemChannel>(new OwnerComponentSubsetCollection<ProducerSubsystemChannel>(this), AcquireModelReadLock));

        public override IList<ConsumerSubsystemChannel> Consumers => _consumers ?? (_consumers =
            new LockingSourceModelCollection<ConsumerSubsystemChannel>(new OwnerComponentSubsetCollection<ConsumerSubsystemChannel>(this), AcquireModelReadLock));

        public override GroupPathData GroupPath => CalculatedChannelsGroupStyleProvider.GroupPath;

        /// <summary>The calculations' source channels and the consumers that read them (set up from the model on first use).</summary>
        internal StatisticsSourceChannelManager SourceChannelManager
        {
            get
            {
                if (_sourceChannelManager == null)
                {
                    _sourceChannelManager = new StatisticsSourceChannelManager(AddSource, RemoveSource);
                    _sourceChannelManager.Initialize(Consumers, Producers.OfType<IStatisticsChannelDescription>().ToList());
                }
                return _sourceChannelManager;
            }
        }

        /// <summary>Adds a calculation's channel; its source's consumer is added with the source's first calculation.</summary>
        public void AddChannel(StatisticsProducerModel channel)
        {
            var manager = SourceChannelManager;
            Producers.Add(channel);
            manager.TrackSourceAdd(channel, true);
        }

        /// <summary>Removes the calculation's channel with the given full name; its source's consumer goes with the source's last calculation.</summary>
        public void RemoveChannel(string fullName)
        {
            var channel = Producers.OfType<StatisticsProducerModel>().FirstOrDefault(p => p.FullName == fullName);
            if (channel == null)
            {
                return;
            }
            SourceChannelManager.TrackSourceRemove(channel, true);
            Producers.Remove(channel);
        }

        /// <summary>A consumer that reads the source channel <paramref name="mappingAlias"/>, added to the model.</summary>
        private object AddSource(string mappingAlias)
        {
            var consumer = CalculatedChannelConsumerModel.Create(new ElementCreateInfo(Host));
            consumer.MappingFullName = mappingAlias;
            consumer.SupportedDataTypes.Add(new SupportedDataType(SolvaNia.DoubleAnalogWaveform));
            consumer.IsUserVisible = false;
            Consumers.Add(consumer);
            return consumer;
        }

        private void RemoveSource(object consumer)
        {
            Consumers.Remove((ConsumerSubsystemChannel)consumer);
        }
    }
}
