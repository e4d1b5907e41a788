/*
 * Channel service for output channels that hands configuration, compatibility and error checks to
 * the wrapped OutputChannelModel. Output channels add no scale configuration, query nothing back
 * and report the null synchronization signal and NaN sample-rate limits. Timing is set through the
 * subsystem at the on-demand rate level. When a copied configuration is received, the matching
 * setpoint target is also forced to update, and that change is recorded so undo and redo set it
 * again. The service also builds the reset-value and source-mapping records for the channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.ConfigurationUI;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.PefSupervisor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.SourceModel;
using NationalInstruments.Hmi.Core.Services;
using Action = System.Action;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class OutputChannelService : ChannelService<OutputChannelModel>
    {
        public OutputChannelService(OutputChannelModel channel) : base(channel)
        {
        }

        public override bool SupportsScaling => Channel.SupportsScaling;
        public override bool SupportsResampling => Channel.SupportsResampling;
        public override ProcessingElementSynchronizationSignal SynchronizationSignal => ProcessingElementSynchronizationSignal.NullSynchronizationSignal;

        public override void ConfigureTiming(IDaqTask task, double sampleRate)
        {
            if (ChannelSubsystemModel != null)
            {
                // Unlike input channels, timing always passes the on-demand sample rate level. It
                // is skipped when there is no subsystem model.
                ChannelSubsystemModel.ConfigureTiming(task, SampleRateLevel.OnDemand, sampleRate);
            }
        }

        public override void InitializeModel(ulong productIdentifier) => Channel.InitializeModelCore(productIdentifier);

        protected override bool IsCompatibleCore(OutputChannelModel otherChannel) => Channel.IsCompatibleCore(otherChannel);

        /// <summary>
        /// Left empty, so output channels add nothing to the scale configuration builder.
        /// </summary>
        protected override void ConfigureScaleCore(JsonScaleConfigurationBuilder configurationBuilder)
        {
        }

        public override void ConfigureChannel(IDaqTask task)
        {
            Channel.OutputModel.ConfigureChannel(task, Channel.Source, Channel.FullName);
        }

        protected override void QueryChannelCore(IDaqTask task)
        {
        }

        public override bool SetConfigurationErrorIfNeededCore(IMessageContext context) => Channel.SetConfigurationErrorIfNeeded(context);

        protected override ConfigurationStatus CanReassignChannelConfiguration(OutputChannelModel other) => Channel.CanReassignChannelConfigurationCore(other);

        protected override ConfigurationStatus CanReceiveChannelConfiguration(IEnumerable<Element> configuration)
        {
            return (configuration.FirstOrDefault() is OutputChannelModel)
                       ? ConfigurationStatus.ConfigurationSucceeded
                       : ConfigurationStatus.ConfigurationErrorForAliasAndProperty(Channel.FullName, LocalizedStrings.ChannelDirection);
        }

        /// <summary>
        /// NaN makes every ordered comparison against these limits false.
        /// </summary>
        public override double MinimumSampleRate => double.NaN;

        public override double MaximumSampleRate => double.NaN;

        protected override ConfigurationStatus ReceiveChannelConfiguration(OutputChannelModel copiedChannel)
        {
            // The other channel's settings are copied first. A failed status is returned as is,
            // and the setpoint target is then never touched.
            var status = Channel.ReceiveChannelConfigurationCore(copiedChannel);
            if (!status.Success)
            {
                return status;
            }

            // With no host, or no setpoint target for this full name, a hidden configuration error
            // is returned even though the settings were already copied.
            var setpointTarget = Channel.Host?.GetSetpointTargetForFullName(Channel.FullName);
            if (setpointTarget == null)
            {
                return ConfigurationStatus.HiddenConfigurationError;
            }

            // Setting ForceUpdate is enlisted as a non-persisted editor change, so undo and redo
            // perform it again.
            PerformPropertyUpdateAction(
                Channel.TransactionRecruiter, 
                nameof(ISetpointTarget.ForceUpdate),
                () =>
                {
                    setpointTarget.ForceUpdate = true;
                });
            return ConfigurationStatus.ConfigurationSucceeded;
        }

        /// <summary>
        /// Runs the action at once, then enlists a non-persisted change under the property name
        /// with empty old and new values. Its callback reruns the same action only for Undo and
        /// Redo reasons, so both directions set the flag again instead of restoring an earlier
        /// value.
        /// </summary>
        private static void PerformPropertyUpdateAction(
            ITransactionRecruiter transactionRecruiter,
            string propertyName,
            Action updatePropertyAction)
        {
            updatePropertyAction();
            transactionRecruiter.EnlistNonPersistedEditorChange(propertyName, string.Empty, string.Empty, (value, reason) =>
            {
                if (new[] { TransactionItemCallbackReason.Undo, TransactionItemCallbackReason.Redo }.Contains(reason)) {
                    updatePropertyAction();
                }
            }, TransactionHints.Semantic);
        }

        protected override void UnconfigureCore()
        {
            // The generation is cleared to None before the channel is reset to its defaults.
            Channel.UpdatePhysicalGeneration(PhysicalGeneration.None, true);
            Channel.ResetToDefault();
        }

        public OutputResetValueConfiguration GetOutputResetValueConfiguration()
        {
            string source = Channel.Source;
            // When reset values are disabled, the literal NoResetValue is sent in place of the
            // generation name, together with the source and reset value.
            string physicalChannelName = Channel.ResetValueEnabled
                                                 ? Channel.PhysicalGeneration.ToString()
                                                 : "NoResetValue";
            double value = Channel.ResetValue;
            return new OutputResetValueConfiguration(source, physicalChannelName, value);
        }

        public ConsumerSourceConfiguration GetOutputSourceConfiguration()
        {
            string signal = Channel.FullName;
            // The channel's full name is paired as the signal with its mapping full name as the
            // source.
            string source = Channel.MappingFullName;
            return new ConsumerSourceConfiguration(signal, source);
        }
    }
}
