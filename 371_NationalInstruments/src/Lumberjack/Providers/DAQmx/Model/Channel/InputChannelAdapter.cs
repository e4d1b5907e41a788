/*
 * Groups an input channel model with its processing element outputs and keeps their sample rates
 * consistent. The DAQmx output is found by its processing element type and serves as the unscaled
 * output, and the Resampler output serves as the resampled one. A missing output is replaced by a
 * shared null output object, so setters never meet null. UpdateSampleRate sends the hardware rate
 * to the unscaled output and the requested rate to the resampled output, while a feature toggle
 * decides which of the two the model reports.
 */
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    internal sealed class InputChannelAdapter : ChannelAdapter
    {
        const string LocalName = "InputChannelAdapter";

        private InputChannelAdapter()
        {

        }

        internal ProducerSubsystemChannel UnscaledOutput
        {
            get
            {
                // SingleOrDefault throws if more than one output has this type. When there is
                // none, the cast of null passes and the null output object is returned instead.
                return (ProducerSubsystemChannel)UnscaledOutputs.SingleOrDefault(output => output.ProcessingElementType == DAQmxProcessingElementType.DAQmx) ??
                    NullProcessingElementOutputInfo.Instance;
            }
        }

        internal ProducerSubsystemChannel ResampledOutput
        {
            get
            {
                return (ProducerSubsystemChannel)UnscaledOutputs.SingleOrDefault(output => output.ProcessingElementType == DAQmxProcessingElementType.Resampler) ??
                    NullProcessingElementOutputInfo.Instance;
            }
        }

        /// <summary>
        /// Single throws unless the components contain exactly one InputChannelModel.
        /// </summary>
        internal InputChannelModel InputChannelModel => this.Components.OfType<InputChannelModel>().Single();

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(LocalName, @"http://www.ni.com/FlexLogger/DAQmx");
            }
        }

        [XmlParserFactoryMethod(LocalName, @"http://www.ni.com/FlexLogger/DAQmx")]
        public static InputChannelAdapter Create(IElementCreateInfo info)
        {
            // The parser path starts with no outputs.
            return InputChannelAdapter.Create(info, Enumerable.Empty<ProducerSubsystemChannel>());
        }

        internal static InputChannelAdapter Create(IElementCreateInfo info, IEnumerable<ProducerSubsystemChannel> outputs)
        {
            var element = new InputChannelAdapter();
            element.Initialize(info);
            element.InitializeInputsAndOutputs(outputs);
            return element;
        }

        internal override IChannelModel PrimaryChannelModel => this.InputChannelModel;

        public SampleRate SampleRate => this.InputChannelModel.SampleRate;

        public void UpdateSampleRate(double desiredSampleRate, SampleRate actualSampleRate)
        {
            if (actualSampleRate.IsInvalid)
            {
                // When the hardware reports no valid rate, the requested rate stands in. For
                // example, a desired rate of 1000 with an invalid actual rate sets every target to
                // WithSameRate(1000).
                actualSampleRate = SampleRate.WithSameRate(desiredSampleRate);
            }

            UnscaledOutput.SampleRate = actualSampleRate;
            // Suppose the desired rate is 1000 and the actual rate is 1024. The unscaled output
            // gets 1024 and the resampled output gets 1000. The model gets 1000 when resampling is
            // toggled on, and 1024 when it is off.
            InputChannelModel.SampleRate = FlexLoggerDAQmxFeatureToggles.IsDataRateResamplingEnabled? SampleRate.WithSameRate(desiredSampleRate) : actualSampleRate;
            ResampledOutput.SampleRate = SampleRate.WithSameRate(desiredSampleRate);
        }
    }
}
