/*
 * Models the counter input channel subsystem. It is built from XML, or by its provider, through
 * Create, which then calls Initialize. Both InitializeModel and InitializeDefaults run the base
 * step first and then make sure a synchronization component exists. One is added only when none is
 * present and the parent module reports legacy counters. LegacyCounterSynchronizationModel reads
 * that component back and falls back to NullSynchronizationModel.Instance, so callers get an
 * object even when no component was added.
 */
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Core.Sync;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    internal class CounterInputChannelSubsystemModel : ChannelSubsystemModel
    {
        private const string LocalName = "CounterInputChannelSubsystemModel";
        private const string Namespace = DAQmxModelConstants.XmlNamespace;

        public override XName XmlElementName { get; } = XName.Get(LocalName, Namespace);

        private CounterInputChannelSubsystemModel()
        {
        }

        [XmlParserFactoryMethod(LocalName, Namespace)]
        public static CounterInputChannelSubsystemModel Create(IElementCreateInfo info)
        {
            var model = new CounterInputChannelSubsystemModel();
            model.Initialize(info);

            return model;
        }

        public override void InitializeModel()
        {
            base.InitializeModel();
            InitializeSynchronizationModel();
        }

        public override void InitializeDefaults(HardwareInformation hardwareInformation)
        {
            base.InitializeDefaults(hardwareInformation);
            InitializeSynchronizationModel();
        }

        public SynchronizationModel LegacyCounterSynchronizationModel =>
            Components.OfType<SynchronizationModel>().SingleOrDefault() ?? NullSynchronizationModel.Instance;

        private void InitializeSynchronizationModel()
        {
            // SingleOrDefault throws if two SynchronizationModel components exist, so the early
            // return keeps a repeated initialization from adding a second one.
            var synchModel = Components.OfType<SynchronizationModel>().SingleOrDefault();
            if(synchModel != null)
            {
                return;
            }

            if(!ModuleModel.HasLegacyCounters)
            {
                return;
            }

            // A new create info on the same host is used, with the null cast to ChassisModel
            // choosing the Create overload.
            synchModel = SignalBasedSynchronizationModel.Create(new ElementCreateInfo(Host), (ChassisModel)null);
            AddComponent(synchModel);
        }

        /// <summary>
        /// Of the host's shared adapter providers, only counter input ones are offered to this
        /// subsystem.
        /// </summary>
        protected override IEnumerable<IChannelAdapterProvider> SupportedChannelAdapterProviders =>
            Host.GetSharedExportedValues<IChannelAdapterProvider>().OfType<CounterInputChannelAdapterProvider>();

        internal override string Label => LocalizedStrings.ChannelSubsystemLabel_CounterInput;
        protected override string IconName => "CounterAndTimer";
        protected override string ChannelSubsystemPathName => "CISubsystem";
    }
}
