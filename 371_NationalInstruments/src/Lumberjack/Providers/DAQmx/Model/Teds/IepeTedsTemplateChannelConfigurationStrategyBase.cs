using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// Describes an analog <see cref="TedsTransducerTemplates"/> channel configuration scheme for IEPE transducers.
    /// </summary>
    public abstract class IepeTedsTemplateChannelConfigurationStrategyBase : TedsTemplateChannelConfigurationStrategyBase
    {
        #region Derived class requirements

        /// <summary>
        /// A <see cref="TedsValueConverter{TPhysicalUnits}"/> configured for the possible IEPE sensitivity units.
        /// </summary>
        protected abstract TedsValueConverter<Unit> ExpectedSensitivityUnitsTedsValueConverter { get; }

        #endregion

        /// <inheritdoc/>
        internal override SensorClass SensorClass { get { return SensorClass.IEPE; } }

        /// <summary>
        /// Gets the IEPE sensitivity parameters parsed from the <see cref="TedsInformation"/>.
        /// </summary>
        internal TedsIepeSensitivityParameters IepeSensitivityParameters { get; private set; }

        /// <inheritdoc/>
        internal override Unit PhysicalUnits { get { return _physicalUnits; } }
        Unit _physicalUnits;

        /// <summary>
        /// Initializes a new instance of the <see cref="IepeTedsTemplateChannelConfigurationStrategyBase"/> class.
        /// </summary>
        /// <param name="tedsInformation">The <see cref="TedsInformation"/> from which this channel configuration strategy will be configured.</param>
        protected IepeTedsTemplateChannelConfigurationStrategyBase(TedsInformation tedsInformation) : base(tedsInformation) { }

        /// <inheritdoc/>
        public override TedsConfigurationStatus ParseTedsInformation()
        {
            TedsConfigurationStatus status;

            TedsIepeSensitivityParameters iepeSensitivityParameters;
            status = TedsInformation.TryGetIepeSensitivityParameters(out iepeSensitivityParameters);
            if (!status.Success) { return status; }
            IepeSensitivityParameters = iepeSensitivityParameters;

            // The sensitivity units become the physical units of the channel, and any unit the
            // converter does not list fails parsing.
            if (!ExpectedSensitivityUnitsTedsValueConverter.TryConvertValueFromTeds(IepeSensitivityParameters.Units, out _physicalUnits))
            {
                return TedsConfigurationStatusFactory.ForUnexpectedTedsPropertyValue("SensitivityUnit", IepeSensitivityParameters.Units);
            }
            return TedsConfigurationStatusFactory.ForSuccess;
        }

        /// <inheritdoc/>
        public override void ConfigureChannel(AnalogInputChannelModel analogInputChannelModel)
        {
            base.ConfigureChannel(analogInputChannelModel);

            // The cast relies on the base call having made an IEPE sensor whose scale model
            // carries a dynamic sensitivity.
            DynamicSensitivityScaleModel scaleModel = (DynamicSensitivityScaleModel)((RangeSensorModel)analogInputChannelModel.SensorModel).ScaleModel;
            // Only the value is copied, and its unit comes from the converter, which accepts only
            // the listed units.
            scaleModel.Sensitivity.Value = IepeSensitivityParameters.Value;
        }   
    }
}
