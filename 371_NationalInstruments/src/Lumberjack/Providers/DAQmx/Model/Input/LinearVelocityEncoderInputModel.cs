/*
 * Models a linear velocity encoder input as a DAQmx counter channel. The factory builds it from
 * saved XML, and CreateMediator supplies a LinearEncoderConfigurationMediator. The
 * ConfigurationMediator property reads that mediator back as ILinearEncoderConfigurationMediator
 * for the physical limits, units and distance per pulse. ConfigureChannel runs the base setup and
 * then the digital filter. ConfigureCounterInputChannel creates the velocity channel and applies
 * terminals, terminal configuration and pull-up behavior to both encoder lines A and B.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Represents a Linear Encoder Velocity input channel in DAQmx with the ability to define
    /// the active edge for the first counter, the expected input frequency, the encoder decoding type
    /// and the terminals where the lines of the encoder are connected; it can also define the parameters
    /// to configure properly a Z index.
    /// </summary>
    public sealed class LinearVelocityEncoderInputModel : EncoderInputModel
    {
        /// <summary>
        /// Linear velocity encoder input model name in XML.
        /// </summary>
        private const string LocalName = "DAQmxLinearVelocityEncoderInput";

        internal ILinearEncoderConfigurationMediator ConfigurationMediator
        {
            // Hides the base property with a cast. If the stored mediator does not implement
            // ILinearEncoderConfigurationMediator, the cast throws InvalidCastException.
            get { return (ILinearEncoderConfigurationMediator)base.ConfigurationMediator; }
        }

        #region PersistedProperties

        /// <summary>
        /// Maps the model's velocity units to driver units. Only inches per second, meters per
        /// second and custom-scale units have an entry.
        /// </summary>
        internal static readonly Lumberjack.Providers.DAQmx.Model.Internal.DriverValueConverter<Unit, VelocityUnits>
            LinearVelocityDriverUnitConverter = new Lumberjack.Providers.DAQmx.Model.Internal.DriverValueConverter<Unit, VelocityUnits>(new Dictionary<Unit, VelocityUnits>
            {
                { Unit.InchesPerSecond, VelocityUnits.InchesPerSecond },
                { Unit.MetersPerSecond, VelocityUnits.MetersPerSecond },
                { Unit.FromCustomScale, VelocityUnits.FromCustomScale }
            });

        #endregion

        #region Configuration

        /// <inheritdoc />
        public override IUnitConverter ElectricalUnitConverter => VelocityUnitConverter.Instance;

        /// <inheritdoc />
        public override IEnumerable<ValueAndUnit<Range<double>>> SupportedElectricalRanges
        {
            get
            {
                // Returns a single unbounded range in meters per second, not taken from the
                // datasheet, so no electrical limit is offered for this input.
                return new List<ValueAndUnit<Range<double>>>
                {
                    new ValueAndUnit<Range<double>>(new Range<double>(double.NegativeInfinity, double.PositiveInfinity), Unit.MetersPerSecond)
                };
            }
        }

        #endregion

        /// <inheritdoc cref="NationalInstruments.SourceModel.Persistence.IXmlPersistPlugin.XmlElementName" />
        public override XName XmlElementName => XName.Get(LocalName, DAQmxSourceModel.SourceNamespace);

        #region InternalBehavior

        /// <inheritdoc />
        internal override IConfigurationMediator CreateMediator(Channel.InputChannelModel channel)
        {
            return new LinearEncoderConfigurationMediator(channel);
        }

        #endregion

        private LinearVelocityEncoderInputModel()
        {
        }

        /// <summary>
        /// Creates a new <see cref="LinearVelocityEncoderInputModel"/> by reading the provided XML representation.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, DAQmxSourceModel.SourceNamespace)]
        public static LinearVelocityEncoderInputModel Create(IElementCreateInfo info)
        {
            var model = new LinearVelocityEncoderInputModel();
            model.Initialize(info);
            return model;
        }

        internal override void ConfigureChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel)
        {
            base.ConfigureChannel(task, physicalChannel, nameToAssignToChannel);

            // The filter settings are keyed by the physical channel, not by the name assigned to
            // the channel.
            var digitalFilterConfigurationSettings = new Filtering.Internal.DigitalFilterConfigurationSettings(task, physicalChannel);
            DigitalFilterModel.ConfigureDigitalFilter(digitalFilterConfigurationSettings);
        }

        /// <summary>
        /// Configures the new channel with the values provided and calls
        /// the proper method to configure it.
        /// </summary>
        internal override void ConfigureCounterInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName)
        {
            // The explicit cast carries the converted InputTermCfg value over to InputTermCfg2 by
            // its underlying number.
            var terminalConfiguration = (InputTermCfg2)TerminalConfigurationConverter.ConvertValueToDriver(TerminalConfiguration);
            var decodingType = DecodingTypeConverter.ConvertValueToDriver(DecodingType);
            // The units come from the mediator; for example, meters per second becomes
            // VelocityUnits.MetersPerSecond for the driver.
            var physicalUnits = LinearVelocityDriverUnitConverter.ConvertValueToDriver(ConfigurationMediator.PhysicalUnits);

            // The minimum, maximum, units and distance per pulse all come from the mediator, so
            // they reflect its values at the moment the task is built.
            task.CreateCILinVelocityChan(physicalChannel, nameToAssignToChannel, ConfigurationMediator.PhysicalMinimum,
                ConfigurationMediator.PhysicalMaximum, decodingType, physicalUnits,
                ConfigurationMediator.DistancePerPulse, scaleName);

            // Lines A and B each get their own terminal: InputTerminal for A and InputTerminalB
            // for B.
            task.SetCIVelocityEncoderAInputTerm(nameToAssignToChannel, InputTerminal);
            task.SetCIVelocityEncoderBInputTerm(nameToAssignToChannel, InputTerminalB);

            // Terminal configuration is set only on devices reporting at least one supported
            // terminal configuration, and then the same value goes to both lines.
            if (SupportedTerminalConfigurations.Any())
            {
                task.SetCIVelocityEncoderAInputTermCfg(nameToAssignToChannel, terminalConfiguration);
                task.SetCIVelocityEncoderBInputTermCfg(nameToAssignToChannel, terminalConfiguration);
            }            
        }

        internal override void ConfigurePullUpResistor(IDaqTask task, string nameToAssignToChannel, LogicLvlBehavior value)
        {
            // The same logic-level behavior is applied to both encoder lines.
            task.SetCIVelocityEncoderAInputLogicLvlBehavior(nameToAssignToChannel, value);
            task.SetCIVelocityEncoderBInputLogicLvlBehavior(nameToAssignToChannel, value);
        }
    }
}
