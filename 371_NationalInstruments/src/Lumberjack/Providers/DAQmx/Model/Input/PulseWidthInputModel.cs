/*
 * Models a counter input that measures pulse width in seconds: supported ranges come from the
 * datasheet's frequency ranges inverted into times, and ConfigureCounterInputChannel builds a
 * DAQmx pulse-width channel from the mediator's unscaled limits, the input terminal and the active
 * edge. The inherited ConfigureChannel is followed by a digital filter setup, and pull-up settings
 * go to the pulse-width logic level. Instances come only from Create, which the XML parser
 * attribute and the exported provider both call. The provider offers this model only when the
 * measurement, sensor class, datasheet capabilities and legacy-counter toggle all allow it.
 */
using NationalInstruments.Composition;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using Units = NationalInstruments.CBSCommon.MeasurementValueFormatter.Unit;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Represents the input model for counting a digital event based on its measured pulse width.
    /// </summary>
    public sealed class PulseWidthInputModel : CounterInputModel
    {
        #region Fields
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Private so that every instance is built through Create, which always runs Initialize
        /// before the model is used.
        /// </summary>
        private PulseWidthInputModel()
        {
        }
        #endregion Constructor

        #region Properties
        #region Datasheet Properties

        /// <summary>
        /// Gets the default measurement units for electrical values.
        /// </summary>
        public override CBSCommon.MeasurementValueFormatter.Unit DefaultElectricalUnits => Units.Seconds;

        /// <inheritdoc />
        public override CBSCommon.MeasurementValueFormatter.IUnitConverter ElectricalUnitConverter =>
            CBSCommon.MeasurementValueFormatter.PrefixUnitConverter.Instance;

        /// <inheritdoc />
        public override IEnumerable<CBSCommon.MeasurementValueFormatter.ValueAndUnit<Controls.Range<double>>> SupportedElectricalRanges
        {
            get
            {
                var frequencyRanges = Datasheet.FrequencyRange.ToList();
                var periodRanges = new List<CBSCommon.MeasurementValueFormatter.ValueAndUnit<Controls.Range<double>>>();
                // The frequency list is read as consecutive minimum/maximum pairs, so it is
                // stepped by two and must hold an even number of values.
                for (int i = 0; i < frequencyRanges.Count; i += 2)
                {
                    // A frequency pair of 10 Hz and 1000 Hz becomes a range from 1/1000 = 0.001 s
                    // to 1/10 = 0.1 s, so the higher frequency gives the lower time bound.
                    periodRanges.Add(new CBSCommon.MeasurementValueFormatter.ValueAndUnit<Controls.Range<double>>(
                        //Invert min and max to convert to PulseWidth
                        new Controls.Range<double>(1 / frequencyRanges[i + 1], 1 / frequencyRanges[i]),
                        Units.Seconds));
                }
                return periodRanges;
            }
        }
        /// <inheritdoc />
        public override string DefaultInputTerminal => Datasheet.PulseWidthCounterDefaultTerminal;
        #endregion Datasheet Properties
        #endregion

        #region XML Serialization
        /// <summary>
        /// Used both as the serialized element name and in the parser factory attribute, so the two
        /// stay matched.
        /// </summary>
        private const string LocalName = "DAQmxPulseWidthInput";
        
        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, "http://www.vendor.example/FlexLogger/DAQmx"); }
        }

        /// <summary>
        /// Creates a new instance of a PulseWidthInputModel from the specified
        /// information.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, "http://www.vendor.example/FlexLogger/DAQmx")]
        public static PulseWidthInputModel Create(IElementCreateInfo info)
        {
            var instance = new PulseWidthInputModel();
            // Initialize applies the creation info from the parser or the provider to the new
            // instance.
            instance.Initialize(info);
            return instance;
        }
        #endregion XML Serialization

        #region Methods

        /// <summary>
        /// ConfigureCounterInputChannel reads its unscaled minimum and maximum through the mediator
        /// created here.
        /// </summary>
        internal override Internal.IConfigurationMediator CreateMediator(InputChannelModel channel)
        {
            return new Internal.PulseWidthConfigurationMediator(channel);
        }

        /// <inheritdoc />
        internal override void ConfigureChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel)
        {
            // The base class configures the channel first, so the digital filter is applied to a
            // channel that already exists in the task.
            base.ConfigureChannel(task, physicalChannel, nameToAssignToChannel);

            var settings = new Filtering.Internal.DigitalFilterConfigurationSettings(task, physicalChannel);
            DigitalFilterModel.ConfigureDigitalFilter(settings);
        }

        internal override void ConfigureCounterInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName)
        {
            var terminalConfiguration = (InputTermCfg2)InputModel.TerminalConfigurationConverter.ConvertValueToDriver(this.TerminalConfiguration);
            var edge = CounterInputModel.EdgeConverter.ConvertValueToDriver(this.ActiveEdge);
            // The unscaled limits are passed to the driver as seconds, matching TimeUnits3.Seconds
            // in the channel creation below.
            double maximumUnscaledValue = ConfigurationMediator.UnscaledActualMaximum;
            double minimumUnscaledValue = ConfigurationMediator.UnscaledActualMinimum;
            task.CreateCIPulseWidthChan(physicalChannel, nameToAssignToChannel, minimumUnscaledValue, maximumUnscaledValue, TimeUnits3.Seconds, edge, scaleName);
            task.SetCIPulseWidthTerm(nameToAssignToChannel, this.InputTerminal);
            // The terminal configuration is sent only when the device lists any supported
            // configurations, so devices without them never receive that setting.
            if (this.SupportedTerminalConfigurations.Any())
                task.SetCIPulseWidthTermCfg(nameToAssignToChannel, terminalConfiguration);
        }


        /// <inheritdoc />
        internal override void ConfigurePullUpResistor(IDaqTask task, string nameToAssignToChannel, LogicLvlBehavior value)
        {
            // Pulse-width channels have a single input terminal, so one logic level setting covers
            // the whole channel.
            task.SetCIPulseWidthLogicLvlBehavior(nameToAssignToChannel, value);
        }

        #endregion Methods
    }

    [Export(typeof(Internal.IInputModelProvider))]
    internal sealed class PulseWidthInputModelProvider : Internal.CounterInputModelProvider
    {
        /// <inheritdoc />
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, ICounterInputDatasheet datasheet)
        {
            // Each check rejects on its own, so the model is offered only when every condition
            // holds.
            if (physicalMeasurement != PhysicalMeasurement.PulseWidth)
            {
                return false;
            }
            if (sensorClass != SensorClass.FrequencyCounter)
            {
                return false;
            }
            if (!datasheet.SupportedMeasurementTypes.Contains(CIMeasurementType.PulseWidth))
            {
                return false;
            }
            // Without frequency ranges, SupportedElectricalRanges would yield no period ranges for
            // this model.
            if (!datasheet.FrequencyRange.Any())
            {
                return false;
            }
            // Devices with legacy counters are accepted only while the legacy counter frequency
            // feature toggle is on.
            if (datasheet.HasLegacyCounters() && !Restricted.FeatureToggles.FlexLoggerDAQmxFeatureToggles.IsLegacyCounterFrequencySupportEnabled)
            {
                return false;
            } 
            return true;
        }

        /// <inheritdoc />
        public override InputModel CreateModel(IElementCreateInfo info)
        {
            return PulseWidthInputModel.Create(info);
        }
    }
}
