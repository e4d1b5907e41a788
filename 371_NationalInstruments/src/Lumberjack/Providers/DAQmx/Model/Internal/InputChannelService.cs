/*
 * Channel service for input channels that passes most work to the wrapped InputChannelModel and
 * its input, sensor and subsystem models. Timing goes to the channel subsystem and channel setup
 * to the input model. Both the sensor and the input model handle queries and configuration-error
 * checks. The synchronization signal comes either from the legacy counter subsystem or from the
 * enclosing DAQmx chassis proxy. A copied configuration is accepted only from another input
 * channel, and unconfiguring clears the physical measurement to None.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.ConfigurationUI;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.SourceModel;
using NationalInstruments.PefSupervisor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class InputChannelService : ChannelService<InputChannelModel>
    {
        public InputChannelService(InputChannelModel channel) : base(channel)
        {
        }

        public override bool SupportsScaling => Channel.SupportsScaling;

        public override bool SupportsResampling => Channel.SupportsResampling;

        public override bool IsLegacyCounter => Channel is LegacyCounterInputChannelModel;

        public override ProcessingElementSynchronizationSignal SynchronizationSignal
        {
            get
            {
                // Without a host or synchronization support, the null signal object is returned,
                // never null. Legacy counters directly cast the subsystem model to the counter
                // input subsystem and read its legacy synchronization model. Other channels walk
                // up to the first DAQmxChassisModelProxy ancestor, and the code assumes such an
                // ancestor exists.
                if (Channel.Host != null && Channel.SupportsSynchronization)
                {
                    return IsLegacyCounter
                        ? ((CounterInputChannelSubsystemModel)ChannelSubsystemModel)
                          .LegacyCounterSynchronizationModel.SynchronizationSignal
                        : Channel.GetFirstAncestorOfType<DAQmxChassisModelProxy>()
                                      .SynchronizationModel.SynchronizationSignal;
                }

                return ProcessingElementSynchronizationSignal.NullSynchronizationSignal;
            }
        }

        public override double MinimumSampleRate => Channel.InputModel.MinimumSampleRate;

        public override double MaximumSampleRate => Channel.InputModel.MaximumSampleRate;

        public override void ConfigureTiming(IDaqTask task, double sampleRate)
        {
            // Timing is skipped when the channel has no subsystem model, and no error is raised.
            if (ChannelSubsystemModel != null)
            {
                ChannelSubsystemModel.ConfigureTiming(task, sampleRate);
            }
        }

        public override void InitializeModel(ulong productIdentifier) => Channel.InitializeModelCore(productIdentifier);

        protected override bool IsCompatibleCore(InputChannelModel otherChannel) => Channel.IsCompatibleCore(otherChannel);

        protected override void ConfigureScaleCore(JsonScaleConfigurationBuilder configurationBuilder)
        {
            // Channels that don't scale return here and leave the builder untouched. Past this
            // point the input model must be a RangeInputModel, since a null from the as cast would
            // throw when ElectricalUnits is read.
            if (!SupportsScaling)
            {
                return;
            }

            var inputModel = Channel.InputModel as RangeInputModel;
            Channel.SensorModel.ConfigureScale(configurationBuilder, Channel.FullName, inputModel.ElectricalUnits);
        }

        public override void ConfigureChannel(IDaqTask task)
        {
            Channel.InputModel.ConfigureChannel(task, Channel.Source, Channel.FullName);
        }

        protected override void QueryChannelCore(IDaqTask task)
        {
            // Both models read their settings back from the task under the channel's full name,
            // the sensor model first.
            Channel.SensorModel.QueryChannel(task, Channel.FullName);
            Channel.InputModel.QueryChannel(task, Channel.FullName);
        }

        public override bool SetConfigurationErrorIfNeededCore(IMessageContext context)
        {
            // The non-short-circuiting | lets both models record their errors even when the sensor
            // model already found one. The result is true if either did.
            return Channel.SensorModel.SetConfigurationErrorIfNeeded(Channel, context)
                   | Channel.InputModel.SetConfigurationErrorIfNeeded(Channel, context);
        }

        protected override ConfigurationStatus CanReassignChannelConfiguration(InputChannelModel other) => Channel.CanReassignChannelConfigurationCore(other);

        protected override ConfigurationStatus CanReceiveChannelConfiguration(IEnumerable<Element> configuration)
        {
            // Only the first element is checked. An empty configuration yields null, fails the
            // type test and returns the channel-direction error for this channel.
            return (configuration.FirstOrDefault() is InputChannelModel)
                       ? ConfigurationStatus.ConfigurationSucceeded
                       : ConfigurationStatus.ConfigurationErrorForAliasAndProperty(Channel.FullName, LocalizedStrings.ChannelDirection);
        }

        protected override ConfigurationStatus ReceiveChannelConfiguration(InputChannelModel copiedChannel) => Channel.ReceiveChannelConfigurationCore(copiedChannel);

        protected override void UnconfigureCore()
        {
            Channel.UpdatePhysicalMeasurement(PhysicalMeasurement.None, true);
        }
    }
}
