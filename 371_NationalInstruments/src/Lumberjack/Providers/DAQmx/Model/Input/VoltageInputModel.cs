using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DAQmx.SystemDesigner;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Provides a model representing a DAQmx's voltage input.
    /// </summary>
    public sealed class VoltageInputModel : AnalogInputModel
    {
        #region Xml Constants

        private const string LocalName = ModelElementNames.VoltageInput;

        #endregion Xml Constants

        private VoltageInputModel()
        {
        }

        /// <summary>
        /// The cast throws unless CreateMediator built a VoltageConfigurationMediator.
        /// </summary>
        internal new IVoltageConfigurationMediator ConfigurationMediator => (IVoltageConfigurationMediator) base.ConfigurationMediator;

        #region RANGE

        /// <inheritdoc/>
        public override Unit DefaultElectricalUnits => Unit.Volts;

        /// <inheritdoc/>
        public override IUnitConverter ElectricalUnitConverter => PrefixUnitConverter.Instance;

        /// <inheritdoc />
        public override IEnumerable<ValueAndUnit<Range<double>>> SupportedElectricalRanges => RangeInputModel.UnflattenRanges(Datasheet.VoltageRanges, Unit.Volts);
        #endregion

        /// <summary>
        /// An <see cref="IEnumerable{Coupling}"/> consisting of supported couplings by this card.
        /// </summary>
        public IEnumerable<Coupling> SupportedCouplings => _couplingConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedCouplings).ToList();

        #region Driver Value Converters

        /// <summary>
        /// Only AC and DC are mapped. Any other driver coupling is dropped from SupportedCouplings.
        /// </summary>
        static readonly DriverValueConverter<Coupling, Coupling1> _couplingConverter = new DriverValueConverter<Coupling, Coupling1>(new Dictionary<Coupling, Coupling1>
        {
            {Coupling.AC, Coupling1.AC},
            {Coupling.DC, Coupling1.DC}
        });
        #endregion Driver Value Converters


        /// <summary>
        /// Gets the XML name of the channel in the element section of FGLZ file
        /// </summary>
        public override XName XmlElementName => XName.Get(LocalName, ProviderConstants.XmlNamespace);


        /// <summary>
        /// Uses current settings to determine whether reception of configuration from this input model to the specified other model should be allowed
        /// </summary>
        /// <param name="otherInputModel">The other input model whose configuration will be overwritten by us</param>
        /// <param name="userAlias">The user alias of the model being configured</param>
        /// <param name="copiedSensorModel">The previous sensor model associated with otherInputModel</param>
        /// <returns>The configuration status indicating whether this is allowed</returns>
        internal override ConfigurationStatus CanReceiveConfiguration(InputModel otherInputModel, string userAlias, SensorModel copiedSensorModel)
        {
            // The 'as' cast gives null for a sensor that is not a VoltageSensorModel, and the next
            // line then dereferences it.
            var sensorModel = copiedSensorModel as VoltageSensorModel;
            // Refuses the copy when the source sensor's coupling is not available on this card.
            if (!SupportedCouplings.Contains(sensorModel.Coupling))
            {
                return ConfigurationStatus.ConfigurationErrorForAliasAndProperty(userAlias, Resources.LocalizedStrings.Coupling);
            }
            return base.CanReceiveConfiguration(otherInputModel, userAlias, copiedSensorModel);
        }

        /// <summary>
        /// Creates an instance of DAQmxVoltageInputModel either from a deserialized project (by FlexLogger) or programmatically from the 
        /// factory method
        /// </summary>
        /// <param name="info">The element create info required to initialize this object.</param>
        /// <returns>A new instance instance of <see cref="VoltageInputModel"/> instance.</returns>
        [XmlParserFactoryMethod(ModelElementNames.VoltageInput, ProviderConstants.XmlNamespace)]
        public static VoltageInputModel Create(IElementCreateInfo info)
        {
            var model = new VoltageInputModel();
            model.Initialize(info);
            return model;
        }

        internal override IConfigurationMediator CreateMediator(Channel.InputChannelModel channel) => new VoltageConfigurationMediator(channel);

        /// <summary>
        /// Configures daqmx specific measurements for a DAQ task.
        /// </summary>
        /// <param name="task">The driver task to configure.</param>
        /// <param name="physicalChannel">The physical channel to be configured.</param>
        /// <param name="nameToAssignToChannel">The name to assign to the channel.</param>
        /// <param name="scaleName">The name of the scale to use for the channel.</param>
        internal sealed override void ConfigureAnalogInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName)
        {
            var terminalConfiguration = TerminalConfigurationConverter.ConvertValueToDriver(TerminalConfiguration);
            var coupling = _couplingConverter.ConvertValueToDriver(ConfigurationMediator.Coupling);

            var maximumRange = ConfigurationMediator.UnscaledActualMaximum;
            var minimumRange = ConfigurationMediator.UnscaledActualMinimum;

            // The channel must exist before coupling and excitation can be set by its assigned
            // name.
            task.CreateAIVoltageChan(physicalChannel, nameToAssignToChannel, terminalConfiguration, minimumRange, maximumRange, VoltageUnits2.Volts, scaleName);
            // These must be set as channel properties before the task is committed, CAR 863629
            task.SetAICoupling(nameToAssignToChannel, coupling);
            // Runs after coupling so that all channel properties are set before the task is
            // committed.
            ExcitationModel.ConfigureAnalogInputChannel(task, nameToAssignToChannel);
        }
    }
}
