using System.Xml.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using System.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <summary>
    /// Represents a timing model stored for the COUNTER task
    /// </summary>
    public sealed class LegacyCounterTimingModel : BaseSampleTimingModel
    {
        private const string LocalName = nameof(LegacyCounterTimingModel);

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, FlexLoggerNamespace.NamespaceName);

        // ReSharper disable once UnusedMember.Local  Replacement for XML ctor, called by persistence via reflection.
        /// <summary>
        /// Retrieves a new legacy counter timing model instance.
        /// </summary>
        /// <param name="info">Parameters for element creation, usually obtained from deserialization.</param>
        [XmlParserFactoryMethod(LocalName, FlexLoggerNamespace.NamespaceName)]
        public static LegacyCounterTimingModel Create(IElementCreateInfo info)
        {
            var model = new LegacyCounterTimingModel();
            model.Initialize(info);
            return model;
        }
        /// <inheritdoc cref="TimingModel.ForDisplay" />
        public override string ForDisplay => $"{LocalizedStrings.Counter} ({Value.FormatForDisplayWithUnits(Units)})";

        internal override void ConfigureTiming(IDaqTask task, double sampleRate)
        {
            // A Ctr In task doesn't have a sample clock. It uses the frequency generator, and its overflow is
            // used to form a sample clock. In this sense, we configure that frequency output as the sample clock for 
            // our elements so that it can be measured to identify the actual rate.
            string frequencyOutputClockSource = GetFrequencyOutputSourceFromTask(task);
            // The sample clock source must be set before the base call, which then sets the clock
            // rate and buffer against this source.
            task.SetSampClkSrc(frequencyOutputClockSource);

            // Confgure task timing just like the base class does (it will also handle the requested update ratio)
            base.ConfigureTiming(task, sampleRate);
        }

        /// <summary>
        /// Builds the terminal path from the task's device list. If the task spans devices, for
        /// example "DevA,DevB", only the last one is used, giving "/DevB/FrequencyOutput". Names
        /// are not trimmed, so a list written as "DevA, DevB" keeps the leading space.
        /// </summary>
        private string GetFrequencyOutputSourceFromTask(IDaqTask task)
        {
            task.GetTaskDevices(out string taskDevices);
            var deviceName = taskDevices.Contains(",") ? taskDevices.Split(',').Last() : taskDevices;
            return $"/{deviceName}/FrequencyOutput";
        }
    }
}
