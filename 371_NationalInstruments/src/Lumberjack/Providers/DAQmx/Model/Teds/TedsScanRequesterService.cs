/*
 * Drives TEDS scanning for one analog input channel model. RequestTedsScan raises a pending flag
 * on the channel, ConfigureTedsScanRequest adds the channel's physical name to a JSON scan request
 * builder, and CompleteTedsScanRequest applies the scan result. The result passes through a chain
 * of guards: missing sensor, template id below 25, no matching strategy provider, parse failure
 * and channel incompatibility. Each failing guard unconfigures the channel (except when no sensor
 * is found), reports an error under a shared message category, and clears the pending flag. On
 * success the channel is unconfigured, the strategy reconfigures it, and the scan timestamp is
 * recorded.
 */
using System;
using System.Linq;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using MessageCategory = System.String;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// Handles TEDS detection for a given AnalogInputChannelModel.
    /// </summary>
    public sealed class TedsScanRequesterService : ITedsScanRequester
    {
        /// <summary>
        /// Category attached to every message this service reports, so the clear and query calls
        /// below touch only TEDS scan messages.
        /// </summary>
        internal static readonly MessageCategory TedsScanErrorCategory = "DAQmxTedsScanErrorCategory";

        /// <summary>
        /// The channel that every member reads and writes; the public constructor assigns it.
        /// </summary>
        private AnalogInputChannelModel _channel;

        private TedsScanRequesterService()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TedsScanRequesterService"/> class.
        /// </summary>
        /// <param name="channel"> The associated channel.</param>
        public TedsScanRequesterService(AnalogInputChannelModel channel)
        {
            _channel = channel;
        }

        /// <inheritdoc />
        public string PhysicalChannelName
        {
            get
            {
                // Each getter holds the channel's model read lock only while reading the value;
                // the using block releases it on return.
                using (_channel.AcquireModelReadLock())
                {
                    return _channel.Source;
                }
            }
        }

        /// <inheritdoc />
        public bool CanRequestTedsScan
        {
            get
            {
                using (_channel.AcquireModelReadLock())
                {
                    // Once RequestTedsScan sets the flag, this returns false until a
                    // CompleteTedsScanRequest exit path clears it, even if the channel is enabled
                    // and available.
                    return !_channel.Disabled &&
                           _channel.Available &&
                           !_channel.TedsScanRequested;
                }
            }
        }

        /// <inheritdoc />
        public bool TedsScanRequested
        {
            get
            {
                using (_channel.AcquireModelReadLock())
                {
                    return _channel.TedsScanRequested;
                }
            }
        }

        /// <inheritdoc />
        public DateTime LastTedsScanTimestamp
        {
            get
            {
                using (_channel.AcquireModelReadLock())
                {
                    return _channel.LastTedsScanTimestamp;
                }
            }
        }

        /// <inheritdoc />
        public void RequestTedsScan()
        {
            // Only raises the pending flag; every return path of CompleteTedsScanRequest sets it
            // back to false.
            _channel.TedsScanRequested = true;
        }

        /// <inheritdoc />
        public void ConfigureTedsScanRequest(JsonTedsScanRequestBuilder tedsScanRequestBuilder)
        {
            // Configure FLRTS TEDs scan request.
            tedsScanRequestBuilder.AddTedsScanRequest(PhysicalChannelName);
        }

        /// <inheritdoc />
        public void CompleteTedsScanRequest(TedsInformation tedsInformation, DateTime tedsScanTimestamp)
        {
            // First() throws if the channel exposes no IChannelService. The service is fetched
            // before any check because the failure branches unconfigure through it.
            var channelService = _channel.QueryService<IChannelService>().First();
            
            // A null result is handled like a missing sensor. The existing configuration is kept,
            // earlier scan messages are cleared, no new error is reported, and the timestamp is
            // left unchanged.
            if (tedsInformation == null || !tedsInformation.SensorDetected)
            {
                UnconfigureChannelAndReportTedsScanMessageIfRequired(
                    channelService, TedsConfigurationStatusFactory.ForNoSensorDetected());
                _channel.TedsScanRequested = false;
                return;
            }

            var tedsChannelConfigurationStrategyProviders = _channel.Host
                .GetSharedExportedValues<ITedsChannelConfigurationStrategyProvider>();

            // Ids below 25 are rejected before any provider is consulted. For example, id 12
            // yields the legacy status, so the channel is unconfigured and an error is reported.
            if (tedsInformation.TemplateId < 25)
            {
                var legacyTransducerTemplate = (TedsTransducerTemplates)tedsInformation.TemplateId;
                UnconfigureChannelAndReportTedsScanMessageIfRequired(
                    channelService, TedsConfigurationStatusFactory.ForUnsupportedLegacyTransducerTemplate(legacyTransducerTemplate));
                _channel.TedsScanRequested = false;
                return;
            }

            // SingleOrDefault returns null when no provider accepts the information and throws if
            // more than one accepts it.
            var strategyProvider = tedsChannelConfigurationStrategyProviders
                .SingleOrDefault(p => p.IsSupported(tedsInformation));
            if (strategyProvider == null)
            {
                var transducerTemplate = (TedsTransducerTemplates)tedsInformation.TemplateId;
                UnconfigureChannelAndReportTedsScanMessageIfRequired(
                    channelService, TedsConfigurationStatusFactory.ForUnsupportedTransducerTemplate(transducerTemplate));
                _channel.TedsScanRequested = false;
                return;
            }

            ITedsChannelConfigurationStrategy tedsProvider =
                strategyProvider.Create(tedsInformation);
            // Parsing runs before the compatibility check, so a property parse error is reported
            // in preference to a channel limitation.
            TedsConfigurationStatus parseStatus = tedsProvider.ParseTedsInformation();
            if (!parseStatus.Success)
            {
                UnconfigureChannelAndReportTedsScanMessageIfRequired(channelService, parseStatus);
                _channel.TedsScanRequested = false;
                return;
            }

            TedsConfigurationStatus status = tedsProvider.CanConfigureChannel(_channel);
            if (!status.Success)
            {
                UnconfigureChannelAndReportTedsScanMessageIfRequired(channelService, status);
                _channel.TedsScanRequested = false;
                return;
            }

            // The previous configuration is removed only after both checks pass, so the strategy
            // applies its settings to an unconfigured channel.
            channelService.Unconfigure();
            tedsProvider.ConfigureChannel(_channel);

            // Update channel properties related to TEDS scan on success.
            _channel.LastTedsScanTimestamp = tedsScanTimestamp;
            // LastTedsScanTimestamp advances only on this success path.
            _channel.TedsScanRequested = false;
        }

        private void UnconfigureChannelAndReportTedsScanMessageIfRequired(
            IChannelService channelService, TedsConfigurationStatus tedsConfigurationStatus)
        {
            // Removal precedes reporting, so the reported error describes a channel that has
            // already been unconfigured.
            RemovePreviousChannelConfigurationIfRequired(channelService, tedsConfigurationStatus);
            ReportTedsScanMessageIfRequired(tedsConfigurationStatus);
        }

        private void RemovePreviousChannelConfigurationIfRequired(
            IChannelService channelService, TedsConfigurationStatus tedsConfigurationStatus)
        {
            // If no sensor was detected, keep the existing channel configuration.
            if (tedsConfigurationStatus.Reason == TedsConfigurationStatusReason.NoSensorDetected )
            {
                return;
            }

            // Any reason other than NoSensorDetected drops the configuration, so a failed scan
            // does not leave the setup from an earlier sensor in place.
            channelService.Unconfigure();
        }

        private void ReportTedsScanMessageIfRequired(TedsConfigurationStatus tedsConfigurationStatus)
        {
            // A MessageContext on the module's processing element model is created and disposed on
            // each call.
            using (var messageContext = new MessageContext(_channel.ModuleModel.ProcessingElementModel))
            {
                // Remove previous messages
                messageContext.ClearMessagesByCategory(
                    _channel, TedsScanErrorCategory, nameof(ReportTedsScanMessageIfRequired));

                // If the TEDS scan failed because no sensor was detected, then no error should be reported.
                if (tedsConfigurationStatus.Reason == TedsConfigurationStatusReason.None ||
                    tedsConfigurationStatus.Reason == TedsConfigurationStatusReason.NoSensorDetected)
                {
                    // Earlier scan messages have already been cleared at this point, so a scan
                    // with no sensor removes stale errors without setting TedsScanError.
                    return;
                }

                // Report TedsConfigurationStatus.Message
                messageContext.ReportMessage(_channel,
                    TedsScanErrorCategory,
                    this,
                    0, //id not used
                    tedsConfigurationStatus.Message,
                    MessageSeverity.Error,
                    nameof(ReportTedsScanMessageIfRequired));
                
                // The error flag is set only after a message is reported; ClearTedsScanMessages
                // and ClearTedsState reset it.
                _channel.TedsScanError = true;
            }
        }

        /// <inheritdoc />
        public void ResetRequesterState()
        {
            // The channel is unconfigured only when a dummy configuration was applied for the
            // scan. Resetting the flag keeps a repeated call from unconfiguring again.
            if (_channel.DummyConfigurationAppliedForTedsScan)
            {
                _channel.QueryService<IChannelService>().First().Unconfigure();
                _channel.DummyConfigurationAppliedForTedsScan = false;
            }

            // Messages are cleared on every call, whether or not a dummy configuration was
            // present.
            ClearTedsScanMessages();
        }

        /// <inheritdoc />
        public void ClearTedsScanMessages()
        {
            _channel.TedsScanError = false;
            using (var messageContext = new MessageContext(_channel.ModuleModel.ProcessingElementModel))
            {
                messageContext.ClearMessagesWhere(_channel,
                    (message) => message.Category == TedsScanErrorCategory,
                    nameof(ClearTedsScanMessages));
            }
        }

        /// <inheritdoc />
        public bool HasTedsScanMessages()
        {
            using (var messageContext = new MessageContext(_channel.ModuleModel.ProcessingElementModel))
            {
                // Any() stops at the first message found in the category for this channel.
                return messageContext.GetMessagesForCategory(
                    _channel, TedsScanErrorCategory).Any();
            }
        }

        /// <inheritdoc />
        public void ClearTedsState()
        {
            // Resets the timestamp to the invalid sentinel and clears the error flag. Reported
            // messages and the pending request flag are left as they are.
            _channel.LastTedsScanTimestamp = DateTimeExtensions.InvalidDateTime;
            _channel.TedsScanError = false;
        }
    }
}
