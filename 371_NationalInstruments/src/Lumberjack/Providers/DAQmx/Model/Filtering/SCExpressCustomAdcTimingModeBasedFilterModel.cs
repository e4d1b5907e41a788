using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    /// <summary>
    /// The filtering of an SC Express module by its numbered custom ADC timing modes (declared in no file; named by the
    /// maximum sample rate strategies): <see cref="Filter.Delta1Ms" /> is mode 1, the next filters the next modes, as the
    /// SC Express filter management strategy lists them; the module's ADC convert rate at the chosen mode, which the
    /// sample rate strategies read.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses",
        Justification = "These classes are instantiated by XML parsers.")]
    public class SCExpressCustomAdcTimingModeBasedFilterModel : AdcTimingModeBasedFilterModel
    {
        /// <summary>
        /// The local element name for a <see cref="SCExpressCustomAdcTimingModeBasedFilterModel" />
        /// </summary>
        public const string LocalName = "SCExpressCustomAdcTimingModeBasedFilterModel";

        /// <summary>
        /// The module's ADC convert rate at the chosen timing mode, in hertz (not saved: the task reports it).
        /// </summary>
        public double AdcConvertRate { get; set; } = double.NaN;

        /// <summary>
        /// The timing mode is switched to Custom before the mode's number is written, so that the number applies.
        /// </summary>
        internal override void ConfigureHardwareFilter(IDaqTask task, string physicalChannelName, Filter filter)
        {
            task.SetAIADCTimingMode(physicalChannelName, ADCTimingMode.Custom);
            task.SetAIADCCustomTimingMode(physicalChannelName, (uint)(filter - Filter.Delta1Ms + 1));
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, Constants.XmlNamespace); }
        }

        /// <inheritdoc />
        internal override void InitializeDefaults()
        {
        }

        /// <summary>
        /// Creates a SCExpressCustomAdcTimingModeBasedFilterModel from the specified XML element.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, Constants.XmlNamespace)]
        public static SCExpressCustomAdcTimingModeBasedFilterModel Create(IElementCreateInfo info)
        {
            var model = new SCExpressCustomAdcTimingModeBasedFilterModel();
            model.Initialize(info);
            return model;
        }
    }
}
