using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    // Written new (declared in no file; the statistics channels, their commands, view models, batch rules and controller
    // use it): the base of a statistics calculation's output channel.
    /// <summary>
    /// The channel a statistics calculation produces from its source channel (<see cref="SubsystemChannel.Source"/>), at a
    /// rate that follows the source's (<see cref="ConsumerSampleRate"/>).
    /// </summary>
    public abstract class StatisticsProducerModel : ProducerSubsystemChannel, IStatisticsChannelDescription
    {
        /// <summary>The name of <see cref="ConsumerSampleRate"/>'s property.</summary>
        public const string ConsumerSampleRateName = "ConsumerSampleRate";

        /// <summary>The rate of the source channel (not saved: the controller takes it from the source).</summary>
        public static readonly PropertySymbol ConsumerSampleRateSymbol =
            UIModel.ExposeNonPersistedPropertySymbol<StatisticsProducerModel>(ConsumerSampleRateName, 0.0);

        /// <summary>Whether the channel's name follows its source's (until the user names it).</summary>
        public static readonly PropertySymbol AutomaticUserAliasSymbol =
            UIModel.ExposePropertySymbol<StatisticsProducerModel>(nameof(AutomaticUserAlias), true);

        protected StatisticsProducerModel()
        {
        }

        /// <summary>A channel named uniquely after <paramref name="aliasRoot"/>, with no source yet.</summary>
        protected StatisticsProducerModel(ICompositionHost host, string aliasRoot)
            : base(string.Empty, string.Empty, SolvaNia.DoubleAnalogWaveform, string.Empty, global::NationalInstruments.Lumberjack.Core.SampleRateCalculator.DefaultSampleRate)
        {
            FullName = host.ActivePefSystemManager().GetValidAndUniqueFullName(aliasRoot);
        }

        /// <summary>The rate of the source channel, in hertz.</summary>
        public double ConsumerSampleRate
        {
            get { return ImmediateValueOrDefault<double>(ConsumerSampleRateSymbol); }
            set { SetOrReplaceImmediateValue(ConsumerSampleRateSymbol, value); }
        }

        public bool AutomaticUserAlias
        {
            get { return ImmediateValueOrDefault<bool>(AutomaticUserAliasSymbol); }
            set { SetOrReplaceImmediateValue(AutomaticUserAliasSymbol, value); }
        }

        /// <summary>Whether adding the channel opens its configuration (not for a channel read from a file).</summary>
        internal bool ShouldShowPopup { get; set; }

        public abstract StatisticsType CalculationType { get; }

        public ProducerSubsystemChannel AssociatedProducer => this;

        /// <summary>The calculation's parameters, as the statistics element reads them.</summary>
        public abstract string ParameterJson { get; }

        public abstract string LocalizedChannelDescription { get; }

        /// <summary>The error of this calculation over the producer it reads; None when it can run.</summary>
        public abstract StatisticsErrorCode DetermineProducerErrorCode(IProducerSubsystemChannel mappedProducer);

        /// <summary>Creates the channel of a new calculation (the popup opens for it unless it was read from a file).</summary>
        protected void InitializeNew(IElementCreateInfo info)
        {
            Initialize(info);
            ShouldShowPopup = !info.ForParse;
        }
    }
}
