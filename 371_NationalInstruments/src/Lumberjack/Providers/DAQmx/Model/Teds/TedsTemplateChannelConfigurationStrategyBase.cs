using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using System;
using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// Describes a <see cref="TedsTransducerTemplates"/> channel configuration scheme.
    /// </summary>
    public abstract class TedsTemplateChannelConfigurationStrategyBase : ITedsChannelConfigurationStrategy
    {
        #region Derived class requirements

        /// <summary>
        /// Gets the <see cref="PhysicalMeasurement"/> for this strategy.
        /// </summary>
        internal abstract PhysicalMeasurement PhysicalMeasurement { get; }

        /// <summary>
        /// Gets the <see cref="SensorClass"/> for this strategy.
        /// </summary>
        internal abstract SensorClass SensorClass { get; }

        /// <summary>
        /// Gets the <see cref="Unit"/> for this strategy.
        /// </summary>
        internal abstract Unit PhysicalUnits { get; }

        /// <summary>
        /// Parses the TEDS information and initializes the <see cref="ITedsChannelConfigurationStrategy"/>.
        /// </summary>
        public abstract TedsConfigurationStatus ParseTedsInformation();
        #endregion

        /// <summary>
        /// Gets the <see cref="TedsInformation"/> on which this channel configuration strategy is based.
        /// </summary>
        protected TedsInformation TedsInformation { get; }

        /// <summary>
        /// Gets or sets the custom physical unit label for this channel, if <see cref="PhysicalMeasurement"/> is <see cref="PhysicalMeasurement.Custom"/>.
        /// </summary>
        /// <value>The physical units.</value>
        internal string CustomPhysicalUnits { get; set; }

        /// <summary>
        /// Gets or sets the custom physical unit abbreviation for this channel, if <see cref="PhysicalMeasurement"/> is <see cref="PhysicalMeasurement.Custom"/>.
        /// </summary>
        /// <value>The physical units.</value>
        internal string CustomPhysicalUnitsAbbreviation { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TedsTemplateChannelConfigurationStrategyBase"/> class.
        /// </summary>
        /// <param name="tedsInformation">The <see cref="TedsInformation"/> from which this channel configuration strategy will be configured.</param>
        protected TedsTemplateChannelConfigurationStrategyBase(TedsInformation tedsInformation)
        {
            TedsInformation = tedsInformation;
        }

        /// <inheritdoc/>
        public virtual TedsConfigurationStatus CanConfigureChannel(AnalogInputChannelModel analogInputChannelModel)
        {
            // The measurement is checked before the sensor class, because the supported classes
            // are asked for that measurement.
            if (!analogInputChannelModel.SupportedPhysicalMeasurements.Contains(PhysicalMeasurement))
            {   
                return TedsConfigurationStatusFactory.ForUnsupportedPhysicalMeasurement(PhysicalMeasurement);
            }

            if (!analogInputChannelModel.GetSupportedSensorClassesForPhysicalMeasurement(PhysicalMeasurement).Contains(SensorClass))
            {
                return TedsConfigurationStatusFactory.ForUnsupportedSensorClass(SensorClass);
            }

            return TedsConfigurationStatusFactory.ForSuccess;
        }

        /// <inheritdoc/>
        public virtual void ConfigureChannel(AnalogInputChannelModel analogInputChannelModel)
        {
            // The measurement is set before the sensor class, and only the sensor class update
            // passes true.
            analogInputChannelModel.UpdatePhysicalMeasurement(PhysicalMeasurement, false);
            analogInputChannelModel.UpdateSensorClass(SensorClass, true);

            // The cast needs every channel configured here to carry a range sensor model after the
            // class update.
            RangeSensorModel sensorModel = ((RangeSensorModel)analogInputChannelModel.SensorModel);
            UnitModel unitModel = sensorModel.PhysicalUnitModel;

            // For a custom measurement the unit model has to be a custom unit model, or the cast
            // below throws.
            unitModel.Units = PhysicalUnits;
            if (PhysicalMeasurement == PhysicalMeasurement.Custom)
            {
                CustomUnitModel customPhysicalUnitModel = (CustomUnitModel)unitModel;
                customPhysicalUnitModel.CustomUnitAbbreviation = CustomPhysicalUnitsAbbreviation;
            }

            // The scale model is rebuilt after the units are set, so it is created with the new
            // units.
            sensorModel.UpdateScaleModel();

            //If there is a SerialNumber in Tedsinformation, configure the channel serial number as the same
            string serialNumString = TedsInformation.TedsProperties.SingleOrDefault(p => p.Name == "SerialNumber")?.Value;
            // An empty or missing serial number leaves the user serial number as it was, and
            // SingleOrDefault throws if the property appears twice.
            if (!string.IsNullOrEmpty(serialNumString))
            {
                string serialNumber = TedsInformation.TedsProperties.Single(p => p.Name == "SerialNumber").Value;
                sensorModel.UserSerialNumber = serialNumber;
            }
            // The data sheet text is saved and the sensor is flagged as created from it, for every
            // template.
            sensorModel.TedsProperties = TedsInformation.ToString();
            sensorModel.IsCreatedFromTeds = true;
        }
    }
}
