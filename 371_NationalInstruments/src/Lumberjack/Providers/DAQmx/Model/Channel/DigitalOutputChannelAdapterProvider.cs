/*
 * Supplies digital output channels using the same device check and source listing as the digital
 * input provider. Sampling is fixed at OnDemand whatever the hardware supports. The class
 * implements the provider interface directly instead of deriving from a base class, so it also
 * declares its own Output direction. CreateModel builds a digital output channel model and an
 * output signal element, links them by the signal's full name, and wraps both in an
 * OutputChannelAdapter.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Plugin.DataManagement;
using DigitalOutputChannelModel = NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel.DigitalOutputChannelModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    [Export(typeof(IChannelAdapterProvider))]
    internal sealed class DigitalOutputChannelAdapterProvider : IChannelAdapterProvider
    {
        const string SupportedSoftFrontPanel = "NationalInstruments.InstrumentFramework.DigitalOutput";

        public ChannelDirection ChannelDirection
        {
            get { return ChannelDirection.Output; }
        }

        public bool IsSupported(HardwareInformation hardwareInformation)
        {
            // The digital output soft front panel must be listed and the device must not be in the
            // R family.
            return hardwareInformation.SupportedSoftFrontPanels.Contains(SupportedSoftFrontPanel) && 
                (hardwareInformation.DeviceFamily != DeviceFamily.R);
        }

        public IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier)
        {
            return DatasheetFactoryManager.Instance.DatasheetFactory.CreateDigitalOutputDatasheet(hardwareIdentifier);
        }

        public IEnumerable<string> GetSources(HardwareInformation hardwareInformation)
        {
            // Only the product identifier is filled in, because lines are listed for the whole
            // device.
            var hardwareIdentifier = new HardwareIdentifier((uint)hardwareInformation.ProductIdentifier, string.Empty);

            // ToList materializes the formatted sources, so the datasheet is queried only once.
            return ((IDigitalOutputDatasheet)CreateDatasheet(hardwareIdentifier))
                .GetSupportedPhysicalLines()
                .Select(c => c.FormatDeviceSpecificSource(hardwareInformation.UserAlias))
                .ToList();
        }

        /// <summary>
        /// Unlike the input side, no datasheet is consulted here. Both arguments are ignored and
        /// OnDemand is always the result.
        /// </summary>
        public SampleRateLevel GetDefaultSampleRateLevel(HardwareInformation hardwareInformation, string physicalChannel)
        {
            return SampleRateLevel.OnDemand;
        }

        public IEnumerable<SampleRateLevel> GetSupportedSampleRateLevels(HardwareInformation hardwareInformation, string physicalChannel)
        {
            return new List<SampleRateLevel>() { SampleRateLevel.OnDemand };
        }

        public ChannelAdapter CreateModel(IElementCreateInfo info, string userAlias, string source)
        {
            var digitalOutputChannelModel = DigitalOutputChannelModel.Create(info, userAlias, source);
            // The signal is created before the link is made, because the model stores the signal's
            // FullName as AppliedValueFullName. This ties the channel to the element that carries
            // its applied value.
            var outputSignal = OutputChannelProcessingElementOutputInfo.Create(info, userAlias, source);
            digitalOutputChannelModel.AppliedValueFullName = outputSignal.FullName;
            // The adapter receives two outputs, with the channel model first and the signal
            // second.
            var outputs = new List<SubsystemChannel> { digitalOutputChannelModel, outputSignal };
            return OutputChannelAdapter.Create(info, outputs);
        }

        public bool IsChannelProvidedType(ChannelAdapter channel)
        {
            return channel?.PrimaryChannelModel is DigitalOutputChannelModel;
        }
    }
}
