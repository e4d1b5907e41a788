/*
 * Provides counter input channels for devices whose hardware information reports legacy counters.
 * It overrides CounterInputChannelAdapterProvider. Unlike the datasheet-driven analog providers,
 * it takes its sources directly from the hardware information. LegacyCounter is both the default
 * and the only supported sample rate level. CreateModel builds an input channel adapter from a
 * legacy counter input channel model and an unscaled output element.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    /// <summary>
    /// The MEF export makes this class discoverable as one of the IChannelAdapterProvider
    /// implementations.
    /// </summary>
    [Export(typeof(IChannelAdapterProvider))]
    internal sealed class LegacyCounterInputChannelAdapterProvider : CounterInputChannelAdapterProvider
    {
        /// <inheritdoc cref="IChannelAdapterProvider.IsSupported(Core.HardwareTopology.HardwareInformation)" />
        public override bool IsSupported(HardwareInformation hardwareInformation)
        {
            // Support rests only on this flag; no soft front panel or datasheet is checked.
            return hardwareInformation.HasLegacyCounters;
        }

        /// <inheritdoc cref="IChannelAdapterProvider.CreateDatasheet(HardwareIdentifier)" />
        public override IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier)
        {
            // GetSources here does not use this counter input datasheet, because sources come from
            // the hardware information.
            return DatasheetFactoryManager.Instance.DatasheetFactory.CreateCounterInputDatasheet(hardwareIdentifier);
        }

        /// <inheritdoc cref="IChannelAdapterProvider.GetSources(Core.HardwareTopology.HardwareInformation)" />
        public override IEnumerable<string> GetSources(HardwareInformation hardwareInformation)
        {
            // The sequence is returned as the hardware information gives it, without the ToList
            // copy that the analog providers make.
            return hardwareInformation.GetLegacyCounterSources();
        }

        /// <inheritdoc cref="IChannelAdapterProvider.GetDefaultSampleRateLevel(Core.HardwareTopology.HardwareInformation, string)"/>
        public override SampleRateLevel GetDefaultSampleRateLevel(HardwareInformation hardwareInformation, string physicalChannel)
        {
            // Both arguments are ignored, since LegacyCounter is the single level this provider
            // offers.
            return SampleRateLevel.LegacyCounter;
        }

        /// <inheritdoc cref="IChannelAdapterProvider.GetSupportedSampleRateLevels(Core.HardwareTopology.HardwareInformation, string)" />
        public override IEnumerable<SampleRateLevel> GetSupportedSampleRateLevels(HardwareInformation hardwareInformation, string physicalChannel)
        {
            return new List<SampleRateLevel> { SampleRateLevel.LegacyCounter };
        }

        /// <inheritdoc cref="IChannelAdapterProvider.CreateModel(IElementCreateInfo, string, string)" />
        public override ChannelAdapter CreateModel(IElementCreateInfo info, string userAlias, string source)
        {
            var counterInput = LegacyCounterInputChannelModel.Create(info, userAlias, source);

            // Unlike the analog input provider, this unscaled output is not marked as a tag, and
            // no resampled output is added.
            var unscaledOutput = UnscaledOutputProcessingElementOutputInfo.Create(info, userAlias, source);

            var producerSubsystemChannels = new List<Core.ProcessingElementManagerFramework.ProducerSubsystemChannel> { counterInput, unscaledOutput };
            return InputChannelAdapter.Create(info, producerSubsystemChannels);
        }

        /// <inheritdoc cref="IChannelAdapterProvider.IsChannelProvidedType(ChannelAdapter)" />
        public override bool IsChannelProvidedType(ChannelAdapter channel)
        {
            // A null channel, or a null primary model, yields false, and only a
            // LegacyCounterInputChannelModel primary is recognized.
            return channel?.PrimaryChannelModel is LegacyCounterInputChannelModel;
        }
    }
}
