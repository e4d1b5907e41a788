/*
 * Base for the per-measurement configuration mediators. It holds its input channel only weakly and
 * exposes the channel's adapter, input model, sensor model and physical measurement to subclasses,
 * which read their own settings through these accessors.
 */
using System;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class ConfigurationMediator : IConfigurationMediator
    {
        /// <summary>
        /// A weak reference does not stop the channel from being garbage-collected.
        /// </summary>
        private readonly WeakReference<InputChannelModel> _channelReference;

        public ConfigurationMediator(InputChannelModel channel)
        {
            Verifier.VerifyArgumentIsNotNull(channel, "channel");
            _channelReference = new WeakReference<InputChannelModel>(channel);
        }

        /// <summary>
        /// Yields null once the channel has been collected; the accessors below dereference it
        /// without a check, so they need the channel to still be alive.
        /// </summary>
        private InputChannelModel Channel
        {
            get
            {
                InputChannelModel channel;
                _channelReference.TryGetTarget(out channel);
                return channel;
            }
        }
        protected InputChannelAdapter ChannelAdapter
        {
            get { return Channel.ChannelAdapter; }
        }
        protected InputModel InputModel
        {
            get { return Channel.InputModel; }
        }
        protected SensorModel SensorModel
        {
            get { return Channel.SensorModel; }
        }

        internal PhysicalMeasurement PhysicalMeasurement
        {
            get { return Channel.PhysicalMeasurement; }
        }
    }
}
