using System.Collections.Generic;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// Describes an analog <see cref="TedsTransducerTemplates"/> channel configuration scheme for
    /// transducers that support two point scaling.
    /// </summary>
    public abstract class TwoPointScaleBasedTedsTemplateChannelConfigurationStrategyBase : TedsTemplateChannelConfigurationStrategyBase
    {
        #region Derived class requirements

        /// <summary>
        /// A <see cref="TedsValueConverter{TPhysicalUnits}"/> configured for the possible physical measurand units.
        /// </summary>
        protected abstract TedsValueConverter<Unit> PossiblePhysicalMeasurandUnitsTedsValueConverter { get; }

        /// <summary>
        /// A map between possible physical units and the corresponding <see cref="PhysicalMeasurement"/>.
        /// </summary>
        protected abstract Dictionary<Unit, PhysicalMeasurement> PossiblePhysicalUnitsToPhysicalMeasurementMap { get; }

        /// <summary>
        /// Gets the units that should be used for electrical signal scaling.
        /// </summary>
        internal abstract Unit ElectricalUnitsForScaling { get; }

        /// <summary>
        /// A <see cref="TedsValueConverter{TPhysicalUnits}"/> configured for the possible physical measurand units.
        /// </summary>
        protected abstract TedsValueConverter<Unit> ElectricalUnitTedsValueConverter { get; }

        #endregion


        /// <inheritdoc/>
        internal override PhysicalMeasurement PhysicalMeasurement { get { return _physicalMeasurement; } }
        PhysicalMeasurement _physicalMeasurement;

        /// <inheritdoc/>
        internal override Unit PhysicalUnits { get { return _physicalUnits; } }
        Unit _physicalUnits;

        /// <summary>
        /// Gets the physical measurand units for this strategy.
        /// </summary>
        internal string PhysicalMeasurandUnits { get; private set; }

        /// <summary>
        /// Gets the <see cref="TedsRangeAndUnits"/> derived from the <see cref="TedsInformation"/> for this strategy.
        /// </summary>
        internal TedsRangeAndUnits PhysicalRangeAndUnits { get { return _physicalRangeAndUnits; } }
        TedsRangeAndUnits _physicalRangeAndUnits;

        /// <summary>
        /// Gets the <see cref="TedsRangeAndUnits"/> for the electrical domain.
        /// </summary>
        internal TedsRangeAndUnits ElectricalRangeAndUnits { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TwoPointScaleBasedTedsTemplateChannelConfigurationStrategyBase"/> class.
        /// </summary>
        /// <param name="tedsInformation">The <see cref="TedsInformation"/> from which this channel configuration strategy will be configured.</param>
        protected TwoPointScaleBasedTedsTemplateChannelConfigurationStrategyBase(TedsInformation tedsInformation) : base(tedsInformation) { }

        /// <inheritdoc/>
        public override TedsConfigurationStatus ParseTedsInformation()
        {
            TedsConfigurationStatus status;

            status = TedsInformation.TryGetPhysicalRangeAndUnits(out _physicalRangeAndUnits);
            if (!status.Success) { return status; }

            // The units text from the data sheet picks both the physical unit and the measurement,
            // so one strategy class can serve several measurand kinds.
            PhysicalMeasurandUnits = PhysicalRangeAndUnits.TedsUnits;
            if (!TryGetPhysicalUnits(PhysicalMeasurandUnits, out _physicalUnits))
            {
                // A unit the converter does not know ends parsing here, before the electrical
                // range is read.
                return TedsConfigurationStatusFactory.ForUnexpectedPhysicalMeasurandUnits(PhysicalMeasurandUnits);
            }
            // The map lookup throws if the converter returns a unit with no entry in the map, so
            // both must list the same units.
            _physicalMeasurement = GetPhysicalMeasurementFromPhysicalUnits(_physicalUnits);

            TedsRangeAndUnits electricalRangeAndUnits;
            status = TedsInformation.TryGetElectricalRangeAndUnits(out electricalRangeAndUnits);
            if (!status.Success) { return status; }

            double electricalMinimumInBaseUnits;
            // Each electrical limit is converted to the scaling units, so that prescaled points
            // all share one unit whatever prefix the sheet used.
            if (!TryGetElectricalValueInBaseUnits(electricalRangeAndUnits.Minimum, electricalRangeAndUnits.TedsUnits, out electricalMinimumInBaseUnits))
            {
                return TedsConfigurationStatusFactory.ForUnexpectedTedsPropertyValue("%MinElecVal", electricalRangeAndUnits.Minimum + " " + electricalRangeAndUnits.TedsUnits);
            }

            double electricalMaximumInBaseUnits;
            if (!TryGetElectricalValueInBaseUnits(electricalRangeAndUnits.Maximum, electricalRangeAndUnits.TedsUnits, out electricalMaximumInBaseUnits))
            {
                // The failure for the maximum is reported under the maximum's own property name.
                return TedsConfigurationStatusFactory.ForUnexpectedTedsPropertyValue("%MaxElecVal", electricalRangeAndUnits.Maximum + " " + electricalRangeAndUnits.TedsUnits);
            }
            // The limits stored here are already in the scaling units, while the units text is
            // still the one from the sheet.
            ElectricalRangeAndUnits = new TedsRangeAndUnits(electricalMinimumInBaseUnits, electricalMaximumInBaseUnits, electricalRangeAndUnits.TedsUnits);

            return TedsConfigurationStatusFactory.ForSuccess;
        }

        /// <summary>
        /// Gets a value indicating whether the physical units can be parsed from the teds properties,
        /// and returns the result.
        /// </summary>
        /// <param name="physicalUnitString">The physical measurand units (not the electrical units) from the <see cref="TedsProperties.UnitsOfPhysicalMeasurand"/> property of the <see cref="TedsInformation"/>.</param>
        /// <param name="physicalUnits">The physical units.</param>
        /// <returns><see langword="true"/> if the physical units map to a <see cref="PhysicalMeasurement"/>; otherwise <see langword="false"/>.</returns>
        protected virtual bool TryGetPhysicalUnits(string physicalUnitString, out Unit physicalUnits)
        {
            return PossiblePhysicalMeasurandUnitsTedsValueConverter.TryConvertValueFromTeds(physicalUnitString, out physicalUnits);
        }

        /// <summary>
        /// Gets the <see cref="PhysicalMeasurement"/> from the <paramref name="physicalUnits"/>.
        /// </summary>
        /// <param name="physicalUnits">The physical units.</param>
        /// <returns>The <see cref="PhysicalMeasurement"/>.</returns>
        protected virtual PhysicalMeasurement GetPhysicalMeasurementFromPhysicalUnits(Unit physicalUnits)
        {
            return PossiblePhysicalUnitsToPhysicalMeasurementMap[physicalUnits];
        }

        /// <summary>
        /// Gets a value indicating whether the electrical value, in template units, can be converted to the base electrical value,
        /// and returns the result.
        /// </summary>
        /// <param name="electricalValueInTemplateUnits">The electrical value in the units given by the TEDS template.</param>
        /// <param name="electricalValueUnitString">The electrical value unit string (i.e. the X in \prefixX\suffixX\prefixY\sufficY in the TEDS table definition).</param>
        /// <param name="electricalValueInBaseUnits">The electrical value in the base units.</param>
        /// <returns><see langword="true"/> if the electrical value units can be converted to a <see cref="Unit"/>; otherwise <see langword="false"/>.</returns>
        protected virtual bool TryGetElectricalValueInBaseUnits(double electricalValueInTemplateUnits, string electricalValueUnitString, out double electricalValueInBaseUnits)
        {
            // NaN is the output whenever the method returns false, so a caller that skips the
            // check gets no usable number.
            electricalValueInBaseUnits = double.NaN;
            Unit electricalUnits;
            if (!ElectricalUnitTedsValueConverter.TryConvertValueFromTeds(electricalValueUnitString, out electricalUnits))
            {
                return false;
            }

            // Only the prefix changes, for example 10 millivolts becomes 0.01 when the scaling
            // unit is volts.
            electricalValueInBaseUnits = PrefixUnitConverter.Instance.Convert(electricalUnits, ElectricalUnitsForScaling, electricalValueInTemplateUnits);

            return true;
        }

        /// <inheritdoc/>
        public override void ConfigureChannel(AnalogInputChannelModel analogInputChannelModel)
        {
            base.ConfigureChannel(analogInputChannelModel);

            RangeSensorModel sensorModel = (RangeSensorModel)analogInputChannelModel.SensorModel;
            
            // The scale type is set and the scale model rebuilt before the limits are written, so
            // the cast below finds a two-point model.
            sensorModel.ScaleType = ScaleType.TwoPoint;
            sensorModel.UpdateScaleModel();
            sensorModel.PhysicalMaximum = PhysicalRangeAndUnits.Maximum;
            sensorModel.PhysicalMinimum = PhysicalRangeAndUnits.Minimum;
           
            TwoPointScaleModel twoPointScaleModel = (TwoPointScaleModel)sensorModel.ScaleModel;
            
            // The two electrical points map onto the scaled minimum and maximum, so for 0 to 0.01
            // volts and 0 to 100 units, 0.005 volts reads as 50.
            twoPointScaleModel.SetElectricalPointAndClearTimestamp(TwoPointScaleModel.PrescaledMinimumSymbol, ElectricalRangeAndUnits.Minimum);
            twoPointScaleModel.SetElectricalPointAndClearTimestamp(TwoPointScaleModel.PrescaledMaximumSymbol, ElectricalRangeAndUnits.Maximum);
            twoPointScaleModel.ScaledMinimum = PhysicalRangeAndUnits.Minimum;
            twoPointScaleModel.ScaledMaximum = PhysicalRangeAndUnits.Maximum;
        }
    }
}
