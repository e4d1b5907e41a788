/*
 * Supplies digital input channels to the hardware topology. It accepts a device only if the device
 * offers the digital input soft front panel and is outside the R family, lists the device's
 * physical lines as sources, and picks sample-rate levels from the channel's datasheet. Each query
 * builds a fresh datasheet through CreateDatasheet and casts it to the digital input datasheet
 * interface. CreateModel wraps a new digital input channel model in an InputChannelAdapter.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using InputChannelAdapter = NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel.InputChannelAdapter;
using DigitalInputChannelModel = NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel.DigitalInputChannelModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    /// <summary>
    /// Exported under the provider interface, the same contract the digital output provider uses,
    /// so composition can discover both.
    /// </summary>
    [Export(typeof(IChannelAdapterProvider))]
    internal sealed class DigitalInputChannelAdapterProvider : InputChannelAdapterProvider
    {
        const string SupportedSoftFrontPanel = "NationalInstruments.InstrumentFramework.DigitalInput";

        /// <summary>
        /// Both conditions must hold: a device in the R family is rejected even when it advertises
        /// the digital input panel.
        /// </summary>
        public override bool IsSupported(HardwareInformation hardwareInformation)
        {
            return hardwareInformation.SupportedSoftFrontPanels.Contains(SupportedSoftFrontPanel) &&
                (hardwareInformation.DeviceFamily != DeviceFamily.R);
        }

        public override IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier)
        {
            return DatasheetFactoryManager.Instance.DatasheetFactory.CreateDigitalInputDatasheet(hardwareIdentifier);
        }

        public override IEnumerable<string> GetSources(HardwareInformation hardwareInformation)
        {
            // Only the product identifier is filled in here, because sources are listed for the
            // whole device rather than for one physical channel.
            var hardwareIdentifier = new HardwareIdentifier((uint)hardwareInformation.ProductIdentifier, string.Empty);

            // Each supported physical line is formatted with the device's user alias into a source
            // string. ToList materializes the sequence, so the datasheet is read once rather than
            // on every enumeration.
            return ((IDigitalInputDatasheet)CreateDatasheet(hardwareIdentifier))
                .GetSupportedPhysicalLines()
                .Select(c=>c.FormatDeviceSpecificSource(hardwareInformation.UserAlias))
                .ToList();
        }

        public override SampleRateLevel GetDefaultSampleRateLevel(HardwareInformation hardwareInformation, string physicalChannel)
        {
            var hardwareIdentifier = new HardwareIdentifier((uint)hardwareInformation.ProductIdentifier, physicalChannel);

            // Sample-clock support on this channel's datasheet selects Digital, and otherwise
            // OnDemand. This mirrors GetSupportedSampleRateLevels, so the default is always the
            // level that method offers.
            return ((IDigitalInputDatasheet)CreateDatasheet(hardwareIdentifier)).SupportsSampleClock ?
                SampleRateLevel.Digital : SampleRateLevel.OnDemand;
        }

        public override IEnumerable<SampleRateLevel> GetSupportedSampleRateLevels(HardwareInformation hardwareInformation, string physicalChannel)
        {
            var hardwareIdentifier = new HardwareIdentifier((uint)hardwareInformation.ProductIdentifier, physicalChannel);

            // Exactly one level is offered, so a channel cannot be switched between clocked and
            // on-demand sampling.
            return ((IDigitalInputDatasheet)CreateDatasheet(hardwareIdentifier)).SupportsSampleClock ?
                new List<SampleRateLevel>() { SampleRateLevel.Digital } : new List<SampleRateLevel>() { SampleRateLevel.OnDemand };
        }

        public override ChannelAdapter CreateModel(NationalInstruments.SourceModel.IElementCreateInfo info, string userAlias, string source)
        {
            var digitalInputChannelModel = DigitalInputChannelModel.Create(info, userAlias, source);
            // The channel model is the adapter's only output, so no resampler output is created at
            // this point.
            var outputs = new List<ProducerSubsystemChannel> { digitalInputChannelModel };
            return InputChannelAdapter.Create(info, outputs);
        }

        public override bool IsChannelProvidedType(ChannelAdapter channel)
        {
            // The null-conditional access makes a null channel yield false, because `is` on null
            // is false.
            return channel?.PrimaryChannelModel is DigitalInputChannelModel;
        }
    }
}
