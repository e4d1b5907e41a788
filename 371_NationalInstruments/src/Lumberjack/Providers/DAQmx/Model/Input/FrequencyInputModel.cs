using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Represents a frequency channel in DAQmx with the ability to define
    /// the frequency measurement method, the active edge, the input terminal
    /// and the measurement time per sample when applicable.
    /// </summary>
    public sealed class FrequencyInputModel : CounterInputModel
    {
        /// <summary>
        /// Frequency input model name in XML.
        /// </summary>
        private const string LocalName = "DAQmxFrequencyInput";

        /// <summary>
        /// Default measurement time per sample.
        /// </summary>
        private const double DefaultMeasurementTime = 0.001;

        /// <summary>
        /// Default divisor value.
        /// </summary>
        private const int DefaultDivisor = 4;

        #region Configuration

        /// <inheritdoc />
        public override Unit DefaultElectricalUnits => Unit.Hertz;

        /// <inheritdoc />
        public override IUnitConverter ElectricalUnitConverter => PrefixUnitConverter.Instance;

        /// <inheritdoc />
        public override IEnumerable<ValueAndUnit<Range<double>>> SupportedElectricalRanges
        {
            get
            {
                // The datasheet's flat frequency range is regrouped into ranges tagged with hertz;
                // an empty datasheet range yields no supported ranges, which the provider also
                // refuses.
                return UnflattenRanges(Datasheet.FrequencyRange, Unit.Hertz);
            }
        }

        #endregion

        #region Configuration to Hardware

        /// <inheritdoc />
        public override string DefaultInputTerminal => Datasheet.FrequencyCounterDefaultTerminal;

        /// <summary>
        /// Gets the frequency measurement method.
        /// This method is fixed based on the hardware property.
        /// </summary>
        internal CounterFrequencyMethod FrequencyMeasurementMethod => Datasheet.FrequencyMeasurementMethod;

        #endregion

        #region XmlPersistence

        /// <inheritdoc cref="NationalInstruments.SourceModel.Persistence.IXmlPersistPlugin.XmlElementName" />
        public override XName XmlElementName => XName.Get(LocalName, DAQmxSourceModel.SourceNamespace);

        #endregion

        #region InternalBehavior

        /// <inheritdoc />
        internal override IConfigurationMediator CreateMediator(Channel.InputChannelModel channel)
        {
            // Each model returns a new mediator per channel, so limits are tracked per channel
            // rather than shared between channels.
            return new FrequencyConfigurationMediator(channel);
        }

        #endregion

        /// <summary>
        /// Private so instances come only from Create, which always runs Initialize from the XML
        /// info.
        /// </summary>
        private FrequencyInputModel()
        {
        }

        /// <summary>
        /// Creates a new <see cref="FrequencyInputModel"/> by reading the provided XML representation.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, DAQmxSourceModel.SourceNamespace)]
        public static FrequencyInputModel Create(IElementCreateInfo info)
        {
            var model = new FrequencyInputModel();
            model.Initialize(info);
            return model;
        }

        /// <summary>
        /// Configures the channel with DAQmx.
        /// </summary>
        internal override void ConfigureChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel)
        {
            // The base channel is created first; the digital filter is configured afterwards on
            // the physical channel.
            base.ConfigureChannel(task, physicalChannel, nameToAssignToChannel);

            var digitalFilterConfigurationSettings = new Filtering.Internal.DigitalFilterConfigurationSettings(task, physicalChannel);
            DigitalFilterModel.ConfigureDigitalFilter(digitalFilterConfigurationSettings);
        }

        /// <summary>
        /// Configures the new channel with the values provided and calls
        /// the proper method to configure it.
        /// </summary>
        internal override void ConfigureCounterInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName)
        {
            // The shared converter yields InputTermCfg, while the counter frequency terminal
            // setter takes InputTermCfg2, hence the cast.
            var terminalConfiguration = (InputTermCfg2)TerminalConfigurationConverter.ConvertValueToDriver(TerminalConfiguration);
            var activeEdge = EdgeConverter.ConvertValueToDriver(ActiveEdge);

            // The mediator's unscaled actual limits are passed as the channel's minimum and
            // maximum; despite the variable names they are frequency limits in hertz here.
            double maxVoltage = ConfigurationMediator.UnscaledActualMaximum;
            double minVoltage = ConfigurationMediator.UnscaledActualMinimum;
            // Measurement time and divisor are always the fixed defaults, 0.001 s and 4, and the
            // method comes from the datasheet, so none of these is user-configurable.
            task.CreateCIFreqChan(
                physicalChannel,
                nameToAssignToChannel,
                minVoltage, maxVoltage,
                FrequencyUnits3.Hertz,
                activeEdge,
                FrequencyMeasurementMethod,
                DefaultMeasurementTime, DefaultDivisor,
                scaleName);

            // The terminal must be set after the channel exists, because the setter addresses the
            // channel by its assigned name.
            task.SetCIFreqTerm(nameToAssignToChannel, InputTerminal);
            // Terminal configuration is written only when the device lists supported
            // configurations; otherwise the driver default is left in place.
            if (SupportedTerminalConfigurations.Any())
            {
                task.SetCIFreqTermCfg(nameToAssignToChannel, terminalConfiguration);
            }
        }

        internal override void ConfigurePullUpResistor(IDaqTask task, string nameToAssignToChannel, LogicLvlBehavior value)
        {
            task.SetCIFreqLogicLvlBehavior(nameToAssignToChannel, value);
        }

        internal override void ConfigureVoltageThreshold(IDaqTask task, string nameToAssignToChannel)
        {
            // The base threshold setup always runs; the per-terminal threshold is added only when
            // the device supports it.
            base.ConfigureVoltageThreshold(task, nameToAssignToChannel);

            if (!SupportsPerTerminalVoltageThreshold)
            {
                return;
            }

            task.SetCIFreqThreshVoltage(nameToAssignToChannel, InputTerminalVoltageThreshold);
        }

        internal override void ConfigureHysteresis(IDaqTask task, string nameToAssignToChannel)
        {
            task.SetCIFreqHyst(nameToAssignToChannel, InputTerminalHysteresis);
        }
    }
}
