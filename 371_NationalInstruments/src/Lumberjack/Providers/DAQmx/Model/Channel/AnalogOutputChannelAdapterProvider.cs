/*
 * Offers analog output channels to the adapter framework. IsSupported filters devices in stages.
 * First the analog output soft front panel must be listed and the family must not be FSeries. Then
 * an analog output datasheet for the product must list OnDemand among its timing types, and a
 * datasheet that lacks the timing attribute counts as unsupported. Only on-demand sampling is
 * offered. CreateModel links an analog output channel model to its output processing element by
 * that element's full name.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Plugin.DataManagement;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    /// <summary>
    /// The MEF export makes this class discoverable as one of the IChannelAdapterProvider
    /// implementations.
    /// </summary>
    [Export(typeof(IChannelAdapterProvider))]
    internal sealed class AnalogOutputChannelAdapterProvider : IChannelAdapterProvider
    {
        private const string SupportedSoftFrontPanel = "NationalInstruments.InstrumentFramework.AnalogOutput";

        /// <inheritdoc cref="IChannelAdapterProvider.ChannelDirection" />
        public ChannelDirection ChannelDirection => ChannelDirection.Output;

        /// <inheritdoc cref="IChannelAdapterProvider.IsSupported(Core.HardwareTopology.HardwareInformation)" />
        public bool IsSupported(HardwareInformation hardwareInformation)
        {
            // The cheap checks on panel and family run first, so a datasheet is built only for
            // devices that pass them; an FSeries device is rejected even when it lists the panel.
            if (!hardwareInformation.SupportedSoftFrontPanels.Contains(SupportedSoftFrontPanel) || hardwareInformation.DeviceFamily == DeviceFamily.FSeries)
            {
                return false;
            }

            // some devices do not support on demand as a sample timing type
            // in those cases we will not treat the device as an AnalogOutput
            var hwIdentifier = new HardwareIdentifier((uint)hardwareInformation.ProductIdentifier, string.Empty);
            // Building and casting the datasheet sits outside the try, so only the
            // AttributeNotFoundException raised while reading timing types is turned into false;
            // other failures propagate.
            var datasheet = (IAnalogOutputDatasheet)CreateDatasheet(hwIdentifier);
            try
            {
                // A device without OnDemand timing is rejected, which keeps IsSupported consistent
                // with the OnDemand-only rate levels below.
                if (!datasheet.SupportedTimingTypes.Contains(SampleTimingType.OnDemand))
                {
                    return false;
                }
            }
            catch (AttributeNotFoundException)
            {
                // For some devices the datasheet does not receive supported timing types
                // not supported in those cases as well
                return false;
            }

            // Reached only when the panel is listed, the family is not FSeries and OnDemand
            // appears in the timing types.
            return true;
        }

        /// <inheritdoc cref="IChannelAdapterProvider.CreateDatasheet(HardwareIdentifier)" />
        public IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier)
        {
            return DatasheetFactoryManager.Instance.DatasheetFactory.CreateAnalogOutputDatasheet(hardwareIdentifier);
        }

        /// <inheritdoc cref="IChannelAdapterProvider.GetSources(Core.HardwareTopology.HardwareInformation)" />
        public IEnumerable<string> GetSources(HardwareInformation hardwareInformation)
        {
            var hwIdentifier = new HardwareIdentifier((uint)hardwareInformation.ProductIdentifier, string.Empty);
            var datasheet = (IAnalogOutputDatasheet)CreateDatasheet(hwIdentifier);
            // Each physical channel is formatted with the user alias, and ToList runs the
            // projection once.
            return datasheet.PhysicalChannels.Select(c => c.FormatDeviceSpecificSource(hardwareInformation.UserAlias)).ToList();
        }

        /// <inheritdoc cref="IChannelAdapterProvider.GetDefaultSampleRateLevel(Core.HardwareTopology.HardwareInformation, string)"/>
        public SampleRateLevel GetDefaultSampleRateLevel(HardwareInformation hardwareInformation, string physicalChannel)
        {
            // Both arguments are ignored, since OnDemand is the only rate this provider offers.
            return SampleRateLevel.OnDemand;
        }

        /// <inheritdoc cref="IChannelAdapterProvider.GetSupportedSampleRateLevels(Core.HardwareTopology.HardwareInformation, string)" />
        public IEnumerable<SampleRateLevel> GetSupportedSampleRateLevels(HardwareInformation hardwareInformation, string physicalChannel)
        {
            // This single-element list matches the default returned by GetDefaultSampleRateLevel.
            return new List<SampleRateLevel> { SampleRateLevel.OnDemand };
        }

        /// <inheritdoc cref="IChannelAdapterProvider.CreateModel(IElementCreateInfo, string, string)" />
        public ChannelAdapter CreateModel(IElementCreateInfo info, string userAlias, string source)
        {
            var analogOutput = AnalogOutputChannelModel.Create(info, userAlias, source);
            var channel = OutputChannelProcessingElementOutputInfo.Create(info, userAlias, source);
            // The output element must exist before this line because the model stores the
            // element's full name as its applied value name.
            analogOutput.AppliedValueFullName = channel.FullName;

            // The list is typed as SubsystemChannel, not ProducerSubsystemChannel as in the input
            // providers, and it goes to OutputChannelAdapter.
            var subsystemChannels = new List<Core.ProcessingElementManagerFramework.SubsystemChannel> { analogOutput, channel };
            return OutputChannelAdapter.Create(info, subsystemChannels);
        }

        /// <inheritdoc cref="IChannelAdapterProvider.IsChannelProvidedType(ChannelAdapter)" />
        public bool IsChannelProvidedType(ChannelAdapter channel)
        {
            // A null channel, or a null primary model, yields false.
            return channel?.PrimaryChannelModel is AnalogOutputChannelModel;
        }
    }
}
