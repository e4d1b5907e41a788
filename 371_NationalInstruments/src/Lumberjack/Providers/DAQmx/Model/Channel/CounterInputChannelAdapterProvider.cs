using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DataTypes;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    /// <summary>
    /// This class provides <see cref="ChannelAdapter"/> objects for counter devices.
    /// </summary>
    [Export(typeof(IChannelAdapterProvider))]
    internal class CounterInputChannelAdapterProvider : InputChannelAdapterProvider
    {
        private const string SupportedSoftFrontPanel = "NationalInstruments.InstrumentFramework.CounterInput";

        /// <summary>
        /// This method returns whether or not the NIDAQmx portion of FlexLogger supports the hardware described
        /// by the specified <paramref name="hardwareInformation" />.
        /// </summary>
        /// <param name="hardwareInformation">Object describing device topology and capabilities.</param>
        /// <returns>
        ///   <see langword="true" /> if the NIDAQmx portion of FlexLogger supports the hardware described
        /// by the specified <paramref name="hardwareInformation" />; otherwise, <see langword="false" />.
        /// </returns>
        public override bool IsSupported(HardwareInformation hardwareInformation)
        {
            // Support needs both the counter input soft front panel and one of these two product
            // identifiers. Either one alone is rejected.
            var isFirstSupportedProduct = hardwareInformation.ProductIdentifier == 30591UL;
            var isSecondSupportedProduct = hardwareInformation.ProductIdentifier == 31327UL;
            return hardwareInformation.SupportedSoftFrontPanels.Contains(SupportedSoftFrontPanel) &&
                (isFirstSupportedProduct || isSecondSupportedProduct);
        }

        /// <summary>
        /// Gets the datasheet for the specified hardware.
        /// </summary>
        /// <param name="hardwareIdentifier">The hardware identifier.</param>
        /// <returns>The datasheet.</returns>
        public override IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier)
        {
            return DatasheetFactoryManager.Instance.DatasheetFactory.CreateCounterInputDatasheet(hardwareIdentifier);
        }

        /// <summary>
        /// Gets all the channels for the specified instrument as physical channel names.
        /// </summary>
        /// <param name="hardwareInformation">The hardware information.</param>
        /// <returns>All the channels for the specified instrument as physical channel names.</returns>
        public override IEnumerable<string> GetSources(HardwareInformation hardwareInformation)
        {
            // The product identifier is narrowed to 32 bits with no overflow check, and the empty
            // string fills the second identifier field for the datasheet lookup.
            var hardwareIdentifier = new HardwareIdentifier((UInt32)hardwareInformation.ProductIdentifier, string.Empty);
            var datasheet = (ICounterInputDatasheet)CreateDatasheet(hardwareIdentifier);

            // Each physical channel name is prefixed with the device's user alias. ToList runs the
            // query once, so callers get a stable snapshot.
            return datasheet.PhysicalChannels
                .Select(x => x.FormatDeviceSpecificSource(hardwareInformation.UserAlias))
                .ToList();
        }

        /// <summary>
        /// Gets the default sample rate level for the specified hardware.
        /// </summary>
        /// <param name="hardwareInformation">The hardware information.</param>
        /// <param name="physicalChannel">The physical channel for the instrument described by <paramref name="hardwareInformation"/>.</param>
        /// <returns>The default sample rate level for the specified hardware.</returns>
        public override SampleRateLevel GetDefaultSampleRateLevel(HardwareInformation hardwareInformation, string physicalChannel)
        {
            // Counter hardware has only the Counter rate level, whatever the channel.
            return SampleRateLevel.Counter;
        }

        /// <summary>
        /// Gets all the sample rate levels that the device described by the <paramref name="hardwareInformation"/> supports.
        /// </summary>
        /// <param name="hardwareInformation">The hardware information.</param>
        /// <param name="physicalChannel">The physical channel.</param>
        /// <returns>A collection of the sample rate levels supported by the device described by <paramref name="hardwareInformation"/>.</returns>
        public override IEnumerable<SampleRateLevel> GetSupportedSampleRateLevels(HardwareInformation hardwareInformation, string physicalChannel)
        {
            return new List<SampleRateLevel> { SampleRateLevel.Counter };
        }

        /// <summary>
        /// This method creates a channel adapter.
        /// </summary>
        /// <param name="info">The component config info.</param>
        /// <param name="userAlias">Alias used to label the Bit.</param>
        /// <param name="source">The source of the channel adapter.</param>
        /// <returns>The component config info.</returns>
        public override ChannelAdapter CreateModel(IElementCreateInfo info, string userAlias, string source)
        {
            // The counter model comes first in the list, which InputChannelAdapter may use as the
            // primary channel. A state-change output for the same alias and source comes after it.
            var counterInputChannelModel = CounterInputChannelModel.Create(info, userAlias, source);
            var stateChangeChannelModel = UnscaledOutputProcessingElementOutputInfo.Create(info, userAlias, source);
            var outputSubsystemChannels = new List<ProducerSubsystemChannel> { counterInputChannelModel, stateChangeChannelModel };

            return InputChannelAdapter.Create(info, outputSubsystemChannels);
        }

        /// <summary> Returns a value indicating whether the channel adapter object is the type that this provider provides. </summary>
        /// <param name="channel">The channel adapter instance to check.</param>
        /// <returns> true if the channel adapter is this provider's channel, false otherwise. </returns>
        public override bool IsChannelProvidedType(ChannelAdapter channel)
        {
            // A null channel returns false instead of throwing.
            return channel?.PrimaryChannelModel is CounterInputChannelModel;
        }
    }
}
