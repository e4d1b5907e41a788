using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.MaximumSampleRateStrategies;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Reports the maximum sample rate of an analog input channel through a strategy chosen for it
    /// during model initialization.
    /// </summary>
    internal class AnalogInputChannelService : InputChannelService
    {
        private MaximumSampleRateStrategy _maximumSampleRateStrategy;
        /// <summary>
        /// Creates a new instance of <see cref="AnalogInputChannelService" />
        /// </summary>
        /// <param name="channel">The channel to which the service belongs.</param>
        public AnalogInputChannelService(AnalogInputChannelModel channel) : base(channel)
        {
        }

        /// <summary>
        /// Initializes the model and creates the maximum sample rate strategy for the channel.
        /// </summary>
        /// <param name="productIdentifier">Product identifier of the device.</param>
        public override void InitializeModel(ulong productIdentifier)
        {
            // The base initialization runs first so the strategy factory sees a fully initialized
            // service.
            base.InitializeModel(productIdentifier);
            _maximumSampleRateStrategy = MaximumSampleRateStrategyFactory.CreateSampleRateStrategy(this);
        }

        /// <summary>
        /// The typed channel.
        /// </summary>
        public AnalogInputChannelModel Channel => (AnalogInputChannelModel)base.Channel;

        /// <inheritdoc />
        public override double MaximumSampleRate
        {
            // Until InitializeModel has run, the strategy is null and reading this throws.
            get { return _maximumSampleRateStrategy.MaximumSampleRate; }
        }
    }
}
