/*
 * Keeps the latest scaled and raw values of one DAQmx input channel for a graph's live value text.
 * RegisterAsync opens a polled decimated stream session for two items. The first is the adapter
 * output, which is the resampled output when resampling applies and the unscaled output otherwise.
 * The second is the scaled input channel. Each periodic Update asks the service for new data, and
 * DataStreamCallback pairs the two streams at their latest shared timestamp and stores both values
 * under _valueLock. LiveValueText reads that pair, and UnregisterAsync stops polling before it
 * releases the session.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataValues;
using NationalInstruments.Hmi.Core.Services;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Core.Services;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Controls;


namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    [SuppressMessage("Performance", "CA1812:Avoid uninstantiated internal classes", Justification = "This class is XAML-referenced.")]
    internal class DAQmxChannelGraphSink : ChannelGraphDataSink, IPeriodicUpdateListener
    {
        /// <summary>
        /// Guards the value pair so that LiveValueText always reads two values written by the same
        /// callback.
        /// </summary>
        private readonly object _valueLock = new object();
        /// <summary>
        /// Both values stay NaN until the first matched sample arrives, and RegisterAsync resets
        /// them to NaN.
        /// </summary>
        private double _lastUnscaledValue = double.NaN;
        private double _lastScaledValue = double.NaN;

        private DecimatedStreamRegistrationSession _streamSession;

        public DAQmxChannelGraphSink(ICompositionHost host, IList<string> userAliases, INumericValueFormatter formatter, Graph graph, TextBlock liveValueTextBox, Range<double>? yAxisRange, INumericValueFormatter rawValueFormatter, InputChannelAdapter channelAdapter, IReadOnlyList<AlarmRange> alarmRanges, TextBlock reconfigurationTextBlock) : base(host, userAliases, formatter, graph, liveValueTextBox, yAxisRange, alarmRanges, reconfigurationTextBlock)
        {
            RawValueFormatter = rawValueFormatter;
            ChannelAdapter = channelAdapter;
        }

        private InputChannelAdapter ChannelAdapter { get; }

        /// <summary>
        /// Has a setter because GraphConfigurationUpdated may replace the formatter when the unit
        /// type changes.
        /// </summary>
        private INumericValueFormatter RawValueFormatter { get; set; }

        protected override async Task RegisterAsync()
        {
            // With no adapter, no session is opened and Registered is left unchanged.
            if (ChannelAdapter == null)
            {
                return;
            }

            // Clears values from any earlier session so that stale readings are not shown before
            // new data arrives.
            lock (_valueLock)
            {
                _lastUnscaledValue = double.NaN;
                _lastScaledValue = double.NaN;
            }

            // Uses the resampled output only when the feature toggle is on and the channel model
            // supports resampling.
            var adapterFullName = (Restricted.FeatureToggles.FlexLoggerDAQmxFeatureToggles.IsDataRateResamplingEnabled &&
                ChannelAdapter.InputChannelModel.SupportsResampling) ? ChannelAdapter.ResampledOutput.FullName : ChannelAdapter.UnscaledOutput.FullName;

            var inputChannelFullName = ChannelAdapter.InputChannelModel.FullName;
            // The order of the items is relied on: DataStreamCallback reads StreamData[0] as the
            // adapter output and StreamData[1] as the scaled channel.
            var streamItems = new List<IStreamItemSpecification> {
                new DecimatedStreamSpecification(adapterFullName, Host.ActivePefSystemManager().GetStreamIdentifierForFullName(adapterFullName)),
                new DecimatedStreamSpecification(inputChannelFullName, Host.ActivePefSystemManager().GetStreamIdentifierForFullName(inputChannelFullName))
            };

            var streamConfig = new DecimatedStreamConfiguration
            {
                StreamItems = streamItems,
                Callback = DataStreamCallback,
                StartTime = 0,
                HistoryLength = 2,
                // Both channels must be sourced at the same sampling rate, so that we can match
                // the scaled input channel and unscaled input channel by timestamp.
                MinMaxInterval = 1,
                Polled = true,
                Raw = true,
                ResampleType = ResampleType.LastValueContinuous
            };

            // The session is stored before the periodic listener is registered, so the null check
            // in Update sees it from the first tick.
            _streamSession = await Host.GetRunTimeService<IDecimatedStreamService>()
                .RegisterStreamItemsAsync(streamConfig);

            DispatcherPeriodicUpdateManager.Register(this);

            Registered = true;
        }

        protected override async Task UnregisterAsync()
        {
            // Polling stops before the session is released, and the field is cleared afterwards so
            // that later Update calls make no requests.
            await base.UnregisterAsync();

            DispatcherPeriodicUpdateManager.Unregister(this);

            if (_streamSession != null)
            {
                await Host.GetRunTimeService<IDecimatedStreamService>()
                    .UnregisterStreamItemsAsync(_streamSession);
                _streamSession = null;
            }
        }

        protected override void GraphConfigurationUpdated(object sender, GraphConfigurationUpdatedEventArgs e)
        {
            base.GraphConfigurationUpdated(sender, e);

            // Update the graph to show correct units.
            // Note that the units should be the SAME class type; however, the units may not be the
            // same. Check the unscaled units versus the current raw value formatter units; see which mismatch and update.
            if (e.UnscaledUnits != null)
            {
                // When the unit type matches, the existing formatter only gets the new units;
                // otherwise a formatter is built from the new units.
                if (RawValueFormatter.Units.GetType() == e.UnscaledUnits.GetType())
                {
                    RawValueFormatter.Units = e.UnscaledUnits;
                }
                else
                {
                    RawValueFormatter = e.UnscaledUnits.CreateValueFormatter();
                }
            }
        }

        protected override string LiveValueText
        {
            get
            {
                lock (_valueLock)
                {
                    // Before any data arrives, both values are NaN and are formatted as such.
                    var scaledText = LiveValueFormatter.FormatValueWithUnit<double>(_lastScaledValue, new ValuePresenterArgs(null, System.Globalization.CultureInfo.CurrentCulture));
                    var unscaledText = RawValueFormatter.FormatValueWithUnit<double>(_lastUnscaledValue, new ValuePresenterArgs(null, System.Globalization.CultureInfo.CurrentCulture));
                    // Produces two lines, the localized live value label with the scaled text,
                    // then the localized raw value label with the unscaled text.
                    var sb = new StringBuilder(LocalizedStrings.LiveValue + ": " + scaledText
                                               + Environment.NewLine
                                               + LocalizedStrings.RawValue + ": " + unscaledText);
                    return sb.ToString();
                }
            }
        }

        private void DataStreamCallback(IStreamPacket packet)
        {
            // We receive two stream items to this callback:
            // 0. unscaled input channel
            // 1. scaled input channel

            if (packet.StreamItemNames.Count < 2)
            {
                return;
            }

            // The casts expect both stream items to carry XY data.
            var unscaledData = ((IXYStreamItemData)packet.StreamData[0]).ToXYData();
            var scaledData = ((IXYStreamItemData)packet.StreamData[1]).ToXYData();

            var unscaledX = unscaledData.Item1;
            var scaledX = scaledData.Item1;

            // Matches samples by timestamp, for example unscaled X {1,2,3} and scaled X {2,3,4}
            // give common {2,3}.
            var commonX = unscaledX.Intersect(scaledX).ToList();

            // Both channels must be sourced at the same sampling rate, so we can match unscaled value to scaled value by timestamp.
            if (!commonX.Any())
            {
                // No data from either stream.
                return;
            }

            // Following that example, the latest common time is 3, which is index 2 in the
            // unscaled list and index 1 in the scaled list.
            var lastCommonTime = commonX.Max();
            var unscaledIndex = unscaledX.IndexOf(lastCommonTime);
            var scaledIndex = scaledX.IndexOf(lastCommonTime);

            // Both values are written under one lock, so readers never see a half-updated pair.
            lock (_valueLock)
            {
                _lastUnscaledValue = unscaledData.Item2[unscaledIndex];
                _lastScaledValue = scaledData.Item2[scaledIndex];
            }

            // Called only after a matched pair has been stored, and not when no timestamps
            // overlap.
            SetDataReceived();
        }

        #region IPeriodicUpdateListener
        // Kicks off an async "poll" call to the new data from the service.
        public void Update(PeriodicUpdateCondition condition)
        {
            // Without a session (before registration or after unregistration), nothing is
            // requested; each request is started and not awaited.
            if (_streamSession != null)
            {
                Host.GetRunTimeService<IDecimatedStreamService>()
                    .RequestNewDataAsync(_streamSession)
                    .IgnoreAwait();
            }
        }
        #endregion
    }
}
