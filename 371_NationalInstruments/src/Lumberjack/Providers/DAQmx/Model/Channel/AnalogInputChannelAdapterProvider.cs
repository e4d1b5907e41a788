/*
 * Supplies analog input channels to the adapter framework. A device qualifies when its hardware
 * information lists the analog input soft front panel. Sources come from the physical channels of
 * an analog input datasheet built for the device's product identifier. CreateModel builds an input
 * channel adapter from three producer subsystem channels that share one alias and source.
 * GetSources and GetDefaultSampleRateLevel both cast the result of CreateDatasheet to
 * IAnalogInputDatasheet, so they depend on CreateDatasheet returning that kind of datasheet.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    /// <summary>
    /// The MEF export makes this class discoverable as one of the IChannelAdapterProvider
    /// implementations.
    /// </summary>
    [Export(typeof(IChannelAdapterProvider))]
    internal sealed class AnalogInputChannelAdapterProvider : InputChannelAdapterProvider
    {
        /// <summary>
        /// IsSupported matches this name against the device's soft front panel entries, so changing
        /// it changes which devices qualify.
        /// </summary>
        private const string SupportedSoftFrontPanel = "NationalInstruments.InstrumentFramework.AnalogInput";

        /// <inheritdoc cref="IChannelAdapterProvider.IsSupported(Core.HardwareTopology.HardwareInformation)" />
        public override bool IsSupported(HardwareInformation hardwareInformation)
        {
            // No datasheet is built here, so support rests only on the listed panel.
            return hardwareInformation.SupportedSoftFrontPanels.Contains(SupportedSoftFrontPanel);
        }

        /// <inheritdoc cref="IChannelAdapterProvider.CreateDatasheet(HardwareIdentifier)" />
        public override IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier)
        {
            return DatasheetFactoryManager.Instance.DatasheetFactory.CreateAnalogInputDatasheet(hardwareIdentifier);
        }

        /// <inheritdoc cref="IChannelAdapterProvider.GetSources(Core.HardwareTopology.HardwareInformation)" />
        public override IEnumerable<string> GetSources(HardwareInformation hardwareInformation)
        {
            // Only the product identifier matters for the channel list, so the identifier carries
            // no physical channel, unlike GetDefaultSampleRateLevel.
            var hwIdentifier = new HardwareIdentifier((uint)hardwareInformation.ProductIdentifier, string.Empty);
            var datasheet = (IAnalogInputDatasheet)CreateDatasheet(hwIdentifier);
            // Each physical channel is formatted with the device's user alias, and ToList runs the
            // projection once rather than on every enumeration.
            return datasheet.PhysicalChannels.Select(c => c.FormatDeviceSpecificSource(hardwareInformation.UserAlias)).ToList();
        }

        /// <inheritdoc cref="IChannelAdapterProvider.GetDefaultSampleRateLevel(Core.HardwareTopology.HardwareInformation, string)"/>
        public override SampleRateLevel GetDefaultSampleRateLevel(HardwareInformation hardwareInformation, string physicalChannel)
        {
            // The physical channel is part of the identifier here, so the default rate can differ
            // from channel to channel on one product.
            var hwIdentifier = new HardwareIdentifier((uint)hardwareInformation.ProductIdentifier, physicalChannel);
            var datasheet = (IAnalogInputDatasheet)CreateDatasheet(hwIdentifier);
            return datasheet.GetDefaultSampleRateLevel();
        }

        /// <inheritdoc cref="IChannelAdapterProvider.GetSupportedSampleRateLevels(Core.HardwareTopology.HardwareInformation, string)" />
        public override IEnumerable<SampleRateLevel> GetSupportedSampleRateLevels(HardwareInformation hardwareInformation, string physicalChannel)
        {
            // A new list is built on each call, in the order Slow, Medium, Fast, and neither
            // argument affects it.
            return new List<SampleRateLevel> { SampleRateLevel.Slow, SampleRateLevel.Medium, SampleRateLevel.Fast };
        }

        /// <inheritdoc cref="IChannelAdapterProvider.CreateModel(IElementCreateInfo, string, string)" />
        public override ChannelAdapter CreateModel(IElementCreateInfo info, string userAlias, string source)
        {
            var analogInput = AnalogInputChannelModel.Create(info, userAlias, source);

            // This unscaled output is marked as a tag, while the resampled output below is left as
            // created.
            var unscaled = UnscaledOutputProcessingElementOutputInfo.Create(info, userAlias, source);
            unscaled.IsTag = true;

            var resampled = ResampledProcessingElementOutputInfo.Create(info, userAlias, source);

            // The analog input model, the unscaled output and the resampled output are all built
            // from the same info, alias and source, and go into the adapter in this order.
            var producerSubsystemChannels = new List<Core.ProcessingElementManagerFramework.ProducerSubsystemChannel> { analogInput, unscaled, resampled };
            return InputChannelAdapter.Create(info, producerSubsystemChannels);
        }

        /// <inheritdoc cref="IChannelAdapterProvider.IsChannelProvidedType(ChannelAdapter)" />
        public override bool IsChannelProvidedType(ChannelAdapter channel)
        {
            // The null-conditional makes a null channel yield false, because `is` is false for
            // null.
            return channel?.PrimaryChannelModel is AnalogInputChannelModel;
        }
    }
}
