/*
 * Base for counter-input mediators, adding the counter input model's frequency range to the range
 * mediator's settings.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal abstract class CounterInputConfigurationMediator : RangeConfigurationMediator, ICounterInputConfigurationMediator
    {
        protected CounterInputConfigurationMediator(InputChannelModel channel) : base(channel)
        {
        }

        /// <summary>
        /// Null, rather than an exception, when the channel's input model is not a
        /// CounterInputModel.
        /// </summary>
        public IEnumerable<double> FrequencyRange
        {
            get { return (InputModel as CounterInputModel)?.FrequencyRange; }
        }
    }
}
