/*
 * A scale-unit batch rule that sets the unit of a scale's ValuePerPulse property from the sensor's
 * physical units. It uses the custom unit model when one is present, and otherwise turns
 * rotational velocity units into their distance counterparts before forming the abbreviation with
 * Unit.None as the denominator.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input.DetailsProviders;
using NationalInstruments.SourceModel;

using Models = NationalInstruments.Lumberjack.Providers.DAQmx.Model;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    internal sealed class ValuePerPulseUnitBatchRule : ScaleUnitBatchRule
    {
        /// <summary>
        /// A new read-only dictionary is built on each access. It maps base velocity units to
        /// distance units, such as RevsPerSecond to Revolutions.
        /// </summary>
        internal IReadOnlyDictionary<Unit, Unit> VelocityToDistanceUnitsDictionary =>
            new ReadOnlyDictionary<Unit, Unit>(new Dictionary<Unit, Unit> { { Unit.RevsPerSecond, Unit.Revolutions }, { Unit.RadiansPerSecond, Unit.Radians } });

        // in the sae of inertial motion sensor we need to convert the scale units derived from sensor to those with distance in their numerator
        // otherwise SourceModel would complain with the need of raising errors
        protected override void ExecuteScaleModelRule(string propertyName, Scale.ScaleModel scaleModel, Input.InputModel inputModel, Sensor.RangeSensorModel sensorModel)
        {
            var countModel = scaleModel.GetDescendantsBreadthFirst().OfType<ValuePerPulsePropertyModel>().FirstOrDefault();
            // The breadth-first search takes the shallowest ValuePerPulse property; a scale
            // without one is left unchanged.
            if (countModel == null) return;
            if (sensorModel.PhysicalUnitModel is Models.CustomUnitModel)
            {
                countModel.Unit = sensorModel.PhysicalUnitModel.ToRatiometricAbbreviation(Unit.None);
                return;
            }
            var scaleUnit = sensorModel.PhysicalUnits;

            // Only the base unit is looked up, and the prefix is re-attached with |. For example,
            // a prefixed RadiansPerSecond becomes Radians with the same prefix. Units not in the
            // map are used as they are.
            if (VelocityToDistanceUnitsDictionary.ContainsKey(sensorModel.PhysicalUnits.GetBaseUnits()))
            {
                var prefix = sensorModel.PhysicalUnits.GetPrefix();
                scaleUnit = VelocityToDistanceUnitsDictionary[sensorModel.PhysicalUnits.GetBaseUnits()] | prefix;
            }
            countModel.Unit = scaleUnit.ToRatiometricAbbreviation(Unit.None);
        }
    }
}
