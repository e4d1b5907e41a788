using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Defines configuration for a velocity encoder input DAQmx channel.
    /// </summary>
    public sealed class AngularVelocityEncoderInputModel : EncoderInputModel
    {
        /// <summary>
        /// This name is both the saved XML element name and the parser key; changing it breaks
        /// existing project files.
        /// </summary>
        private const string LocalName = "DAQmxAngularVelocityEncoderInput";
        /// <summary>
        /// Hides the base property with the angular-encoder mediator type; the cast throws if
        /// CreateMediator ever returns a different mediator.
        /// </summary>
        internal new IAngularEncoderConfigurationMediator ConfigurationMediator
            => (IAngularEncoderConfigurationMediator)base.ConfigurationMediator;

        /// <summary>
        /// Private so instances come only from Create, which also runs Initialize.
        /// </summary>
        private AngularVelocityEncoderInputModel() { }

        /// <summary>
        /// Gets the ValueAndUnitConverter used by this model to convert between the electrical and physical domains.
        /// </summary>
        public override IUnitConverter ElectricalUnitConverter => AngularVelocityUnitConverter.Instance;

        /// <summary>
        /// Gets the list of supported electrical ranges.
        /// </summary>
        /// <remarks>
        /// An ADC will generally have a range of ±10.0 V or lower. In order to avoid
        /// clipping or unnecessary integer divisions in the physical domain, the electrical range is set to the most
        /// slack possible range. This range can be set by the user in the panel or through the Configuration Display
        /// numeric text box.
        /// </remarks>
        public override IEnumerable<ValueAndUnit<Range<double>>> SupportedElectricalRanges
        {
            // A single unbounded range in RPM, so the electrical range never clips the reading.
            get { return new List<ValueAndUnit<Range<double>>> { new ValueAndUnit<Range<double>>(new Range<double>(double.NegativeInfinity, double.PositiveInfinity), Unit.RevolutionsPerMinute) }; }
        }

        /// <summary>
        /// Gets the qualified name for the XML element used to serialize objects of this type.
        /// </summary>
        public override XName XmlElementName => XName.Get(LocalName, "http://www.ni.com/FlexLogger/DAQmx");

        /// <summary>
        /// Maps the model's units to driver units; a unit missing from this table cannot be sent to
        /// the driver.
        /// </summary>
        internal static readonly DriverValueConverter<Unit, AngularVelocityUnits> AngularVelocityDriverUnitConverter = new DriverValueConverter<Unit, AngularVelocityUnits>(new Dictionary<Unit, AngularVelocityUnits>
        {
            {Unit.RevolutionsPerMinute, AngularVelocityUnits.RPM},
            {Unit.RadiansPerSecond, AngularVelocityUnits.RadiansPerSecond},
            {Unit.DegreesPerSecond, AngularVelocityUnits.DegreesPerSecond},
            {Unit.FromCustomScale, AngularVelocityUnits.FromCustomScale},
        });

        internal override IConfigurationMediator CreateMediator(InputChannelModel channel) => new AngularEncoderConfigurationMediator(channel);

        [XmlParserFactoryMethod(LocalName, "http://www.ni.com/FlexLogger/DAQmx")]
        public static AngularVelocityEncoderInputModel Create(IElementCreateInfo info)
        {
            var model = new AngularVelocityEncoderInputModel();
            model.Initialize(info);
            return model;
        }

        internal override void ConfigureChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel)
        {
            // Base configuration creates the counter channel before the digital filter is applied
            // to it.
            base.ConfigureChannel(task, physicalChannel, nameToAssignToChannel);
            // Encoder channel configuration
            var digitalFilterConfigurationSettings =
                new DigitalFilterConfigurationSettings(task, physicalChannel);
            DigitalFilterModel.ConfigureDigitalFilter(digitalFilterConfigurationSettings);
        }

        internal override void ConfigureCounterInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName)
        {
            // Converted before the channel exists, but only applied further down when the hardware
            // lists at least one terminal configuration.
            var terminalConfig = (InputTermCfg2)TerminalConfigurationConverter.ConvertValueToDriver(TerminalConfiguration);
            var encoderType = DecodingTypeConverter.ConvertValueToDriver(DecodingType);
            var velocityUnits = AngularVelocityDriverUnitConverter.ConvertValueToDriver(ConfigurationMediator.PhysicalUnits);
            task.CreateCIAngVelocityChan(physicalChannel, nameToAssignToChannel, ConfigurationMediator.PhysicalMinimum, ConfigurationMediator.PhysicalMaximum, encoderType,
                velocityUnits, ConfigurationMediator.PulsesPerRevolution, scaleName);
            task.SetCIVelocityEncoderAInputTerm(nameToAssignToChannel, InputTerminal);
            task.SetCIVelocityEncoderBInputTerm(nameToAssignToChannel, InputTerminalB);
            // Hardware reporting no terminal configurations does not support setting them, so both
            // inputs keep the driver default.
            if (SupportedTerminalConfigurations.Any())
            {
                task.SetCIVelocityEncoderAInputTermCfg(nameToAssignToChannel, terminalConfig);
                task.SetCIVelocityEncoderBInputTermCfg(nameToAssignToChannel, terminalConfig);
            }
        }

        /// <summary>
        /// A and B inputs receive the same logic-level behavior so both encoder phases read alike.
        /// </summary>
        internal override void ConfigurePullUpResistor(IDaqTask task, string nameToAssignToChannel, LogicLvlBehavior value)
        {
            task.SetCIVelocityEncoderAInputLogicLvlBehavior(nameToAssignToChannel, value);
            task.SetCIVelocityEncoderBInputLogicLvlBehavior(nameToAssignToChannel, value);
        }
    }
}
