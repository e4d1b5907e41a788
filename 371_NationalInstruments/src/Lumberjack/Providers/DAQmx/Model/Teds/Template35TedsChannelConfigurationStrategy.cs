/*
 * Turns strain gage TEDS data into a bridge-based strain channel. ParseTedsInformation reads the
 * physical range, the bridge settings and the strain gage settings, in that order, and stops at
 * the first failure. CanConfigureChannel then checks the channel against the base measurement and
 * sensor-class rules and against the bridge settings. ConfigureChannel writes everything to the
 * strain sensor and scale models. The later two calls dereference the parsed parameter objects, so
 * parsing must succeed first. The physical units are fixed to microstrain and are not taken from
 * the TEDS units.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// Describes a BED TEDS strain gage channel configuration scheme.
    /// </summary>
    public class Template35TedsChannelConfigurationStrategy : TedsTemplateChannelConfigurationStrategyBase
    {
        /// <inheritdoc/>
        internal override PhysicalMeasurement PhysicalMeasurement { get { return PhysicalMeasurement.Strain; } }

        /// <inheritdoc/>
        internal override SensorClass SensorClass { get { return SensorClass.Bridge; } }

        /// <inheritdoc/>
        internal override Unit PhysicalUnits { get { return Unit.MicroStrain; } }

        /// <summary>
        /// Each backing field is filled directly through an out argument during parsing and stays
        /// at its default until then.
        /// </summary>
        private TedsRangeAndUnits _physicalRangeAndUnits;
        internal TedsRangeAndUnits PhysicalRangeAndUnits { get { return _physicalRangeAndUnits; } }

        private TedsBridgeConfigurationParameters _bridgeConfigurationParameters;
        internal TedsBridgeConfigurationParameters BridgeConfigurationParameters { get { return _bridgeConfigurationParameters; } }

        private TedsStrainGageConfigurationParameters _strainGageConfiguration;
        internal TedsStrainGageConfigurationParameters StrainGageConfiguration { get { return _strainGageConfiguration; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="Template35TedsChannelConfigurationStrategy"/> class.
        /// </summary>
        /// <param name="tedsInformation">The <see cref="TedsInformation"/> from which this channel configuration strategy will be configured.</param>
        public Template35TedsChannelConfigurationStrategy(TedsInformation tedsInformation) : base(tedsInformation) { }

        /// <inheritdoc/>
        public override TedsConfigurationStatus ParseTedsInformation()
        {
            TedsConfigurationStatus status;

            // Required
            status = TedsInformation.TryGetPhysicalRangeAndUnits(out _physicalRangeAndUnits);
            // Returning early keeps the status of the first missing or invalid property, so later
            // lookups never overwrite the reported cause.
            if (!status.Success) { return status; }

            // Required
            status = TedsInformation.TryGetBridgeConfigurationParameters(true, out _bridgeConfigurationParameters);
            // The true argument is passed on to the bridge parameter lookup; its meaning is
            // defined by TryGetBridgeConfigurationParameters.
            if (!status.Success) { return status; }

            status = TedsInformation.TryGetStrainGageConfigurationParameters(out _strainGageConfiguration);
            if (!status.Success) { return status; }
            
            return status;
        }

        /// <inheritdoc/>
        public override TedsConfigurationStatus CanConfigureChannel(AnalogInputChannelModel analogInputChannelModel)
        {
            // The base check runs first, so an unsupported Strain measurement or Bridge class is
            // reported before any bridge-specific problem.
            TedsConfigurationStatus status = base.CanConfigureChannel(analogInputChannelModel);
            if (!status.Success) { return status; }

            // The parsed bridge settings check the channel themselves, so a channel can pass the
            // class checks and still be rejected here.
            status = BridgeConfigurationParameters.CanConfigureChannel(analogInputChannelModel);
            if (!status.Success) { return status; }

            return TedsConfigurationStatusFactory.ForSuccess;
        }

        /// <inheritdoc/>
        public override void ConfigureChannel(AnalogInputChannelModel analogInputChannelModel)
        {
            // The base call switches the channel to Strain and Bridge, sets microstrain units and
            // rebuilds the scale model. The cast and the scale edits below rely on that updated
            // sensor and scale model.
            base.ConfigureChannel(analogInputChannelModel);

            StrainSensorModel sensorModel = (StrainSensorModel)analogInputChannelModel.SensorModel;
            sensorModel.PhysicalMaximum = PhysicalRangeAndUnits.Maximum;
            sensorModel.PhysicalMinimum = PhysicalRangeAndUnits.Minimum;

            // Bridge settings are applied only after the range is set, and on the same channel
            // model.
            BridgeConfigurationParameters.ConfigureChannel(analogInputChannelModel);

            // These strain settings go on the scale model created by the base UpdateScaleModel
            // call.
            StrainScaleModel strainScaleModel = sensorModel.ScaleModel;
            strainScaleModel.GageFactor = StrainGageConfiguration.GageFactor;
            strainScaleModel.GageType = StrainGageConfiguration.GageType;
            strainScaleModel.PoissonRatio = StrainGageConfiguration.PoissonCoefficient;
        }
    }
}
